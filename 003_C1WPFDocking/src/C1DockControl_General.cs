/*
 * Covers the dock control's lifecycle: construction, template application, disposal, sliding pane
 * and picker access, and the automation peer. OnApplyTemplate cleans up the previous parts,
 * fetches the named parts and calls InitializeUI. InitializeUI runs a first full population with
 * NeedToRefresh set and wires handlers that close the sliding pane on clicks or focus in the
 * docked area. A template change or Dispose runs FinalizeUI, which calls Clean(true) to empty the
 * hosts and headers. Sliding headers are refilled from tab controls whose ActualDockMode is
 * Sliding, each going to the edge strip for its Dock side.
 */
using C1.WPF.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using C1.WPF.Docking.Automation;
using C1.WPF.TabControl;

namespace C1.WPF.Docking
{
    partial class C1DockControl
    {
        #region Public events

        /// <summary>
        /// Indicates <see cref="C1DockPicker"/> loading.
        /// </summary>
        public event EventHandler<PickerLoadingEventArgs> PickerLoading = delegate { };

        /// <summary>
        /// Indicates view changed.
        /// </summary>
        public event EventHandler<EventArgs> ViewChanged = delegate { };

        /// <summary>
        /// Indicates sliding opening.
        /// </summary>
        public event EventHandler<SlidingEventArgs> SlidingOpening = delegate { };

        /// <summary>
        /// Indicates slided open.
        /// </summary>
        public event EventHandler<SlidingEventArgs> SlidingOpened = delegate { };

        /// <summary>
        /// Indicates sliding closing.
        /// </summary>
        public event EventHandler<SlidingEventArgs> SlidingClosing = delegate { };

        /// <summary>
        /// Indicates slided close.
        /// </summary>
        public event EventHandler<SlidingEventArgs> SlidingClosed = delegate { };

        /// <summary>
        /// Indicates changing of dock-mode of any item belonging to <see cref="ItemsControl.Items"/>.
        /// </summary>
        public event EventHandler<ItemDockModeChangedEventArgs> ItemDockModeChanged = delegate { };

        #endregion

        /// <summary>
        /// Every window made by CreateWindow, native or in-control. Clean removes the ones it
        /// closes, and the deferred pass in PopulatePanels shows or hides the rest.
        /// </summary>
        internal List<IWindow> FloatingWindows = new List<IWindow>();
        /// <summary>
        /// Cleared while a DeferRefresh scope is open. While it is false, item changes do not
        /// rebuild the panels.
        /// </summary>
        internal bool canUpdate = true;

        #region Ctor/Dtor

        /// <summary>
        /// Creates an instance of <see cref="C1DockControl"/>.
        /// </summary>
        public C1DockControl()
        {
            SA3.LicenseHelper.Validate(typeof(C1DockControl), this);
            InitializeModel();
        }

        /// <summary>
        /// Finalizes the instance.
        /// </summary>
        ~C1DockControl()
        {
            // The finalizer passes false, so the template parts and the UI are not touched on the
            // finalizer thread.
            this.Dispose(false);
        }
        #endregion

        #region ** override
        public override void OnApplyTemplate()
        {
            // When a template is replaced, the old parts are cleaned before the new ones are
            // fetched.
            if (IsUIInitialized)
            {
                FinalizeUI();
            }

            base.OnApplyTemplate();
            // Set before InitializeUI, whose InvalidatePanels call would otherwise return without
            // populating.
            IsUIInitialized = true;
            _elementDockedHost = this.GetTemplateChild("DockedHost") as C1DockControlPanel;
            _elementLeftSlidingHeader = this.GetTemplateChild("LeftSlidingHeader") as StackPanel;
            _elementTopSlidingHeader = this.GetTemplateChild("TopSlidingHeader") as StackPanel;
            _elementRightSlidingHeader = this.GetTemplateChild("RightSlidingHeader") as StackPanel;
            _elementBottomSlidingHeader = this.GetTemplateChild("BottomSlidingHeader") as StackPanel;
            _elementSlidingHost = this.GetTemplateChild("SlidingHost") as C1DockSlidingPanel;
            _elementFloatingHost = this.GetTemplateChild("FloatingHost") as Canvas;
            _elementPicker = this.GetTemplateChild("Picker") as C1DockPicker;
            _elementPreview = this.GetTemplateChild("Preview") as C1DockPreview;
            _elementOuterPopup = this.GetTemplateChild("OuterPopup") as Popup;

            InitializeUI();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Cleans the current parts as soon as the Template property changes, before the new
            // template is applied.
            if (e.Property == TemplateProperty)
            {
                FinalizeUI();
            }
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Gets a value indicating whether this instance is disposed. 
        /// </summary>
        public bool IsDisposed
        {
            get;
            private set;
        }

        /// <summary>
        /// Dispose instance resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes unmanaged resources
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing. Only the disposing path finalizes the UI and drops the
            // part references.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        FinalizeUI();
                        IsUIInitialized = false;
                    }
                    _elementDockedHost = null;
                    _elementLeftSlidingHeader = null;
                    _elementTopSlidingHeader = null;
                    _elementRightSlidingHeader = null;
                    _elementBottomSlidingHeader = null;
                    _elementSlidingHost = null;
                    _elementFloatingHost = null;
                    _elementPicker = null;
                    _elementPreview = null;
                    _elementOuterPopup = null;
                }

