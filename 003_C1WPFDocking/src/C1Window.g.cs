using C1.CodeGeneration;
using C1.WPF.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace C1.WPF.Docking
{
    /// <summary>
    /// A window.
    /// </summary>
    public partial class C1Window
    {
        #region Fields
        [C1DependencyProperty]
        private double _left;

        [C1DependencyProperty]
        private double _top;

        [C1DependencyProperty]
        private bool _isActive;

        [C1DependencyProperty]
        private Brush _modalBackground;

        [C1DependencyProperty]
        private MessageBoxResult _dialogResult;

        [C1DependencyProperty(OnChangedNeedsValues = true, OnChangedEvent = true)]
        private C1WindowState _windowState;

        [C1DependencyProperty]
        private BorderAlignment _borderAlignment;

        [C1DependencyProperty]
        private Brush _buttonBackground;

        [C1DependencyProperty]
        private Brush _buttonForeground;

        [C1DependencyProperty]
        private Brush _mouseOverBrush;

        [C1DependencyProperty]
        private Brush _pressedBrush;

        [C1DependencyProperty]
        private bool _isResizable = true;

        [C1DependencyProperty]
        private bool _showMaximizeButton = true;

        [C1DependencyProperty]
        private bool _showMinimizeButton = true;

        [C1DependencyProperty]
        private bool _showCloseButton = true;

        [C1DependencyProperty]
        private bool _isDraggable = true;

        [C1DependencyProperty]
        internal bool _isDragging = true;

        private FrameworkElement _elementDrag;

        private FrameworkElement _elementRoot;

        private Button _elementClose;

        private Border _elementResize;

        private FrameworkElement _elementContent;

        private Button _elementMaximize;

        private Button _elementMinimize;
        #endregion

        #region Dependency Properties
        /// <summary>
        /// Identifies the <see cref="Left"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LeftProperty;

        /// <summary>
        /// Identifies the <see cref="Top"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TopProperty;

        /// <summary>
        /// Identifies the <see cref="IsActive"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty;

        /// <summary>
        /// Identifies the <see cref="IsResizable"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsResizableProperty;

        /// <summary>
        /// Identifies the <see cref="ModalBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ModalBackgroundProperty;

        /// <summary>
        /// Identifies the <see cref="ShowMaximizeButton"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowMaximizeButtonProperty;

        /// <summary>
        /// Identifies the <see cref="ShowMinimizeButton"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowMinimizeButtonProperty;

        /// <summary>
        /// Identifies the <see cref="ShowCloseButton"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowCloseButtonProperty;

        /// <summary>
        /// Identifies the <see cref="DialogResult"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DialogResultProperty;

        /// <summary>
        /// Identifies the <see cref="WindowState"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty WindowStateProperty;

        /// <summary>
        /// Identifies the <see cref="IsDraggable"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDraggableProperty;

        internal static readonly DependencyProperty IsDraggingProperty;

        /// <summary>
        /// Identifies the <see cref="BorderAlignment"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BorderAlignmentProperty;

        /// <summary>
        /// Identifies the <see cref="ButtonBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ButtonBackgroundProperty;

        /// <summary>
        /// Identifies the <see cref="ButtonForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ButtonForegroundProperty;

        /// <summary>
        /// Identifies the <see cref="MouseOverBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MouseOverBrushProperty;

        /// <summary>
        /// Identifies the <see cref="PressedBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PressedBrushProperty;

        static C1Window()
        {
            CornerRadiusProperty = DependencyPropertyEx.Register<C1Window, CornerRadius>("CornerRadius", default(CornerRadius), null, null, null, false);
            LeftProperty = DependencyPropertyEx.Register<C1Window, double>("Left", 0d, null, (c, o, n) => c.OnLeftChanged(), null, false);
            TopProperty = DependencyPropertyEx.Register<C1Window, double>("Top", 0d, null, (c, o, n) => c.OnTopChanged(), null, false);
            IsActiveProperty = DependencyPropertyEx.Register<C1Window, bool>("IsActive", false, null, (c, o, n) => c.OnIsActiveChanged(), null, false);
            IsResizableProperty = DependencyPropertyEx.Register<C1Window, bool>("IsResizable", true, null, (c, o, n) => c.OnIsResizableChanged(), null, false);
            ModalBackgroundProperty = DependencyPropertyEx.Register<C1Window, Brush>("ModalBackground", null, null, (c, o, n) => { }, null, false);
            ShowMaximizeButtonProperty = DependencyPropertyEx.Register<C1Window, bool>("ShowMaximizeButton", true, null, (c, o, n) => c.OnShowMaximizeButtonChanged(), null, false);
            ShowMinimizeButtonProperty = DependencyPropertyEx.Register<C1Window, bool>("ShowMinimizeButton", true, null, (c, o, n) => c.OnShowMinimizeButtonChanged(), null, false);
            ShowCloseButtonProperty = DependencyPropertyEx.Register<C1Window, bool>("ShowCloseButton", true, null, (c, o, n) => c.OnShowCloseButtonChanged(), null, false);
            DialogResultProperty = DependencyPropertyEx.Register<C1Window, MessageBoxResult>("DialogResult", MessageBoxResult.None, null, (c, o, n) => c.OnDialogResultChanged(), null, false);
            WindowStateProperty = DependencyPropertyEx.Register<C1Window, C1WindowState>("WindowState", C1WindowState.Floating, null, (c, o, n) =>
            {
                c.OnWindowStateChanged(o, n);
                c.WindowStateChanged?.Invoke(c, new PropertyChangedEventArgs<C1WindowState> { OldValue = o, NewValue = n });
            }, null, false);
            IsDraggableProperty = DependencyPropertyEx.Register<C1Window, bool>("IsDraggable", true, null, (c, o, n) => { }, null, false);
            IsDraggingProperty = DependencyPropertyEx.Register<C1Window, bool>("IsDragging", true, null, (c, o, n) => { }, null, false);
            BorderAlignmentProperty = DependencyPropertyEx.Register<C1Window, BorderAlignment>("BorderAlignment", default(BorderAlignment), null, (c, o, n) => { }, null, false);
            ButtonBackgroundProperty = DependencyPropertyEx.Register<C1Window, Brush>("ButtonBackground", null, null, (c, o, n) => { }, null, false);
            ButtonForegroundProperty = DependencyPropertyEx.Register<C1Window, Brush>("ButtonForeground", null, null, (c, o, n) => { }, null, false);
            MouseOverBrushProperty = DependencyPropertyEx.Register<C1Window, Brush>("MouseOverBrush", null, null, (c, o, n) => { }, null, false);
            PressedBrushProperty = DependencyPropertyEx.Register<C1Window, Brush>("PressedBrush", null, null, (c, o, n) => { }, null, false);
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1Window), new FrameworkPropertyMetadata(typeof(C1Window)));
        }
        #endregion

        private bool IsUIInitialized { get; set; }

        public C1Window()
        {
            SA3.LicenseHelper.Validate(typeof(C1.WPF.Docking.C1Window), this);
            InitializeModel();
        }

        #region Control Override

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            IsUIInitialized = true;
            _elementDrag = GetTemplateChild("Drag") as FrameworkElement;
            _elementRoot = GetTemplateChild("Root") as FrameworkElement;
            _elementClose = GetTemplateChild("Close") as Button;
            _elementResize = GetTemplateChild("Resize") as Border;
            _elementContent = GetTemplateChild("Content") as FrameworkElement;
            _elementMaximize = GetTemplateChild("Maximize") as Button;
            _elementMinimize = GetTemplateChild("Minimize") as Button;

            ChangeVisualStateActive(false);
            ChangeVisualStateWindowState(false);
            ChangeVisualStateDrag(false);
            InitializeUI();
        }

        protected override void Dispose(bool disposing)
        {

            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }

                    _elementDrag = null;
                    _elementRoot = null;
                    _elementClose = null;
                    _elementResize = null;
                    _elementContent = null;
                    _elementMaximize = null;
                    _elementMinimize = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Model
        private void InitializeModel()
        {
            InitializeDefaultCanvas();
            IsEnabled = true;
            AddHandler(C1Window.MouseLeftButtonDownEvent, new MouseButtonEventHandler((s, e) =>
            {
                e.Handled = true;
                BringToFront();
                var logFoc = this.C1GetLogicalFocusedElement();
                // is there any focusable element?
                if (logFoc != null && logFoc != this)
                {
                    while (logFoc != null)
                    {
                        if (logFoc == this || (logFoc is Popup && VisualTreeHelper.GetParent(logFoc) == null && logFoc.Parent == null))
                        {
                            return;
                        }

                        logFoc = (VisualTreeHelper.GetParent(logFoc) ?? logFoc.Parent) as FrameworkElement;
                    }

                    Focus();
                }
            }), true);
            LostFocus += (s, e) =>
            {
                var foc = this.C1GetLogicalFocusedElement();
                if (!this.IsVisualOrLogicalParentOf(foc) && _context.ModalWindow.Count == 0)
                {
                    IsActive = false;
                }
            };
            Canvas = _defaultCanvas;
          
            if(!BrowserInteropHelper.IsBrowserHosted)
            {
                var app = Application.Current;
                if (app != null && app.MainWindow != null && !app.MainWindow.IsActive)
                {
                    foreach (var window in app.Windows.Cast<Window>())
                    {
                        if (window.IsActive)
                        {
                            var content = window.Content as UIElement;
                            if (content == null)
                            {
                                content = window.GetChildren(true, true).OfType<Panel>().FirstOrDefault();
                            }

                            if (content == null)
                            {
                                break;
                            }

                            var adornerLayer = AdornerLayer.GetAdornerLayer(content);
                            var canvas = new Canvas();
                            var adorner = new ContentAdorner(content, canvas);
                            adornerLayer.Add(adorner);
                            Canvas = canvas;
                            _activeAdorner = new Tuple<AdornerLayer, ContentAdorner>(adornerLayer, adorner);
                            break;
                        }
                    }
                }
            }
            

            var left = 0D;
            var top = 0D;
            LayoutUpdated += (a, c) =>
            {
                if (Left != left || Top != top)
                {
                    if (PositionChanged != null)
                    {
                        PositionChanged(this, new PositionChangedEventArgs(new Point(left, top)));
                    }

                    left = Left;
                    top = Top;
                }
            };

            Loaded += (a, c) =>
            {
                VisualStateManager.GoToState(this, "Open", true);
                if (timer != null)
                {
                    internalLoaded = true;
                }
            };
            Unloaded += (a, c) =>
            {
                if (timer != null)
                {
                    timer.Stop();
                    timer.Tick -= winUnloadTimerTickHandler;
                    this.timer = null;
                }

                this.timer = new DispatcherTimer();
                timer.Interval = new TimeSpan(0, 0, 0, 0, 100);
                winUnloadTimerTickHandler = new EventHandler(timer_Tick);
                timer.Tick += winUnloadTimerTickHandler;
                timer.Start();
            };
            VisualStateManager.GoToState(this, "Closed", false);
        }

        #endregion

        #region UI
        private void InitializeUI()
        {
            _hasSetPreviousState = false;
            _tapHelper = new C1TapHelper(_elementDrag, false, false, true);
            _dragHelper = new C1DragHelper(_elementDrag);
            _tapHelper.DoubleTapped += (s, e) =>
            {
                if (IsResizable)
                {
                    ToggleMaximized();
                }
            };
            Point previousPoint = new Point();
            _dragHelper.DragStarted += (s, e) =>
                {
                    IsDragging = true;
                    previousPoint = e.GetPosition(_canvas);
                };
            _dragHelper.DragCompleted += (s, e) =>
                {
                    IsDragging = false;
                };
            _dragHelper.DragDelta += (s, e) =>
            {
                if (WindowState != C1WindowState.Maximized && IsDraggable && !_hasClosed)
                {
                    Size size = new Size(CanvasWidth, CanvasHeight);
                    Point point = e.GetPosition(_canvas);
                    Left += Math.Min(size.Width, Math.Max(point.X, 0)) - Math.Min(size.Width, Math.Max(previousPoint.X, 0));
                    Top += Math.Min(size.Height, Math.Max(point.Y, 0)) - Math.Min(size.Height, Math.Max(previousPoint.Y, 0));
                    previousPoint = point;
                    InvalidateMeasure();
                }
            };
            if (_elementClose != null)
            {
                _elementClose.Click += (s, e) => { DialogResult = MessageBoxResult.Cancel; };
            }
            var resizeHelper = new C1DragHelper(_elementResize);
            resizeHelper.DragStarted += OnResizeStarted;
            resizeHelper.DragDelta += OnResizeDelta;
            resizeHelper.DragCompleted += OnResizeCompleted;
            if (_elementResize != null)
            {
                _elementResize.MouseMove += (s, e) =>
                {
                    if (!_hasClosed)
                    {
                        ResizeMouseMove(e);
                    }
                };
            }

            if (_elementMaximize != null)
            {
                _elementMaximize.Click += (s, e) => ToggleMaximized();
            }

            if (_elementMinimize != null)
            {
                _elementMinimize.Click += (s, e) => ToggleMinimized();
            }

            if (_elementContent != null)
            {
                _elementContent.SizeChanged += _elementContent_SizeChanged;
            }

            var vsgs = VisualStateManager.GetVisualStateGroups(_elementRoot).Cast<VisualStateGroup>();
            if (vsgs != null)
            {
                var vsgOpen = vsgs.FirstOrDefault(vsg => vsg.Name == "OpenStates");
                if (vsgOpen != null)
                {
                    var vsClosed = vsgOpen.States.Cast<VisualState>().FirstOrDefault(s => s.Name == "Closed");
                    if (vsClosed != null && vsClosed.Storyboard != null)
                    {
                        _closeStoryboard = vsClosed.Storyboard;
                        _closeStoryboard.Completed += (s, e) => OnCloseCompleted();
                    }
                }
            }
            StoreBorders();
            OnWindowStateChanged(C1WindowState.Floating, WindowState);
            OnIsResizableChanged();
            OnShowMaximizeButtonChanged();
            OnShowMinimizeButtonChanged();
            OnShowCloseButtonChanged();
            var parentBorder = _elementContent.Parent as Border;
            if (parentBorder != null)
            {
                var adornerDecorator = new AdornerDecorator();
                parentBorder.Child = adornerDecorator;
                adornerDecorator.Child = _elementContent;
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the distance between the window and the left edge of its Canvas.
        /// </summary>
        public double Left
        {
            get { return (double)GetValue(LeftProperty); }
            set { SetValue(LeftProperty, value); }
        }

        private void OnLeftChanged()
        {
            SetValue(Canvas.LeftProperty, Math.Round(Left));
        }

        /// <summary>
        /// Gets or sets the distance between the window and the top edge of its Canvas.
        /// </summary>
        public double Top
        {
            get { return (double)GetValue(TopProperty); }
            set { SetValue(TopProperty, value); }
        }

        private void OnTopChanged()
        {
            SetValue(Canvas.TopProperty, Math.Round(Top));
        }

        /// <summary>
        /// Gets or sets whether the window is active (but not focused).
        /// </summary>
        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        private void OnIsActiveChanged()
        {
            if (_hasClosed)
            {
                return;
            }

            if (!IsActive && _context.ActiveWindow == this || (_context.ActiveWindow != this && _context.ActiveWindow != null && _context.PreviousActiveWindows.LastOrDefault() != _context.ActiveWindow))
            {
                _context.PreviousActiveWindows.Add(_context.ActiveWindow);
                while (_context.PreviousActiveWindows.Count > maxWindowHistory)
                {
                    _context.PreviousActiveWindows.RemoveAt(0);
                }
            }

            if (IsActive)
            {
                if (_context.ActiveWindow != this && _context.ActiveWindow != null)
                {
                    _context.ActiveWindow.IsActive = false;
                }

                _context.ActiveWindow = this;
            }
            else if (_context.ActiveWindow == this)
            {
                _context.ActiveWindow = null;
            }
            ChangeVisualStateActive(true);
        }

        /// <summary>
        /// Gets or sets whether the window can be resized.
        /// </summary>
        public bool IsResizable
        {
            get { return (bool)GetValue(IsResizableProperty); }
            set { SetValue(IsResizableProperty, value); }
        }

        private void OnIsResizableChanged()
        {
            if (_elementResize != null)
            {
                UpdateResize();
            }            
            OnShowMaximizeButtonChanged();
        }

        /// <summary>
        /// Gets or sets the brush to use as the background of a <see cref="C1Window"/> when it is shown modally.
        /// </summary>
        public Brush ModalBackground
        {
            get { return (Brush)GetValue(ModalBackgroundProperty); }
            set { SetValue(ModalBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the maximize button is visible.
        /// </summary>
        public bool ShowMaximizeButton
        {
            get { return (bool)GetValue(ShowMaximizeButtonProperty); }
            set { SetValue(ShowMaximizeButtonProperty, value); }
        }

        private void OnShowMaximizeButtonChanged()
        {
            if (_elementMaximize != null)
            {
                _elementMaximize.Visibility = IsResizable && ShowMaximizeButton ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets or sets whether the minimize button is visible.
        /// </summary>
        public bool ShowMinimizeButton
        {
            get { return (bool)GetValue(ShowMinimizeButtonProperty); }
            set { SetValue(ShowMinimizeButtonProperty, value); }
        }

        private void OnShowMinimizeButtonChanged()
        {
            if (_elementMinimize != null)
            {
                _elementMinimize.Visibility = ShowMinimizeButton ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets or sets whether the close button is visible.
        /// </summary>
        public bool ShowCloseButton
        {
            get { return (bool)GetValue(ShowCloseButtonProperty); }
            set { SetValue(ShowCloseButtonProperty, value); }
        }

        private void OnShowCloseButtonChanged()
        {
            if (_elementClose != null)
            {
                _elementClose.Visibility = ShowCloseButton ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets result of closing window.
        /// </summary>
        public MessageBoxResult DialogResult
        {
            get { return (MessageBoxResult)GetValue(DialogResultProperty); }
            set { SetValue(DialogResultProperty, value); }
        }

        private void OnDialogResultChanged()
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                if (DialogResult != MessageBoxResult.None)
                    Close();
            }
        }

        /// <summary>
        /// Gets or sets whether the window is floating, maximized or minimized.
        /// </summary>
        public C1WindowState WindowState
        {
            get { return (C1WindowState)GetValue(WindowStateProperty); }
            set { SetValue(WindowStateProperty, value); }
        }

        private void OnWindowStateChanged(C1WindowState oldValue, C1WindowState newValue)
        {
            _previousState = oldValue;
            if (WindowState == C1WindowState.Maximized)
            {
                if (oldValue != C1WindowState.Minimized)
                {
                    StoreBorders();
                }

                Left = 0;
                Top = 0;
                if (_hasSetPreviousState)
                {
                    Width = CanvasWidth;
                    Height = CanvasHeight;
                }
            }
            else if (oldValue == C1WindowState.Maximized && newValue != C1WindowState.Minimized)
            {
                RestoreBorders();
            }

            if (WindowState == C1WindowState.Minimized)
            {
                if (oldValue != C1WindowState.Maximized)
                {
                    StoreBorders();
                }

                if (_hasSetPreviousState && _elementDrag != null && _elementDrag.ActualHeight > 0)
                {
                    ClearValue(WidthProperty);
                    Height = _elementDrag.ActualHeight + BorderThickness.Top + BorderThickness.Bottom;
                }
            }
            else if (oldValue == C1WindowState.Minimized && newValue != C1WindowState.Maximized)
            {
                RestoreBorders();
            }

            UpdateResize();
            _hasSetPreviousState = true;
            ChangeVisualStateWindowState(true);
        }

        /// <summary>
        /// Occurs when the <see cref="WindowState"/> has changed.
        /// </summary> 
        public event EventHandler<PropertyChangedEventArgs<C1WindowState>> WindowStateChanged;

        /// <summary>
        /// Gets or sets whether the window can be moved.
        /// </summary>
        public bool IsDraggable
        {
            get { return (bool)GetValue(IsDraggableProperty); }
            set { SetValue(IsDraggableProperty, value); }
        }
        internal bool IsDragging
        {
            get { return (bool)GetValue(IsDraggingProperty); }
            set { SetValue(IsDraggingProperty, value); }
        }

        #region BorderAlignment

        /// <summary>
        /// Gets or sets the shadows appearance for the window.
        /// </summary>
        public BorderAlignment BorderAlignment
        {
            get { return (BorderAlignment)GetValue(BorderAlignmentProperty); }
            set { SetValue(BorderAlignmentProperty, value); }
        }

        #endregion

        #region ButtonBackground

        /// <summary>
        /// Gets or sets the brush used for the <see cref="C1Window"/>'s title bar buttons background.
        /// </summary>
        public Brush ButtonBackground
        {
            get { return (Brush)GetValue(ButtonBackgroundProperty); }
            set { SetValue(ButtonBackgroundProperty, value); }
        }

        #endregion

        #region ButtonForeground

        /// <summary>
        /// Gets or sets the brush used for the <see cref="C1Window"/>'s title bar buttons foreground.
        /// </summary>
        public Brush ButtonForeground
        {
            get { return (Brush)GetValue(ButtonForegroundProperty); }
            set { SetValue(ButtonForegroundProperty, value); }
        }

        #endregion

        #region MouseOverBrush

        /// <summary>
        /// Gets or sets the brush used to highlight the <see cref="C1Window"/>'s title bar button background when the mouse is hovering over it.
        /// </summary>
        public Brush MouseOverBrush
        {
            get { return (Brush)GetValue(MouseOverBrushProperty); }
            set { SetValue(MouseOverBrushProperty, value); }
        }

        #endregion

        #region PressedBrush

        /// <summary>
        /// Gets or sets the brush used to highlight the <see cref="C1Window"/>'s title bar button background when the mouse is holding it.
        /// </summary>
        public Brush PressedBrush
        {
            get { return (Brush)GetValue(PressedBrushProperty); }
            set { SetValue(PressedBrushProperty, value); }
        }

        #endregion

        #region ChangeVisualState methods

        /// <summary>
        /// Changes the active visual state of the window.
        /// </summary>
        protected void ChangeVisualStateActive(bool useTransitions)
        {
            if (IsActive)
            {
                VisualStateManagerEx.GoToState(this, "Active", useTransitions);
            }
            else
            {
                VisualStateManagerEx.GoToState(this, "Inactive", useTransitions);
            }
        }

        /// <summary>
        /// Changes the window state visual state of the window.
        /// </summary>
        protected void ChangeVisualStateWindowState(bool useTransitions)
        {
            if (WindowState == C1WindowState.Floating)
            {
                VisualStateManagerEx.GoToState(this, "Floating", useTransitions);
            }
            else if (WindowState == C1WindowState.Maximized)
            {
                VisualStateManagerEx.GoToState(this, "Maximized", useTransitions);
            }
            else if (WindowState == C1WindowState.Minimized)
            {
                VisualStateManagerEx.GoToState(this, "Minimized", useTransitions);
            }
        }

        /// <summary>
        /// Changes the drag visual state of the window.
        /// </summary>
        protected void ChangeVisualStateDrag(bool useTransitions)
        {
            if (IsDragging)
            {
                VisualStateManagerEx.GoToState(this, "Dragged", useTransitions);
            }
            else
            {
                VisualStateManagerEx.GoToState(this, "Still", useTransitions);
            }
        }

        #endregion

        #region Inner class

        internal class Context
        {
            public C1Window ActiveWindow;

            public Popup Popup;

            public List<C1Window> PreviousActiveWindows = new List<C1Window>();

            public List<C1Window> WindowOrder = new List<C1Window>();

            public List<C1Window> ModalWindow = new List<C1Window>();

            public Rectangle ModalLayer = new Rectangle();
        }

        #region ContentAdorner

        internal class ContentAdorner : Adorner
        {
            private UIElement Adorning;

            public ContentAdorner(UIElement adorned, UIElement adorning) : base(adorned)
            {
                Adorning = adorning;
                AddVisualChild(adorning);
            }

            protected override int VisualChildrenCount
            {
                get
                {
                    return 1;
                }
            }

            protected override Visual GetVisualChild(int index)
            {
                if (index == 0 && Adorning != null)
                {
                    return Adorning;
                }

                return base.GetVisualChild(index);
            }

            protected override Size ArrangeOverride(Size finalSize)
            {
                Adorning.Arrange(new Rect(new Point(), finalSize));
                return finalSize;
            }
        }

        #endregion

        #endregion
    }
}
