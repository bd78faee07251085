// Stand-in for C1.WPF.Grid's GridSelectionLayer, which no file of the grid parts holds: the layer
// over a C1GridControl's cells that outlines the current selection (the marquee) and shows the two
// grips by which a touch user drags the selection's corners. It draws the outline with the
// grid's selection adorner brushes and places the grips at the selection's top-left and
// bottom-right corners.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    public class GridSelectionLayer : Panel, IDisposable
    {
        private const double AdornerSize = 12d;
        private bool _showAdorners;
        private bool _showMarquee = true;

        public C1GridControl Grid { get; private set; }

        /// <summary>
        /// The grip at the top-left corner of the selection.
        /// </summary>
        public FrameworkElement TopAdorner { get; private set; }

        /// <summary>
        /// The grip at the bottom-right corner of the selection.
        /// </summary>
        public FrameworkElement BottomAdorner { get; private set; }

        /// <summary>
        /// Whether the grips are shown.
        /// </summary>
        public bool ShowAdorners
        {
            get { return _showAdorners; }
            set
            {
                if (_showAdorners != value)
                {
                    _showAdorners = value;
                    InvalidateLayer();
                }
            }
        }

        internal void InitializeUI(C1GridControl grid)
        {
            Grid = grid;
            IsHitTestVisible = true;
            TopAdorner = new C1Border { Width = AdornerSize, Height = AdornerSize, CornerRadius = new CornerRadius(AdornerSize / 2), Visibility = Visibility.Collapsed };
            BottomAdorner = new C1Border { Width = AdornerSize, Height = AdornerSize, CornerRadius = new CornerRadius(AdornerSize / 2), Visibility = Visibility.Collapsed };
            Children.Add(TopAdorner);
            Children.Add(BottomAdorner);
        }

        /// <summary>
        /// Shows or hides the outline of the selection.
        /// </summary>
        internal void ShowMarquee(bool visible)
        {
            if (_showMarquee != visible)
            {
                _showMarquee = visible;
                InvalidateLayer();
            }
        }

        internal void UpdateSelectionAdornersColors()
        {
            if (Grid == null)
                return;
            var fill = Grid.SelectionAdornerBrush ?? Grid.Theme.AccentBackground;
            var border = Grid.SelectionAdornerBorderBrush ?? Grid.Theme.AccentBackground;
            foreach (var adorner in new[] { TopAdorner, BottomAdorner })
            {
                if (adorner is C1Border b)
                {
                    b.Background = fill;
                    b.BorderBrush = border;
                    b.BorderThickness = new Thickness(1);
                }
            }
            InvalidateVisual();
        }

        internal void InvalidateLayer()
        {
            InvalidateMeasure();
            InvalidateArrange();
            InvalidateVisual();
        }

        private Rect? SelectionRect
        {
            get
            {
                var selection = Grid?.Selection;
                if (selection == null || selection.IsEmpty || Grid.ContentPanel == null)
                    return null;
                return Grid.GetRangeScreenRect(selection);
            }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement child in Children)
                child.Measure(availableSize);
            return new Size();
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var rect = SelectionRect;
            bool show = ShowAdorners && rect.HasValue;
            if (TopAdorner != null)
            {
                TopAdorner.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
                BottomAdorner.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
                if (show)
                {
                    TopAdorner.Arrange(new Rect(rect.Value.Left - AdornerSize / 2, rect.Value.Top - AdornerSize / 2, AdornerSize, AdornerSize));
                    BottomAdorner.Arrange(new Rect(rect.Value.Right - AdornerSize / 2, rect.Value.Bottom - AdornerSize / 2, AdornerSize, AdornerSize));
                }
            }
            return finalSize;
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            var rect = SelectionRect;
            if (!_showMarquee || !rect.HasValue || Grid.SelectionAdornerBorderBrush == null)
                return;
            dc.DrawRectangle(null, new Pen(Grid.SelectionAdornerBorderBrush, Math.Max(1d, Grid.GridLinesWidth)), rect.Value);
        }

        public void Dispose()
        {
            Children.Clear();
            TopAdorner = null;
            BottomAdorner = null;
            Grid = null;
        }
    }
}
