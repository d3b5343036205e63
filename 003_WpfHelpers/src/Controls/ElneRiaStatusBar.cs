/*
 * Builds a status bar that, once initialized, shows a logo image loaded from the library's
 * resource dictionary, a fixed text label, a separator and a text block holding the Version
 * property. Changing Version writes straight into that text block through the property callback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Resources;

namespace WpfHelpers.Controls
{
    public class ElneRiaStatusBar : StatusBar
    {
      public static readonly DependencyProperty VersionProperty 
        = DependencyProperty.Register(
          "Version", typeof(string),typeof(ElneRiaStatusBar),
          new PropertyMetadata(new PropertyChangedCallback(VersionChangedCallback))
           );
      /// <summary>
      /// Taken from the LogoSmall entry of the dictionary; Uniform stretch keeps its aspect ratio
      /// when the item resizes it.
      /// </summary>
      Image logo;

      protected override void OnInitialized(EventArgs e)
      {
        base.OnInitialized(e);

        ResourceDictionary dict = new ResourceDictionary();
        dict.Source = new Uri("/WpfHelpers;component/Controls/resources.xaml", UriKind.Relative);

        logo = (Image)dict["LogoSmall"];
        logo.Stretch = System.Windows.Media.Stretch.Uniform;
        this.Items.Add(new StatusBarItem { Content = logo });
        this.Items.Add(new StatusBarItem { Content = "ELNERIA" });
        this.Items.Add(new Separator());
        this.Items.Add(new StatusBarItem { Content = VersionTextBlock });



      }

      public string Version
      {
        get { return (string)base.GetValue(VersionProperty); }
        set { base.SetValue(VersionProperty, value); }
      }

      /// <summary>
      /// Only copies the new value into the text block, so a null Version clears the shown text.
      /// </summary>
      private static void VersionChangedCallback(DependencyObject property, DependencyPropertyChangedEventArgs args)
      {
        ((ElneRiaStatusBar)property).VersionTextBlock.Text = (string)args.NewValue;
      }

      //DisplayStyle

      public static readonly DependencyProperty DisplayStyleProperty
        = DependencyProperty.Register(
          "DisplayStyle", typeof(DisplayStyleEnum), typeof(ElneRiaStatusBar),
          new PropertyMetadata(DisplayStyleEnum.Large, new PropertyChangedCallback(DisplayStyleChanged))
           );

        public DisplayStyleEnum DisplayStyle
        {
          get { return (DisplayStyleEnum)base.GetValue(DisplayStyleProperty); }
          set { base.SetValue(DisplayStyleProperty, value); }
        }

        private static void DisplayStyleChanged(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
        }
      
      /// <summary>
      /// Created by the field initializer, before any constructor or property callback runs, so
      /// Version can be set before OnInitialized adds the block to the items.
      /// </summary>
      private TextBlock VersionTextBlock = new TextBlock();
    }
}
