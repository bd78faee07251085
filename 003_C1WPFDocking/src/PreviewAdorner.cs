/*
 * This adorner draws a gray bar five units thick over its adorned element. When IsHorizontal is
 * set, the bar is a vertical strip at x = Left spanning DesiredSize.Height. Otherwise it is a
 * horizontal strip at y = Top spanning DesiredSize.Width.
 */
using System.Windows.Documents;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Markup;

namespace C1.WPF.Docking
{
    public class PreviewAdorner : Adorner
    {
        private const double HorizontalPreviewAdornerWidth = 5;
        private const double VerticalPreviewAdornerHeight = 5;

        public double Left { get; set; }
        public double Top { get; set; }
        public bool IsHorizontal { get; set; }

        public PreviewAdorner(UIElement adornedElement) : base(adornedElement)
        {
        }

        /// <summary>
        /// IsHorizontal decides which coordinate is used on each render; the other one is ignored.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (IsHorizontal)
            {
                // With Left = 30, this fills x from 30 to 35 from the top edge down.
                drawingContext.DrawRectangle(Brushes.Gray, new Pen(Brushes.Gray, 0), new Rect(new Point(Left, 0), new Size(HorizontalPreviewAdornerWidth, DesiredSize.Height)));
            }
            else
            {
                drawingContext.DrawRectangle(Brushes.Gray, new Pen(Brushes.Gray, 0), new Rect(new Point(0, Top), new Size(DesiredSize.Width, VerticalPreviewAdornerHeight)));
            }

            base.OnRender(drawingContext);
        }
    }
}
