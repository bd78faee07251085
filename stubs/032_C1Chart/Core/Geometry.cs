// Stand-in for the chart core's own geometry types (C1.Chart _Point, _Size, _Rect, _Margin), used by
// the renderers, plotters and render engines of C1.WPF.Chart and by C1.Document's chart: plain
// value types in device units, written from their callers.
using System;

namespace C1.Chart
{
    /// <summary>
    /// A point.
    /// </summary>
    public struct _Point
    {
        public double X;
        public double Y;

        public _Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// The length of the point as a vector.
        /// </summary>
        public double Length
        {
            get { return Math.Sqrt(X * X + Y * Y); }
        }

        /// <summary>
        /// The vector of length 1 in the same direction.
        /// </summary>
        public _Point Normalize()
        {
            var length = Length;
            return new _Point(X / length, Y / length);
        }

        public static _Point operator +(_Point a, _Point b)
        {
            return new _Point(a.X + b.X, a.Y + b.Y);
        }

        public static _Point operator -(_Point a, _Point b)
        {
            return new _Point(a.X - b.X, a.Y - b.Y);
        }

        public static _Point operator *(_Point p, double f)
        {
            return new _Point(p.X * f, p.Y * f);
        }

        public static _Point operator *(double f, _Point p)
        {
            return new _Point(p.X * f, p.Y * f);
        }

        public static _Point operator /(_Point p, double f)
        {
            return new _Point(p.X / f, p.Y / f);
        }

    }

    /// <summary>
    /// A size.
    /// </summary>
    public struct _Size
    {
        public double Width;
        public double Height;

        public _Size(double width, double height)
        {
            Width = width;
            Height = height;
        }

        /// <summary>
        /// The larger width and the larger height of this size and another.
        /// </summary>
        public _Size Max(_Size other)
        {
            return new _Size(Math.Max(Width, other.Width), Math.Max(Height, other.Height));
        }
    }

    /// <summary>
    /// A rectangle given by its left-top corner and size.
    /// </summary>
    public struct _Rect
    {
        public double Left;
        public double Top;
        public double Width;
        public double Height;

        public _Rect(double left, double top, double width, double height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// The rectangle of no size at the origin.
        /// </summary>
        public static _Rect Empty
        {
            get { return new _Rect(); }
        }

        public double Right
        {
            get { return Left + Width; }
        }

        public double Bottom
        {
            get { return Top + Height; }
        }

        public _Point Center
        {
            get { return new _Point(Left + 0.5 * Width, Top + 0.5 * Height); }
        }

        public bool Contains(double x, double y)
        {
            return x >= Left && x <= Right && y >= Top && y <= Bottom;
        }

        /// <summary>
        /// Whether the rectangle overlaps another.
        /// </summary>
        public bool Intersect(_Rect other)
        {
            return other.Left < Right && Left < other.Right && other.Top < Bottom && Top < other.Bottom;
        }

        /// <summary>
        /// The common part of two rectangles; Empty when they do not overlap.
        /// </summary>
        public static _Rect Intersect(_Rect a, _Rect b)
        {
            double left = Math.Max(a.Left, b.Left);
            double top = Math.Max(a.Top, b.Top);
            double right = Math.Min(a.Right, b.Right);
            double bottom = Math.Min(a.Bottom, b.Bottom);
            if (right < left || bottom < top)
                return Empty;
            return new _Rect(left, top, right - left, bottom - top);
        }

        public static bool operator ==(_Rect a, _Rect b)
        {
            return a.Left == b.Left && a.Top == b.Top && a.Width == b.Width && a.Height == b.Height;
        }

        public static bool operator !=(_Rect a, _Rect b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is _Rect r && r == this;
        }

        public override int GetHashCode()
        {
            return Left.GetHashCode() ^ (Top.GetHashCode() * 397) ^ (Width.GetHashCode() * 17) ^ (Height.GetHashCode() * 31);
        }
    }

    /// <summary>
    /// The four margins of an area; NaN for a margin that is not set.
    /// </summary>
    public struct _Margin
    {
        public double Left;
        public double Top;
        public double Right;
        public double Bottom;

        /// <summary>
        /// The rectangle less these margins.
        /// </summary>
        public _Rect Apply(_Rect rect)
        {
            return new _Rect(rect.Left + Left, rect.Top + Top, rect.Width - Left - Right, rect.Height - Top - Bottom);
        }
    }
}
