/*
 * Hosts floating, maximizable and minimizable windows as children of a WPF Canvas instead of as
 * separate operating-system windows. Windows on the same canvas share one Context from a static
 * map keyed by canvas. The Context holds the z-order list, the modal list, the active window and a
 * short history of previously active windows. Show, ShowModal, BringToFront, Close and the
 * IsActive handler update that Context, and fixWindowOrder later turns it into Canvas.ZIndex
 * values on the dispatcher. Unless another canvas is assigned, a window lives on a lazily built
 * default canvas that is placed in the main window's adorner layer once that window has loaded.
 * Drags on the Resize template part change size through an unclamped virtual size that is then
 * bounded, and canvas size changes keep the window inside the canvas.
 */
using C1.CodeGeneration;
using C1.WPF.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using MouseButtonEventArgs = System.Windows.Input.MouseButtonEventArgs;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using QueryCursorEventArgs = System.Windows.Input.QueryCursorEventArgs;
using MessageBoxResult = System.Windows.MessageBoxResult;
using DependencyObjectType = System.Windows.DependencyObject;

namespace C1.WPF.Docking
{
    /// <summary>
    /// Represents a window.
    /// </summary>
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    [C1Control]
    [C1TemplatePart(Name = "Drag", Type = typeof(FrameworkElement))]
    [C1TemplatePart(Name = "Root", Type = typeof(FrameworkElement))]
    [C1TemplatePart(Name = "Close", Type = typeof(Button))]
    [C1TemplatePart(Name = "Resize", Type = typeof(Border))]
    [C1TemplatePart(Name = "Content", Type = typeof(FrameworkElement))]
    [C1TemplatePart(Name = "Maximize", Type = typeof(Button))]
    [C1TemplatePart(Name = "Minimize", Type = typeof(Button))]
    [C1VisualState(Name = "Active", GroupName = "Active", Condition = "IsActive")]
    [C1VisualState(Name = "Inactive", GroupName = "Active")]
    [C1VisualState(Name = "Floating", GroupName = "WindowState", Condition = "WindowState == C1WindowState.Floating")]
    [C1VisualState(Name = "Maximized", GroupName = "WindowState", Condition = "WindowState == C1WindowState.Maximized")]
    [C1VisualState(Name = "Minimized", GroupName = "WindowState", Condition = "WindowState == C1WindowState.Minimized")]
    [C1VisualState(Name = "Dragged", GroupName = "Drag", Condition = "IsDragging")]
    [C1VisualState(Name = "Still", GroupName = "Drag")]
    [TemplatePart(Name = "Drag", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "Root", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "Close", Type = typeof(Button))]
    [TemplatePart(Name = "Resize", Type = typeof(Border))]
    [TemplatePart(Name = "Content", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "Maximize", Type = typeof(Button))]
    [TemplatePart(Name = "Minimize", Type = typeof(Button))]
    [TemplateVisualState(Name = "Active", GroupName = "ActiveStates")]
    [TemplateVisualState(Name = "Inactive", GroupName = "ActiveStates")]
    [TemplateVisualState(Name = "Floating", GroupName = "WindowStateStates")]
    [TemplateVisualState(Name = "Maximized", GroupName = "WindowStateStates")]
    [TemplateVisualState(Name = "Minimized", GroupName = "WindowStateStates")]
    [TemplateVisualState(Name = "Dragged", GroupName = "DragStates")]
    [TemplateVisualState(Name = "Still", GroupName = "DragStates")]
    public partial class C1Window : C1HeaderedContentControl
    {
        // Created in InitializeUI on the Drag part; a double tap there toggles maximized, but only
        // while IsResizable is true.
        private C1TapHelper _tapHelper;

        // Also created on the Drag part; each DragDelta moves the window by the change in the
        // pointer's canvas position, with both positions clamped to the canvas size first, unless
        // the window is maximized, not draggable or closed.
        private C1DragHelper _dragHelper;

