/*
 * Control that acts as the draggable bar resizing C1DockTabControls. The drag begins in
 * DragStarted, which stores the grab coordinate; each drag delta then either moves a preview
 * adorner on the root C1DockControl or resizes at once, and with a preview the resize is applied
 * only in DragCompleted. Sliding tab controls get DockWidth or DockHeight set directly; otherwise
 * the splitter's Lo and Hi nodes are grown and shrunk through a tree of LeafNode, SeqNode and
 * other ParentNode objects, with Grow, Shrink and AdjustUp recursing down and up that tree and
 * Adjust writing the final size into a leaf's tab control. Each resize ends by copying DockWidth
 * and DockHeight into the tab control's retained sizes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using C1.WPF;
using C1.WPF.Core;
using Orientation = System.Windows.Controls.Orientation;

namespace C1.WPF.Docking
{
    /// <summary>
    /// Represents the splitter used to resize a <see cref="C1DockTabControl" />.
    /// </summary>
    [C1.CodeGeneration.C1Control]
    [C1.CodeGeneration.C1TemplatePart(Name = "Root", Type = typeof(FrameworkElement))]
    [C1.CodeGeneration.C1VisualState(Name = "Horizontal", GroupName = "Orientation", Condition = "Orientation == Orientation.Horizontal")]
    [C1.CodeGeneration.C1VisualState(Name = "Vertical", GroupName = "Orientation")]
    [TemplatePart(Name = "Root", Type = typeof(FrameworkElement))]
    [TemplateVisualState(Name = "Horizontal", GroupName = "OrientationStates")]
    [TemplateVisualState(Name = "Vertical", GroupName = "OrientationStates")]
    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1DockSplitter : Control, IDisposable
    {
        /// <summary>
        /// Leaf nodes for this splitter in each orientation; UpdateTabSplitter picks one through
        /// Isotropy.GetNode and reads its growth limits.
        /// </summary>
        internal LeafNode HorizontalNode { get; set; }
        internal LeafNode VerticalNode { get; set; }
        /// <summary>
        /// Nodes on either side of the splitter: Hi is grown when the drag coordinate decreases, Lo
        /// when it increases.
        /// </summary>
        internal Node Lo { get; set; }
        internal Node Hi { get; set; }

        #region OrientationDP
        [C1.CodeGeneration.C1DependencyProperty]
        private Orientation _orientation;

        /// <summary>
        /// Identifies the <see cref="Orientation"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty;

        /// <summary>Gets or sets orientation of this <see cref="C1DockSplitter"/>.</summary>
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }
        #endregion OrientationDP

        /// <summary>
        /// Registers Orientation with Horizontal as default and an empty change callback, so
        /// changing it does not update the visual state until ChangeVisualStateOrientation runs
        /// again.
        /// </summary>
        static C1DockSplitter()
        {
            // register properties.
            OrientationProperty = DependencyPropertyEx.Register<C1DockSplitter, Orientation>("Orientation", Orientation.Horizontal,
                  null, ((c, o, n) => { }));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1DockSplitter), new FrameworkPropertyMetadata(typeof(C1DockSplitter)));
        }

        /// <summary>
        /// Validates the license before any other setup, then applies model defaults.
        /// </summary>
        public C1DockSplitter()
        {
            // for licensing
            SA3.LicenseHelper.Validate(typeof(C1DockSplitter), this);

            this.InitializeModel();
        }

        /// <summary>Finalizes an instance of the <see cref="C1DockSplitter"/> class</summary>
        ~C1DockSplitter()
        {
            this.Dispose(false);
        }

        private bool IsUIInitialized
        {
            get;
            set;
        }

        /// <summary>When overridden in a derived class, when called, applies the template.</summary>
        public override void OnApplyTemplate()
        {
            // Template is expected to be applied once per instance; the flag is only cleared again
            // by Dispose.
            System.Diagnostics.Debug.Assert(!this.IsUIInitialized);

            base.OnApplyTemplate();
            this.IsUIInitialized = true;
            // Root template part is the element the drag helper attaches to, so dragging works
            // only when the template supplies it.
            this._elementRoot = this.GetTemplateChild("Root") as FrameworkElement;

            this.ChangeVisualStateOrientation(false);
            // Visual state is set before the drag helper is created, both from the template just
            // applied.
            this.InitializeUI();
        }

        private FrameworkElement _elementRoot;

        /// <summary>
        /// Gets if the instance is disposed or not.
        /// </summary>
        public bool IsDisposed
        {
            get;
            private set;
        }

        /// <summary>
        /// Releases the resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Invoked when <see cref="Dispose()"/> is explicitly called, or when the object is finalized.
        /// </summary>
        /// <param name="disposing">
        /// True: Explicitly <see cref="Dispose()"/> is called.
        /// False: the finalizer is called.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Guard makes repeated Dispose calls, or a finalizer run after Dispose, a no-op;
            // managed fields are touched only when disposing explicitly.
            if (!this.IsDisposed)
            {
                if (disposing)
                {
                    // Free other state (managed objects).
                    if (this.IsUIInitialized)
                    {
                        this.IsUIInitialized = false;
                    }

                    this._elementRoot = null;
                }
                this.IsDisposed = true;
            }
        }

        /// <summary>
        /// Splitter is kept out of keyboard tab navigation.
        /// </summary>
        private void InitializeModel()
        {
            this.IsTabStop = false;
        }

        /// <summary>
        /// Wires the drag helper on the Root part and adds a Loaded handler that fixes visibility
        /// for the tab control's dock mode.
        /// </summary>
        private void InitializeUI()
        {

            var helper = new C1DragHelper(_elementRoot,
                C1DragHelperMode.TranslateXY);

            helper.DragStarted += this.DragStarted;
            helper.DragDelta += this.DragDelta;
            helper.DragCompleted += this.DragCompleted;

            // Runs on every Loaded event, so visibility is re-evaluated each time the splitter
            // enters the tree.
            Loaded += (s, e) =>
            {
                // Non-sliding splitters that were laid out with no width are collapsed.
                if (ActualWidth <= 0 &&
                    TabControl != null &&
                    TabControl.DockMode != DockMode.Sliding)
                {
                    this.Visibility = Visibility.Collapsed;
                }

                // Sliding splitters are always made visible and hit-testable, even when they have
                // no width yet.
                if (TabControl != null &&
                    TabControl.DockMode == DockMode.Sliding)
                {
                    Visibility = Visibility.Visible;
                    IsHitTestVisible = true;
                }
            };
        }
        /// <summary>Used for animation by ChangeVisualState.</summary>
        protected void ChangeVisualStateOrientation(bool useTransitions)
        {
            if (this.Orientation == Orientation.Horizontal)
            {
                VisualStateManagerEx.GoToState(this, "Horizontal", useTransitions);
            }
            else
            {
                VisualStateManagerEx.GoToState(this, "Vertical", useTransitions);
            }
        }

        /// <summary>
        /// Coordinate along the splitter's orientation where the drag began, relative to the
        /// splitter; every later drag position is compared with it.
        /// </summary>
        private double grabPosition;

        internal C1DockTabControl TabControl { get; set; }
        /// <summary>
        /// Preview and its adorner layer are created lazily on the first preview drag and kept for
        /// later drags; DragCompleted removes the preview and clears it.
        /// </summary>
        private PreviewAdorner Preview;
        private AdornerLayer DockControlAdornerLayer;

        // at DragStart we initialize variables used in DragDelta
        // and set up the preview adorner when the root DockControl shows a preview
        private void DragStarted(object sender, C1DragStartedEventArgs e)
        {
            this.grabPosition = Isotropy.GetCoordinate(this.Orientation, e.GetPosition(this));

            var rootDockControl = C1DockControl.GetRoot(this.TabControl);

            if (rootDockControl != null && rootDockControl.ShowPreview)
            {
                // Adorner layer is looked up once on the root dock control and cached.
                if (DockControlAdornerLayer == null)
                {
                    DockControlAdornerLayer = AdornerLayer.GetAdornerLayer(rootDockControl);
                }
                if (this.Preview == null)
                {
                    this.Preview = new PreviewAdorner(rootDockControl);
                    DockControlAdornerLayer.Add(this.Preview);
                }
            }
        }

        /// <summary>
        /// Turns the drag offset into new sizes: sliding tab controls are resized directly, all
        /// others through the node tree, and the tab control's retained sizes are then synced.
        /// </summary>
        private void UpdateTabSplitter(C1DragEventArgs e)
        {
            // change in one TabControl size due to the drag
            var dragCoordinate = Isotropy.GetCoordinate(this.Orientation, e.GetPosition(this));
            // Offset is the pointer coordinate now minus the coordinate where the drag began, both
            // measured relative to this splitter.
            var dragDelta = dragCoordinate - this.grabPosition;

            // sliding tabControls are resized directly
            if (TabControl != null && TabControl.DockMode == DockMode.Sliding)
            {
                switch (TabControl.Dock)
                {
                    case Dock.Left:
                        TabControl.DockWidth = Math.Max(0, TabControl.ActualWidth + dragDelta);
                        break;
                    case Dock.Top:
                        TabControl.DockHeight = Math.Max(0, TabControl.ActualHeight + dragDelta);
                        break;
                    case Dock.Right:
                        // Right and Bottom subtract the offset because moving the splitter toward
                        // the docked edge narrows the panel: ActualWidth 200 and offset -30 give
                        // DockWidth 230. Results are clamped at 0.
                        TabControl.DockWidth = Math.Max(0, TabControl.ActualWidth - dragDelta);
                        break;
                    case Dock.Bottom:
                        TabControl.DockHeight = Math.Max(0, TabControl.ActualHeight - dragDelta);
                        break;
                }
            }
            else
            {
                // Self node supplies the limits on how far each side may grow.
                LeafNode self = Isotropy.GetNode(this.Orientation, this);

                Heading gainer;
                Heading loser;
                Node winner;

                // Negative offset grows the Hi side at the Lo side's expense; the offset becomes a
                // positive amount capped by the node limit, so -40 with MaxGrowthLo 25 grows Hi by
                // 25.
                if (dragDelta < 0)
                {
                    gainer = Heading.Hi;
                    loser = Heading.Lo;
                    winner = this.Hi;
                    dragDelta = Math.Min(-dragDelta, self.MaxGrowthLo);
                }
                else
                {
                    gainer = Heading.Lo;
                    loser = Heading.Hi;
                    winner = this.Lo;
                    dragDelta = Math.Min(dragDelta, self.MaxGrowthHi);
                }


                // Zero offset, or a zero limit, leaves the tree untouched.
                if (dragDelta == 0) return;

                // Winning node is grown first; AdjustUp then takes the same amount from its
                // ancestors' other children.
                Grow(winner, dragDelta, gainer);
                AdjustUp(gainer, loser, winner, dragDelta);
            }

            // Runs after either path, so the retained sizes follow the latest dock sizes even when
            // only the sliding branch changed them.
            if (this.TabControl != null)
            {
                this.TabControl.RetainedWidth = this.TabControl.DockWidth;
                this.TabControl.RetainedHeight = this.TabControl.DockHeight;
            }
        }

        /// <summary>
        /// With a preview only the adorner moves during the drag; without one the tab controls are
        /// resized on every delta.
        /// </summary>
        private void DragDelta(object sender, C1DragDeltaEventArgs e)
        {
            var rootDockControl = C1DockControl.GetRoot(this.TabControl);

            if (rootDockControl != null && rootDockControl.ShowPreview)
            {
                this.ShowPreview(rootDockControl);
            }
            else
            {
                this.UpdateTabSplitter(e);
            }
        }

        /// <summary>
        /// Left- and right-docked controls get a vertical line following the mouse X, others a
        /// horizontal line following Y, clamped inside the dock control minus its borders: width
        /// 800 with borders 1 and 1 puts a mouse at 900 at 798, and a mouse at -10 at 0.
        /// </summary>
        private void ShowPreview(C1DockControl dockControl)
        {
            // Update preview position.
            if (this.Preview != null && DockControlAdornerLayer != null)
            {
                if (this.TabControl.Dock == Dock.Left || this.TabControl.Dock == Dock.Right)
                {
                    this.Preview.IsHorizontal = true;
                    // Update horizontal position. (needed only while docked horizontally)
                    this.Preview.Left = Math.Min(Mouse.GetPosition(dockControl).X,
                        dockControl.ActualWidth - dockControl.BorderThickness.Left - dockControl.BorderThickness.Right);
                    this.Preview.Left = Math.Max(this.Preview.Left, 0);
                }
                else
                {
                    this.Preview.IsHorizontal = false;
                    // Update vertical position. (needed only while docked vertically)
                    this.Preview.Top = Math.Min(Mouse.GetPosition(dockControl).Y,
                                         dockControl.ActualHeight - dockControl.BorderThickness.Top - dockControl.BorderThickness.Bottom);
                    this.Preview.Top = Math.Max(this.Preview.Top, 0);
                }

                DockControlAdornerLayer.Update();
            }
        }

        /// <summary>
        /// Only preview drags need work here: the adorner is removed and the resize is applied once
        /// at the drop position. Non-preview drags were already applied in DragDelta.
        /// </summary>
        private void DragCompleted(object sender, C1DragCompletedEventArgs e)
        {
            var rootDockControl = C1DockControl.GetRoot(this.TabControl);

            if (rootDockControl != null && rootDockControl.ShowPreview)
            {
                if (DockControlAdornerLayer != null && this.Preview != null)
                {
                    DockControlAdornerLayer.Remove(this.Preview);
                    this.Preview = null;
                }
                this.UpdateTabSplitter(e);
            }
        }

        /// <summary>
        /// Walks from the grown node to the root. In a sequence, a sibling on the losing side
        /// shrinks to absorb the growth and the rest carries upward, while a sibling on the winning
        /// side gets a zero grow; in other parents, a sibling holding tab controls grows by the
        /// same amount.
        /// </summary>
        private static void AdjustUp(Heading winner, Heading loser, Node winnerChild, double growth)
        {
            while (true)
            {
                var winnerParent = winnerChild.Parent;
                if (winnerParent == null)
                {
                    break;
                }

                // Sibling is whichever child of the parent is not the node just handled.
                var loserChild = winnerParent.Lo;
                if (loserChild == winnerChild)
                {
                    loserChild = winnerParent.Hi;
                }

                if (winnerParent is SeqNode)
                {
                    // If the loser child in sequence
                    if (loserChild == Isotropy.GetChild(loser, winnerParent))
                    {
                        var loserSub = loserChild;

                        // Sibling keeps at least its splitter length: growth 30 against length 20
                        // and splitter 5 shrinks it by 15 and carries 15 up.
                        var actualGrowth = Math.Min(growth, loserSub.ActualLength - loserSub.ActualSplitterLength);
                        Shrink(loserSub, actualGrowth, winner);

                        growth -= actualGrowth;
                    }
                    else
                    {
                        Grow(loserChild, 0, winner);
                    }
                }
                else if (loserChild.TabControlCount > 0)
                {
                    // Siblings without tab controls are skipped, as they have no dock size to
                    // change.
                    Grow(loserChild, growth, winner);
                }

                // Climbs one level; the loop ends once a node without a parent is reached.
                winnerChild = winnerParent;
            }
        }

        /// <summary>
        /// Sets a leaf's tab control size to its actual length plus delta, such as 150 and -20
        /// giving 130, as DockHeight when the leaf is the control's vertical node and DockWidth
        /// when it is its horizontal node. Leaves without a tab control are ignored.
        /// </summary>
        private static void Adjust(LeafNode node, double delta)
        {
            if (node.TabControl != null)
            {
                // Instead of needMeasure we use the actual size because the desiredlength in the node can be diffrent than in TabControl.
                var newDocsize = node.ActualLength + delta;

                if (node == node.TabControl.VerticalNode)
                {
                    node.TabControl.DockHeight = newDocsize;
                }
                else if (node == node.TabControl.HorizontalNode)
                {
                    node.TabControl.DockWidth = newDocsize;
                }
            }
        }

        /// <summary>
        /// Adds delta to a node by recursing to leaves. In a sequence the child on the side
        /// opposite constant takes the delta if it holds tab controls, otherwise the child on the
        /// constant side takes it, unless the sequence is larger than desired and constant is Hi.
        /// Other parents pass the delta to each child holding tab controls.
        /// </summary>
        private static void Grow(Node node, double delta, Heading constant)
        {
            var leaf = node as LeafNode;
            if (leaf != null)
            {
                Adjust(leaf, delta);
            }
            else
            {
                var parent = (ParentNode)node;
                if (parent is SeqNode)
                {
                    var successorChild = Isotropy.GetChild(constant, parent);
                    var preSeqChild = Isotropy.GetChild(Isotropy.GetOpposite(constant), parent);

                    if (preSeqChild.TabControlCount > 0)
                    {
                        // Zero grow on the constant side still re-applies its current actual
                        // length as dock size.
                        Grow(successorChild, 0, constant);
                        Grow(preSeqChild, delta, constant);
                    }
                    else if (parent.ActualLength <= parent.DesiredLength || constant == Heading.Lo)
                    {
                        Grow(successorChild, delta, constant);
                    }
                }
                else
                {
                    var lo = parent.Lo;
                    var hi = parent.Hi;
                    if (lo.TabControlCount > 0)
                    {
                        Grow(lo, delta, constant);
                    }
                    if (hi.TabControlCount > 0)
                    {
                        Grow(hi, delta, constant);
                    }
                }
            }
        }

        /// <summary>
        /// Removes delta from a node, first using any excess of actual over desired length.
        /// Example: actual 200, desired 180 and delta 30 leave 10 to take from the node's dock
        /// size, while desired 150 returns at once, as the excess of 50 covers all 30.
        /// </summary>
        private static void Shrink(Node node, double delta, Heading loser)
        {
            if (node.DesiredLength + delta < node.ActualLength) return;

            // Remaining delta is what the node must give up beyond its excess; the excess is never
            // counted negative.
            delta -= Math.Max(0, node.ActualLength - node.DesiredLength);

            if (node is LeafNode)
            {
                Adjust((LeafNode)node, -delta);
            }
            else
            {
                var parent = (ParentNode)node;
                if (parent is SeqNode)
                {
                    // In a sequence the child on the losing side shrinks first, down to its
                    // splitter length, and the other child takes the rest.
                    var predecessor = Isotropy.GetChild(loser, parent);
                    var successor = Isotropy.GetChild(Isotropy.GetOpposite(loser), parent);
                    var shrinkage = Math.Min(delta, predecessor.ActualLength - predecessor.ActualSplitterLength);
                    Shrink(predecessor, shrinkage, loser);
                    Shrink(successor, delta - shrinkage, loser);
                }
                else
                {
                    // In other parents each child holding tab controls shrinks by the full
                    // remaining delta.
                    if (parent.Lo.TabControlCount > 0)
                    {
                        Shrink(parent.Lo, delta, loser);
                    }
                    if (parent.Hi.TabControlCount > 0)
                    {
                        Shrink(parent.Hi, delta, loser);
                    }
                }
            }
        }
    }
}
