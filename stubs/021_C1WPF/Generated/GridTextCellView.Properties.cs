// Stand-in for the part of GridTextCellView that the suite's code generator makes from its
// [C1DependencyProperty] fields (GridTextCellView.ts.cs): the Text, TextMargin and text alignment
// properties and the declarations of the On...Changed methods that the class implements.
using System.Windows;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    public partial class GridTextCellView
    {
        public static readonly DependencyProperty TextProperty = DependencyPropertyEx.Register<GridTextCellView, string>(
            nameof(Text), null, null, (c, o, n) => c.OnTextChanged(o, n));

        public static readonly DependencyProperty TextMarginProperty = DependencyPropertyEx.Register<GridTextCellView, Thickness>(
            nameof(TextMargin), new Thickness(), null, (c, o, n) => c.OnTextMarginChanged(o, n));

        public static readonly DependencyProperty HorizontalTextAlignmentProperty = DependencyPropertyEx.Register<GridTextCellView, HorizontalAlignment>(
            nameof(HorizontalTextAlignment), HorizontalAlignment.Left, null, (c, o, n) => c.OnHorizontalTextAlignmentChanged());

        public static readonly DependencyProperty VerticalTextAlignmentProperty = DependencyPropertyEx.Register<GridTextCellView, VerticalAlignment>(
            nameof(VerticalTextAlignment), VerticalAlignment.Top, null, (c, o, n) => c.OnVerticalTextAlignmentChanged());

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public Thickness TextMargin
        {
            get { return (Thickness)GetValue(TextMarginProperty); }
            set { SetValue(TextMarginProperty, value); }
        }

        public HorizontalAlignment HorizontalTextAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalTextAlignmentProperty); }
            set { SetValue(HorizontalTextAlignmentProperty, value); }
        }

        public VerticalAlignment VerticalTextAlignment
        {
            get { return (VerticalAlignment)GetValue(VerticalTextAlignmentProperty); }
            set { SetValue(VerticalTextAlignmentProperty, value); }
        }

        partial void OnTextChanged(string oldValue, string newValue);

        partial void OnTextMarginChanged(Thickness oldValue, Thickness newValue);

        partial void OnHorizontalTextAlignmentChanged();

        partial void OnVerticalTextAlignmentChanged();
    }
}