        // Canvas.ZIndex set on the default canvas itself; windows get their own values from
        // fixWindowOrder, starting at 0.
        private const int ZIndex = -10000;

        // Cap on PreviousActiveWindows: after a sixth entry is added, the oldest is dropped so
        // five remain.
        private const int maxWindowHistory = 5;

        // Static map from canvas to its shared Context; the Canvas setter and OnCloseCompleted add
        // and remove entries.
        internal static Dictionary<Canvas, Context> _contexts = new Dictionary<Canvas, Context>();

        // Canvas used when no other is assigned; the main window's Closed handler resets it to
        // null so the next InitializeDefaultCanvas builds a new one.
        internal static Canvas _defaultCanvas;

        internal Canvas _canvas;

        internal Context _context;

        // Resize direction per axis: -1 for the left or top edge, 1 for the right or bottom edge,
        // 0 for neither; ResizeMouseMove sets it and Resize reads it.
        private Point _resizeDir;

        // While true, mouse moves do not recompute _resizeDir, so the edge picked when the drag
        // started stays in use even if the pointer leaves the border.
        private bool _resizing;

        // Unclamped width that accumulates raw drag deltas; keeping it apart from Width lets the
        // pointer go past a limit and come back without the edge drifting away from the pointer.
        private double virtualWidth;

        private double virtualHeight;

        // Set when InitializeModel places the window on a private canvas over another active
        // window; Close removes this adorner.
        private Tuple<AdornerLayer, ContentAdorner> _activeAdorner;

        // Bounds saved by StoreBorders before maximizing or minimizing and put back by
        // RestoreBorders.
        private Rect _restore;

        // State before the last WindowState change; ToggleMinimized returns to it.
        private C1WindowState _previousState;

        // False until OnWindowStateChanged has run once after InitializeUI; until then, maximizing
        // and minimizing set position but leave the size alone.
        private bool _hasSetPreviousState;

        // Largest chrome size seen so far (window size minus content size); it only grows and
        // serves as a lower bound in BoundWidth and BoundHeight.
        private Size minSize;

        // Set at the end of OnCloseCompleted; after that Show, ShowModal and the Canvas setter
        // throw, and Close, BringToFront and the IsActive handler do nothing.
        private bool _hasClosed;

        // Storyboard of the template's "Closed" state in the "OpenStates" group; when it exists,
        // OnCloseCompleted runs from its Completed event instead of directly from Close.
        private Storyboard _closeStoryboard;

        /// <summary>
        /// Identifies the <see cref="CornerRadius"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty;
        #region Template Helpers

        // Set by the Loaded handler only while the unload timer is pending; while it is true
        // BringToFront does nothing, and the timer's tick clears it.
        private bool internalLoaded;

        internal void HideHeader()
        {
            // Nothing happens when the template has no Drag part.
            if (_elementDrag != null)
            {
                _elementDrag.Visibility = Visibility.Collapsed;
            }
        }

        private EventHandler winUnloadTimerTickHandler;
        // Started by each Unloaded event with a 100 ms interval; a later Unloaded stops the
        // pending timer and replaces it.
        private DispatcherTimer timer;
        // Fires once: it clears internalLoaded and discards the timer, so BringToFront works again
        // about 100 ms after an unload.
        private void timer_Tick(object sender, EventArgs e)
        {
            internalLoaded = false;
            if (timer != null)
            {
                timer.Stop();
                timer.Tick -= winUnloadTimerTickHandler;
                this.timer = null;
            }
        }

        #endregion

        #region Focus Helpers

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // Reorders only when the logically focused element is this window or inside it,
            // visually or logically.
            var foc = this.C1GetLogicalFocusedElement();
            if (this.IsVisualOrLogicalParentOf(foc))
            {
                BringToFront();
            }
        }

        #endregion

        #region Default Canvas Helpers

        private static Window _loadingMainWindow;

