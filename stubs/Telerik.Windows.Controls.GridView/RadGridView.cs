// A stand-in for Telerik's RadGridView (assembly Telerik.Windows.Controls.GridView), a commercial control
// that no registry serves. It holds only the members that Window1 uses, and draws with WPF's own DataGrid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class RadGridView : ContentControl
    {
        GridViewTableDefinition tableDefinition = new GridViewTableDefinition();
        DataGrid grid = new DataGrid();
        Dictionary<object, ExpandableDataRecord> records = new Dictionary<object, ExpandableDataRecord>();

        public RadGridView()
        {
            // Only IsExpanded shows a row's child tables, not its selection.
            this.grid.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Collapsed;
            this.grid.RowDetailsTemplate = new DataTemplate() { VisualTree = new FrameworkElementFactory(typeof(StackPanel)) };
            this.grid.LoadingRow += this.Grid_LoadingRow;
            this.grid.LoadingRowDetails += this.Grid_LoadingRowDetails;
            this.grid.SelectionChanged += this.Grid_SelectionChanged;
            this.Content = this.grid;
        }

        public event EventHandler<SelectionChangeEventArgs> SelectionChanged;

        public GridViewTableDefinition TableDefinition
        {
            get { return tableDefinition; }
        }

        public IEnumerable ItemsSource
        {
            get { return this.grid.ItemsSource; }
            set { this.grid.ItemsSource = value; }
        }

        private ExpandableDataRecord GetRecord(object item)
        {
            ExpandableDataRecord record;
            if (!this.records.TryGetValue(item, out record))
            {
                record = new ExpandableDataRecord(this.grid, item);
                this.records.Add(item, record);
            }
            return record;
        }

        private void Grid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            this.GetRecord(e.Row.Item).Show(e.Row);
        }

        private void Grid_LoadingRowDetails(object sender, DataGridRowDetailsEventArgs e)
        {
            StackPanel panel = (StackPanel)e.DetailsElement;
            // Each child table here is a plain DataGrid that gets only its items, so a
            // definition's own ChildTableDefinitions are ignored and only one level of child
            // tables is shown, unlike Telerik's RadGridView, which also nests the child tables of
            // child tables.
            foreach (GridViewTableDefinition definition in this.TableDefinition.ChildTableDefinitions)
            {
                DataGrid childGrid = new DataGrid();
                childGrid.ItemsSource = definition.Relation.GetChildItems(e.Row.Item);
                panel.Children.Add(childGrid);
            }
        }

        private void Grid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A child table's SelectionChanged bubbles up through this grid: only this grid's own counts.
            if (e.OriginalSource != this.grid || this.SelectionChanged == null)
            {
                return;
            }
            SelectionChangeEventArgs args = new SelectionChangeEventArgs();
            foreach (object item in e.AddedItems)
            {
                args.AddedRecords.Add(this.GetRecord(item));
            }
            this.SelectionChanged(this, args);
        }
    }

    public class GridViewTableDefinition
    {
        PropertyRelation relation;
        Collection<GridViewTableDefinition> childTableDefinitions = new Collection<GridViewTableDefinition>();

        public PropertyRelation Relation
        {
            get { return relation; }
            set { relation = value; }
        }

        public Collection<GridViewTableDefinition> ChildTableDefinitions
        {
            get { return childTableDefinitions; }
        }
    }

    public class SelectionChangeEventArgs : EventArgs
    {
        List<ExpandableDataRecord> addedRecords = new List<ExpandableDataRecord>();

        public List<ExpandableDataRecord> AddedRecords
        {
            get { return addedRecords; }
        }
    }
}

namespace Telerik.Windows.Data
{
    public class PropertyRelation
    {
        string propertyName;

        public PropertyRelation(string propertyName)
        {
            this.propertyName = propertyName;
        }

        // The child items of a row's item: its property that this relation names.
        internal IEnumerable GetChildItems(object item)
        {
            return (IEnumerable)TypeDescriptor.GetProperties(item)[this.propertyName].GetValue(item);
        }
    }

    public class ExpandableDataRecord
    {
        DataGrid grid;
        object data;
        bool isExpanded;

        internal ExpandableDataRecord(DataGrid grid, object data)
        {
            this.grid = grid;
            this.data = data;
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                isExpanded = value;
                this.Show(this.grid.ItemContainerGenerator.ContainerFromItem(this.data) as DataGridRow);
            }
        }

        // Shows or hides the child tables under this record's row, where the row is drawn.
        internal void Show(DataGridRow row)
        {
            if (row != null)
            {
                row.DetailsVisibility = this.IsExpanded ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
