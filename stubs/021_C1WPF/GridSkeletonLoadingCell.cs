// Stand-in for C1.WPF.Grid's GridSkeletonLoadingCell, which no file of the grid parts holds: the
// placeholder shown in the cells of a row whose item is still loading: a grey bar inside the
// cell's padding that pulses while IsStarted is set.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace C1.WPF.Grid
{
    public class GridSkeletonLoadingCell : Control
    {
        private static readonly Brush BarBrush = new SolidColorBrush(Color.FromArgb(0x40, 0x80, 0x80, 0x80));
        private bool _isStarted;

        /// <summary>
        /// Whether the bar pulses.
        /// </summary>
        public bool IsStarted
        {
            get { return _isStarted; }
            set
            {
                if (_isStarted == value)
                    return;
                _isStarted = value;
                if (value)
                {
                    var pulse = new DoubleAnimation(1d, 0.4d, TimeSpan.FromMilliseconds(800)) { AutoReverse = true, RepeatBehavior = RepeatBehavior.Forever };
                    BeginAnimation(OpacityProperty, pulse);
                }
                else
                {
                    BeginAnimation(OpacityProperty, null);
                }
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var padding = Padding;
            var width = Math.Max(0, ActualWidth - padding.Left - padding.Right);
            var height = Math.Max(0, ActualHeight - padding.Top - padding.Bottom);
            drawingContext.DrawRectangle(BarBrush, null, new Rect(padding.Left, padding.Top, width, height));
        }
    }
}