        private static void MainWindowLoaded()
        {
            AddAdorner();
            // Clearing this before the check lets VerifyDefaultCanvasInserted throw, because that
            // check is skipped while a main-window load is pending.
            _loadingMainWindow = null;
            VerifyDefaultCanvasInserted();
        }

        private static void AddAdorner()
        {
            // When the main window's content is not a UIElement or has no adorner layer, nothing
            // is added and the default canvas stays outside the visual tree.
            var content = _loadingMainWindow.Content as UIElement;
            if (content == null)
                return;

            var adornerLayer = AdornerLayer.GetAdornerLayer(content);
            if (adornerLayer == null)
                return;

            adornerLayer.Add(new ContentAdorner(content, _defaultCanvas));
        }

        private static void VerifyDefaultCanvasInserted()
        {
            // Throws only when no main-window load is pending, the canvas holds at least one child
            // and it has no visual parent; an empty canvas passes.
            if (_loadingMainWindow == null && _defaultCanvas.Children.Count > 0 && VisualTreeHelper.GetParent(_defaultCanvas) == null)
            {
                throw new InvalidOperationException("Couldn't insert default C1Window canvas into the visual tree. Try setting the canvas manually.");
            }
        }

        private static void InitializeDefaultCanvas()
        {
            // Builds the canvas and its Context only once; later calls do nothing until the main
            // window closes and clears _defaultCanvas.
            if (_defaultCanvas == null)
            {
                _defaultCanvas = new Canvas();
                var context = new Context();
                _contexts[_defaultCanvas] = context;
                _defaultCanvas.SetValue(Canvas.ZIndexProperty, ZIndex);

                var app = Application.Current;
                // Without an application or main window, the canvas exists but sits in no visual
                // tree, so Show throws once a window is on it unless AddDefaultPopupToVisualTree
                // placed it first.
                if (app == null)
                    return;

                _loadingMainWindow = app.MainWindow;
                if (_loadingMainWindow == null)
                    return;

                // After the main window closes, the next call builds a fresh default canvas and context.
                _loadingMainWindow.Closed += (a, c) => _defaultCanvas = null;
                // An already loaded main window gets the adorner now; otherwise adding it waits
                // for the Loaded event.
                if (_loadingMainWindow.IsLoaded)
                {
                    MainWindowLoaded();
                }
                else
                {
                    _loadingMainWindow.Loaded += (a, c) => MainWindowLoaded();
                }
            }
        }

        #endregion

        private void BringPopupToFront()
        {
        }

