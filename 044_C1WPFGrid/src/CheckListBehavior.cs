using System.Linq;
using System.Windows;

namespace C1.WPF.Grid
{
    /// <summary>
    /// CheckListBehavior is an prepackaged reusable behavior that can be applied to a C1FlexGrid to show a checkbox column.
    /// </summary>
    [C1.CodeGeneration.C1Behavior]
    public partial class CheckListBehavior : C1.WPF.Core.C1Behavior<FlexGrid>
    {
        FlexGrid Grid;
        GridCheckBoxColumn CheckBoxColumn;
        CheckListCellFactory _checkListCellFactory;

        [C1.CodeGeneration.C1DependencyProperty]
        private string _selectionBinding;

        /// <inheritdoc/>
        protected override void OnAttachedTo(FlexGrid grid)
        {
            base.OnAttachedTo(grid);
            Grid = grid;
            InitializeGrid();
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(FlexGrid grid)
        {
            FinalizeGrid();
            Grid = null;
            base.OnDetachingFrom(grid);
        }

        void InitializeGrid()
        {
            Grid.AutoGeneratingColumn += OnAutoGeneratingColumn;
            Grid.SelectionChanged += OnSelectionChanged;
            // Columns already bound to the selection property are dropped so the inserted checkbox
            // column is the only one showing that field.
            RemoveColsWithBinding(SelectionBinding);

            var w = 80d;
            // With no binding the column reflects grid selection; with a binding it reads and
            // writes the named boolean on each item.
            if (string.IsNullOrWhiteSpace(SelectionBinding))
                CheckBoxColumn = new GridCheckListColumn()
                {
                    Width = new GridLength(w), AllowResizing = false,
                    AllowDragging = false, AllowSorting = false, AllowFiltering = false,
                };
            else
                CheckBoxColumn = new GridCheckBoxColumn()
                {
                    Binding = SelectionBinding, Width = new GridLength(w),
                    AllowResizing = false, AllowDragging = false, AllowSorting = false, AllowFiltering = false,
                };

            CheckBoxColumn.CellChecked += OnCellChecked;
            // When checkboxes store a data field, grid selection is turned off so the highlight
            // comes only from the field, not from clicks.
            Grid.SelectionMode = string.IsNullOrWhiteSpace(SelectionBinding) ? GridSelectionMode.MultiRange : GridSelectionMode.None;

            _checkListCellFactory = new CheckListCellFactory(this);
            // The cell factory is pushed before the column is inserted, so the first render of the
            // checkbox column already uses it.
            Grid.PushCellFactory(_checkListCellFactory);
            // Inserted at index 0 so the checkbox column is always the leftmost column.
            Grid.Columns.Insert(0, CheckBoxColumn);
        }

        void FinalizeGrid()
        {
            // Undoes the setup in reverse; the inserted column itself stays in the grid.
            Grid.PopCellFactory(_checkListCellFactory);
            Grid.AutoGeneratingColumn -= OnAutoGeneratingColumn;
            Grid.SelectionChanged -= OnSelectionChanged;
            CheckBoxColumn.CellChecked -= OnCellChecked;
        }

        void OnAutoGeneratingColumn(object sender, GridAutoGeneratingColumnEventArgs e)
        {
            // remove column if binding = checkbox binding
            if (!string.IsNullOrWhiteSpace(SelectionBinding) &&
                e.Property.Name == SelectionBinding)
                e.Cancel = true;
        }

        void OnSelectionChanged(object sender, GridSelectionEventArgs e)
        {
            // Only the checkbox column header is repainted, so the select-all box follows every
            // selection change.
            Grid.Refresh(GridCellType.ColumnHeader, new GridCellRange(0, CheckBoxColumn.Index));
        }

        void RemoveColsWithBinding(string binding)
        {
            if (string.IsNullOrWhiteSpace(binding))
                return;
            // Copied to an array first because the column collection is changed inside the loop.
            var details = Grid.Columns.Where(c => c.Binding == binding).ToArray();
            foreach (var detail in details)
                Grid.Columns.Remove(detail);
        }

        void OnCellChecked(object sender, GridCellCheckedEventArgs e)
        {
            // set checked value in data property or members
            if (e.CellType == GridCellType.Cell)
            {
                var row = Grid.Rows[e.CellRange.Row];
                CheckBoxColumn.SetCellValue(row.DataItem, e.IsChecked);
                // A full refresh is needed because the cell factory derives the row highlight from
                // the same field.
                Grid.Refresh();

                // cancel editing
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Specifies the boolean property on data items that indicates if an item is checked/selected.
        /// Default is null meaning that checkboxes are used for selection.
        /// </summary>
        /// <remarks>
        /// If value is non null the specified boolean property of data items will be used to store if an item
        /// is checked/selected and added checkboxes will allow interacting with that property.
        /// If value is null the default C1FlexGrid selection mechanism will be used and checkboxes will be added
        /// for selecting items.
        /// </remarks>
        public string SelectionBinding
        {
            get { return (string)this.GetValue(SelectionBindingProperty); }
            set { this.SetValue(SelectionBindingProperty, value); }
        }

        void OnSelectionBindingChanged()
        {
            // Before attachment there is no column yet; the new binding is picked up by
            // InitializeGrid later.
            if (Grid != null)
            {
                RemoveColsWithBinding(SelectionBinding);
                CheckBoxColumn.Binding = SelectionBinding;
            }
        }
    }
}
