/*
 * Static helpers for WPF Point math: distance, direction angle, linear interpolation, and
 * component-wise multiply and sum; the Size and Rect overloads of Multiply build on the Point
 * overload.
 */
using System;
using System.Windows;

namespace C1.WPF.Core
{
	internal static class PointEx
	{
		public static double Distance(this Point p1, Point p2)
		{
			return Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2));
		}

		public static double Angle(Point p1, Point p2)
		{
			double deltaX = p2.X - p1.X;
			// Atan2 gives radians in the range -π to π from the positive X axis, so with WPF's
			// downward Y axis a positive angle points below p1.
			return Math.Atan2(p2.Y - p1.Y, deltaX);
		}

		internal static Point Interpolate(Point p1, Point p2, double weight = 0.5)
		{
			return new Point(p1.X + (p2.X - p1.X) * weight, p1.Y + (p2.Y - p1.Y) * weight);
		}

		internal static Point Multiply(this Point point1, Point point2)
		{
			return new Point(point1.X * point2.X, point1.Y * point2.Y);
		}

		internal static Point Multiply(this Point point, Size size)
		{
			return point.Multiply(new Point(size.Width, size.Height));
		}

		internal static Point Multiply(this Point point, Rect rect)
		{
			// Maps a normalized point into the rect: (0.5, 0.5) on Rect(10, 20, 100, 40) gives
			// (60, 40).
			return point.Multiply(new Point(rect.Width, rect.Height)).Sum(new Point(rect.X, rect.Y));
		}

		internal static Point Sum(this Point point1, Point point2)
		{
			return new Point(point1.X + point2.X, point1.Y + point2.Y);
		}
	}
}
