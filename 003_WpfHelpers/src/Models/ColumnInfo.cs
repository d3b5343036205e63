using System.ComponentModel;
using System.Windows.Controls;

namespace WpfHelpers.Models
{
    /// <summary>
    /// Saved state of one grid column: header, display index, width and sort direction. Taken
    /// from a column by the constructor and put back on a column by Apply.
    /// </summary>
    public class ColumnInfo
    {
        public object Header;
        public string SortMemberPath;
        public int DisplayIndex;
        public double WidthValue;
        public DataGridLengthUnitType WidthType;
        public ListSortDirection? SortDirection;

        public ColumnInfo(DataGridColumn column)
        {
            Header = column.Header;
            SortMemberPath = column.SortMemberPath;
            DisplayIndex = column.DisplayIndex;
            WidthValue = column.Width.Value;
            WidthType = column.Width.UnitType;
            SortDirection = column.SortDirection;
        }

        /// <summary>
        /// A display index past the last column is put at the last place; a sorted column adds its
        /// sort entry to sortDescriptions.
        /// </summary>
        public void Apply(DataGridColumn column, int columnCount, SortDescriptionCollection sortDescriptions)
        {
            column.Width = new DataGridLength(WidthValue, WidthType);
            column.SortDirection = SortDirection;
            if (SortDirection != null && !string.IsNullOrEmpty(SortMemberPath))
                sortDescriptions.Add(new SortDescription(SortMemberPath, SortDirection.Value));
            if (column.DisplayIndex != DisplayIndex)
            {
                int maxIndex = columnCount == 0 ? 0 : columnCount - 1;
                column.DisplayIndex = DisplayIndex <= maxIndex ? DisplayIndex : maxIndex;
            }
        }
    }
}