                IsDisposed = true;
            }
        }
        #endregion

        #region ** methods
        private void InitializeModel()
        {
            // IsDesignMode is static, so the last dock control constructed sets it for all
            // instances.
            IsDesignMode = DesignerProperties.GetIsInDesignMode(this);
            this.SizeChanged += C1DockControl_SizeChanged;
            this.IsTabStop = false;
        }

        private void InitializeUI()
        {
            // NeedToRefresh is set only for this first population, and makes PopulatePanels
            // reapply the templates of sliding tab controls.
            this.NeedToRefresh = true;
            this.InvalidatePanels();
            this.NeedToRefresh = false;

            _elementDockedHost.Control = this;
            // The true argument means the sliding pane hides even when a child has already handled
            // the click.
            this._elementDockedHost.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(delegate
            {
                _elementSlidingHost.Hide();
            }), true);
            this._elementDockedHost.GotFocus += delegate
            {
                _elementSlidingHost.Hide();
            };
            // A null background is not hit-testable, so a transparent brush lets clicks on empty
            // docked areas reach the handler above.
            if (this._elementDockedHost.Background == null)
                this._elementDockedHost.Background = new SolidColorBrush(Colors.Transparent);

            // When the control is unloaded and no longer in a visual tree, a refresh-style Clean
            // closes windows whose items have left this tree.
            this.Unloaded += delegate
            {
                if (!this.IsInVisualTree())
                {
                    this.Clean(false);
                }
            };
        }

        private void FinalizeUI()
        {
            if (IsUIInitialized)
            {
                Clean(true);
            }
        }
        #endregion

        #region ** fields
        private bool NeedToRefresh;

        /// <summary>
        /// Anchoring and Populating make InvalidatePanels return early and stop
        /// InvalidateSlidingHeaders from refilling. Populating is set only while InvalidatePanels
        /// runs.
        /// </summary>
        internal bool Anchoring;
        internal bool Populating;
        internal static bool IsDesignMode;
        private bool scheduledWindowRefresh;
        /// <summary>
        /// Static, so after one SecurityException every dock control uses C1DockWindow.
        /// </summary>
        private static bool UIPermissionDenied;

        /// <summary>
        /// Identify the <see cref="ShowPreview"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowPreviewProperty =
            DependencyProperty.Register(
                "ShowPreview",
                typeof(bool),
                typeof(C1DockControl),
                new PropertyMetadata(false, null)
            );

        /// <summary>
        /// The last native group window set up with several tab controls. ChildMouseDown writes
        /// headers into it.
        /// </summary>
        internal WPFWindow wpfWindow;
        /// <summary>
        /// Counts in-control windows created; CreateDockWindow uses it to stagger their positions.
        /// </summary>
        private int windowCount;

        /// <summary>
        /// Previous DockTabControlStyle, kept from the style change until the end of the next
        /// populate call.
        /// </summary>
        private Style _oldDocControlTabStyle;

        internal bool _isDragOut = false;
        #endregion
        #region ** private properties
        internal C1DockPicker Picker {
            get { return _elementPicker; }
        }
        internal Visibility PickerVisibility {
            // Reports Collapsed when the template has no Picker part.
            get { return _elementPicker?.Visibility ?? Visibility.Collapsed; }
        }
        internal DropPosition? PreviewDropPosition {
            // Requires the Preview template part.
            get { return _elementPreview.PreviewDropPosition; }
            set { _elementPreview.PreviewDropPosition = value; }
        }
        internal Style ElementPreviewStyle {
            get { return _elementPreview.Style; }
            set { _elementPreview.Style = value; }
        }

        internal double ActualFloatingHeight {
            get { return _elementFloatingHost.ActualHeight; }
        }
        internal double ActualFloatingWidth {
            get { return _elementFloatingHost.ActualWidth; }
        }
        #endregion //

        #region Sliding
        /// <summary>
        /// The SlidingDuration dependency property
        /// </summary>
        public static readonly DependencyProperty SlidingDurationProperty =
            DependencyProperty.Register(
                "SlidingDuration",
                typeof(TimeSpan),
                typeof(C1DockControl),
                new PropertyMetadata(TimeSpan.FromSeconds(.2), null)
            );

        /// <summary>
        /// Gets or sets the default time duration used for sliding up/down
        /// </summary>        
        public TimeSpan SlidingDuration
        {
            get { return (TimeSpan)GetValue(SlidingDurationProperty); }
            set { SetValue(SlidingDurationProperty, value); }
        }

        /// <summary>
        /// Hide sliding window.
        /// </summary>
        /// <param name="animate">Indicating whether hiding animation is needed.</param>
        public void SlideClose(bool animate)
        {
            // Does nothing before a template is applied.
            if (_elementSlidingHost == null)
                return;

            // Hide is the animated close; SetTabControl(null) removes the pane at once.
            if (animate)
                _elementSlidingHost.Hide();
            else
                _elementSlidingHost.SetTabControl(null);
        }

        internal void SetSlidingTabControl(C1DockTabControl tabControl)
        {
            _elementSlidingHost?.SetTabControl(tabControl);
        }
        # endregion //

        private void CleanSlidingHeaders(bool clear)
        {
            // With clear true, every header's tab panels are removed. With false, the headers are
            // only remeasured, and PopulateSlidingHeaders moves panels in.
            if (clear)
            {
                _elementLeftSlidingHeader.Children.Clear();
                _elementTopSlidingHeader.Children.Clear();
                _elementRightSlidingHeader.Children.Clear();
                _elementBottomSlidingHeader.Children.Clear();
            }

            _elementLeftSlidingHeader.InvalidateMeasure();
            _elementTopSlidingHeader.InvalidateMeasure();
            _elementRightSlidingHeader.InvalidateMeasure();
            _elementBottomSlidingHeader.InvalidateMeasure();
        }

        internal void InvalidateSlidingHeaders()
        {
            // Headers are emptied even when refilling is suppressed; the next InvalidatePanels
            // refills them through PopulateSlidingHeaders.
            CleanSlidingHeaders(true);
            if (!IsUIInitialized || Anchoring || Populating)
                return;
            PopulateSlidingHeaders(Items);
        }

        private void PopulateSlidingHeaders(IEnumerable items)
        {
            foreach (var item in items)
            {
                if (item is C1DockGroup group)
                {
                    // Only docked and floating groups are searched, so sliding tab controls inside
                    // hidden groups get no header.
                    switch (group.DockMode)
                    {
                        case DockMode.Docked:
                        case DockMode.Floating:
                            PopulateSlidingHeaders(group.Items);
                            break;
                    }
                }
                else if (item is C1DockTabControl tabControl)
                {
                    // Uses ActualDockMode, so placement follows the mode PopulatePanels resolved.
                    if (tabControl.ActualDockMode == DockMode.Sliding)
                    {
                        switch (tabControl.Dock)
                        {
                            case Dock.Left:
                                tabControl.MoveTabPanelToSliding(_elementLeftSlidingHeader);
                                break;
                            case Dock.Top:
                                tabControl.MoveTabPanelToSliding(_elementTopSlidingHeader);
                                break;
                            case Dock.Right:
                                tabControl.MoveTabPanelToSliding(_elementRightSlidingHeader);
                                break;
                            case Dock.Bottom:
                                tabControl.MoveTabPanelToSliding(_elementBottomSlidingHeader);
                                break;
                        }
                    }
                }
            }
        }

        #region Private methods
        private void C1DockControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // In a browser-hosted app the picker is left unchanged. Otherwise it is reset and
            // sized to cover the whole control.
            if (!BrowserInteropHelper.IsBrowserHosted)
            {
                _elementPicker.PickerState = null;
                _elementPicker.UpdatePart();
                _elementPicker.Height = ActualHeight;
                _elementPicker.Width = ActualWidth;
            }
        }

        internal void HidePicker()
        {
            // The state is cleared before UpdatePart, so the picker is updated with no drop state.
            _elementPicker.PickerState = null;
            _elementPicker.Visibility = Visibility.Collapsed;
            _elementPicker.UpdatePart();
        }

        internal void ShowPicker(PickerLoadingEventArgs state)
        {
            _elementPicker.PickerState = state;
            _elementPicker.Visibility = Visibility.Visible;
            _elementPicker.UpdatePart();
        }

        internal void SetPickerStyle(Style style)
        {
            _elementPicker.Style = style;
        }

        internal List<C1DockPickerPart> GetPickerParts()
        {
            // Returns null when the template has no Picker part.
            return _elementPicker?.GetParts();
        }
        #endregion

        #region AutomationPeer
        /// <summary>
        /// Cached peer reused across OnCreateAutomationPeer calls. The AutomationEnabled setter
        /// drops it when automation is not enabled.
        /// </summary>
        private C1.WPF.Docking.Automation.DockControlAutomationPeer _peer;

        /// <summary>
        /// Creates the C1.WPF.Docking.DockControl UI Automation peer for accessibility.
        /// </summary>
        /// <returns>The object that implements UI automation for this control.</returns>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // No peer is created when AutomationEnabled is null, which happens when it was never set.
            return AutomationEnabled == true ? _peer ?? (_peer = new DockControlAutomationPeer(this)) : null;
        }

        /// <summary>
        /// True from OnApplyTemplate until Dispose. InvalidatePanels, InvalidateLength and
        /// FinalizeUI check it before touching template parts.
        /// </summary>
        private bool IsUIInitialized { get; set; }
        #endregion
    }
}
