using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using System.Windows.Media;
using AP = C1.WPF.Core.DependencyPropertyEx;
using C1.CodeGeneration;

namespace C1.WPF.Core
{
    /// <summary>
    /// A content control with a separate header shown through the HeaderPresenter template part,
    /// and CommonStates visual states driven by enabled state, focus and mouse-over.
    /// </summary>
    [C1Control(NeedsInitializeStatic = true, GenerateCommonApi = true)]
    [C1TemplatePart(Name = _ElementHeaderPresenter, Type = typeof(ContentPresenter))]
    [TemplatePart(Name = _ElementHeaderPresenter, Type=typeof(ContentPresenter))]
    [TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "MouseOver", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Focused", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "Disabled", GroupName = "CommonStates")]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1HeaderedContentControl : ContentControl, IDependencyObject, IDisposable
    {
        /// <summary>
        /// Must match the x:Name of the ContentPresenter in the control template. Without that part
        /// the header is not shown through the presenter, but nothing fails, because every use
        /// checks for null.
        /// </summary>
        private const string _ElementHeaderPresenter = "HeaderPresenter";
        /// <summary>
        /// Null until a template with the part is applied, and again after Dispose.
        /// </summary>
        private ContentPresenter _elementHeaderPresenter;

        #region ** fields

        /// <summary>
        /// Identifies the <see cref="Header"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty = AP.Register<C1HeaderedContentControl, object>("Header", null, null,
             (c, o, n) => c.OnHeaderChanged(o, n),
             null, false
            );

        /// <summary>
        /// Dependency property for HeaderTemplate.
        /// </summary>
        public static readonly DependencyProperty HeaderTemplateProperty = AP.Register<C1HeaderedContentControl, DataTemplate>("HeaderTemplate", null, null,
             (c, o, n) => { },
             null, false
            );

        /// <summary>
        /// Dependency property for HeaderFontFamily.
        /// </summary>
        public static readonly DependencyProperty HeaderFontFamilyProperty = AP.Register<C1HeaderedContentControl, FontFamily>("HeaderFontFamily",
            new FontFamily("Portable User Interface"), null,
             (c, o, n) => { },
             null, false
            );

        /// <summary>
        /// Identifies the <see cref="HeaderFontSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderFontSizeProperty = AP.Register<C1HeaderedContentControl, double>("HeaderFontSize",
            11d, null,
             (c, o, n) => { },
             null, false
            );

        /// <summary>
        /// Dependency property for HeaderFontStretch.
        /// </summary>
        public static readonly DependencyProperty HeaderFontStretchProperty = AP.Register<C1HeaderedContentControl, FontStretch>("HeaderFontStretch", default(FontStretch), null,
             (c, o, n) => { },
             null, false
            );

