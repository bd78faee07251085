using C1.CodeGeneration;
using C1.WPF.Core;
using C1.WPF.ListView.Automation;
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using static C1.WPF.Core.VisualStateManagerEx;

namespace C1.WPF.ListView
{
    #region Enums
    /// <summary>
    /// Specifies a state of the <see cref="ListViewItemView"/>.
    /// </summary>
    public enum C1ListBoxItemState
    {
        /// <summary>
        /// Specifies that <see cref="ListViewItemView"/> draw only preview information and not a full version of <see cref="ListViewItem"/>.
        /// </summary>
        Preview,

        /// <summary>
        /// Specifies that <see cref="ListViewItemView"/>  has been fully expanded and has drawn full version of <see cref="ListViewItem"/>.
        /// </summary>
        Full
    }

    #endregion

    /// <summary>
    /// Represents a visual item represents portion of <see cref="ListViewItem"/> that is available in cache.
    /// </summary>
    [C1TemplatePart(Name = "Hinting", Type = typeof(FrameworkElement))]
    [C1TemplatePart(Name = "HintingCheckMark", Type = typeof(FrameworkElement))]
    [C1TemplatePart(Name = "CheckBox", Type = typeof(C1CheckBox))]
    [C1TemplatePart(Name = "Content", Type = typeof(ContentPresenter))]
    [C1VisualState(Name = "Preview", GroupName = "Preview", Condition = "State == C1ListBoxItemState.Preview")]
    [C1VisualState(Name = "Full", GroupName = "Preview", Condition = "State == C1ListBoxItemState.Full")]
    [C1VisualState(Name = "Selected", GroupName = "Selection", Condition = "IsSelected")]
    [C1VisualState(Name = "Unselected", GroupName = "Selection")]
    [C1Control(GenerateCommonApi = true)]
    [TemplatePart(Name = "Hinting", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "HintingCheckMark", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "CheckBox", Type = typeof(C1CheckBox))]
    [TemplatePart(Name = "Content", Type = typeof(ContentPresenter))]
    [TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "MouseOver", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Focused", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Disabled", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Preview", GroupName = "PreviewStates")]
    [TemplateVisualState(Name = "Full", GroupName = "PreviewStates")]
    [TemplateVisualState(Name = "Selected", GroupName = "SelectionStates")]
    [TemplateVisualState(Name = "Unselected", GroupName = "SelectionStates")]
    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class ListViewItemView : C1ContentControl
    {
        /// <summary>
        /// Identifies the <see cref="State"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StateProperty =
            DependencyPropertyEx.Register<ListViewItemView, C1ListBoxItemState>(nameof(State),
                    C1ListBoxItemState.Full,
                (c, o, n) => {},
                (c, o, n) => c.ChangeVisualStatePreview(true));

        /// <summary>
        /// Identifies the <see cref="PreviewContent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PreviewContentProperty =
            DependencyPropertyEx.Register<ListViewItemView, object>(nameof(PreviewContent), null,
                (c, o, n) => { },
                (c, o, n) => { });

        /// <summary>
        /// Identifies the <see cref="PreviewContentTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PreviewContentTemplateProperty =
            DependencyPropertyEx.Register<ListViewItemView, DataTemplate>(nameof(PreviewContentTemplate), null,
                (c, o, n) => { },
                (c, o, n) => { });

        /// <summary>
        /// Identifies the <see cref="IsSelected"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyPropertyEx.Register<ListViewItemView, bool>(nameof(IsSelected), false,
                (c, o, n) => { },
                (c, o, n) => c.OnIsSelectedChanged());

  
        /// <summary>
        /// Identifies the <see cref="IsChecked"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyPropertyEx.Register<ListViewItemView, bool>(nameof(IsChecked), false,
                (c, o, n) => { },
                (c, o, n) => c.IsCheckedChanged?.Invoke(c, new Core.PropertyChangedEventArgs<bool>() { OldValue = o, NewValue = n }));

        /// <summary>
        /// Identifies the <see cref="IsCursor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsCursorProperty =
            DependencyPropertyEx.Register<ListViewItemView, bool>(nameof(IsCursor), false,
                (c, o, n) => { },
                (c, o, n) => { });

