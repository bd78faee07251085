// Stand-in for the part of GridColumnWidthEditor that the suite's code generator makes from its
// [C1DependencyProperty] fields: the width being edited (with its changed event) and its limits.
using System;
using System.Windows;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    public partial class GridColumnWidthEditor
    {
        public static readonly DependencyProperty ColumnWidthLengthProperty = DependencyPropertyEx.Register<GridColumnWidthEditor, double>(
            nameof(ColumnWidthLength), 0d, null,
            (c, o, n) => c.ColumnWidthLengthChanged?.Invoke(c, new PropertyChangedEventArgs<double> { OldValue = o, NewValue = n }), null, true);

        public static readonly DependencyProperty ColumnMinWidthProperty = DependencyPropertyEx.Register<GridColumnWidthEditor, double>(nameof(ColumnMinWidth), 0d);

        public static readonly DependencyProperty ColumnMaxWidthProperty = DependencyPropertyEx.Register<GridColumnWidthEditor, double>(nameof(ColumnMaxWidth), 400d);

        /// <summary>
        /// Occurs when the edited width changes.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<double>> ColumnWidthLengthChanged;

        public double ColumnWidthLength
        {
            get { return (double)GetValue(ColumnWidthLengthProperty); }
            set { SetValue(ColumnWidthLengthProperty, value); }
        }

        public double ColumnMinWidth
        {
            get { return (double)GetValue(ColumnMinWidthProperty); }
            set { SetValue(ColumnMinWidthProperty, value); }
        }

        public double ColumnMaxWidth
        {
            get { return (double)GetValue(ColumnMaxWidthProperty); }
            set { SetValue(ColumnMaxWidthProperty, value); }
        }
    }
}
