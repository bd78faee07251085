// Stand-in for C1.WPF.Grid's GridFreezingSeparator, which no file of the grid parts holds: the
// line that GridManipulationLayer draws between the frozen and the scrolling cells; it is laid
// out at the origin and moved to its Offset across the grid through its TranslateTransform.
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    public class GridFreezingSeparator : C1Border
    {
        private double? _offset;

        /// <summary>
        /// Whether the line runs from top to bottom (it then moves horizontally).
        /// </summary>
        public bool IsVertical { get; set; }

        /// <summary>
        /// The distance of the line from the left (vertical) or top edge; null until it is
        /// placed.
        /// </summary>
        public double? Offset
        {
            get { return _offset; }
            set
            {
                _offset = value;
                if (RenderTransform is TranslateTransform transform)
                {
                    if (IsVertical)
                        transform.X = value ?? 0d;
                    else
                        transform.Y = value ?? 0d;
                }
            }
        }
    }
}
