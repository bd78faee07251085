/*
 * Positions a Popup against a placement target (or, failing that, its parent) and closes it on
 * outside clicks, focus loss, window changes, target movement or target occlusion. OnOpened picks
 * a root element, clears the movement baseline, subscribes handlers, then computes the location;
 * OnClosed removes those handlers again. UpdateLocation tries candidate anchor pairs in order, and
 * can reject ones that overflow the root, then turns the chosen point into a RenderTransform plus
 * HorizontalOffset/VerticalOffset. Most dependency properties have empty change callbacks and are
 * only read when needed; Child and PlacementTarget forward their values to the base Popup
 * properties.
 */
namespace C1.WPF.Input
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using System.Collections;
    using System.Windows.Interop;
    using System.Collections.Generic;
    using System.Linq;
    using C1.CodeGeneration;
    using C1.WPF.Core;

    /// <summary>
    /// A popup control positioned relative to its placement target.
    /// </summary>
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    [C1ControlAttribute]
    public partial class C1Popup : System.Windows.Controls.Primitives.Popup, IDisposable
    {
        /// <summary>
        /// Window or root visual chosen in OnOpened; AttachEvents, DetachEvents and
        /// UpdateLocation's available area all read it, so it must be set before any of them runs.
        /// </summary>
        private FrameworkElement _root;
        /// <summary>
        /// Target bounds in root coordinates from the previous LayoutUpdated; null means no
        /// baseline yet, so no movement can be reported.
        /// </summary>
        private Rect? _lastPlacementTargetPosition;

        internal const bool DetectBoundariesDefaultValue = false;

        /// <summary>
        /// Identifies the <see cref="Child"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ChildProperty =
            DependencyPropertyEx.Register<C1Popup, FrameworkElement>(nameof(Child), null, null, (c, o, n) => c.OnChildChanged(), null, false);

        /// <summary>
        /// Identifies the <see cref="PlacementTarget"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PlacementTargetProperty =
            DependencyPropertyEx.Register<C1Popup, FrameworkElement>(nameof(PlacementTarget), null, null, (c, o, n) => c.OnPlacementTargetChanged(), null, false);

        /// <summary>
        /// Identifies the <see cref="AutoClose"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoCloseProperty =
            DependencyPropertyEx.Register<C1Popup, bool>(nameof(AutoClose), true, null, (c, o, n) => { }, null, false);

        /// <summary>
        /// Identifies the <see cref="CloseOnLostFocus"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CloseOnLostFocusProperty =
            DependencyPropertyEx.Register<C1Popup, bool>(nameof(CloseOnLostFocus), true, null, (c, o, n) => { }, null, false);

        /// <summary>
        /// Identifies the <see cref="CloseOnWindowChanged"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CloseOnWindowChangedProperty =
            DependencyPropertyEx.Register<C1Popup, bool>(nameof(CloseOnWindowChanged), false, null, (c, o, n) => { }, null, false);

        /// <summary>
        /// Identifies the <see cref="CloseOnPlacementTargetPositionChanged"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CloseOnPlacementTargetPositionChangedProperty =
            DependencyPropertyEx.Register<C1Popup, bool>(nameof(CloseOnPlacementTargetPositionChanged), false, null, (c, o, n) => { }, null, false);

        /// <summary>
        /// Identifies the <see cref="CloseOnPlacementTargetOccluded"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CloseOnPlacementTargetOccludedProperty =
            DependencyPropertyEx.Register<C1Popup, bool>(nameof(CloseOnPlacementTargetOccluded), false, null, (c, o, n) => { }, null, false);

        /// <summary>
        /// Identifies the <see cref="DetectBoundaries"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DetectBoundariesProperty =
            DependencyPropertyEx.Register<C1Popup, bool>(nameof(DetectBoundaries), DetectBoundariesDefaultValue, null, (c, o, n) => { }, null, false);

        /// <summary>
        /// Identifies the <see cref="IgnoreFlowDirection"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IgnoreFlowDirectionProperty =
            DependencyPropertyEx.Register<C1Popup, bool>(nameof(IgnoreFlowDirection), false, null, (c, o, n) => { }, null, false);

        /// <summary>
        /// Identifies the <see cref="GetLocations"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GetLocationsProperty =
        DependencyPropertyEx.Register<C1Popup, Func<List<AnchorMatching>>>(nameof(GetLocations), null, null, (c, o, n) => { }, null, false);

        /// <summary>
        /// Identifies the <see cref="GetReferencePosition"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GetReferencePositionProperty =
            DependencyPropertyEx.Register<C1Popup, Func<Point>>(nameof(GetReferencePosition), null, null, (c, o, n) => { }, null, false);

        /// <summary>
        /// Identifies the <see cref="OverlapHorizontal"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OverlapHorizontalProperty =
            DependencyPropertyEx.Register<C1Popup, double>(nameof(OverlapHorizontal), 0d, null, (c, o, n) => { }, null, false);

        /// <summary>
        /// Identifies the <see cref="OverlapVertical"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OverlapVerticalProperty =
            DependencyPropertyEx.Register<C1Popup, double>(nameof(OverlapVertical), 0d, null, (c, o, n) => { }, null, false);

        [C1DependencyProperty]
        private FrameworkElement _child;
        [C1DependencyProperty]
        private FrameworkElement _placementTarget;
        [C1DependencyProperty]
        private bool _autoClose = true;
        [C1DependencyProperty]
        private bool _closeOnLostFocus = true;
        [C1DependencyProperty]
        private bool _closeOnWindowChanged;
        [C1DependencyProperty]
        private bool _closeOnPlacementTargetPositionChanged;
        [C1DependencyProperty]
        private bool _closeOnPlacementTargetOccluded;
        [C1DependencyProperty]
        private bool _detectBoundaries;
        [C1DependencyProperty]
        private bool _ignoreFlowDirection;
        [C1DependencyProperty]
        private Func<List<AnchorMatching>> _getLocations;
        [C1DependencyProperty]
        private Func<Point> _getReferencePosition;
        [C1DependencyProperty]
        private double _overlapHorizontal;
        [C1DependencyProperty]
        private double _overlapVertical;

        /// <summary>
        /// Makes style lookup use a style keyed to C1Popup rather than the base Popup one.
        /// </summary>
        static C1Popup()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1Popup), new FrameworkPropertyMetadata(typeof(C1Popup)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1Popup"/> class.
        /// </summary>
        public C1Popup()
        {
            SA3.LicenseHelper.Validate(typeof(C1Popup), this);
            // Relative placement makes the HorizontalOffset/VerticalOffset that UpdateLocation
            // computes count from the placement target's top-left corner.
            InitializeModel();
        }

        /// <summary>
        /// Both accessors forward to DetectBoundaries, so the two names share one dependency
        /// property value.
        /// </summary>
        [Obsolete("Use DetectBoundaries instead.")]
        public bool CheckBorders
        {
            get => DetectBoundaries;
            set => DetectBoundaries = value;
        }

        // Hide the content from the logical tree
        protected override IEnumerator LogicalChildren
        {
            get
            {
                // GetLogicalChildren yields nothing, so logical-tree walks find no children under
                // this popup even though OnChildChanged assigns base.Child.
                return GetLogicalChildren().GetEnumerator();
            }
        }

        private IEnumerable GetLogicalChildren()
        {
            yield break;
        }

        /// <summary>
        /// Null when PlacementTarget is unset and Parent is not a FrameworkElement; only
        /// AttachEvents and DetachEvents test for that, so the other handlers and UpdateLocation
        /// need a target while open.
        /// </summary>
        internal FrameworkElement ActualPlacementTarget => (this.PlacementTarget ?? this.Parent) as FrameworkElement;

        /// <summary>
        /// Clearing IsOpen makes the base Popup close and call OnClosed, which detaches the
        /// handlers.
        /// </summary>
        private void Close()
            => IsOpen = false;

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);

            if (!BrowserInteropHelper.IsBrowserHosted)
            {
                // Window.GetWindow returns null for an element outside any window, hence the
                // fallback to the application's main window.
                _root = Window.GetWindow(ActualPlacementTarget) ?? Application.Current.MainWindow;
            }
            else
            {
                // In a browser host there is no Window, so the target's root visual serves as root
                // and the window size, location and deactivation handlers are never attached.
                _root = (FrameworkElement)ActualPlacementTarget.C1GetRootVisual();
            }

            // Each opening starts without a baseline, so the first layout pass only records one.
            _lastPlacementTargetPosition = null;
            // Handlers are attached before the first placement; UpdateLocation reads _root, which
            // is set just above.
            this.AttachEvents();
            UpdateLocation();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Rereads Child, ActualPlacementTarget and CloseOnLostFocus at close time, so which
            // handlers are removed depends on their values at that moment.
            this.DetachEvents();
        }

        private void AttachEvents()
        {
            // Preview events on the root see every press in the window before elements handle it,
            // which lets outside clicks close the popup.
            _root.PreviewMouseLeftButtonDown += OnRootPointerPressed;
            _root.PreviewMouseRightButtonDown += OnRootPointerPressed;
            if (Child != null)
            {
                Child.SizeChanged += OnChildSizeChanged;
            }
            if (this.ActualPlacementTarget != null)
            {
                if (this.CloseOnLostFocus)
                {
                    // Subscribed only when CloseOnLostFocus is true at opening; the handler closes
                    // without consulting AutoClose.
                    this.ActualPlacementTarget.LostKeyboardFocus += OnPlacementTargetLostFocus;
                }
                // LayoutUpdated drives both the occlusion check and movement tracking below.
                this.ActualPlacementTarget.LayoutUpdated += OnPlacementTargetLayoutUpdated;
            }
            if (!BrowserInteropHelper.IsBrowserHosted)
            {
                if (_root is Window window)
                {
                    window.SizeChanged += OnWindowSizeChanged;
                    window.LocationChanged += OnWindowLocationChanged;
                    // Deactivation closes the popup regardless of AutoClose.
                    window.Deactivated += OnWindowsDeactivated;
                }
            }
        }

        private void DetachEvents()
        {
            _root.PreviewMouseLeftButtonDown -= OnRootPointerPressed;
            _root.PreviewMouseRightButtonDown -= OnRootPointerPressed;
            if (Child != null)
            {
                Child.SizeChanged -= OnChildSizeChanged;
            }
            if (this.ActualPlacementTarget != null)
            {
                if (this.CloseOnLostFocus)
                {
                    this.ActualPlacementTarget.LostKeyboardFocus -= OnPlacementTargetLostFocus;
                }
                this.ActualPlacementTarget.LayoutUpdated -= OnPlacementTargetLayoutUpdated;
            }
            if (!BrowserInteropHelper.IsBrowserHosted)
            {
                if (_root is Window window)
                {
                    window.SizeChanged -= OnWindowSizeChanged;
                    window.LocationChanged -= OnWindowLocationChanged;
                    window.Deactivated -= OnWindowsDeactivated;
                }
            }
        }

        private void OnChildSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The child's size feeds both the anchor math and the border test, so a resize needs a
            // full recomputation.
            UpdateLocation();
        }

        private void OnPlacementTargetLayoutUpdated(object sender, EventArgs e)
        {
            // Occlusion closing requires both AutoClose and CloseOnPlacementTargetOccluded; the
            // movement tracking below still runs afterwards.
            if (this.AutoClose && this.CloseOnPlacementTargetOccluded && !IsOnScreen(this.ActualPlacementTarget))
            {
                Close();
            }
            // up to the root
            var root = this.ActualPlacementTarget.GetParents(includeFirst: true, popupAsChild: false).Last();
            // Bounds of the target mapped into the topmost parent found by GetParents, so a move
            // anywhere up the chain shows as a change.
            var pts = this.ActualPlacementTarget.TransformToVisual(root).TransformBounds(new Rect(new Point(), this.ActualPlacementTarget.RenderSize));
            // Example: the first pass after opening has a null baseline, so false; a later pass
            // with bounds moved from (10,20) to (10,40) gives true.
            bool positionChanged = _lastPlacementTargetPosition != null && pts != _lastPlacementTargetPosition.Value;

            // This closing path checks only its own flag, not AutoClose.
            if (CloseOnPlacementTargetPositionChanged && positionChanged)
            {
                Close();
            }

            // The baseline is updated on every pass, so each comparison is against the immediately
            // preceding layout.
            _lastPlacementTargetPosition = pts;
            // IsOpen is rechecked because either Close above may already have closed the popup.
            if (this.IsOpen && positionChanged)
            {
                UpdateLocation();
            }
        }

        private void OnPlacementTargetLostFocus(object sender, RoutedEventArgs e)
        {
            bool isChild = false;
            // If nothing or a non-FrameworkElement holds focus, isChild stays false and the popup
            // closes.
            if (Keyboard.FocusedElement is FrameworkElement focusedElement)
            {
                // Walks up from the newly focused element, itself included, and stops at the
                // explicit PlacementTarget or the Child; a target that is only the Parent fallback
                // is not matched here.
                foreach (var parent in focusedElement.GetParents(includeFirst: true, popupAsChild: true))
                {
                    if (parent == this.PlacementTarget || parent == this.Child)
                    {
                        isChild = true;
                        break;
                    }
                }
            }
            // If focus is not a descendant of the placement target or this popup
            // ... then close
            if (!isChild)
            {
                Close();
            }
        }

        private void OnWindowSizeChanged(object sender, EventArgs e)
        {
            // Closing needs both flags; otherwise the popup is repositioned, since the root's size
            // bounds the border test.
            if (this.AutoClose && this.CloseOnWindowChanged)
            {
                Close();
            }
            else
            {
                UpdateLocation();
            }
        }

        private void OnWindowLocationChanged(object sender, EventArgs e)
        {
            if (this.AutoClose && this.CloseOnWindowChanged)
            {
                Close();
            }
            else
            {
                // A window move only refreshes the popup's screen position; offsets stay as they
                // are because they are relative to the target.
                PopupEx.UpdatePosition(this);
            }
        }

        private void OnWindowsDeactivated(object sender, EventArgs e)
        {
            Close();
        }

        private void OnRootPointerPressed(object sender, MouseButtonEventArgs e)
        {
            // Presses are ignored when AutoClose is off or the popup is already closed.
            if (!this.AutoClose || !this.IsOpen)
            {
                return;
            }
            var child = this.Child;
            // only trust the child when it is descendant
            var origin = e.OriginalSource as FrameworkElement;
            var bounds = RectEx.Create(ActualPlacementTarget.RenderSize);
            // A press inside the target's own bounds never closes; example: target 100x20, press
            // at (50,60) relative to it lies outside.
            if (!bounds.Contains(C1InputEventArgs.GetPosition(e, this.ActualPlacementTarget)))
            {
                // An outside press closes when there is no Child, or when the press neither
                // originates inside the Child's ancestry nor falls within the Child's rendered
                // bounds.
                if (child == null || 
                    (origin == null || !origin.GetParents(includeFirst: false, popupAsChild: true).Contains(child)) &&
                    !RectEx.Create(child.RenderSize).Contains(C1InputEventArgs.GetPosition(e, child)))
                {
                    if (bounds.Contains(C1InputEventArgs.GetPosition(e, this.ActualPlacementTarget)))
                    {
                        e.Handled = true;
                    }
                    Close();
                }
            }
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            // Marked handled before the base call, so presses inside the popup stop here.
            e.Handled = true;
            base.OnMouseDown(e);
        }

        private List<AnchorMatching> GetDefaultLocations()
        {
            // Default: popup top-left meets target bottom-left, a simple drop-down below the
            // target.
            return new List<AnchorMatching>() {
                new AnchorMatching() {
                    FixedElementAnchor = Anchor.BottomLeft,
                    MoveableElementAnchor = Anchor.TopLeft
                }
            };
        }

        private Point GetDefaultReferencePosition()
            => PopupUtil.GetPosition(this.ActualPlacementTarget, new Point());

        private void UpdateLocation(bool force = false)
        {
            if (force || this.IsOpen)
            {
                var element = this.Child;
                var defaultFlowDir = this.FlowDirection;
                // IgnoreFlowDirection forces left-to-right math even when the popup's
                // FlowDirection is right-to-left.
                var flowDir = this.IgnoreFlowDirection ? FlowDirection.LeftToRight : defaultFlowDir;

                // Available area is the root's size from its origin; Child must be non-null here,
                // as its size is read directly.
                var availableRect = new Rect(new Point(), _root.ActualSize());
                var size = element.ActualSize();

                // A GetLocations function replaces the default list entirely; an empty result
                // throws.
                var locs = (GetLocations ?? GetDefaultLocations)();
                if (locs.Count == 0)
                {
                    throw new InvalidOperationException($"Function {nameof(GetLocations)} should provide at least one preferred location");
                }

                var finalLocation = new Point();
                int i = 0;

                bool outOfBorders = false;
                AnchorMatching loc = new AnchorMatching();

                // Stops at the first candidate that does not overflow, or after the last; with
                // DetectBoundaries off, outOfBorders stays false and the first candidate wins.
                // Example: with 3 candidates where the first two overflow, the third is used; if
                // all overflow, the last one's location is kept.
                do
                {
                    loc = locs[i];
                    finalLocation = PopupUtil.TestPosition(
                                    size,
                                    loc.MoveableElementAnchor,
                                    ActualPlacementTarget,
                                    loc.FixedElementAnchor,
                                    (this.GetReferencePosition ?? GetDefaultReferencePosition)(),
                                    this.OverlapHorizontal,
                                    this.OverlapVertical,
                                    flowDir);
                    outOfBorders = this.DetectBoundaries && this.OutOfBorders(finalLocation, size, availableRect, flowDir);
                } while (++i < locs.Count && outOfBorders && locs.Count > 1);

                // The reference function is invoked again here, separately from the calls inside
                // the loop.
                var refPos = (GetReferencePosition ?? GetDefaultReferencePosition)();
                // In right-to-left layout both X values are mirrored; example: refPos.X 30 becomes
                // -30.
                if (flowDir == FlowDirection.RightToLeft)
                {
                    refPos.X *= -1;
                    finalLocation.X *= -1;
                }
                // Content is translated by the negated reference point, while the offsets below
                // are measured from that point.
                RenderTransform = new TranslateTransform()
                {
                    X = -refPos.X,
                    Y = -refPos.Y
                };

                // Untransformed case: finalLocation (40,120) and refPos (10,20) give offsets 30
                // and 100.
                double hos = finalLocation.X - refPos.X;
                double vos = finalLocation.Y - refPos.Y;
                // When the target-to-root transform exists and both points invert, the offsets are
                // taken in the target's untransformed space, so scaling or rotation up the tree is
                // undone; otherwise the raw difference above stays.
                var spTransform = ActualPlacementTarget.C1TransformToVisual(ActualPlacementTarget.C1GetRootVisual()) as Transform;
                if (spTransform != null && spTransform.Inverse != null && spTransform.Inverse.TryTransform(finalLocation, out Point p1) && spTransform.Inverse.TryTransform(refPos, out Point p2))
                {
                    if (flowDir == FlowDirection.RightToLeft)
                    {
                        // Mirrored again because the inverse transform maps the points without the
                        // earlier right-to-left sign change.
                        p1.X *= -1;
                        p2.X *= -1;
                    }
                    hos = p1.X - p2.X;
                    vos = p1.Y - p2.Y;
                }

                HorizontalOffset = hos;
                VerticalOffset = vos;
                // Update popup location
                this.UpdatePosition();
            }
        }

        private bool OutOfBorders(Point location, Size size, Rect availableRect, FlowDirection flowDir)
        {
            // When flow direction and MenuDropAlignment agree, the popup extends rightward from
            // location.X; otherwise it extends leftward, so its left edge is X minus width.
            // Example: width 200, area width 800, X 650: the first branch overflows (850 > 800),
            // the second does not (450 >= 0, 650 <= 800).
            if ((flowDir == FlowDirection.LeftToRight && !DeviceEx.MenuDropAlignment) ||
                    (flowDir == FlowDirection.RightToLeft && DeviceEx.MenuDropAlignment))
            {
                // fixedElement.FlowDirection == moveableElement.FlowDirection or (LefToRight and Inherit)
                return location.X < 0 ||
                    location.Y < 0 ||
                    location.X + size.Width > availableRect.Width || // Popup placed to the right of availableRect
                    location.Y + size.Height > availableRect.Height; // Popup placed below of availableRect
            }
            else
            {
                // fixedElement.FlowDirection != moveableElement.FlowDirection and Right to Left
                return location.X - size.Width < 0 ||
                    location.Y < 0 ||
                    location.X > availableRect.Width || // Popup placed to the right of availableRect  
                    location.Y + size.Height > availableRect.Height; // Popup placed below of availableRect
            }
        }

        private bool IsOnScreen(FrameworkElement element)
        {
            // Fully visible means the visible rect starts at the origin, within 0.001, and reaches
            // within 1 unit of the actual size. Example: a 100-high element visible only down to
            // 60 leaves 40 > 1, so it counts as occluded.
            var rect = element.GetVisibleRect(null, true);
            return rect.Top <= 0.001 && rect.Left <= 0.001 &&
                element.ActualHeight - rect.Bottom <= 1 &&
                element.ActualWidth - rect.Right <= 1;
        }


        /// <summary>
        /// Gets or sets a value indicating whether the control has been fully initialized.
        /// </summary>
        private bool IsUIInitialized { get; set; }

    }
}
