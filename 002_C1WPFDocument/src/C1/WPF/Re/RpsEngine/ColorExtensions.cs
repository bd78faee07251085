/*
 * Adds an extension method that turns a WPF media color into a System.Drawing color by way of one
 * packed ARGB integer.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using C1.Framework;
using C1.Zip;
using ds=DS.Documents;

#nullable enable

namespace C1.WPF.Re.RpsEngine
{
	internal static class ColorExtensions
	{
		internal static System.Drawing.Color ToDrawingColor(this System.Windows.Media.Color color)
		{
			return System.Drawing.Color.FromArgb(C1.WPF.C1Colors.ToArgb(color));
		}

	}
}
