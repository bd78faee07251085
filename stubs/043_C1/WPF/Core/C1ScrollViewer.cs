// Stand-in for C1.WPF.Core's C1ScrollViewer: WPF's ScrollViewer with frozen edges (areas at the
// left, right, top and bottom that don't scroll), as ScrollViewerEx and the grid read them.
using System;
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Core
{
    public partial class C1ScrollViewer : ScrollViewer
    {
        public static readonly DependencyProperty FrozenWidthProperty = DependencyPropertyEx.Register<C1ScrollViewer, double>(nameof(FrozenWidth), 0d);
        public static readonly DependencyProperty FrozenRightWidthProperty = DependencyPropertyEx.Register<C1ScrollViewer, double>(nameof(FrozenRightWidth), 0d);
        public static readonly DependencyProperty FrozenHeightProperty = DependencyPropertyEx.Register<C1ScrollViewer, double>(nameof(FrozenHeight), 0d);
        public static readonly DependencyProperty FrozenBottomHeightProperty = DependencyPropertyEx.Register<C1ScrollViewer, double>(nameof(FrozenBottomHeight), 0d);

        /// <summary>
        /// Width of the frozen area at the left.
        /// </summary>
        public double FrozenWidth
        {
            get { return (double)GetValue(FrozenWidthProperty); }
            set { SetValue(FrozenWidthProperty, value); }
        }

        /// <summary>
        /// Width of the frozen area at the right.
        /// </summary>
        public double FrozenRightWidth
        {
            get { return (double)GetValue(FrozenRightWidthProperty); }
            set { SetValue(FrozenRightWidthProperty, value); }
        }

        /// <summary>
        /// Height of the frozen area at the top.
        /// </summary>
        public double FrozenHeight
        {
            get { return (double)GetValue(FrozenHeightProperty); }
            set { SetValue(FrozenHeightProperty, value); }
        }

        /// <summary>
        /// Height of the frozen area at the bottom.
        /// </summary>
        public double FrozenBottomHeight
        {
            get { return (double)GetValue(FrozenBottomHeightProperty); }
            set { SetValue(FrozenBottomHeightProperty, value); }
        }

        /// <summary>
        /// Width of the scrolling part of the content: the extent less the frozen columns.
        /// </summary>
        public double ScrollingWidth => Math.Max(0d, ExtentWidth - FrozenWidth - FrozenRightWidth);

        /// <summary>
        /// Height of the scrolling part of the content: the extent less the frozen rows.
        /// </summary>
        public double ScrollingHeight => Math.Max(0d, ExtentHeight - FrozenHeight - FrozenBottomHeight);
    }
}
