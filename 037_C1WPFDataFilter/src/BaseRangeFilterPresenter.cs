/*
 * Provides the shared plumbing for range filter presenters: a templated control that takes a From
 * and a To label, two editors and a range slider from its template, then listens to both its
 * Filter and the slider. OnApplyTemplate reads the parts and calls InitializeUI, which records the
 * filter it subscribed to so FinalizeUI can unsubscribe from that same instance even if Filter
 * changes later. Filter property changes go through UpdateUI, which raises IsUpdating around the
 * overridable OnUpdateUI so subclasses can ignore echo events while they write to the controls.
 * Detaching the filter, or the IFilterPresenter FinalizeUI call, disposes the presenter, which
 * removes the subscriptions and drops the part references.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using C1.CodeGeneration;

namespace C1.WPF.DataFilter
{
    using Core;
    using Input;

    [C1Control]
    [C1TemplatePart(Name = "From", Type = typeof(TextBlock))]
    [C1TemplatePart(Name = "To", Type = typeof(TextBlock))]
    [C1TemplatePart(Name = "LowerEditor", Type = typeof(Control))]
    [C1TemplatePart(Name = "UpperEditor", Type = typeof(Control))]
    [C1TemplatePart(Name = "Slider", Type = typeof(C1RangeSlider))]
    [TemplatePart(Name = "From", Type = typeof(TextBlock))]
    [TemplatePart(Name = "To", Type = typeof(TextBlock))]
    [TemplatePart(Name = "LowerEditor", Type = typeof(Control))]
    [TemplatePart(Name = "UpperEditor", Type = typeof(Control))]
    [TemplatePart(Name = "Slider", Type = typeof(C1RangeSlider))]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public abstract class BaseRangeFilterPresenter<T> : Control, IDependencyObject, IFilterPresenter
        where T : Filter
    {
        [C1DependencyProperty]
        private T _filter;

        [C1DependencyProperty]
        private object _headerContent;

        [C1DependencyProperty]
        private DataTemplate _headerTemplate;

        [C1DependencyProperty]
        private string _from;

        [C1DependencyProperty]
        private string _to;

        private TextBlock _elementFrom;
        private TextBlock _elementTo;
        private Control _elementLowerEditor;
        private Control _elementUpperEditor;
        private C1RangeSlider _elementSlider;
        private T _subscribedFilter;

        #region Dependency Properties

        /// <summary>
        /// Each property below is registered with an empty change callback, so assigning Filter
        /// after the template is applied does not move the subscriptions; InitializeUI only picks
        /// the filter up on the next template application.
        /// </summary>
        public static readonly DependencyProperty FilterProperty = DependencyPropertyEx.Register<BaseRangeFilterPresenter<T>, T>(
            "Filter", default(T), null, (c, o, n) => { }, null, false);

        public static readonly DependencyProperty HeaderContentProperty = DependencyPropertyEx.Register<BaseRangeFilterPresenter<T>, object>(
            "HeaderContent", null, null, (c, o, n) => { }, null, false);

        public static readonly DependencyProperty HeaderTemplateProperty = DependencyPropertyEx.Register<BaseRangeFilterPresenter<T>, DataTemplate>(
            "HeaderTemplate", null, null, (c, o, n) => { }, null, false);

        public static readonly DependencyProperty FromProperty = DependencyPropertyEx.Register<BaseRangeFilterPresenter<T>, string>(
            "From", null, null, (c, o, n) => { }, null, false);

        public static readonly DependencyProperty ToProperty = DependencyPropertyEx.Register<BaseRangeFilterPresenter<T>, string>(
            "To", null, null, (c, o, n) => { }, null, false);
        #endregion DependencyProperties

        #region ** event handler

        /// <summary>
        /// Exposed so subclasses can read and set the slider; null until OnApplyTemplate has run
        /// and again after Dispose.
        /// </summary>
        protected C1RangeSlider Slider => _elementSlider;

        /// <summary>
        /// True only while UpdateUI runs; subclasses check it to drop value-changed events caused
        /// by their own writes to the slider and editors.
        /// </summary>
        protected bool IsUpdating { get; set; }

        /// <summary>
        /// Finalizing through the interface disposes the whole presenter rather than just removing
        /// handlers, so afterwards IsDisposed is true and the part references are null.
        /// </summary>
        void IFilterPresenter.FinalizeUI()
        {
            Dispose();
        }

        protected virtual void FilterOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateUI();
        }

        private protected void UpdateUI()
        {
            // Setting the flag around the override lets handlers such as the numeric presenter's
            // SetLowerValue tell that a change came from the filter and not from the user.
            IsUpdating = true;
            OnUpdateUI();
            IsUpdating = false;
        }

        private protected virtual void OnUpdateUI()
        {
        }

        protected virtual void FilterOnAttachedStateChanged(object sender, AttachedFilterState e)
        {
            // Only a change to Detached matters; other states leave the presenter and its
            // subscriptions as they are.
            if (e != AttachedFilterState.Detached)
            {
                return;
            }

            Dispose();
        }

        protected virtual void OnSliderUpperValueChanged(object sender, EventArgs e)
        {
        }

        protected virtual void OnSliderLowerValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// All four parts must have been found in the template, otherwise this throws; the From and
        /// To labels are shown or hidden together with the editors.
        /// </summary>
        protected void SetEditorsVisibility(Visibility vis)
        {
            _elementUpperEditor.Visibility = vis;
            _elementLowerEditor.Visibility = vis;
            _elementFrom.Visibility = vis;
            _elementTo.Visibility = vis;
        }
        #endregion ** event handlers

        private bool IsUIInitialized { get; set; }

        static BaseRangeFilterPresenter()
        {
            // A static constructor runs once per closed generic type, so each
            // BaseRangeFilterPresenter<T> gets a default style keyed on its own type; derived
            // classes override this again for themselves.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BaseRangeFilterPresenter<T>), new FrameworkPropertyMetadata(typeof(BaseRangeFilterPresenter<T>)));
        }

        public BaseRangeFilterPresenter()
        {
            SA3.LicenseHelper.Validate(typeof(BaseRangeFilterPresenter<T>), this);
        }
        /// <summary>
        /// The finalizer passes false, so it only marks the instance disposed and touches no parts
        /// or events.
        /// </summary>
        ~BaseRangeFilterPresenter()
        {
            Dispose(false);
        }


        /// <summary>Builds the visual tree for the presenter when a new template is applied.</summary>
        public override void OnApplyTemplate()
        {
            // A second template application first removes the handlers added for the old parts and
            // old filter, so they do not stay subscribed.
            if (IsUIInitialized)
            {
                FinalizeUI();
            }

            base.OnApplyTemplate();
            IsUIInitialized = true;

            // Parts that are missing or of the wrong type come back as null; InitializeUI
            // dereferences the slider, so a template without a Slider part fails there.
            _elementFrom = GetTemplateChild("From") as TextBlock;
            _elementTo = GetTemplateChild("To") as TextBlock;
            _elementLowerEditor = GetTemplateChild("LowerEditor") as Control;
            _elementUpperEditor = GetTemplateChild("UpperEditor") as Control;
            _elementSlider = GetTemplateChild("Slider") as C1RangeSlider;

            InitializeUI();
        }

        public bool IsDisposed { get; private set; }
        public void Dispose()
        {
            Dispose(true);
            // With managed cleanup done, the finalizer has nothing left to do, so it is
            // suppressed.
            System.GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // The IsDisposed guard turns repeated calls, such as one from a Detached event and
            // another through the interface, into no-ops.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // FinalizeUI is skipped when no template was applied, because the filter and
                    // slider subscriptions exist only after InitializeUI.
                    if (IsUIInitialized)
                    {
                        FinalizeUI();
                        IsUIInitialized = false;
                    }

                    // The slider is disposed with the presenter, then every part reference is
                    // cleared so the presenter no longer holds the visual tree.
                    _elementSlider?.Dispose();
                    _elementFrom = null;
                    _elementTo = null;
                    _elementLowerEditor = null;
                    _elementUpperEditor = null;
                    _elementSlider = null;
                }

                IsDisposed = true;
            }
        }

        private void InitializeUI()
        {
            // Filter must be non-null here; keeping the instance in _subscribedFilter lets
            // FinalizeUI remove the handlers from the filter they were added to even if Filter is
            // replaced in between.
            _subscribedFilter = Filter;
            _subscribedFilter.AttachedStateChanged += FilterOnAttachedStateChanged;
            _subscribedFilter.PropertyChanged += FilterOnPropertyChanged;
            _elementSlider.LowerValueChanged += OnSliderLowerValueChanged;
            _elementSlider.UpperValueChanged += OnSliderUpperValueChanged;
        }

        private void FinalizeUI()
        {
            // _subscribedFilter is null after one pass, so callers guard this with IsUIInitialized
            // and call it once per InitializeUI.
            _subscribedFilter.AttachedStateChanged -= FilterOnAttachedStateChanged;
            _subscribedFilter.PropertyChanged -= FilterOnPropertyChanged;
            _subscribedFilter = null;
            _elementSlider.LowerValueChanged -= OnSliderLowerValueChanged;
            _elementSlider.UpperValueChanged -= OnSliderUpperValueChanged;
        }

        public T Filter { get { return (T)GetValue(FilterProperty); } set { SetValue(FilterProperty, value); } }

        public object HeaderContent { get { return GetValue(HeaderContentProperty); } set { SetValue(HeaderContentProperty, value); } }

        public DataTemplate HeaderTemplate { get { return (DataTemplate)GetValue(HeaderTemplateProperty); } set { SetValue(HeaderTemplateProperty, value); } }

        public string From { get { return (string)GetValue(FromProperty); } set { SetValue(FromProperty, value); } }

        public string To { get { return (string)GetValue(ToProperty); } set { SetValue(ToProperty, value); } }
    }
}
