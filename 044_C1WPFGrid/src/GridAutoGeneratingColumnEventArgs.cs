using System.ComponentModel;
using System.Reflection;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Provides data for the <see cref="C1FlexGrid.AutoGeneratingColumn "/> event.
    /// </summary>
    public class GridAutoGeneratingColumnEventArgs : CancelEventArgs
    {
        ///<summary>Initializes a new instance of the <see cref="GridAutoGeneratingColumnEventArgs"/> class.</summary>
        public GridAutoGeneratingColumnEventArgs(PropertyInfo property, GridColumn column) : base(false)
        {
            // Cancel starts clear; a handler sets it to leave the column out.
            this.Property = property;
            // Column is settable, so a handler may replace the generated column with a different
            // instance.
            this.Column = column;
        }
        /// <summary>Gets the property generating the new column.</summary>
        public PropertyInfo Property { get; private set; }

        /// <summary>Gets or sets the column being generated.</summary>
        public GridColumn Column { get; set; }
    }
}
