// Stand-in for C1.WPF.Core's helpers that the grid calls and no file holds (the classes of the
// extension methods are named here): whether a brush is the default one, sizing an icon, the largest of
// a set of sizes, the automation peer of an element, and the sample items and text shown at design
// time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Media;
using System.Windows.Threading;

namespace C1.WPF.Core
{
    internal static class BrushDefaultEx
    {
        /// <summary>
        /// Whether no brush of its own is set: null or the suite's default brush.
        /// </summary>
        public static bool IsDefaultBrush(this Brush brush) => brush == null || ReferenceEquals(brush, BrushEx.Default);
    }

    internal static class RenderSizeEx
    {
        /// <summary>
        /// Gives the element a fixed size.
        /// </summary>
        public static void SetRenderSize(this FrameworkElement element, double width, double height)
        {
            element.Width = width;
            element.Height = height;
        }

        /// <summary>
        /// The largest width and the largest height of the sizes; empty (0, 0) for none.
        /// </summary>
        public static Size MaxSize(this IEnumerable<Size> sizes)
        {
            double width = 0d, height = 0d;
            foreach (var size in sizes)
            {
                width = Math.Max(width, size.Width);
                height = Math.Max(height, size.Height);
            }
            return new Size(width, height);
        }
    }

    internal static class DesignTimeEx
    {
        private static readonly Random Random = new Random(0);
        private static readonly string[] Words = { "Lorem", "ipsum", "dolor", "sit", "amet", "consectetur", "adipiscing", "elit" };

        /// <summary>
        /// A short sample text.
        /// </summary>
        public static string GetRandomString() => Words[Random.Next(Words.Length)] + " " + Words[Random.Next(Words.Length)];

        /// <summary>
        /// A sample item shown by a grid at design time.
        /// </summary>
        public class DesignTimeItem
        {
            public DesignTimeItem(int id, double value1, double value2, double value3, double value4, double value5, double value6)
            {
                Id = id;
                Value1 = value1;
                Value2 = value2;
                Value3 = value3;
                Value4 = value4;
                Value5 = value5;
                Value6 = value6;
            }

            public int Id { get; set; }
            public double Value1 { get; set; }
            public double Value2 { get; set; }
            public double Value3 { get; set; }
            public double Value4 { get; set; }
            public double Value5 { get; set; }
            public double Value6 { get; set; }
        }
    }
}
