/*
 * Extension helpers on WPF Rect for offsetting, growing or shrinking by margins, fitting a size,
 * scaling, rounding and finding centers. Rect is a value type, so methods that return a Rect work
 * on a copy, while the void methods taking ref Rect change the caller's variable.
 */
using System;
using System.Windows;

namespace C1.WPF.Core
{
	internal static class RectEx
	{
		public static Rect Empty
		{
			get
			{
				return Rect.Empty;
			}
		}

		public static Rect Offset(this Rect rect, Point offset)
		{
			return RectEx.Offset(rect, offset.X, offset.Y);
		}

		public static Rect Offset(this Rect rect, double x, double y)
		{
			// rect is a by-value copy, so only this copy moves, and that copy is returned.
			rect.Offset(x, y);
			return rect;
		}

		internal static void Inflate(ref Rect rect, double width, double height)
		{
			rect.Inflate((float)width, (float)height);
		}

		internal static void Deflate(ref Rect rect, Thickness th)
		{
			// Moves the corner in by Left and Top and removes both sides from each size;
			// Thickness(5) on Rect(0, 0, 100, 50) gives Rect(5, 5, 90, 40).
			rect.X += th.Left;
			rect.Y += th.Top;
			rect.Width -= th.Left + th.Right;
			rect.Height -= th.Top + th.Bottom;
		}

		internal static void Inflate(this ref Rect rect, Thickness thickness)
		{
			rect.X -= thickness.Left;
			rect.Y -= thickness.Top;
			// Clamped at zero so a negative thickness larger than the rect cannot give a negative
			// size.
			rect.Width = Math.Max(0, rect.Width + thickness.Left + thickness.Right);
			rect.Height = Math.Max(0, rect.Height + thickness.Top + thickness.Bottom);
		}

		internal static void Inflate(ref Rect rect, double left, double top, double right, double bottom)
		{
			rect.X -= left;
			rect.Y -= top;
			rect.Width += left + right;
			rect.Height += top + bottom;
		}

		internal static Rect Inset(this Rect rect, Thickness thickness)
		{
			// Both sides are subtracted and the result clamped at zero, yet the origin still moves
			// by Left and Top when the size collapses.
			double width = Math.Max(0, rect.Width - thickness.Left - thickness.Right);
			double height = Math.Max(0, rect.Height - thickness.Top - thickness.Bottom);
			return new Rect(rect.X + thickness.Left, rect.Y + thickness.Top, width, height);
		}

		internal static bool IsFinite(this Rect rect)
		{
			// Each of the four components must pass DoubleEx.IsFinite.
			return DoubleEx.IsFinite(rect.Top) && DoubleEx.IsFinite(rect.Left) && DoubleEx.IsFinite(rect.Width) && DoubleEx.IsFinite(rect.Height);
		}

		internal static Rect Union(Rect rect1, Rect rect2)
		{
			rect1.Union(rect2);
			return rect1;
		}

		internal static Rect Intersection(this Rect rect1, Rect rect2)
		{
			return Rect.Intersect(rect1, rect2);
		}

		internal static Rect Fit(this Rect rect, Size size)
		{
			return rect.Fit(size.Width, size.Height);
		}

		internal static Rect Fit(this Rect rect, double width, double height)
		{
			// The smaller ratio keeps the aspect ratio while staying inside rect; for Rect(0, 0,
			// 200, 100) and size 50×50 the scale is min(4, 2) = 2, giving 100×100 centered at (50,
			// 0).
			double scale = Math.Min(rect.Width / width, rect.Height / height);
			double fittedWidth = width * scale;
			double fittedHeight = height * scale;
			double fittedX = rect.X + (rect.Width - fittedWidth) / 2;
			double fittedY = rect.Y + (rect.Height - fittedHeight) / 2;
			return new Rect(fittedX, fittedY, fittedWidth, fittedHeight);
		}

		public static Rect Parse(string text)
		{
			return Rect.Parse(text);
		}

		/// <summary>
		/// Unit rect by default; code in the same assembly can replace it.
		/// </summary>
		public static Rect Normal { get; internal set; } = new Rect(0, 0, 1, 1);

		internal static Rect Scale(this Rect rect, double scale)
		{
			return new Rect(rect.X * scale, rect.Y * scale, rect.Width * scale, rect.Height * scale);
		}

		internal static Rect Translate(this Rect rect, double translateX, double translateY)
		{
			return new Rect(rect.X + translateX, rect.Y + translateY, rect.Width, rect.Height);
		}

		internal static Rect Translate(this Rect rect, Point point)
		{
			return rect.Translate(point.X, point.Y);
		}

		internal static Rect Round(this Rect rect)
		{
			return new Rect(Math.Round(rect.X), Math.Round(rect.Y), Math.Round(rect.Width), Math.Round(rect.Height));
		}

		internal static double MiddleX(this Rect rect)
		{
			return rect.Left + rect.Width / 2;
		}

		internal static double MiddleY(this Rect rect)
		{
			return rect.Top + rect.Height / 2;
		}

		internal static Point Center(this Rect rect)
		{
			return new Point(rect.MiddleX(), rect.MiddleY());
		}

		internal static Rect Create(Size size)
		{
			return new Rect(new Point(), size);
		}
	}
}
