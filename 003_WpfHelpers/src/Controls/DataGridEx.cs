/*
 * Extends DataGrid with two bindable properties. ColumnsInfo is rebuilt from the columns as
 * ColumnInfo snapshots after a reorder, a sort direction change or a finished width change. A
 * collection assigned from outside is applied back to the columns by header, and a flag keeps the
 * grid's own writes from looping back into that step. SelectedItemsList is replaced by a copy of
 * SelectedItems after every selection change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WpfHelpers.Models;

namespace WpfHelpers.Controls
{
    public class DataGridEx : DataGrid
    {

        #region Columns
        public static readonly DependencyProperty ColumnsInfoProperty =
                DependencyProperty.Register("ColumnsInfo", typeof(ObservableCollection<ColumnInfo>), typeof(DataGridEx),
                new PropertyMetadata(ColumnsInfoChangedCallback));


        /// <summary>
        /// True only inside UpdateColumnInfo, so the change callback does not reapply the snapshot
        /// just built from the columns.
        /// </summary>
        bool _updatingColumnInfo;
        /// <summary>
        /// Raised by any column Width change and cleared at the next left mouse-up, so a resize
        /// that fires many width changes yields one snapshot on release.
        /// </summary>
        bool _inWidthChange;

        public ObservableCollection<ColumnInfo> ColumnsInfo
        {
            get { return (ObservableCollection<ColumnInfo>)GetValue(ColumnsInfoProperty); }
            set { SetValue(ColumnsInfoProperty, value); }
        }

        static void ColumnsInfoChangedCallback(DependencyObject property, DependencyPropertyChangedEventArgs args)
        {
            DataGridEx grid = (DataGridEx)property;
            if (!grid._updatingColumnInfo)
                grid.ColumnInfoChanged();
        }

        protected override void OnColumnReordered(DataGridColumnEventArgs e)
        {
            UpdateColumnInfo();
            base.OnColumnReordered(e);
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (_inWidthChange)
            {
                _inWidthChange = false;
                UpdateColumnInfo();
            }
            base.OnPreviewMouseLeftButtonUp(e);
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            EventHandler sortDirectionChangedHandler = (sender, x) => UpdateColumnInfo();
            EventHandler widthPropertyChangedHandler = (sender, x) => _inWidthChange = true;

            DependencyPropertyDescriptor sortDirectionPropertyDescriptor =
                DependencyPropertyDescriptor.FromProperty(DataGridColumn.SortDirectionProperty, typeof(DataGridColumn));
            DependencyPropertyDescriptor widthPropertyDescriptor =
                DependencyPropertyDescriptor.FromProperty(DataGridColumn.WidthProperty, typeof(DataGridColumn));

            // Handlers go on each column at Loaded and come off at Unloaded using the same
            // delegate instances, which RemoveValueChanged needs in order to match them.
            Loaded += (object sender, RoutedEventArgs x) =>
            {
                foreach (DataGridColumn column in this.Columns)
                {
                    sortDirectionPropertyDescriptor.AddValueChanged(column, sortDirectionChangedHandler);
                    widthPropertyDescriptor.AddValueChanged(column, widthPropertyChangedHandler);
                }
            };

            Unloaded += (object sender, RoutedEventArgs x) =>
            {
                foreach (DataGridColumn column in this.Columns)
                {
                    sortDirectionPropertyDescriptor.RemoveValueChanged(column, sortDirectionChangedHandler);
                    widthPropertyDescriptor.RemoveValueChanged(column, widthPropertyChangedHandler);
                }
            };

            // Applies a ColumnsInfo value that is already set, since its callback may have run
            // before the columns existed.
            var columnInfo = (ObservableCollection<ColumnInfo>)GetValue(ColumnsInfoProperty);

            if (columnInfo != null)
            {
                ColumnInfoChanged();
            }

          this.SelectionChanged += DataGridEx_SelectionChanged;
        }

        /// <summary>
        /// Orders by DisplayIndex, so columns A, B, C shown as C, A, B give snapshots C, A, B; the
        /// new collection gives bound targets a new reference.
        /// </summary>
        void UpdateColumnInfo()
        {
            _updatingColumnInfo = true;
            SetValue(ColumnsInfoProperty, new ObservableCollection<ColumnInfo>(
                Columns.OrderBy(c => c.DisplayIndex).Select(c => new ColumnInfo(c))));
            _updatingColumnInfo = false;
        }

        /// <summary>
        /// Clears every sort description first, so only the incoming entries decide sorting. Each
        /// entry then goes to ColumnInfo.Apply with the first column of equal Header, the column
        /// count and the sort descriptions, and entries matching no header are skipped.
        /// </summary>
        void ColumnInfoChanged()
        {
            ObservableCollection<ColumnInfo> columnInfo =
                (ObservableCollection<ColumnInfo>)GetValue(ColumnsInfoProperty);

            Items.SortDescriptions.Clear();

            if (columnInfo == null)
                return;

            foreach (var column in columnInfo)
            {
                var dataGridColumns = Columns.Where(x => column.Header.Equals(x.Header));
                var dataGridColumn = dataGridColumns.FirstOrDefault();

                if (dataGridColumn != null)
                {
                    column.Apply(dataGridColumn, Columns.Count, Items.SortDescriptions);
                }
            }
        }



        #endregion // Columns

        #region SelectedItems

        public static readonly DependencyProperty SelectedItemsListProperty =
    DependencyProperty.Register("SelectedItemsList", typeof(IList), typeof(DataGridEx),
    new PropertyMetadata(null));


        /// <summary>
        /// A new collection each time means a different reference, so the property's change
        /// notification fires even when only membership changed.
        /// </summary>
        void DataGridEx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
          SelectedItemsList = new ObservableCollection<object>(this.SelectedItems.Cast<object>().ToList()); 
        }

        public IList SelectedItemsList
        {
          get { return (IList)GetValue(SelectedItemsListProperty); }
            set { SetValue(SelectedItemsListProperty, value); }
        }

        #endregion // SelectedItems

    }
}
