// Stand-in for the orientation-relative sizes of C1.WPF.ListView's panel: U runs along the
// orientation (the scroll axis of the list), V across it.
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.ListView
{
    internal struct UVSize
    {
        public UVSize(Orientation orientation)
        {
            Orientation = orientation;
            U = 0d;
            V = 0d;
        }

        public UVSize(Orientation orientation, Size size)
            : this(orientation)
        {
            U = orientation == Orientation.Horizontal ? size.Width : size.Height;
            V = orientation == Orientation.Horizontal ? size.Height : size.Width;
        }

        public Orientation Orientation { get; }

        public double U { get; set; }

        public double V { get; set; }

        public Size Size => Orientation == Orientation.Horizontal ? new Size(U, V) : new Size(V, U);

        public Point Point => Orientation == Orientation.Horizontal ? new Point(U, V) : new Point(V, U);
    }

    /// <summary>
    /// A rectangle given by its leading and trailing corners in U and V.
    /// </summary>
    internal struct UVRect
    {
        public UVRect(Orientation orientation, Rect rect)
        {
            if (rect.IsEmpty)
            {
                LeadingPoint = new UVSize(orientation);
                TrailingPoint = new UVSize(orientation);
            }
            else
            {
                LeadingPoint = new UVSize(orientation, new Size(rect.Left, rect.Top));
                TrailingPoint = new UVSize(orientation, new Size(rect.Right, rect.Bottom));
            }
        }

        public UVSize LeadingPoint { get; set; }

        public UVSize TrailingPoint { get; set; }

        public double LeadingU => LeadingPoint.U;

        public double TrailingU => TrailingPoint.U;

        public double LenghtV => TrailingPoint.V - LeadingPoint.V;

        public Rect Rect => new Rect(LeadingPoint.Point, TrailingPoint.Point);
    }
}