        /// <summary>
        /// Identifies the <see cref="ShowCheckBox"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowCheckBoxProperty =
            DependencyPropertyEx.Register<ListViewItemView, bool>(nameof(ShowCheckBox), false,
                (c, o, n) => { },
                (c, o, n) => c.OnShowCheckBoxChanged());

        /// <summary>
        /// Identifies the <see cref="MouseOverBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MouseOverBrushProperty =
            DependencyPropertyEx.Register<ListViewItemView, Brush>(nameof(MouseOverBrush), null,
                (c, o, n) => { },
                (c, o, n) => { });

        /// <summary>
        /// Identifies the <see cref="CursorBorderBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CursorBorderBrushProperty =
            DependencyPropertyEx.Register<ListViewItemView, Brush>(nameof(CursorBorderBrush), null,
                (c, o, n) => { },
                (c, o, n) => { });

        /// <summary>
        /// Identifies the <see cref="SelectedBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedBackgroundProperty =
            DependencyPropertyEx.Register<ListViewItemView, Brush>(nameof(SelectedBackground), null,
                (c, o, n) => { },
                (c, o, n) => c.OnSelectedBackgroundChanged());

        // Points the default style key at this type so the theme style for ListViewItemView is
        // used instead of the base control's style.
        static ListViewItemView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ListViewItemView), new FrameworkPropertyMetadata(typeof(ListViewItemView)));
        }

        /// <summary>
        /// Gets or sets the index of the <see cref="ListViewItemView"/> to the associated <see cref="C1ListView.Panel"/>.
        /// </summary>
        internal int Index { get; set; } = -1;

        // True between InitializeUI and FinalizeUI. OnApplyTemplate and Dispose read it so the
        // check box handlers are removed only when they were added.
        private bool IsUIInitialized { get; set; }

        #region Dependency Properties

        /// <summary>
        /// Gets or sets the state the <see cref="ListViewItemView"/>.
        /// </summary>
        [C1DependencyProperty]
        private C1ListBoxItemState _state = C1ListBoxItemState.Full;

        [C1DependencyProperty]
        private object _previewContent;

        [C1DependencyProperty]
        private DataTemplate _previewContentTemplate;

        [C1DependencyProperty]
        private bool _isSelected;

        // OnChangedEvent pairs with the IsCheckedChanged event, which the IsCheckedProperty change
        // callback raises with the old and new values.
        [C1DependencyProperty(OnChangedEvent = true)]
        private bool _isChecked;

        [C1DependencyProperty]
        private bool _isCursor;

        [C1DependencyProperty]
        private bool _showCheckBox;

        [C1DependencyProperty]
        private Brush _mouseOverBrush;

        [C1DependencyProperty]
        private Brush _cursorBorderBrush;

        [C1DependencyProperty]
        private Brush _selectedBackground;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewItemView"/> class.
        /// </summary>
        public ListViewItemView()
        {
            SA3.LicenseHelper.Validate(typeof(ListViewItemView), this);
            // The common visual state depends on IsEnabled, IsFocused and IsMouseOver together, so
            // each of these events re-evaluates the whole state rather than going to one fixed
            // state.
            IsEnabledChanged += (s, e) =>
            {
                ChangeVisualStateCommon(true);
            };
            MouseEnter += (s, e) =>
            {
                ChangeVisualStateCommon(true);
            };
            MouseLeave += (s, e) =>
            {
                ChangeVisualStateCommon(true);
            };
            GotFocus += (s, e) =>
            {
                // IsFocused must be updated before ChangeVisualStateCommon, because that method
                // reads it to pick Focused over MouseOver and Normal.
                IsFocused = true;
                ChangeVisualStateCommon(true);
            };
            LostFocus += (s, e) =>
            {
                IsFocused = false;
                ChangeVisualStateCommon(true);
            };
        }
        /// <inheritdoc cref="ListView"/>
        public bool IsFocused { get; private set; }

        /// <summary>
        /// Called by the System.Windows.FrameworkElement.OnApplyTemplate method when
        /// a new template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // When a template is applied again, handlers are removed from the old check box while
            // the field still refers to it. Otherwise the old part would keep raising
            // CheckboxClicked after the fields are replaced below.
            if (IsUIInitialized)
            {
                FinalizeUI();
            }
            base.OnApplyTemplate();
            // Set before the parts are looked up, so a later template change or Dispose finalizes
            // the parts found here.
            IsUIInitialized = true;

            _elementHinting = GetTemplateChild("Hinting") as FrameworkElement;
            _elementHintingCheckMark = GetTemplateChild("HintingCheckMark") as FrameworkElement;
            _elementCheckBox = GetTemplateChild("CheckBox") as C1CheckBox;
            _elementContent = GetTemplateChild("Content") as ContentPresenter;
            // Initial states are applied without transitions, so a freshly applied template shows
            // its final look at once instead of animating.
            ChangeVisualStateCommon(false);
            ChangeVisualStatePreview(false);
            ChangeVisualStateSelection(false);
            // InitializeUI requires the template to provide a CheckBox part, because it subscribes
            // to that part's events without a null check.
            InitializeUI();
        }

        /// <summary>
        /// Releases the unmanaged resources used and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // A second Dispose call skips the cleanup and only reaches the base call.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (this.IsUIInitialized)
                    {
                        // Handlers are removed before the check box is disposed and the reference
                        // cleared. After the reference is cleared, FinalizeUI could no longer
                        // reach it.
                        FinalizeUI();
                        this.IsUIInitialized = false;
                    }
                    // Of the template parts, only the check box is disposed. The other parts are
                    // just released.
                    this._elementCheckBox?.Dispose();
                    this._elementHinting = null;
                    this._elementHintingCheckMark = null;
                    _elementCheckBox = null;
                    _elementContent = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the template elements after the template has been applied.
        /// </summary>
        private void InitializeUI()
        {
            // The check box follows the item's content alignment, so changing the item's alignment
            // also moves the check box.
            BindingEx.SetBinding(_elementCheckBox, C1CheckBox.HorizontalContentAlignmentProperty, this, nameof(HorizontalContentAlignment), System.Windows.Data.BindingMode.Default, null, true);
            BindingEx.SetBinding(_elementCheckBox, C1CheckBox.VerticalContentAlignmentProperty, this, nameof(VerticalContentAlignment), System.Windows.Data.BindingMode.Default, null, true);
            _elementCheckBox.Click += OnCheckBoxChanged;
            // A touch on the check box is marked handled, so it does not bubble to the item and
            // its ancestors.
            _elementCheckBox.TouchDown += _elementCheckBox_TouchDown;
            _elementCheckBox.IsChecked = IsSelected;
            // Applies Show or Hide without animation, matching ShowCheckBox at the moment the
            // template is applied.
            UpdateCheckBoxState(false);
        }

        /// <summary>
        /// Revert all changes done in <see cref="InitializeUI()"/> for example Unsubscribing from the events.
        /// </summary>
        private void FinalizeUI()
        {
            if (_elementCheckBox != null)
            {
                _elementCheckBox.Click -= OnCheckBoxChanged;
                _elementCheckBox.TouchDown -= _elementCheckBox_TouchDown;
                _elementCheckBox.Content = null;
            }
        }

        /// <summary>
        /// Moves the hinting element by the given offset, limited to 20 units, and shows the hinting check mark.
        /// </summary>
        internal void Hinting(Orientation orientation, double offset)
        {
            // The offset is clamped to the range -20..20 before it is applied. For example, 7
            // stays 7, -35 becomes -20, and 20 stays 20. A NaN offset makes Math.Sign throw
            // ArithmeticException.
            double translateY = 0.0;
            if (Math.Abs(offset) < 20)
            {
                translateY = offset;
            }
            else
            {
                translateY = 20 * Math.Sign(offset);
            }

            var tt = GetHintingTransform();
            // Only the axis for the given orientation is moved. The other axis keeps whatever
            // value it had.
            if (orientation == Orientation.Vertical)
            {
                tt.Y = translateY;
            }
            else
            {
                tt.X = translateY;
            }
            // The check mark is shown for any offset, including zero. Both this and the transform
            // require the Hinting and HintingCheckMark parts.
            _elementHintingCheckMark.Opacity = 1;
        }

        /// <summary>
        /// Moves the hinting element back and hides the hinting check mark.
        /// </summary>
        internal void StopHinting()
        {
            var tt = GetHintingTransform();
            // Both axes are reset, whichever orientation the hinting used.
            tt.X = 0.0;
            tt.Y = 0.0;
            _elementHintingCheckMark.Opacity = 0.0;
        }

        /// <summary>
        /// Bring <see cref="TranslateTransform"/> for
        /// movement and hinting purposes.
        /// If the render transform is not a <see cref="TranslateTransform"/> then a new one replaces it.
        /// </summary>
        /// <returns></returns>
        private TranslateTransform GetHintingTransform()
        {
            // Any other RenderTransform on the Hinting part, including a transform group, is
            // replaced and lost.
            var tt = _elementHinting.RenderTransform as TranslateTransform;
            if (tt == null)
            {
                tt = new TranslateTransform();
                _elementHinting.RenderTransform = tt;
            }
            return tt;
        }

        /// <summary>
        /// Handle the checkbox in the view.
        /// </summary>
        private void OnCheckBoxChanged(object sender, RoutedEventArgs e)
        {
            // The check box's routed arguments are forwarded with this view as the sender.
            CheckboxClicked?.Invoke(this, e);
        }

        /// <summary>
        /// Updates the visual state of the check box.
        /// </summary>
        internal void UpdateCheckBoxState(bool useTransition = false)
        {
            if (ShowCheckBox)
            {
                // The Show and Hide states in the template control check box visibility. They are
                // separate from the Preview and Selection groups.
                VisualStateManagerEx.GoToState(this, "Show", useTransition);
            }
            else
            {
                VisualStateManagerEx.GoToState(this, "Hide", useTransition);
            }
        }

        #region Properties

        /// <inheritdoc cref="ListView"/>
        public C1ListBoxItemState State
        {
            get => (C1ListBoxItemState)GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }

        /// <inheritdoc cref="ListView"/>
        public object PreviewContent
        {
            get => GetValue(PreviewContentProperty);
            set => SetValue(PreviewContentProperty, value);
        }

        /// <inheritdoc cref="ListView"/>
        public DataTemplate PreviewContentTemplate
        {
            get => (DataTemplate)GetValue(PreviewContentTemplateProperty);
            set => SetValue(PreviewContentTemplateProperty, value);
        }

        /// <inheritdoc cref="ListView"/>
        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }
        #region Events
        void _elementCheckBox_TouchDown(object sender, TouchEventArgs e)
        {
            // Marking the touch as handled stops it from reaching the item, while the check box
            // itself still receives it.
            e.Handled = true;
        }
        #endregion events
        /// <summary>
        /// Called by <see cref="IsSelectedProperty"/> when it changes on this instance.
        /// </summary>
        private void OnIsSelectedChanged()
        {
            // The check box mirrors IsSelected, not IsChecked. It can be null before a template is
            // applied or after Dispose, but the selection visual state is still updated.
            if (_elementCheckBox != null)
            {
                _elementCheckBox.IsChecked = IsSelected;
            }
            ChangeVisualStateSelection(true);
        }

        /// <inheritdoc cref="ListView"/>
        public bool IsChecked
        {
            get => (bool)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        /// <inheritdoc cref="ListView"/>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // While the control is disabled, every property change re-enters Disabled, and the
            // hover states below are skipped.
            if (!IsEnabled)
            {
                VisualStateManagerEx.GoToState(this, "Disabled", true);
                return;
            }

            // CursorMouseOver and CursorMouseOut are separate from the MouseOver state in
            // CommonStates, so hovering can trigger both.
            if (e.Property == IsMouseOverProperty)
            {
                if (IsMouseOver)
                {
                    VisualStateManagerEx.GoToState(this, "CursorMouseOver", true);
                }
                else
                {
                    VisualStateManagerEx.GoToState(this, "CursorMouseOut", true);
                }
            }

        }

        /// <summary>
        /// Called by <see cref="ShowCheckBoxProperty"/> when it changes on this instance.
        /// </summary>
        private void OnShowCheckBoxChanged()
        {
            // Animated, unlike the initial call from InitializeUI.
            UpdateCheckBoxState(true);
        }

        /// <inheritdoc cref="ListView"/>
        public bool IsCursor
        {
            get => (bool)GetValue(IsCursorProperty);
            set => SetValue(IsCursorProperty, value);
        }

        /// <inheritdoc cref="ListView"/>
        public bool ShowCheckBox
        {
            get => (bool)GetValue(ShowCheckBoxProperty);
            set => SetValue(ShowCheckBoxProperty, value);
        }

        /// <summary>
        /// Gets or sets the brush used when the mouse is over the item.
        /// </summary>
        public Brush MouseOverBrush
        {
            get => (Brush)GetValue(MouseOverBrushProperty);
            set => SetValue(MouseOverBrushProperty, value);
        }

        /// <inheritdoc cref="ListView"/>
        public Brush CursorBorderBrush
        {
            get => (Brush)GetValue(CursorBorderBrushProperty);
            set => SetValue(CursorBorderBrushProperty, value);
        }

        /// <inheritdoc cref="ListView"/>
        public Brush SelectedBackground
        {
            get => (Brush)GetValue(SelectedBackgroundProperty);
            set => SetValue(SelectedBackgroundProperty, value);
        }

        /// <inheritdoc cref="ListView"/>
        public event EventHandler<Core.PropertyChangedEventArgs<bool>> IsCheckedChanged;

        /// <summary>
        /// Occurs when the check box of the item is clicked.
        /// </summary>
        public event RoutedEventHandler CheckboxClicked;

        /// <summary>
        /// Called by <see cref="SelectedBackgroundProperty"/> when it changes on this instance.
        /// </summary>
        private void OnSelectedBackgroundChanged()
        {
            // A new selected brush re-enters the current selection state with transitions.
            ChangeVisualStateSelection(true);
        }

        #endregion

        #region Template

        /// <summary>
        /// Changes state to either Normal, MouseOver, Focused or Disabled.
        /// </summary>
        /// <param name="useTransitions">Flag that indicates not to animate state change, set false from ApplyTemplate and initial layout methods</param>
        protected void ChangeVisualStateCommon(bool useTransitions)
        {
            // Priority order is Disabled, then Focused, then MouseOver, then Normal. For example,
            // a focused item under the mouse shows Focused.
            if (!IsEnabled)
            {
                VisualStateManagerEx.GoToState(this, "Disabled", useTransitions);
            }
            else if (IsFocused)
            {
                VisualStateManagerEx.GoToState(this, "Focused", useTransitions);
            }
            else if (IsMouseOver)
            {
                VisualStateManagerEx.GoToState(this, "MouseOver", useTransitions);
            }
            else // Normal
            {
                VisualStateManagerEx.GoToState(this, "Normal", useTransitions);
            }
        }

        /// <summary>
        /// Changes state to either Preview or Full.
        /// </summary>
        /// <param name="useTransitions">Flag that indicates not to animate state change, set false from ApplyTemplate and initial layout methods</param>
        protected void ChangeVisualStatePreview(bool useTransitions)
        {
            // There is no fallback branch, so a value outside the two enum members leaves the
            // current preview state unchanged.
            if (State == C1ListBoxItemState.Preview)
            {
                VisualStateManagerEx.GoToState(this, "Preview", useTransitions);
            }
            else if (State == C1ListBoxItemState.Full)
            {
                VisualStateManagerEx.GoToState(this, "Full", useTransitions);
            }
        }

        /// <summary>
        /// Changes state to either Selected or Unselected.
        /// </summary>
        /// <param name="useTransitions">Flag that indicates not to animate state change, set false from ApplyTemplate and initial layout methods</param>
        protected void ChangeVisualStateSelection(bool useTransitions)
        {
            if (IsSelected)
            {
                VisualStateManagerEx.GoToState(this, "Selected", useTransitions);
            }
            else
            {
                VisualStateManagerEx.GoToState(this, "Unselected", useTransitions);
            }
        }

        #endregion

        #region Visual Elements
        private FrameworkElement _elementHinting;
        private FrameworkElement _elementHintingCheckMark;
        private C1CheckBox _elementCheckBox;
        private ContentPresenter _elementContent;

        // Null before a template is applied or after Dispose.
        internal ContentPresenter ContentPresenter
        {
            get
            {
                return _elementContent;
            }
        }
        #endregion

        /// <summary>
        /// Returns class-specific System.Windows.Automation.Peers.AutomationPeer subclass to be used by the automation infrastructure.
        /// </summary>
        /// <returns>The class-specific subclass of System.Windows.Automation.Peers.AutomationPeer.</returns>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // The peer is created once and the same instance is returned for the lifetime of this
            // view.
            return _peer ?? (_peer = new ListViewItemViewAutomationPeer(this));
        }

        private ListViewItemViewAutomationPeer _peer;
    }
}
