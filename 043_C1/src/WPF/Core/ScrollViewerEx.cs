/*
 * Extension getters over C1ScrollViewer that expose its frozen and scrolling sizes and add them
 * into total extents.
 */
namespace C1.WPF.Core
{
	internal static class ScrollViewerEx
	{
		public static double GetFrozenWidth(this C1ScrollViewer scrollViewer)
		{
			return scrollViewer.FrozenWidth;
		}

		public static double GetFrozenRightWidth(this C1ScrollViewer scrollViewer)
		{
			return scrollViewer.FrozenRightWidth;
		}
		public static double GetFrozenHeight(this C1ScrollViewer scrollViewer)
		{
			return scrollViewer.FrozenHeight;
		}

		public static double GetContentWidth(this C1ScrollViewer scrollViewer)
		{
			return scrollViewer.ScrollingWidth;
		}

		public static double GetContentHeight(this C1ScrollViewer scrollViewer)
		{
			return scrollViewer.ScrollingHeight;
		}

		public static double GetFrozenBottomHeight(this C1ScrollViewer scrollViewer)
		{
			return scrollViewer.FrozenBottomHeight;
		}

		public static double GetExtentWidth(this C1ScrollViewer scrollViewer)
		{
			// Left frozen part plus scrolling content plus right frozen part, e.g. 50 + 400 + 20 =
			// 470.
			return scrollViewer.GetFrozenWidth() + scrollViewer.GetContentWidth() + scrollViewer.GetFrozenRightWidth();
		}

		public static double GetExtentHeight(this C1ScrollViewer scrollViewer)
		{
			// Same sum vertically: top frozen, scrolling content, then bottom frozen height.
			return scrollViewer.GetFrozenHeight() + scrollViewer.GetContentHeight() + scrollViewer.GetFrozenBottomHeight();
		}
	}
}
