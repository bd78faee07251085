/*
 * Checks that both dimensions of a Size pass DoubleEx.IsFinite.
 */
using System.Windows;

namespace C1.WPF.Core
{
	internal static class SizeEx
	{
		internal static bool IsFinite(this Size size)
		{
			return DoubleEx.IsFinite(size.Width) && DoubleEx.IsFinite(size.Height);
		}

	}
}
