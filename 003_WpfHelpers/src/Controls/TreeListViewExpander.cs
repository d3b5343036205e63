/*
 * A ToggleButton subclass that adds no state or behavior.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace WpfHelpers.Controls
{
    public class TreeListViewExpander : ToggleButton
    {
        public TreeListViewExpander()
        {
        }
    }
}
