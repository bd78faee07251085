/*
 * Lays out dock tab controls and nested dock groups by turning the owning control's Items into two
 * binary layout trees, one per axis, and sizing each child from the node it was given. BuildTree
 * walks the items recursively. Each item contributes its own subtree, a splitter leaf and the tree
 * of the items after it. These are joined by SeqNode when the item's dock axis matches the tree's
 * axis, so lengths add, or by ParNode otherwise, so lengths overlap. MeasureOverride and
 * ArrangeOverride each rebuild both trees, distribute the size with Node.WalkDown, then measure or
 * arrange children at their nodes' MarginLo and ActualLength.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Math = System.Math;

namespace C1.WPF.Docking
{
    /// <summary>
    /// Represents a panel for placing docking controls, including <see cref="C1DockTabControl"/> and <see cref="C1DockGroup"/>
    /// </summary>
    /// <remarks>
    /// C1DockControlPanel is used in <see cref="C1DockControl"/> and <see cref="C1DockGroup"/>.
    /// </remarks>
    public class C1DockControlPanel : Panel
    {
        /// <summary>
        /// Starts a fresh enumerator over the items, so each call reads the collection from its
        /// first element.
        /// </summary>
        internal static Node BuildTree(IEnumerable enumerable, Orientation orientation)
        {
            var enumerator = enumerable.GetEnumerator();
            return BuildTree(enumerator, orientation);
        }

        /// <summary>
        /// Reads one item per recursion level: the item just read becomes the outer node and the
        /// remaining items become its nested sibling subtree. Example with tab controls A, B and C
        /// docked Left on the horizontal axis: Seq(A, Seq(splitA, Seq(B, Seq(splitB, Seq(C,
        /// Seq(splitC, empty)))))). Nodes are also stored on the elements through Isotropy.SetNode,
        /// which is how the layout methods later find each element's lengths.
        /// </summary>
        internal static Node BuildTree(IEnumerator enumerator, Orientation orientation)
        {
            // End of items: an empty leaf with zero lengths and no tab control ends the chain, so
            // it adds nothing to sums and maxima.
            if (!enumerator.MoveNext())
            {
                return new LeafNode
                {
                    IsFill = false,
                    TabControlCount = 0,
                    DesiredSplitterLength = 0,
                    DesiredLength = 0
                };
            }
            Node groupNode;
            C1DockSplitter splitter;
            Dock dock;
            var curr = enumerator.Current;
            if (curr is C1DockGroup)
            {
                var group = (C1DockGroup)curr;
                splitter = group.Splitter;
                dock = group.Dock;
                // Only a group in Normal mode takes space; its own items become a nested tree
                // built on the same axis.
                if (group.DockMode == DockMode.Normal)
                {
                    groupNode = C1DockControlPanel.BuildTree(group.Items, orientation);
                    if (C1DockControl.IsDesignMode)
                    {
                        Isotropy.SetNode(orientation, group, groupNode);
                    }
                }
                else
                {
                    // A group in any other mode is laid out as an empty leaf, so its items take no
                    // room in this panel.
                    groupNode = new LeafNode
                    {
                        IsFill = false,
                        TabControlCount = 0,
                        DesiredSplitterLength = 0,
                        DesiredLength = 0
                    };
                }
            }
            else if (curr is C1DockTabControl)
            {
                var tab = (C1DockTabControl)curr;
                splitter = tab.Splitter;
                dock = tab.Dock;
                // A tab control in Normal mode asks for at least its minimum length, and
                // DesiredSplitterLength keeps that minimum as the floor below which the layout
                // does not shrink it. Example: minimum 50 and dock length 30 give a desired length
                // of 50. Other modes yield an empty leaf with no TabControl.
                groupNode = tab.DockMode == DockMode.Normal ?
                    new LeafNode
                    {
                        TabControl = tab,
                        IsFill = Isotropy.GetFill(orientation, tab),
                        TabControlCount = 1,
                        DesiredSplitterLength = Isotropy.GetDockMinLength(orientation, tab),
                        DesiredLength = Math.Max(Isotropy.GetDockMinLength(orientation, tab), Isotropy.GetDockLength(orientation, tab))
                    } : new LeafNode
                    {
                        IsFill = false,
                        TabControlCount = 0,
                        DesiredSplitterLength = 0,
                        DesiredLength = 0
                    };
                // The leaf is stored for every tab control, including the empty one, so the layout
                // methods can read the node for this axis.
                Isotropy.SetNode(orientation, tab, (LeafNode)groupNode);
            }
            else
            {
                // An item of any other type ends the chain here with an empty leaf, without
                // reading the items after it.
                return new LeafNode
                {
                    IsFill = false,
                    TabControlCount = 0,
                    DesiredSplitterLength = 0,
                    DesiredLength = 0
                };
            }
            // Recursion depth equals the number of items read, since each level handles one.
            var restNode = BuildTree(enumerator, orientation);
            Node left;
            Node right;
            // Heading decides which side of the sequence the item takes: Left puts it before the
            // remaining items, otherwise it goes after them.
            if (Isotropy.GetHeading(dock) == Heading.Left)
            {
                left = groupNode;
                right = restNode;
            }
            else
            {
                left = restNode;
                right = groupNode;
            }
            // The splitter gets its own leaf with no tab control; its lengths stay zero unless it
            // is shown.
            var splitterNode = new LeafNode
            {
                IsFill = false,
                TabControlCount = 0
            };
            // A splitter takes space only along its own axis and only when both sides hold at
            // least one tab control, so there is something to resize on either side; its desired
            // length comes from measuring it without limits.
            if (C1.WPF.Core.DockEx.GetOrientation(dock) == orientation && left.TabControlCount > 0 && right.TabControlCount > 0)
            {
                splitter.Visibility = Visibility.Visible;
                splitter.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                splitterNode.DesiredSplitterLength = splitterNode.DesiredLength = Isotropy.GetLength(orientation, splitter.DesiredSize);
            }
            else
            {
                splitterNode.DesiredSplitterLength = splitterNode.DesiredLength = 0;
            }
            Isotropy.SetNode(orientation, splitter, splitterNode);
            // Lo and Hi tell the splitter which subtrees it resizes. For hit testing, a Normal tab
            // control needs tab controls on both sides, a Sliding one is always draggable, and
            // anything else is draggable only when the splitter has a length.
            if (C1.WPF.Core.DockEx.GetOrientation(dock) == orientation)
            {
                splitter.Lo = left;
                splitter.Hi = right;
                if (curr is C1DockTabControl && ((C1DockTabControl)curr).DockMode == DockMode.Normal)
                {
                    splitter.IsHitTestVisible = splitter.Lo.TabControlCount > 0 && splitter.Hi.TabControlCount > 0;
                }
                else if (curr is C1DockTabControl && ((C1DockTabControl)curr).DockMode == DockMode.Sliding)
                {
                    splitter.IsHitTestVisible = true;
                }
                else
                {
                    splitter.IsHitTestVisible = splitterNode.DesiredSplitterLength > 0;
                }
                // Along the dock axis the item, splitter and rest lie end to end, so their lengths
                // add; across it they share the same span and the longest decides.
                return new SeqNode(left, new SeqNode(splitterNode, right));
            }
            return new ParNode(left, new ParNode(splitterNode, right));
        }

        /// <summary>
        /// Source of the items for both trees; while it is null, measure and arrange return an
        /// empty size.
        /// </summary>
        internal ItemsControl Control;

        /// <summary>
        /// Overrides <see cref="FrameworkElement.MeasureOverride"/>.
        /// </summary>
        /// <param name="availableSize">The available size that parent element can give to child elements. Infinity can be specified as a value to indicate that the container will size to whatever content is available.</param>
        /// <returns>The total size that panel elements determined they need in layout.</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (Control == null)
                return new Size();
            // Trees are rebuilt on every pass, so changes to items, modes or lengths take effect
            // on the next layout.
            var hTree = BuildTree(Control.Items, Orientation.Horizontal);
            var vTree = BuildTree(Control.Items, Orientation.Vertical);
            var availableWidth = availableSize.Width;
            var availableHeight = availableSize.Height;
            // With unbounded space the trees' desired lengths are used instead, so WalkDown never
            // distributes infinity.
            if (Double.IsPositiveInfinity(availableWidth))
            {
                availableWidth = hTree.DesiredLength;
            }
            if (Double.IsPositiveInfinity(availableHeight))
            {
                availableHeight = vTree.DesiredLength;
            }
            // false keeps the retained widths and heights on the tab controls, so measuring does
            // not lose a size that arrange still needs.
            Node.WalkDown(hTree, availableWidth, false);
            Node.WalkDown(vTree, availableHeight, false);
            foreach (var obj in InternalChildren)
            {
                if (obj is ContentPresenter)
                {
                    var child = (ContentPresenter)obj;
                    if (C1DockControl.IsDesignMode)
                    {
                        var group = child.Content as C1DockGroup;
                        if (group != null)
                        {
                            group.Measure(new Size(group.HorizontalNode.ActualLength, group.VerticalNode.ActualLength));
                            continue;
                        }
                    }
                    // Any presenter that is not a design-time group is taken to hold a tab
                    // control; those with zero width are not measured.
                    var tab = (C1DockTabControl)child.Content;
                    if (tab != null && tab.HorizontalNode.ActualLength > 0)
                    {
                        child.Measure(new Size(tab.HorizontalNode.ActualLength, tab.VerticalNode.ActualLength));
                    }
                }
            }
            // WalkDown sets each root's ActualLength to the length it was given, so this is the
            // available size, or the desired lengths when that was infinite.
            return new Size(hTree.ActualLength, vTree.ActualLength);
        }

        /// <summary>
        /// Overrides <see cref="FrameworkElement.ArrangeOverride"/>.
        /// </summary>
        /// <param name="finalSize">The final area within the parent that this element should use to arrange itself and its children.</param>
        /// <returns>The actual size that is used after the element is arranged in layout.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (Control == null)
                return new Size();
            var hTree = BuildTree(Control.Items, Orientation.Horizontal);
            var vTree = BuildTree(Control.Items, Orientation.Vertical);
            // Passing true clears retained widths and heights once their leaves have been sized,
            // so they apply to one arrange only.
            Node.WalkDown(hTree, finalSize.Width, true);
            Node.WalkDown(vTree, finalSize.Height, true);
            foreach (var child in InternalChildren)
            {
                if (child is C1DockSplitter)
                {
                    var splitter = (C1DockSplitter)child;
                    // A splitter is placed at its start offset on each axis, with its computed
                    // lengths as width and height.
                    var rect = new Rect(splitter.HorizontalNode.MarginLo, splitter.VerticalNode.MarginLo, splitter.HorizontalNode.ActualLength, splitter.VerticalNode.ActualLength);
                    splitter.Arrange(rect);
                }
                else if (child is ContentPresenter)
                {
                    var presenter = (ContentPresenter)child;
                    if(C1DockControl.IsDesignMode)
                    {
                        var group = presenter.Content as C1DockGroup;
                        if(group != null)
                        {
                            var rect = new Rect(group.HorizontalNode.MarginLo, group.VerticalNode.MarginLo, group.HorizontalNode.ActualLength, group.VerticalNode.ActualLength);
                            presenter.Arrange(rect);
                            continue;
                        }
                    }
                    var tab = presenter.Content as C1DockTabControl;
                    if (tab != null)
                    {
                        var rect = new Rect(tab.HorizontalNode.MarginLo, tab.VerticalNode.MarginLo, tab.HorizontalNode.ActualLength, tab.VerticalNode.ActualLength);
                        presenter.Arrange(rect);
                    }
                }
            }
            // The whole final size is claimed regardless of what the trees needed.
            return finalSize;
        }
    }
}
