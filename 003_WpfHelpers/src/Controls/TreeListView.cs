/*
 * A TreeView that also carries a GridViewColumnCollection and a column-reorder flag; nothing here
 * reads them, so any use lies with whatever styles the control.
 */
using System.Windows;
using System.Windows.Controls;

namespace WpfHelpers.Controls
{
    public class TreeListView : TreeView
    {
        public TreeListView()
        {
            // Each instance gets its own collection, because a collection placed in the property
            // metadata would be shared by every TreeListView.
            this.Columns = new GridViewColumnCollection();
        }

        /// <summary>
        /// Overriding the default style key makes WPF look up a style keyed by TreeListView rather
        /// than reuse TreeView's look.
        /// </summary>
        static TreeListView()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListView), new FrameworkPropertyMetadata(typeof(TreeListView)));
        }

        #region DependencyProperty : Columns/GridViewColumnCollection

        public static readonly DependencyProperty AllowsColumnReorderProperty =
            DependencyProperty.Register("AllowsColumnReorder", typeof(bool),
            typeof(TreeListView), new UIPropertyMetadata(false));

        public static readonly DependencyProperty ColumnsProperty =
            DependencyProperty.Register("Columns", typeof(GridViewColumnCollection), typeof(TreeListView),
            new UIPropertyMetadata(null));

        public GridViewColumnCollection Columns
        {
            get { return (GridViewColumnCollection)this.GetValue(TreeListView.ColumnsProperty); }
            set { this.SetValue(TreeListView.ColumnsProperty, value); }
        }

        public bool AllowsColumnReorder
        {
            get { return (bool)this.GetValue(TreeListView.AllowsColumnReorderProperty); }
            set { this.SetValue(TreeListView.AllowsColumnReorderProperty, value); }
        }

        #endregion // Columns
    }
}
