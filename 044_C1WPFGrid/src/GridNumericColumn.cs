using System;
using System.Linq;
using C1.WPF.Core;
using C1.WPF.Input;
using System.Windows;
using System.Reflection;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents a column used for displaying numbers in <see cref="C1GridControl"/> control.
    /// </summary>
    public class GridNumericColumn : GridColumn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridNumericColumn"/> class.
        /// </summary>
        public GridNumericColumn()
        {
            // Only the parameterless constructor right-aligns. The property constructor keeps the
            // base alignment.
            HorizontalAlignment = HorizontalAlignmentEx.Right;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridNumericColumn"/> class.
        /// </summary>
        /// <param name="property">The data property.</param>
        public GridNumericColumn(PropertyInfo property)
            : base(property)
        {

        }

        /// <summary>
        /// Gets or sets the minimum value for the cell editor associated with this column.
        /// </summary>
        /// <value>
        /// The minimum.
        /// </value>
        public double? Minimum { get; set; }

        /// <summary>
        /// Gets or sets the maxmimum value for the cell editor associated with this column.
        /// </summary>
        /// <value>
        /// The maximum.
        /// </value>
        public double? Maximum { get; set; }

        /// <summary>
        /// Gets or sets the increasing step value for the cell editor associated with this column.
        /// </summary>
        /// <value>
        /// The step.
        /// </value>
        public double? Step { get; set; }

        /// <summary>
        /// Gets the cell value to display in design-time mode.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        protected override object GetDesignTimeValue(GridRow row)
        {
            // Design-time cells show their row index.
            return row.Index;
        }

        /// <summary>
        /// Creates the cell editor.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        protected internal override FrameworkElement CreateCellEditor(GridRow row)
        {
            var numericEditor = new C1NumericBox()
            {
                BorderThickness = ThicknessEx.Create(0),
                CornerRadius = CornerRadiusEx.Create(0),
                Padding = Grid.CellPadding,
            };

            // The editor starts from the cell's display value, read as double.
            numericEditor.Value = Grid.GetCellDisplayValue<double>(GridCellType.Cell, row, this);
            // A null Format becomes empty, so the editor formats values on its own.
            numericEditor.Format = Format ?? "";
            numericEditor.SetBackground(Grid.EditorBackground);
            numericEditor.SetForeground(Grid.EditorForeground);

            // Minimum, Maximum and Step replace the editor's own settings only when set. Unset
            // ones leave its defaults.
            if (Minimum.HasValue) numericEditor.Minimum = Minimum.Value;

            if (Maximum.HasValue) numericEditor.Maximum = Maximum.Value;

            if (Step.HasValue) numericEditor.Increment = Step.Value;

            return numericEditor;
        }

        /// <summary>
        /// Creates the cell value from cell editor.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="editor">The editor.</param>
        /// <returns></returns>
        protected internal override object GetEditorValue(GridRow row, FrameworkElement editor)
        {
            var numericEditor = editor as C1NumericBox;
            // The editor value is returned without conversion to the column's data type.
            return numericEditor.Value;
        }
    }
}
