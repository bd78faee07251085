/*
 * Provides the layout tree used by the docking panel. Nodes get desired lengths bottom up in their
 * constructors, and WalkDown pushes actual lengths, offsets and growth limits top down. SeqNode
 * splits its length between two children placed end to end, ParNode gives both children the full
 * length, and LeafNode ends the tree and may hold a tab control. Retained lengths read from the
 * tab controls override proportional splitting until an arrange pass clears them.
 */
using System.Windows;

namespace C1.WPF.Docking
{
    /// <summary>
    /// Wraps a struct so it can be stored and read back through implicit conversions; no other
    /// behaviour is added.
    /// </summary>
    internal struct Value<T>
        where T : struct
    {
        private T _value;

        public static implicit operator Value<T>(T value)
        {
            return new Value<T> { _value = value };
        }
        public static implicit operator T(Value<T> value)
        {
            return value._value;
        }
    }

    /// <summary>
    /// Converts implicitly to and from double; a negative value is stored as zero.
    /// </summary>
    internal struct PositiveDoubleValue
    {
        private Value<double> _value;

        public static implicit operator PositiveDoubleValue(double value)
        {
            return new PositiveDoubleValue { _value = System.Math.Max(0.0, value) };
        }
        public static implicit operator double(PositiveDoubleValue value)
        {
            return value._value;
        }
    }

    internal abstract class Node
    {
        /// <summary>
        /// Length to keep during partitioning instead of the proportional share; null means none.
        /// </summary>
        internal virtual double? RetainedLength { get; set; }

        public ParentNode Parent { get; set; }
        public PositiveDoubleValue ActualSplitterLength { get; set; }
        public PositiveDoubleValue ActualLength { get; set; }
        public PositiveDoubleValue MarginLo { get; set; }
        /// <summary>
        /// How far this node's low edge may move into the space before it, and its high edge into
        /// the space after it, as set in SeqNode.WalkDown.
        /// </summary>
        public PositiveDoubleValue MaxGrowthLo { get; set; }
        public PositiveDoubleValue MaxGrowthHi { get; set; }
        public Value<bool> IsFill { get; set; }
        public Value<uint> TabControlCount { get; set; }
        /// <summary>
        /// Minimum length along the axis, summed or maximised through the tree like DesiredLength.
        /// </summary>
        public PositiveDoubleValue DesiredSplitterLength { get; set; }
        public PositiveDoubleValue DesiredLength { get; set; }

        internal virtual void WalkDown(bool clearRetainedValues)
        {
        }

        /// <summary>
        /// Starts the top-down pass: the root gets the full available length at offset zero with no
        /// room to grow, and its splitter length is capped at that length. Example: desired
        /// splitter length 120 with 100 available gives 100.
        /// </summary>
        public static void WalkDown(Node root, double availableSize, bool clearRetainedValues)
        {
            root.ActualSplitterLength = System.Math.Min(root.DesiredSplitterLength, availableSize);
            root.ActualLength = availableSize;
            root.MarginLo = 0;
            root.MaxGrowthLo = 0;
            root.MaxGrowthHi = 0;
            root.WalkDown(clearRetainedValues);
        }
    }

    internal abstract class ParentNode : Node
    {
        public Node Lo { get; private set; }
        public Node Hi { get; private set; }

        /// <summary>
        /// Links both children back to this node, which LeafNode.RetainedLength uses to find its
        /// sibling.
        /// </summary>
        public ParentNode(Node lo, Node hi)
        {
            Lo = lo;
            Hi = hi;
            lo.Parent = this;
            hi.Parent = this;
        }

        /// <summary>
        /// If either child subtree keeps a length, the whole subtree reports its desired length, so
        /// the parent partition holds it fixed rather than splitting proportionally.
        /// </summary>
        internal override double? RetainedLength
        {
            get
            {
                var hiLength = Hi.RetainedLength;
                if (hiLength != null)
                    return DesiredLength;
                var loLength = Lo.RetainedLength;
                if (loLength != null)
                    return DesiredLength;
                return null;
            }
        }

        internal override void WalkDown(bool clearRetainedValues)
        {
            Lo.WalkDown(clearRetainedValues);
            Hi.WalkDown(clearRetainedValues);
        }
    }