        /// <summary>
        /// Identifies the <see cref="HeaderFontStyle" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderFontStyleProperty = AP.Register<C1HeaderedContentControl, FontStyle>("HeaderFontStyle", default(FontStyle), null,
             (c, o, n) => { },
             null, false
            );

        /// <summary>
        /// Identifies the <see cref="HeaderFontWeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderFontWeightProperty = AP.Register<C1HeaderedContentControl, FontWeight>("HeaderFontWeight", default(FontWeight), null,
             (c, o, n) => { },
             null, false
            );

        /// <summary>
        /// Identifies <see cref="HeaderPadding"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderPaddingProperty = AP.Register<C1HeaderedContentControl, Thickness>("HeaderPadding", default(Thickness), null,
             (c, o, n) => { },
             null, false
            );

        /// <summary>
        /// Dependency property for HorizontalHeaderAlignment.
        /// </summary>
        public static readonly DependencyProperty HorizontalHeaderAlignmentProperty = AP.Register<C1HeaderedContentControl, HorizontalAlignment>("HorizontalHeaderAlignment",
            HorizontalAlignment.Stretch, null,
             (c, o, n) => { },
             null, false
            );

        /// <summary>
        /// Dependency property for VerticalHeaderAlignment.
        /// </summary>
        public static readonly DependencyProperty VerticalHeaderAlignmentProperty = AP.Register<C1HeaderedContentControl, VerticalAlignment>("VerticalHeaderAlignment",
            VerticalAlignment.Stretch, null,
             (c, o, n) => { },
             null, false
            );

        /// <summary>
        /// Identifies <see cref="HeaderBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderBackgroundProperty = AP.Register<C1HeaderedContentControl, Brush>("HeaderBackground", null, null,
             (c, o, n) => { },
             null, false
            );

        /// <summary>
        /// Identifies <see cref="HeaderForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderForegroundProperty = AP.Register<C1HeaderedContentControl, Brush>("HeaderForeground", null, null,
             (c, o, n) => { },
             null, false
            );

        /// <summary>
        /// Gets the actual Foreground of the <see cref="C1HeaderedContentControl"/>.
        /// </summary>
        public Brush ActualHeaderForeground
        {
            // Computed on each read and not a dependency property, so bindings to it are not
            // notified when HeaderForeground or Foreground changes. Falls back to Foreground only
            // when HeaderForeground is null.
            get { return (HeaderForeground ?? Foreground); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has the focus.
        /// </summary>
        public bool IsFocused { get; private set; }

        #endregion ** fields

        #region ** properties

        /// <summary>
        /// Gets or sets the content of the control's header.
        /// </summary>
        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
        private void OnHeaderChanged(object oldValue, object newValue)
        {
            // The presenter may not exist yet; OnApplyTemplate pushes the current Header later
            // through InitializeUI.
            if (_elementHeaderPresenter != null)
            {
                _elementHeaderPresenter.Content = Header;
            }

            // Keeps the header in the logical tree, so inherited values and resource lookup reach
            // it. The old header is removed before the new one is added, and a null header is
            // ignored by both calls.
            RemoveLogicalChild(oldValue);
            AddLogicalChild(Header);
        }

        /// <summary>
        /// Gets or sets the template used to display the header.
        /// </summary>
        public DataTemplate HeaderTemplate
        {
            get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
            set { SetValue(HeaderTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the font family of the header.
        /// </summary>
        public FontFamily HeaderFontFamily
        {
            get { return (FontFamily)GetValue(HeaderFontFamilyProperty); }
            set { SetValue(HeaderFontFamilyProperty, value); }
        }

        /// <summary>
        /// Gets or sets the font size of the header.
        /// </summary>
        public double HeaderFontSize
        {
            get { return (double)GetValue(HeaderFontSizeProperty); }
            set { SetValue(HeaderFontSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the font stretch of the header.
        /// </summary>
        public FontStretch HeaderFontStretch
        {
            get { return (FontStretch)GetValue(HeaderFontStretchProperty); }
            set { SetValue(HeaderFontStretchProperty, value); }
        }

        /// <summary>
        /// Gets or sets the font style of the header.
        /// </summary>
        public FontStyle HeaderFontStyle
        {
            get { return (FontStyle)GetValue(HeaderFontStyleProperty); }
            set { SetValue(HeaderFontStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the font weight of the header.
        /// </summary>
        public FontWeight HeaderFontWeight
        {
            get { return (FontWeight)GetValue(HeaderFontWeightProperty); }
            set { SetValue(HeaderFontWeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the padding of the header.
        /// </summary>
        public Thickness HeaderPadding
        {
            get { return (Thickness)GetValue(HeaderPaddingProperty); }
            set { SetValue(HeaderPaddingProperty, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal alignment of the header.
        /// </summary>
        public HorizontalAlignment HorizontalHeaderAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalHeaderAlignmentProperty); }
            set { SetValue(HorizontalHeaderAlignmentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the vertical alignment of the header.
        /// </summary>
        public VerticalAlignment VerticalHeaderAlignment
        {
            get { return (VerticalAlignment)GetValue(VerticalHeaderAlignmentProperty); }
            set { SetValue(VerticalHeaderAlignmentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background brush of the header.
        /// </summary>
        public Brush HeaderBackground
        {
            get { return (Brush)GetValue(HeaderBackgroundProperty); }
            set { SetValue(HeaderBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the foreground brush of the header.
        /// </summary>
        public Brush HeaderForeground
        {
            get { return (Brush)GetValue(HeaderForegroundProperty); }
            set { SetValue(HeaderForegroundProperty, value); }
        }

        #endregion ** properties

        #region ** private functions

        private void InitializeModel()
        {
            // By default the header follows the control's own FontSize and FontFamily, so the
            // registered defaults (11 and the named family) are not shown while these bindings are
            // in place.
            BindingEx.SetBinding(this, HeaderFontSizeProperty, this, "FontSize", BindingMode.Default, null, true);
            BindingEx.SetBinding(this, HeaderFontFamilyProperty, this, "FontFamily", BindingMode.Default, null, true);
        }

        private void InitializeUI()
        {
            // Called only after the template part has been looked up; copies the current Header
            // into the new presenter.
            if (_elementHeaderPresenter != null)
            {
                _elementHeaderPresenter.Content = Header;
            }
        }

        private void FinalizeUI()
        {
            if (_elementHeaderPresenter != null)
            {
                // Detaches the header from the outgoing presenter, so an element header is free to
                // be hosted by the next template's presenter.
                _elementHeaderPresenter.Content = null;
            }
        }

        /// <summary>
        /// Tells OnApplyTemplate and Dispose whether a previous presenter may still hold the
        /// header.
        /// </summary>
        private bool IsUIInitialized { get; set; }

        /// <summary>
        /// Sets the proper visual state for the common group.
        /// </summary>
        /// <param name="useTransitions">Specifies whether or not to use transition.</param>
        protected void ChangeVisualStateCommon(bool useTransitions)
        {
            // The priority order is Disabled, then Focused, then MouseOver, then Normal. For
            // example, a focused control under the mouse shows Focused.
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
            else
            {
                VisualStateManagerEx.GoToState(this, "Normal", useTransitions);
            }
        }

        #endregion ** private functions

        #region ** behavior definition

        static C1HeaderedContentControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1HeaderedContentControl), new FrameworkPropertyMetadata(typeof(C1HeaderedContentControl)));
            // Called from the static constructor, so the tab-stop default is set once for the type
            // before any instance exists.
            InitializeStatic();
        }

        private static void InitializeStatic()
        {
            // Headered controls should not be tab stops by default.
            IsTabStopProperty.OverrideMetadata(typeof(C1HeaderedContentControl), new FrameworkPropertyMetadata(false));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1HeaderedContentControl"/> class.
        /// </summary>
        public C1HeaderedContentControl()
        {
            SA3.LicenseHelper.Validate(typeof(C1HeaderedContentControl), this);

            // Each trigger re-evaluates the whole state instead of going straight to one state, so
            // the priority order in ChangeVisualStateCommon always holds.
            IsEnabledChanged += (s, e) => ChangeVisualStateCommon(true);
            MouseEnter += (s, e) => ChangeVisualStateCommon(true);
            MouseLeave += (s, e) => ChangeVisualStateCommon(true);
            GotFocus += (s, e) =>
            {
                // Set before the state change, because ChangeVisualStateCommon reads IsFocused.
                // GotFocus bubbles, so focus landing on a child inside the control also counts.
                IsFocused = true;
                ChangeVisualStateCommon(true);
            };
            LostFocus += (s, e) =>
            {
                // Cleared before the state is recomputed. LostFocus also bubbles up from children.
                IsFocused = false;
                ChangeVisualStateCommon(true);
            };
            // Sets up the header font bindings after the event handlers are attached.
            InitializeModel();
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="C1HeaderedContentControl"/> is reclaimed by garbage collection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        ~C1HeaderedContentControl()
        {
            // Passes false, so the UI teardown is skipped on the finalizer thread.
            Dispose(false);
        }

        /// <summary>
        /// Builds the visual tree for the <see cref="C1HeaderedContentControl"/> when a new template is applied.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void OnApplyTemplate()
        {
            // Empties the previous template's presenter before its reference is replaced below.
            if (IsUIInitialized)
            {
                FinalizeUI();
            }
            base.OnApplyTemplate();
            // Stays true even when the new template has no HeaderPresenter part.
            IsUIInitialized = true;

            //Cache visual elements:
            _elementHeaderPresenter = GetTemplateChild(_ElementHeaderPresenter) as ContentPresenter;

            // Runs without transitions, so a newly templated control appears directly in its
            // current state.
            ChangeVisualStateCommon(false);
            // The header is pushed only after the new presenter has been cached.
            InitializeUI();
        }
        #endregion  ** behavior definition

        #region ** disposing

        /// <summary>
        /// Gets a value indicating whether this instance has been disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose managed and unmanaged resources.
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources;
        /// <b>false</b> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Calls after the first one do nothing.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        // Releases the header from the presenter before the reference to the
                        // presenter is dropped.
                        FinalizeUI();
                        IsUIInitialized = false;
                    }

                    //Nullify visual elements:
                    _elementHeaderPresenter = null;
                }

                IsDisposed = true;
            }
        }

        #endregion  ** disposing
    }
}
