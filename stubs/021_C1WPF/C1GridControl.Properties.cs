// Stand-in for the part of C1GridControl that the suite's code generator makes from the
// [C1DependencyProperty] fields of C1GridControl.cs and C1GridControl.FieldsAndPrinting.cs (the
// property wrappers are in C1GridControl.Model.cs): the registration of each dependency property
// with the field's default value, its On...Changed method and the callbacks the attribute names.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    partial class C1GridControl
    {
        public static readonly DependencyProperty ShowMarqueeProperty;
        public static readonly DependencyProperty KeyActionEnterProperty;
        public static readonly DependencyProperty ScrollModeProperty;
        public static readonly DependencyProperty ScrollTipStyleProperty;
        public static readonly DependencyProperty LostFocusEditModeProperty;
        public static readonly DependencyProperty GridLinesBrushProperty;
        public static readonly DependencyProperty FrozenLinesBrushProperty;
        public static readonly DependencyProperty MouseOverBrushProperty;
        public static readonly DependencyProperty SelectionAdornerBrushProperty;
        public static readonly DependencyProperty SelectionAdornerBorderBrushProperty;
        public static readonly DependencyProperty KeyActionTabProperty;
        public static readonly DependencyProperty ZoomModeProperty;
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty;
        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty;
        public static readonly DependencyProperty GridLinesVisibilityProperty;
        public static readonly DependencyProperty GridLinesWidthProperty;
        public static readonly DependencyProperty CellPaddingProperty;
        public static readonly DependencyProperty IsAnimatedProperty;
        public static readonly DependencyProperty CellStyleProperty;
        public static readonly DependencyProperty SelectionStyleProperty;
        public static readonly DependencyProperty CursorStyleProperty;

        /// <summary>
        /// Registered in the static constructor, after the default styles and padding that serve
        /// as default values are set.
        /// </summary>
        static C1GridControl()
        {
            ShowMarqueeProperty = DependencyPropertyEx.Register<C1GridControl, bool>(nameof(ShowMarquee), false, null, (c, o, n) => c.OnShowMarqueeChanged());
            KeyActionEnterProperty = DependencyPropertyEx.Register<C1GridControl, GridEnterAction>(nameof(KeyActionEnter), GridEnterAction.None);
            ScrollModeProperty = DependencyPropertyEx.Register<C1GridControl, GridScrollMode>(nameof(ScrollMode), GridScrollMode.Dimension);
            ScrollTipStyleProperty = DependencyPropertyEx.Register<C1GridControl, Style>(nameof(ScrollTipStyle), null);
            LostFocusEditModeProperty = DependencyPropertyEx.Register<C1GridControl, GridLostFocusEditMode>(nameof(LostFocusEditMode), GridLostFocusEditMode.CancelEdit);
            GridLinesBrushProperty = DependencyPropertyEx.Register<C1GridControl, Brush>(nameof(GridLinesBrush), null, null, (c, o, n) => c.UpdateGridLinesBrush());
            FrozenLinesBrushProperty = DependencyPropertyEx.Register<C1GridControl, Brush>(nameof(FrozenLinesBrush), null, null, (c, o, n) => c.UpdateFrozenLinesBrush());
            MouseOverBrushProperty = DependencyPropertyEx.Register<C1GridControl, Brush>(nameof(MouseOverBrush), null, null, (c, o, n) => c.OnMouseOverBrushChanged());
            SelectionAdornerBrushProperty = DependencyPropertyEx.Register<C1GridControl, Brush>(nameof(SelectionAdornerBrush), null, null, (c, o, n) => c.UpdateSelectionAdornersColors());
            SelectionAdornerBorderBrushProperty = DependencyPropertyEx.Register<C1GridControl, Brush>(nameof(SelectionAdornerBorderBrush), null, null, (c, o, n) => c.UpdateSelectionAdornersColors());
            KeyActionTabProperty = DependencyPropertyEx.Register<C1GridControl, GridTabAction>(nameof(KeyActionTab), GridTabAction.Cycle, null, (c, o, n) => c.OnKeyActionTabChanged());
            ZoomModeProperty = DependencyPropertyEx.Register<C1GridControl, GridZoomMode>(nameof(ZoomMode), GridZoomMode.Enabled, null, (c, o, n) => c.UpdateZoomMode());
            VerticalScrollBarVisibilityProperty = DependencyPropertyEx.Register<C1GridControl, ScrollBarVisibility>(nameof(VerticalScrollBarVisibility), ScrollBarVisibility.Auto, null, (c, o, n) => c.UpdateVerticalScrollBarVisibility());
            HorizontalScrollBarVisibilityProperty = DependencyPropertyEx.Register<C1GridControl, ScrollBarVisibility>(nameof(HorizontalScrollBarVisibility), ScrollBarVisibility.Auto, null, (c, o, n) => c.UpdateHorizontalScrollBarVisibility());
            GridLinesVisibilityProperty = DependencyPropertyEx.Register<C1GridControl, GridLinesVisibility>(nameof(GridLinesVisibility), GridLinesVisibility.Horizontal, null, (c, o, n) => c.Refresh());
            GridLinesWidthProperty = DependencyPropertyEx.Register<C1GridControl, double>(nameof(GridLinesWidth), 1d, null, (c, o, n) => c.Refresh(), OnValidateGridLinesWidth);
            CellPaddingProperty = DependencyPropertyEx.Register<C1GridControl, Thickness>(nameof(CellPadding), DefaultCellPadding, null, (c, o, n) => c.Refresh());
            IsAnimatedProperty = DependencyPropertyEx.Register<C1GridControl, bool>(nameof(IsAnimated), true);
            CellStyleProperty = DependencyPropertyEx.Register<C1GridControl, Style>(nameof(CellStyle), DEFAULT_CELL_STYLE, null, (c, o, n) => c.OnCellStyleChanged());
            SelectionStyleProperty = DependencyPropertyEx.Register<C1GridControl, Style>(nameof(SelectionStyle), DEFAULT_SELECTION_STYLE, null, (c, o, n) => c.OnSelectionStyleChanged());
            CursorStyleProperty = DependencyPropertyEx.Register<C1GridControl, Style>(nameof(CursorStyle), DEFAULT_CURSOR_STYLE, null, (c, o, n) => c.OnCursorStyleChanged());
        }
    }
}