    internal class SeqNode : ParentNode
    {
        public SeqNode(Node lo, Node hi)
            : base(lo, hi)
        {
            IsFill = lo.IsFill || hi.IsFill;
            TabControlCount = lo.TabControlCount + hi.TabControlCount;
            DesiredSplitterLength = lo.DesiredSplitterLength + hi.DesiredSplitterLength;
            DesiredLength = lo.DesiredLength + hi.DesiredLength;
        }

        /// <summary>
        /// Returns Lo's length: its retained length if any, else a share of ActualLength in
        /// proportion to the desired lengths, rounded down. The result is capped so Hi keeps its
        /// minimum, then raised to Lo's minimum, which wins if both cannot hold. Example:
        /// ActualLength 500, desired 200 and 300, Hi minimum 50, Lo minimum 20: floor(500 × 0.4) =
        /// 200, min(200, 450) = 200, max(20, 200) = 200.
        /// </summary>
        private double Partition()
        {
            var lSplitterLength = (double)Lo.DesiredSplitterLength;
            var rSplitterLength = (double)Hi.DesiredSplitterLength;
            var rLength = ActualLength - rSplitterLength;
            var lLength = Lo.RetainedLength ?? System.Math.Floor(ActualLength * ((double)Lo.DesiredLength / ((double)Lo.DesiredLength + (double)Hi.DesiredLength)));
            return System.Math.Max(lSplitterLength, System.Math.Min(lLength, rLength));
        }

        internal override void WalkDown(bool clearRetainedValues)
        {
            // Lo takes as much of this node's minimum length as it needs, and Hi gets the rest.
            Lo.ActualSplitterLength = (PositiveDoubleValue)System.Math.Min((double)ActualSplitterLength, (double)Lo.DesiredSplitterLength);
            Hi.ActualSplitterLength = (PositiveDoubleValue)((double)ActualSplitterLength - (double)Lo.ActualSplitterLength);
            if (Lo.IsFill == Hi.IsFill)
            {
                // Proportional partition applies when both children fill or when their desired
                // lengths do not fit.
                if (Lo.IsFill || ((double)Lo.DesiredLength + Hi.DesiredLength > ActualLength))
                {
                    Lo.ActualLength = (PositiveDoubleValue)Partition();
                    Hi.ActualLength = (PositiveDoubleValue)((double)ActualLength - (double)Lo.ActualLength);
                }
                else
                {
                    // Otherwise the space is enough, so one side keeps its desired length and the
                    // other gets the remainder. Lo keeps its length if it wants some and is a leaf
                    // or has a minimum; otherwise Hi keeps its desired length. Example:
                    // ActualLength 800, Lo a leaf wanting 200, Hi wanting 300: Lo gets 200 and Hi
                    // 600.
                    if ((double)Lo.DesiredLength > 0 && ((double)Lo.DesiredSplitterLength > 0 || Lo is LeafNode))
                    {
                        Lo.ActualLength = Lo.DesiredLength;
                        Hi.ActualLength = (PositiveDoubleValue)((double)ActualLength - (double)Lo.ActualLength);
                    }
                    else
                    {
                        Hi.ActualLength = Hi.DesiredLength;
                        Lo.ActualLength = (PositiveDoubleValue)((double)ActualLength - (double)Hi.ActualLength);
                    }
                }
            }
            else if (Lo.IsFill)
            {
                // Only Lo fills: Hi keeps its desired length and Lo takes the rest, but Lo is not
                // squeezed below its minimum. Example: ActualLength 300, Hi wants 280, Lo minimum
                // 50: the remaining 20 is short by 30, so Hi becomes 250 and Lo 50.
                Hi.ActualLength = Hi.DesiredLength;
                var rem = ActualLength - Hi.ActualLength;
                if (rem >= Lo.ActualSplitterLength)
                {
                    Lo.ActualLength = (PositiveDoubleValue)rem;
                }
                else
                {
                    Hi.ActualLength -= (Lo.ActualSplitterLength - rem);
                    Lo.ActualLength = Lo.ActualSplitterLength;
                }
            }
            else if (Hi.IsFill)
            {
                // Mirror of the case above with Hi filling and Lo shrinking.
                Lo.ActualLength = Lo.DesiredLength;
                var rem = ActualLength - Lo.ActualLength;
                if (rem >= Hi.ActualSplitterLength)
                {
                    Hi.ActualLength = (PositiveDoubleValue)rem;
                }
                else
                {
                    Lo.ActualLength -= (Hi.ActualSplitterLength - rem);
                    Hi.ActualLength = Hi.ActualSplitterLength;
                }
            }
            // Lo starts where this node starts and Hi right after Lo.
            Lo.MarginLo = MarginLo;
            Hi.MarginLo = MarginLo + Lo.ActualLength;
            Lo.MaxGrowthLo = MaxGrowthLo;
            // Each child may grow into its sibling down to the sibling's minimum, plus whatever
            // this node itself could grow on that side. Example: Hi length 300 with minimum 50 and
            // no outer growth lets Lo grow by 250.
            Lo.MaxGrowthHi = Hi.ActualLength - Hi.ActualSplitterLength + MaxGrowthHi;
            Hi.MaxGrowthHi = MaxGrowthHi;
            Hi.MaxGrowthLo = Lo.ActualLength - Lo.ActualSplitterLength + MaxGrowthLo;
            // Children recurse only after their lengths are set here.
            base.WalkDown(clearRetainedValues);
        }
    }

