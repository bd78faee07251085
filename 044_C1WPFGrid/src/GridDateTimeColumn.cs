using System;
using System.Reflection;
using System.Windows;
using C1.WPF.Core;
using C1.WPF.DateTimeEditors;
using C1.WPF.DataFilter;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents a column used for displaying date/time values in <see cref="C1GridControl"/> control.
    /// </summary>
    public class GridDateTimeColumn : GridColumn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridDateTimeColumn"/> class.
        /// </summary>
        public GridDateTimeColumn()
            : base()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridDateTimeColumn"/> class.
        /// </summary>
        /// <param name="property">The data property.</param>
        public GridDateTimeColumn(PropertyInfo property)
            : base(property)
        {
            // Mode is picked from the property type. A type that is neither date nor time keeps
            // the default mode.
            if (property.PropertyType.IsDate())
            {
                Mode = GridDateTimeColumnMode.Date;
            }
            else if (property.PropertyType.IsTime())
            {
                Mode = GridDateTimeColumnMode.Time;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating the mode of this column: whether it allows date or time editing.
        /// </summary>
        public GridDateTimeColumnMode Mode { get; set; }

        internal override string ActualFormat
        {
            get
            {
                // Without a Format, the standard "t" gives short time and "d" short date in the
                // current culture.
                if (!string.IsNullOrWhiteSpace(Format)) return Format;
                if (Mode == GridDateTimeColumnMode.Time) return "t"; 
                return  "d"; 
            }
        }

        /// <summary>
        /// Gets or sets the offset value used to display dates in a column bound to a <see cref="System.DateTimeOffset"/> value.
        /// </summary>
        /// <value>
        /// The offset.
        /// </value>
        public TimeSpan? Offset { get; set; }

        /// <summary>
        /// Gets the cell value to display in design-time mode.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        protected override object GetDesignTimeValue(GridRow row)
        {
            // Design-time rows show consecutive days starting now, one day per row index.
            return DateTime.Now.AddDays(row.Index);
        }

        /// <summary>
        /// Gets the cell value.
        /// </summary>
        /// <param name="cellType">Type of the cell.</param>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        public override object GetCellValue(GridCellType cellType, GridRow row)
        {
            var value = base.GetCellValue(cellType, row);
            // Only data cells are shifted. When Offset is set the value is shown in that offset,
            // otherwise in its own offset.
            if (cellType == GridCellType.Cell && value is DateTimeOffset)
            {
                var d = (DateTimeOffset)value;
                if (Offset != null) value = d.ToOffset(Offset.Value);
            }
            return value;
        }

        /// <summary>
        /// Creates the cell editor.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        protected internal override FrameworkElement CreateCellEditor(GridRow row)
        {
            DateTimeOffset? val = Grid[row, this].Convert<DateTimeOffset>();
            if (Mode == GridDateTimeColumnMode.Date)
            {
                var datePicker = new C1DatePicker
                {
                    BorderThickness = ThicknessEx.Create(0),
                    CornerRadius = CornerRadiusEx.Create(0),
                    Padding = Grid.CellPadding
                };
                datePicker.SetBackground(Grid.EditorBackground);
                datePicker.SetForeground(Grid.EditorForeground);
                datePicker.SelectedDate = val?.Date;
                datePicker.CustomFormat = Format ?? "";
                if (Grid.PopupStyle != null)
                {
                    datePicker.PopupStyle = Grid.PopupStyle;
                }

                return datePicker;
            }
            else
            {
                var timeEditor = new C1TimeEditor
                {
                    BorderThickness = ThicknessEx.Create(0),
                    CornerRadius = CornerRadiusEx.Create(0),
                    Padding = Grid.CellPadding,
                };
                timeEditor.SetBackground(Grid.EditorBackground);
                timeEditor.SetForeground(Grid.EditorForeground);
                // Only the time of day is edited. A null value leaves the editor empty.
                timeEditor.Value = val?.TimeOfDay;

                return timeEditor;
            }
        }

        /// <summary>
        /// Gets the cell value from cell editor.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="editor">The editor.</param>
        /// <returns></returns>
        protected internal override object GetEditorValue(GridRow row, FrameworkElement editor)
        {
            DateTimeOffset? originalValue = Grid[row, this].Convert<DateTimeOffset>();
            if (Mode == GridDateTimeColumnMode.Date)
            {
                var value = (editor as C1DatePicker).SelectedDate;
                // Without an original value, the picked date is returned as the picker gives it.
                if (originalValue == null) return value;

                if (value != originalValue)
                {
                    // Picking another day keeps the original clock time: an original at 14:30:15
                    // moved to another day gives that day at 14:30:15. Milliseconds are not
                    // carried over.
                    return value?.AddHours(originalValue.Value.Hour).AddMinutes(originalValue.Value.Minute).AddSeconds(originalValue.Value.Second);
                }

                return originalValue;
            }
            else
            {
                (editor as C1TimeEditor).FinalizeEditing();
                var value = (editor as C1TimeEditor).Value;
                // Clearing the time editor keeps the original value.
                if (value == null) return originalValue;
                // With no original value, the edited time is placed on today's date.
                if (originalValue == null) return DateTime.Today.Add(value.Value);
                originalValue = originalValue.Value.Date;
                // The date is kept and the time of day replaced: an original at 09:00 edited to
                // 17:45 gives the same day at 17:45.
                return originalValue.Value.Add(value.Value);
            }
        }

        internal override Filter GenerateFilter(string actualFilterMemberPath)
        {
            var filter = base.GenerateFilter(actualFilterMemberPath);
            var f = filter as DateTimeOffsetFilter;
            if (f != null)
            {
                // The filter applies the same offset used for display, so values are filtered as
                // they appear in the cells.
                f.Offset = Offset;
            }
            return filter;
        }
    }
}
