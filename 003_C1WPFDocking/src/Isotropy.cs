/*
 * These helpers let layout code be written once for either axis. Each Orientation method picks Y,
 * Height and the vertical members for Orientation.Vertical, and X, Width and the horizontal
 * members for any other value. Heading selects the Lo or Hi child of split nodes. Docks and drop
 * positions map onto Heading, with left and top as Lo and right and bottom as Hi.
 */
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Docking
{
    /// <summary>
    /// Allows the docking to be transposed: Horizontal is treated throughout the code like Vertical,
    /// and vice versa.
    /// </summary>
    internal static class Isotropy
    {
        /// <summary>
        /// This only works if Heading's two values are 0 and 1: then 1 - 0 gives 1 and 1 - 1 gives
        /// 0, which swaps them.
        /// </summary>
        public static Heading GetOpposite(this Heading heading)
        {
            return (Heading)(1 - (int)heading);
        }

        /// <summary>
        /// Convert DropPosition to the corresponding Dock.
        /// </summary>
        public static Dock AsDock(this DropPosition position)
        {
            // Over has no Dock counterpart, so it falls into the default branch and throws, as
            // does any value without a name.
            switch (position)
            {
                case DropPosition.Left: return Dock.Left;
                case DropPosition.Top: return Dock.Top;
                case DropPosition.Right: return Dock.Right;
                case DropPosition.Bottom: return Dock.Bottom;
                default: throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// Get Heading from Dock.
        /// </summary>
        public static Heading GetHeading(this Dock dock)
        {
            // Left and Top share Lo because both lie at the start of their axis, while Right and
            // Bottom lie at the end.
            switch (dock)
            {
                case Dock.Left:
                case Dock.Top:
                    return Heading.Lo;
                case Dock.Right:
                case Dock.Bottom:
                    return Heading.Hi;
                default:
                    throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// Get coordinate from a point in a given orientation.
        /// </summary>
        public static double GetCoordinate(this Orientation orientation, Point point)
        {
            // For Point(10, 20), Vertical gives 20 and Horizontal gives 10.
            return orientation == Orientation.Vertical ? point.Y : point.X;
        }

        /// <summary>
        /// Get the start of a rectangle in a given orientation.
        /// </summary>
        public static double GetStart(this Orientation orientation, Rect r)
        {
            return orientation == Orientation.Vertical ? r.Y : r.X;
        }

        /// <summary>
        /// Set the start of a rectangle in a given orientation.
        /// </summary>
        public static void SetStart(this Orientation orientation, ref Rect r, double value)
        {
            // Rect is a struct, so it is passed by ref. Without ref, the assignment would change
            // only a local copy and the caller's rectangle would stay the same.
            if (orientation == Orientation.Vertical)
                r.Y = value;
            else
                r.X = value;
        }

        /// <summary>
        /// Get the length of a rectangle in a given orientation.
        /// </summary>
        public static double GetLength(this Orientation orientation, Rect r)
        {
            // For Rect(5, 7, 100, 40), Vertical gives 40 and Horizontal gives 100.
            return orientation == Orientation.Vertical ? r.Height : r.Width;
        }

        /// <summary>
        /// Set the length of a rectangle in a given orientation.
        /// </summary>
        public static void SetLength(this Orientation orientation, ref Rect r, double value)
        {
            if (orientation == Orientation.Vertical)
                r.Height = value;
            else
                r.Width = value;
        }

        /// <summary>
        /// These apply the same axis rule to Size. SetLength takes the Size by ref for the same
        /// struct reason.
        /// </summary>
        public static double GetLength(this Orientation orientation, Size s)
        {
            return orientation == Orientation.Vertical ? s.Height : s.Width;
        }

        public static void SetLength(this Orientation orientation, ref Size s, double value)
        {
            if (orientation == Orientation.Vertical)
                s.Height = value;
            else
                s.Width = value;
        }

        /// <summary>
        /// This uses the rendered ActualHeight or ActualWidth, which are zero until the element has
        /// been laid out.
        /// </summary>
        public static double GetActualLength(this Orientation orientation, FrameworkElement e)
        {
            return orientation == Orientation.Vertical ? e.ActualHeight : e.ActualWidth;
        }

        /// <summary>
        /// This helper and the next two read the tab control's configured minimum, dock length and
        /// fill flag along the chosen axis, so sizing code stays free of axis checks.
        /// </summary>
        public static double GetDockMinLength(this Orientation orientation, C1DockTabControl tabControl)
        {
            return orientation == Orientation.Vertical ? tabControl.DockMinHeight : tabControl.DockMinWidth;
        }

        public static double GetDockLength(this Orientation orientation, C1DockTabControl tabControl)
        {
            return orientation == Orientation.Vertical ? tabControl.DockHeight : tabControl.DockWidth;
        }

        public static bool GetFill(this Orientation orientation, C1DockTabControl tabControl)
        {
            return orientation == Orientation.Vertical ? tabControl.VerticalFill : tabControl.HorizontalFill;
        }

        /// <summary>
        /// Tab controls and splitters each keep a separate LeafNode per axis, and these pick the
        /// one for the axis being laid out.
        /// </summary>
        public static LeafNode GetNode(this Orientation orientation, C1DockTabControl tabControl)
        {
            return orientation == Orientation.Vertical ? tabControl.VerticalNode : tabControl.HorizontalNode;
        }

        public static LeafNode GetNode(this Orientation orientation, C1DockSplitter splitter)
        {
            return orientation == Orientation.Vertical ? splitter.VerticalNode : splitter.HorizontalNode;
        }

        public static void SetNode(this Orientation orientation, C1DockTabControl tabControl, LeafNode value)
        {
            if (orientation == Orientation.Vertical)
                tabControl.VerticalNode = value;
            else
                tabControl.HorizontalNode = value;
        }

        /// <summary>
        /// Groups take a general Node per axis instead of a LeafNode, since a group can stand for a
        /// split rather than a single leaf.
        /// </summary>
        public static void SetNode(this Orientation orientation, C1DockGroup group, Node value)
        {
            if (orientation == Orientation.Vertical)
                group.VerticalNode = value;
            else
                group.HorizontalNode = value;
        }

        public static void SetNode(this Orientation orientation, C1DockSplitter splitter, LeafNode value)
        {
            if (orientation == Orientation.Vertical)
                splitter.VerticalNode = value;
            else
                splitter.HorizontalNode = value;
        }

        /// <summary>
        /// Get heading node from a node.
        /// </summary>
        public static Node GetChild(this Heading heading, ParentNode parent)
        {
            // Any heading other than Lo is treated as Hi.
            return heading == Heading.Lo ? parent.Lo : parent.Hi;
        }

        /// <summary>
        /// Get node by heading.
        /// </summary>
        public static Node GetNode(this Heading heading, C1DockSplitter splitter)
        {
            // Splitters expose Lo and Hi themselves, so the same heading rule selects a neighbour
            // on either side.
            return heading == Heading.Lo ? splitter.Lo : splitter.Hi;
        }

        /// <summary>
        /// Set node by heading.
        /// </summary>
        public static void SetNode(this Heading heading, C1DockSplitter splitter, Node value)
        {
            if (heading == Heading.Lo)
                splitter.Lo = value;
            else
                splitter.Hi = value;
        }
    }
}
