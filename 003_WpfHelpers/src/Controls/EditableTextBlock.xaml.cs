/*
 * Switches between a read-only TextBlock and an editable TextBox showing the same text; a button
 * toggles the mode and loss of focus on the text block ends editing.
 */
using System.Windows;
using System.Windows.Controls;

namespace WpfHelpers.Controls
{
    /// <summary>
    /// Interaction logic for EditableTextBlock.xaml
    /// </summary>
    public partial class EditableTextBlock : UserControl
    {
        public EditableTextBlock()
        {
            InitializeComponent();

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            IsEditing = !IsEditing;
        }


        /// <summary>
        /// Starts true, but the field initializer bypasses the setter, so visibility changes only
        /// when IsEditing is assigned.
        /// </summary>
        private bool _isEditing = true;
        public bool IsEditing
        {
            get
            {
                return _isEditing;
            }
            set
            {
                _isEditing = value;
                if (_isEditing)
                {
                    TextBlock.Visibility = System.Windows.Visibility.Collapsed;
                    TextBox.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    TextBlock.Visibility = System.Windows.Visibility.Visible;
                    TextBox.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        private void TextBlock_LostFocus(object sender, RoutedEventArgs e)
        {
            IsEditing = false;
        }

        /// <summary>
        /// Mirrors each edit into the TextBlock, so leaving edit mode shows the current text.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBlock.Text = TextBox.Text;
        }
    }
}
