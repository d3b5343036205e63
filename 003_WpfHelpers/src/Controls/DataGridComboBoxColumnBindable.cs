/*
 * Makes a column's ItemsSource binding work per cell by giving each generated display or editing
 * element the binding set on this column under ComboBox.ItemsSourceProperty, so it resolves
 * against the element's own DataContext, the row item.
 */
using System.Windows;
using System.Windows.Controls;

namespace WpfHelpers.Controls
{
    public class DataGridComboBoxColumnBindable : DataGridComboBoxColumn
    {
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            FrameworkElement element = base.GenerateEditingElement(cell, dataItem);
            CopyItemsSource(element);
            return element;
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            FrameworkElement element = base.GenerateElement(cell, dataItem);
            CopyItemsSource(element);
            return element;
        }

        /// <summary>
        /// The binding is read again for every generated element, so a changed column binding
        /// reaches newly created cells.
        /// </summary>
        private void CopyItemsSource(FrameworkElement element)
        {
            System.Windows.Data.BindingOperations.SetBinding(element,
                                          ComboBox.ItemsSourceProperty,
                                          System.Windows.Data.BindingOperations.GetBinding(this, ComboBox.ItemsSourceProperty)
            );
        }
    }
}