        private void _elementContent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Clips the content to its own size so larger content does not draw outside it; the
            // clip is set only when the sender is a ContentPresenter.
            var presenter = sender as ContentPresenter;
            if (presenter != null)
            {
                var contentClip = new RectangleGeometry { Rect = new Rect(0, 0, presenter.ActualWidth, presenter.ActualHeight) };
                _elementContent.Clip = contentClip;
            }
        }

        /// <summary>
        /// Occurs when the user has closed the window.
        /// </summary> 
        public event EventHandler Closed;

        /// <summary>
        /// Occurs when the window is closing.
        /// </summary>
        public event CancelEventHandler Closing;

        /// <summary>
        /// Occurs when the window position has changed.
        /// </summary>
        public event EventHandler<PositionChangedEventArgs> PositionChanged;

        /// <summary>
        /// Brings the window to the front of the Z-order.
        /// </summary>
        public void BringToFront()
        {
            // Does nothing after close or while internalLoaded is set.
            if (!this._hasClosed && !this.internalLoaded)
            {
                // Remove followed by Add moves the window to the end of WindowOrder, which
                // fixWindowOrder turns into the highest non-modal z-index; for example, [A,B,C]
                // with A brought forward becomes [B,C,A] with indexes 0, 1 and 2.
                _context.WindowOrder.Remove(this);
                _context.WindowOrder.Add(this);
                this.fixWindowOrder();
                // OnIsActiveChanged then deactivates the previously active window and records it
                // in the history.
                IsActive = true;
            }
        }

        /// <summary>
        /// Centers the window on the visible canvas.
        /// </summary>
        public void CenterOnScreen()
        {
            // Runs after the next layout pass, so ActualWidth and ActualHeight come from a
            // measured window.
            OnLayout(() =>
            {
                // A window larger than the canvas is pinned to 0 instead of getting a negative
                // offset; a canvas 800 wide and a window 300 wide give Left = 250.
                if (CanvasWidth < ActualWidth)
                {
                    Left = 0;
                }
                else
                {
                    Left = (CanvasWidth - ActualWidth) / 2;
                }
                if (CanvasHeight < ActualHeight)
                {
                    Top = 0;
                }
                else
                {
                    Top = (CanvasHeight - ActualHeight) / 2;
                }
            });
        }

        /// <summary>
        /// Shows this window.
        /// </summary>
        public void Show()
        {
            VerifyCanShow();
            if (!_canvas.Children.Contains(this))
            {
                _canvas.Children.Add(this);
            }

            // Throws here if the default canvas holding this window could not be placed in the
            // visual tree.
            VerifyDefaultCanvasInserted();
            Visibility = Visibility.Visible;
            IsEnabled = true;
            BringToFront();
            BringPopupToFront();
        }

        /// <summary>
        /// Shows this window and disables access to its parent window.
        /// </summary>
        public void ShowModal()
        {
            VerifyCanShow();
            // IsModalShown is true for any visible window on its canvas, so ShowModal works only
            // on a hidden window or one not yet added to the canvas.
            if (IsModalShown())
            {
                throw new InvalidOperationException("ShowModal can be called only on hidden windows.");
            }

            if (!_canvas.Children.Contains(this))
            {
                _canvas.Children.Add(this);
            }

            VerifyDefaultCanvasInserted();
            // Moves the window to the end of the modal list, which makes it the topmost modal in
            // fixWindowOrder.
            _context.ModalWindow.Remove(this);
            _context.ModalWindow.Add(this);
            // Cycle keeps Tab navigation inside the modal window.
            KeyboardNavigation.SetTabNavigation(this, KeyboardNavigationMode.Cycle);
            // Lifts the window above ordinary windows right away; the next fixWindowOrder pass
            // replaces this value with one just above the modal layer.
            this.SetValue(Canvas.ZIndexProperty, 100000);
            IsActive = true;
            Visibility = Visibility.Visible;
            IsEnabled = true;
            // When Focus returns false, the Loaded handler tries focusing again.
            if (!Focus())
            {
                IsTabStop = true;
                IsTabStop = false;
                Loaded += (s, e) => Focus();
            }

            BringPopupToFront();
        }

        internal bool IsModalShown()
        {
            return _canvas.Children.Contains(this) && Visibility == Visibility.Visible;
        }

        /// <summary>
        /// Hides this window.
        /// </summary>
        public void Hide()
        {
            // A hidden window stays on the canvas and in WindowOrder; fixWindowOrder counts only
            // visible modals, so a hidden modal no longer raises the modal layer.
            Visibility = Visibility.Collapsed;
            IsEnabled = false;
            fixWindowOrder();
        }

        /// <summary>
        /// Closes this window and raises the <see cref="Closing"/>.
        /// </summary>
        public void Close()
        {
            if (_hasClosed)
            {
                return;
            }

            // If a Closing handler sets Cancel, the close stops and DialogResult returns to None,
            // so a later DialogResult assignment can start Close again.
            if (Closing != null)
            {
                var eventArgs = new CancelEventArgs();
                Closing(this, eventArgs);
                if (eventArgs.Cancel)
                {
                    DialogResult = MessageBoxResult.None;
                    return;
                }
            }

            // Starts the template's closing transition; the rest of the teardown runs in
            // OnCloseCompleted, either right below or when that storyboard completes.
            VisualStateManager.GoToState(this, "Closed", true);

            if (_closeStoryboard == null)
            {
                OnCloseCompleted();
            }

            // The private-canvas adorner is removed at once, even while a close storyboard is
            // still running.
            if (_activeAdorner != null && _activeAdorner.Item1 != null)
            {
                _activeAdorner.Item1.Remove(_activeAdorner.Item2);
                _activeAdorner = null;
            }
        }

        private void OnCloseCompleted()
        {
            _context.ModalWindow.Remove(this);
            if (_context.ActiveWindow == this)
            {
                _context.ActiveWindow = null;
            }

            // The history can hold the same window more than once, so the loop removes every copy.
            while (_context.PreviousActiveWindows.Remove(this))
            {
                ;
            }

            // Reactivating the newest remaining entry sets _context.ActiveWindow again, which the
            // focus call below relies on.
            if (_context.PreviousActiveWindows.Count > 0)
            {
                _context.PreviousActiveWindows.Last().IsActive = true;
            }

            _context.WindowOrder.Remove(this);
            fixWindowOrder();
            Visibility = Visibility.Collapsed;
            // Unhooks the canvas handler so the closed window no longer reacts to canvas resizing.
            this._canvas.SizeChanged -= CanvasSizeChanged;
            _canvas.Children.Remove(this);
            // Set before Closed is raised, so Closed handlers cannot show this window again.
            _hasClosed = true;
            if (_context.ActiveWindow != null)
            {
                _context.ActiveWindow.Focus();
            }

            if (Closed != null)
            {
                Closed(this, EventArgs.Empty);
            }

            // The shared context is dropped once it has no window, no modal, no history and no
            // active window.
            if (_context.WindowOrder.Count == 0 && _context.ModalWindow.Count == 0 && _context.PreviousActiveWindows.Count == 0 && _context.ActiveWindow == null)
            {
                _contexts.Remove(_canvas);
            }
        }

        /// <summary>
        /// Gets or sets the canvas to display the window on.
        /// </summary>
        public Canvas Canvas
        {
            get
            {
                return _canvas;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                // The canvas can change only before the window is on its current canvas, and never
                // after close.
                if (_hasClosed || (_canvas != null && _canvas.Children.Contains(this)))
                {
                    throw new InvalidOperationException("Cannot change Canvas when window has opened");
                }

                // Leaves the old canvas: stops tracking its size and drops out of its z-order.
                if (_canvas != null)
                {
                    _canvas.SizeChanged -= CanvasSizeChanged;
                    _context.WindowOrder.Remove(this);
                    fixWindowOrder();
                }

                _canvas = value;
                var oldContext = _context;
                _canvas.SizeChanged += CanvasSizeChanged;
                // Reuses the context when the new canvas already has one. Otherwise the old
                // context is dropped from the map and its lists are cleared, but only when no
                // other window still uses it.
                if (!_contexts.TryGetValue(_canvas, out _context))
                {
                    Canvas oldKey = null;
                    foreach (var kvp in _contexts)
                    {
                        // Context does not override Equals, so this finds the old context's canvas
                        // key by reference.
                        if (kvp.Value.Equals(oldContext))
                        {
                            oldKey = kvp.Key;
                            break;
                        }
                    }

                    if (oldKey != null && oldContext.WindowOrder.Count == 0)
                    {
                        _contexts.Remove(oldKey);
                        oldContext.WindowOrder.Clear();
                        oldContext.ModalWindow.Clear();
                        oldContext.PreviousActiveWindows.Clear();
                        oldContext.ActiveWindow = null;
                    }

                    _contexts[_canvas] = _context = new Context();
                }

                // The window joins the end of the z-order; calling CanvasSizeChanged with null
                // arguments then clamps its position to the new canvas and sizes the modal layer.
                _context.WindowOrder.Add(this);
                CanvasSizeChanged(_canvas, null);
            }
        }
        /// <summary>
        /// Initializes the Adorner using the specified parameters.
        /// </summary>
        /// <param name="panel">The panel that hosts the default window canvas.</param>
        public static void AddDefaultPopupToVisualTree(Panel panel)
        {
            // Makes sure the default canvas exists, then adds it to the panel's adorner layer;
            // nothing is added when the panel is null or has no adorner layer.
            InitializeDefaultCanvas();
            var content = panel as UIElement;
            if (content == null)
                return;

            var adornerLayer = AdornerLayer.GetAdornerLayer(content);
            if (adornerLayer == null)
                return;

            adornerLayer.Add(new ContentAdorner(content, _defaultCanvas));
        }
        #region Command Helpers
        private void ToggleMaximized()
        {
            // From Minimized this goes to Maximized, not back to the earlier state.
            WindowState = WindowState == C1WindowState.Maximized ? C1WindowState.Floating : C1WindowState.Maximized;
        }

        private void ToggleMinimized()
        {
            // Un-minimizing returns to the state before minimizing; for example, Maximized, then
            // Minimized, then this call gives Maximized again.
            WindowState = WindowState == C1WindowState.Minimized ? _previousState : C1WindowState.Minimized;
        }
        #endregion
        #region Size Helpers

        private void StoreBorders()
        {
            // Stores Width and Height, not the rendered size, so an auto (NaN) size is saved and
            // restored as auto.
            _restore = new Rect(Left, Top, Width, Height);
        }

        private void RestoreBorders()
        {
            Left = _restore.Left;
            Top = _restore.Top;
            Width = _restore.Width;
            Height = _restore.Height;
        }

        #endregion
        #region Move/Resize Helpers

        private void UpdateResize()
        {
            if (_elementResize != null)
            {
                // Only a resizable floating window accepts hits on the resize border.
                _elementResize.IsHitTestVisible = IsResizable && WindowState == C1WindowState.Floating;
            }
        }

        private void OnResizeStarted(object sender, C1DragStartedEventArgs e)
        {
            _resizing = true;
            // Pins Width and Height to the rendered size so drag deltas act on real numbers even
            // when the size was auto, and restarts the virtual size from it.
            virtualWidth = Width = ActualWidth;
            virtualHeight = Height = ActualHeight;
        }

        private void OnResizeDelta(object sender, C1DragDeltaEventArgs e)
        {
            Resize(e.DeltaTranslation);
        }

        private void OnResizeCompleted(object sender, C1DragCompletedEventArgs e)
        {
            _resizeDir = new Point();
            _resizing = false;
        }

        private void ResizeMouseMove(MouseEventArgs e)
        {
            if (!_resizing)
            {
                _resizeDir = GetResizeDirection(e.GetPosition(_elementResize));
                // In right-to-left flow the horizontal direction is negated before it is used for
                // the cursor and for Resize.
                if (FlowDirection == FlowDirection.RightToLeft)
                {
                    _resizeDir.X = -_resizeDir.X;
                }

                // Top-left and bottom-right corners get the NW-SE cursor, the other two corners
                // NE-SW, single edges a horizontal or vertical cursor, and the rest an arrow.
                if (_resizeDir.X == -1 && _resizeDir.Y == -1 ||
                    _resizeDir.X == 1 && _resizeDir.Y == 1)
                {
                    _elementResize.Cursor = System.Windows.Input.Cursors.SizeNWSE;
                }
                else if (_resizeDir.X == -1 && _resizeDir.Y == 1 ||
                         _resizeDir.X == 1 && _resizeDir.Y == -1)
                {
                    _elementResize.Cursor = System.Windows.Input.Cursors.SizeNESW;
                }
                else if (_resizeDir.X != 0)
                {
                    _elementResize.Cursor = System.Windows.Input.Cursors.SizeWE;
                }
                else if (_resizeDir.Y != 0)
                {
                    _elementResize.Cursor = System.Windows.Input.Cursors.SizeNS;
                }
                else
                {
                    _elementResize.Cursor = System.Windows.Input.Cursors.Arrow;
                }
            }
        }

        internal void Resize(Point delta)
        {
            // For example, dragging the left edge (direction -1) 20 px right from width 300 with a
            // minimum of 290 gives a virtual width of 280, a new width of 290 and deltaX = -10, so
            // Left grows by 10 and the right edge stays in place.
            var offX = _resizeDir.X * delta.X;
            var offY = _resizeDir.Y * delta.Y;

            virtualWidth += offX;
            virtualHeight += offY;
            var newWidth = BoundWidth(virtualWidth);
            var newHeight = BoundHeight(virtualHeight);
            var deltaX = newWidth - Width;
            var deltaY = newHeight - Height;
            // Only the left or top edge moves the origin; the opposite edge stays fixed.
            if (_resizeDir.X < 0)
            {
                Left -= deltaX;
            }
            if (_resizeDir.Y < 0)
            {
                Top -= deltaY;
            }
            Width = newWidth;
            Height = newHeight;
        }

        private Point GetResizeDirection(Point pos)
        {
            Point resizeDir = new Point();
            // With a 5 px border on a 200 px wide part, X < 5 gives -1, X >= 195 gives 1 and
            // anything between gives 0; a corner sets both axes.
            if (pos.X < _elementResize.BorderThickness.Left)
            {
                resizeDir.X = -1;
            }
            else if (pos.X >= _elementResize.ActualWidth - _elementResize.BorderThickness.Right)
            {
                resizeDir.X = 1;
            }
            if (pos.Y < _elementResize.BorderThickness.Top)
            {
                resizeDir.Y = -1;
            }
            else if (pos.Y >= _elementResize.ActualHeight - _elementResize.BorderThickness.Bottom)
            {
                resizeDir.Y = 1;
            }

            return resizeDir;
        }

        private double BoundWidth(double width)
        {
            minSize.Width = Math.Max(minSize.Width, ActualWidth - _elementContent.ActualWidth);
            // The limits are the largest minimum and the smallest maximum; the maximum is applied
            // last and wins a conflict, so a minimum of 120 with a maximum of 100 yields 100.
            var minWidth = Math.Max(MinWidth, Math.Max(_elementRoot.MinWidth, minSize.Width));
            var maxWidth = Math.Min(MaxWidth, _elementRoot.MaxWidth);
            return Math.Min(Math.Max(width, minWidth), maxWidth);
        }

        private double BoundHeight(double height)
        {
            // Same rule as BoundWidth, applied to heights.
            minSize.Height = Math.Max(minSize.Height, ActualHeight - _elementContent.ActualHeight);
            var minHeight = Math.Max(MinHeight, Math.Max(_elementRoot.MinHeight, minSize.Height));
            var maxHeight = Math.Min(MaxHeight, _elementRoot.MaxHeight);
            return Math.Min(Math.Max(height, minHeight), maxHeight);
        }

        #endregion Move/Resize Helpers
        // Uses the canvas's set Width when it has not been measured yet, so centering and
        // maximizing still get a size.
        private double CanvasWidth
        {
            get
            {
                // might happen when canvas is not visible and updateLayout wasn't called
                return Canvas.ActualWidth == 0 && !double.IsNaN(Canvas.Width) ? Canvas.Width : Canvas.ActualWidth;
            }
        }
        private double CanvasHeight
        {
            get
            {
                // might happen when canvas is not visible and updateLayout wasn't called
                return Canvas.ActualHeight == 0 && !double.IsNaN(Canvas.Height) ? Canvas.Height : Canvas.ActualHeight;
            }
        }

        #region Others

        #region Helpers

        private void VerifyCanShow()
        {
            if (_hasClosed)
            {
                throw new InvalidOperationException("Cannot call Show or ShowModal after window has closed.");
            }
        }

        private void fixWindowOrder()
        {
            // Queued on the dispatcher, so the pass runs after the current work and reads the
            // lists as they are then; each call queues its own pass.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // Windows in WindowOrder get 0, 1, 2 and so on, then the visible modals continue
                // the count; with order [A,M] and modal [M], A gets 0, M gets 1 and then 2, the
                // layer gets 3 and M ends at 4.
                var ZIndex2 = 0;
                foreach (var window in _context.WindowOrder)
                {
                    window.SetValue(Canvas.ZIndexProperty, ZIndex2++);
                }
                // The modal layer is removed on every pass and added back only while a visible
                // modal exists, so only the topmost modal sits above it.
                _canvas.Children.Remove(_context.ModalLayer);
                var visibleModalWindow = _context.ModalWindow.Where(w => w.Visibility == Visibility.Visible).ToList();
                if (visibleModalWindow.Count > 0)
                {
                    foreach (var window in visibleModalWindow)
                    {
                        window.SetValue(Canvas.ZIndexProperty, ZIndex2++);
                    }

                    var topModalWindow = visibleModalWindow[visibleModalWindow.Count - 1];
                    topModalWindow.SetValue(Canvas.ZIndexProperty, ZIndex2 + 1);
                    // The layer's fill comes from the topmost visible modal's ModalBackground.
                    _context.ModalLayer.Fill = topModalWindow.ModalBackground;
                    _context.ModalLayer.SetValue(Canvas.ZIndexProperty, ZIndex2);
                    _canvas.Children.Add(_context.ModalLayer);
                }
            }));
        }

        private void OnLayout(Action a)
        {
            EventHandler handler = null;
            // The handler removes itself, so the action runs once, on the first layout update
            // after the measure is invalidated.
            handler = new EventHandler((s, e) =>
            {
                LayoutUpdated -= handler;
                a();
            });
            LayoutUpdated += handler;
            InvalidateMeasure();
        }

        internal void CanvasSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A maximized window follows the canvas size; otherwise the window is pushed inside,
            // with right and bottom checked before left and top, so a window larger than the
            // canvas ends at 0; with a 500 px canvas, a 200 px window at Left 400 moves to 300.
            if (WindowState == C1WindowState.Maximized)
            {
                Width = Canvas.ActualWidth;
                Height = Canvas.ActualHeight;
            }
            else
            {
                if (Left + ActualWidth > Canvas.ActualWidth)
                {
                    Left = Canvas.ActualWidth - ActualWidth;
                }
                if (Top + ActualHeight > Canvas.ActualHeight)
                {
                    Top = Canvas.ActualHeight - ActualHeight;
                }
                if (Left < 0)
                {
                    Left = 0;
                }
                if (Top < 0)
                {
                    Top = 0;
                }
            }

            _context.ModalLayer.Width = Canvas.ActualWidth;
            _context.ModalLayer.Height = Canvas.ActualHeight;
            // Clips the canvas to its own bounds so windows dragged past an edge are cut off
            // there.
            _canvas.Clip = new RectangleGeometry { Rect = new Rect(0, 0, _canvas.ActualWidth, _canvas.ActualHeight) };
            fixWindowOrder();
        }
        #endregion

        #region ThemeResources
        /// <summary>
        /// Gets or sets the resources of the default window canvas.
        /// </summary>
        public static ResourceDictionary ThemeResources
        {            
            get
            {
                // Reading or setting these resources creates the default canvas if it does not
                // exist yet.
                InitializeDefaultCanvas();
                return _defaultCanvas.Resources;
            }
            set
            {
                InitializeDefaultCanvas();
                _defaultCanvas.Resources = value;
            }
        }
        #endregion
        #region CornerRadius

        /// <summary>
        /// Gets or sets the border radius of a floating window.
        /// </summary>
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        #endregion
        #endregion
    }
}