    internal class ParNode : ParentNode
    {
        public ParNode(Node lo, Node hi)
            : base(lo, hi)
        {
            IsFill = lo.IsFill || hi.IsFill;
            // Children overlap, so counts and lengths take the larger child rather than the sum.
            TabControlCount = System.Math.Max(lo.TabControlCount, hi.TabControlCount);
            DesiredSplitterLength = System.Math.Max(lo.DesiredSplitterLength, hi.DesiredSplitterLength);
            DesiredLength = System.Math.Max(lo.DesiredLength, hi.DesiredLength);
        }

        internal override void WalkDown(bool clearRetainedValues)
        {
            // Both children span the same length, offset and growth limits; only the minimum is
            // capped for each child separately.
            Lo.ActualSplitterLength = (PositiveDoubleValue)System.Math.Min((double)Lo.DesiredSplitterLength, (double)ActualSplitterLength);
            Hi.ActualSplitterLength = (PositiveDoubleValue)System.Math.Min((double)Hi.DesiredSplitterLength, (double)ActualSplitterLength);
            Lo.ActualLength = ActualLength;
            Hi.ActualLength = ActualLength;
            Lo.MarginLo = MarginLo;
            Hi.MarginLo = MarginLo;
            Lo.MaxGrowthLo = MaxGrowthLo;
            Lo.MaxGrowthHi = MaxGrowthHi;
            Hi.MaxGrowthLo = MaxGrowthLo;
            Hi.MaxGrowthHi = MaxGrowthHi;
            base.WalkDown(clearRetainedValues);
        }
    }

    internal class LeafNode : Node
    {
        public C1DockTabControl TabControl;

        internal override double? RetainedLength
        {
            get
            {
                // A tab control's retained height applies to its vertical leaf and its retained
                // width to its horizontal leaf.
                if (TabControl != null)
                {
                    if (this == TabControl.VerticalNode && TabControl.RetainedHeight.HasValue)
                        return TabControl.RetainedHeight;
                    if (this == TabControl.HorizontalNode && TabControl.RetainedWidth.HasValue)
                        return TabControl.RetainedWidth;
                }
                // A leaf whose sibling subtree keeps a length keeps its own desired length too, so
                // the retained size is not split away.
                if (Parent != null)
                {
                    var sibling = this == Parent.Lo ? Parent.Hi : Parent.Lo;
                    if (sibling is ParentNode)
                    {
                        if (sibling.RetainedLength != null)
                            return DesiredLength;
                    }
                }
                return null;
            }
        }

        internal override void WalkDown(bool clearRetainedValues)
        {
            // During arrange the retained length for this axis is dropped after use, so the next
            // layout goes back to proportional splitting.
            if (clearRetainedValues && TabControl != null)
            {
                if (this == TabControl.VerticalNode)
                    TabControl.RetainedHeight = null;
                if (this == TabControl.HorizontalNode)
                    TabControl.RetainedWidth = null;
            }
        }
    }
}
