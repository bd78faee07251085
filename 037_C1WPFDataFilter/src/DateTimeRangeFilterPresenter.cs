/*
 * Four WPF presenters connect a range filter over DateTime, DateTimeOffset, DateOnly or TimeOnly
 * values to a two-thumb slider and to two editor controls named LowerEditor and UpperEditor in the
 * template. Data moves both ways. When the user moves a thumb or edits an editor, the value is
 * converted to the filter's type and handed to Filter.SetLowerValue or SetUpperValue, unless the
 * presenter is updating. OnUpdateUI copies the filter's bounds, values and display settings back
 * into the slider and editors. The slider scale differs per type: a 0..1 fraction for the two
 * DateTime-based types, days for DateOnly and minutes for TimeOnly.
 */
using C1.CodeGeneration;
using C1.WPF.Core;
using C1.WPF.DateTimeEditors;
using C1.WPF.DataFilter.Resources;
using C1.WPF.TreeView;
using System;

using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Threading;

namespace C1.WPF.DataFilter
{
    /// <summary>
    /// Represents a popup window that allows input of a DateTime range.
    /// </summary>
    [TemplatePart(Name = "LowerEditor", Type = typeof(C1DateTimePicker))]
    [TemplatePart(Name = "UpperEditor", Type = typeof(C1DateTimePicker))]
    [C1TemplatePart(Name = "LowerEditor", Type = typeof(C1DateTimePicker))]
    [C1TemplatePart(Name = "UpperEditor", Type = typeof(C1DateTimePicker))]
    [C1.CodeGeneration.C1Control]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class DateTimeRangeFilterPresenter : BaseRangeFilterPresenter<DateTimeRangeFilter>, ILocalizable
    {
        /// <summary>
        /// Editors for the lower and upper bound taken from the template. They are null until
        /// OnApplyTemplate runs and again after Dispose.
        /// </summary>
        private C1DateTimePicker _elementLowerEditor;
        private C1DateTimePicker _elementUpperEditor;

        #region LifeCycle

        /// <summary>
        /// Points the default style key at this class, so the theme style that supplies the
        /// LowerEditor and UpperEditor parts is used instead of the base class style.
        /// </summary>
        static DateTimeRangeFilterPresenter()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DateTimeRangeFilterPresenter),
                new FrameworkPropertyMetadata(typeof(DateTimeRangeFilterPresenter)));
        }

        /// <summary>
        /// Initializes a new instance of the DateTimeRangeFilterPresenter class.
        /// </summary>
        public DateTimeRangeFilterPresenter() : base()
        {
            // The license check comes before the localized captions are loaded.
            SA3.LicenseHelper.Validate(typeof(DateTimeRangeFilterPresenter), this);
            this.InitializeModel();
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            // When a template is applied a second time, the handlers are first removed from the
            // previous pickers. Otherwise the discarded controls would go on writing into the
            // filter.
            if (IsUIInitialized)
            {
                this.FinalizeUI();
            }

            // The base call comes before InitializeUI, which configures base.Slider.
            base.OnApplyTemplate();
            this.IsUIInitialized = true;
            // The as cast yields null when a part is missing or of another type. InitializeUI
            // subscribes to both pickers without a null check, so the template must supply both
            // parts as C1DateTimePicker.
            this._elementLowerEditor = this.GetTemplateChild("LowerEditor") as C1DateTimePicker;
            this._elementUpperEditor = this.GetTemplateChild("UpperEditor") as C1DateTimePicker;
            this.InitializeUI();
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // A repeated Dispose skips the teardown, but base.Dispose is still called every time.
            if (this.IsDisposed == false)
            {
                if (disposing)
                {
                    // Handlers are detached only if they were attached, and before the pickers
                    // themselves are disposed.
                    if (IsUIInitialized)
                    {
                        this.FinalizeUI();
                        this.IsUIInitialized = false;
                    }

                    this._elementLowerEditor?.Dispose();
                    this._elementUpperEditor?.Dispose();
                    this._elementLowerEditor = null;
                    this._elementUpperEditor = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Model setup here only loads the localized From and To captions.
        /// </summary>
        private void InitializeModel()
        {
            this.ImplementLocalization();
        }

        /// <summary>
        /// For this type the slider range is fixed at 0..1. Thumb positions are fractions of the
        /// Minimum to Maximum tick span (see ConvertToSliderValue). UpdateUI then pushes the
        /// current filter state into the controls.
        /// </summary>
        private void InitializeUI()
        {
            this._elementUpperEditor.DateTimeChanged += this.OnUpperEditorSelectedDateChanged;
            this._elementLowerEditor.DateTimeChanged += this.OnLowerEditorSelectedDateChanged;
            base.Slider.Maximum = 1;
            base.Slider.Minimum = 0;
            this.UpdateUI();
        }

        /// <summary>
        /// Counterpart of InitializeUI. It must run on the same picker instances that were
        /// subscribed, which is why OnApplyTemplate calls it before replacing the fields.
        /// </summary>
        private void FinalizeUI()
        {
            this._elementUpperEditor.DateTimeChanged -= this.OnUpperEditorSelectedDateChanged;
            this._elementLowerEditor.DateTimeChanged -= this.OnLowerEditorSelectedDateChanged;
        }

        #endregion
        #region Methods

        /// <inheritdoc/>
        public void ImplementLocalization()
        {
            base.From = C1.WPF.DataFilter.Resources.Resources.From;
            base.To = C1.WPF.DataFilter.Resources.Resources.To;
        }

        /// <summary>
        /// Reads the picker's current DateTime instead of the event arguments. A null value is
        /// passed on to the filter as null.
        /// </summary>
        private void OnUpperEditorSelectedDateChanged(object sender, NullablePropertyChangedEventArgs<DateTime> e)
        {
            this.SetUpperValue(this._elementUpperEditor.DateTime);
        }

        private void OnLowerEditorSelectedDateChanged(object sender, NullablePropertyChangedEventArgs<DateTime> e)
        {
            this.SetLowerValue(this._elementLowerEditor.DateTime);
        }
        /// <summary>
        /// The thumb position is a fraction, so it is turned back into a DateTime before it reaches
        /// the filter.
        /// </summary>
        protected override void OnSliderUpperValueChanged(object sender, EventArgs e)
        {
            this.SetUpperValue(this.ConvertFromSliderValue(base.Slider.UpperValue));
        }

        protected override void OnSliderLowerValueChanged(object sender, EventArgs e)
        {
            this.SetLowerValue(this.ConvertFromSliderValue(base.Slider.LowerValue));
        }

        /// <summary>
        /// A null filter value falls back to the filter's Minimum or Maximum. Each editor's allowed
        /// range is capped by the other editor's value: the lower editor gets Minimum to upper, and
        /// the upper editor gets lower to Maximum. This way neither picker can cross the other.
        /// </summary>
        private protected override void OnUpdateUI()
        {
            var upperValue = Filter.UpperValue ?? Filter.Maximum;
            var lowerValue = Filter.LowerValue ?? Filter.Minimum;

            Slider.UpperValue = ConvertToSliderValue(upperValue);
            Slider.LowerValue = ConvertToSliderValue(lowerValue);
            Slider.Visibility = Filter.SliderVisible ? Visibility.Visible : Visibility.Collapsed;

            ApplySettings(_elementLowerEditor, Filter.Minimum, upperValue, lowerValue, Filter);
            ApplySettings(_elementUpperEditor, lowerValue, Filter.Maximum, upperValue, Filter);

            this.SetEditorsVisibility(Filter.EditorsVisible ? Visibility.Visible : Visibility.Collapsed);

            void ApplySettings(C1DateTimePicker picker, DateTime min, DateTime max, DateTime value, DateTimeRangeFilter filter)
            {
                picker.MaxDate = max;
                picker.MinDate = min;
                picker.DateTime = value;
                // Formats, placeholders and the time increment are copied from the filter on every
                // update, so a change to these filter settings shows on the next UpdateUI.
                picker.CustomDateFormat = filter.DateFormat;
                picker.CustomTimeFormat = filter.TimeFormat;
                picker.DatePlaceholder = filter.DatePlaceholder;
                picker.TimePlaceholder = filter.TimePlaceholder;
                picker.TimeIncrement = filter.TimeIncrement;
            }
        }
        /// <summary>
        /// While IsUpdating is true the change is dropped. Values written into the slider and
        /// editors during an update therefore do not echo back into Filter.
        /// </summary>
        private protected void SetLowerValue(DateTime? value)
        {
            if (this.IsUpdating)
            {
                return;
            }
            this.Filter.SetLowerValue(value, true);
        }

        private protected void SetUpperValue(DateTime? value)
        {
            if (this.IsUpdating)
            {
                return;
            }
            this.Filter.SetUpperValue(value, true);
        }

        /// <summary>
        /// Maps a value to its fraction of the Minimum to Maximum tick span, using decimal division
        /// to keep precision with large tick counts. For example, Minimum at tick 1000, Maximum at
        /// 2000 and value at 1250 give 250 / 1000 = 0.25. Equal bounds return 0 instead of dividing
        /// by zero. Values outside the bounds give fractions outside 0..1.
        /// </summary>
        private protected double ConvertToSliderValue(DateTime value)
        {
            return this.Filter.Maximum == this.Filter.Minimum ? 0 :
                (double)((decimal)(value.Ticks - this.Filter.Minimum.Ticks) / (this.Filter.Maximum.Ticks - this.Filter.Minimum.Ticks));
        }

        /// <summary>
        /// Inverse of ConvertToSliderValue: 0.25 × 1000 + 1000 gives tick 1250. The long cast
        /// truncates, so a round trip can lose less than one tick. The new DateTime has the default
        /// Kind, whatever Kind the bounds had.
        /// </summary>
        private protected DateTime ConvertFromSliderValue(double value)
        {
            return new DateTime((long)((decimal)value * (this.Filter.Maximum.Ticks - this.Filter.Minimum.Ticks))  + this.Filter.Minimum.Ticks);
        }

        #endregion
        #region Properties

        /// <summary>
        /// True between OnApplyTemplate and Dispose. It tells FinalizeUI callers whether handlers
        /// are currently attached.
        /// </summary>
        private bool IsUIInitialized { get; set; }

        #endregion
    }

    /// <summary>
    /// Represents a popup window that allows input of a DateTimeOffset range.
    /// </summary>
    [TemplatePart(Name = "LowerEditor", Type = typeof(C1DateTimePicker))]
    [TemplatePart(Name = "UpperEditor", Type = typeof(C1DateTimePicker))]
    [C1TemplatePart(Name = "LowerEditor", Type = typeof(C1DateTimePicker))]
    [C1TemplatePart(Name = "UpperEditor", Type = typeof(C1DateTimePicker))]
    [C1.CodeGeneration.C1Control]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class DateTimeOffsetRangeFilterPresenter : BaseRangeFilterPresenter<DateTimeOffsetRangeFilter>, ILocalizable
    {
        private const double SLIDER_MAXIMUM = 1; // Sliders' maximum for DateTimeOffsetRangeFilter.
        private const double SLIDER_MINIMUM = 0; // Sliders' minimum for DateTimeOffsetRangeFilter.

        /// <summary>
        /// Pickers for the lower and upper bound. They show clock times at Filter.ActualOffset, not
        /// offset-aware values.
        /// </summary>
        private C1DateTimePicker _elementLowerEditor;
        private C1DateTimePicker _elementUpperEditor;

        #region LifeCycle

        /// <summary>
        /// Uses this class as the default style key, so its own theme style with the two editor
        /// parts is applied.
        /// </summary>
        static DateTimeOffsetRangeFilterPresenter()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DateTimeOffsetRangeFilterPresenter),
                new FrameworkPropertyMetadata(typeof(DateTimeOffsetRangeFilterPresenter)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeOffsetRangeFilterPresenter"/> class.
        /// </summary>
        public DateTimeOffsetRangeFilterPresenter() : base()
        {
            // The license check runs before the localized captions are loaded.
            SA3.LicenseHelper.Validate(typeof(DateTimeOffsetRangeFilterPresenter), this);
            this.InitializeModel();
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            // On a repeated template application, the handlers are detached from the old pickers
            // before the new parts are fetched.
            if (IsUIInitialized)
            {
                this.FinalizeUI();
            }

            base.OnApplyTemplate();
            this.IsUIInitialized = true;
            // Both parts must exist as C1DateTimePicker, because InitializeUI subscribes to them
            // without checking for null.
            this._elementLowerEditor = this.GetTemplateChild("LowerEditor") as C1DateTimePicker;
            this._elementUpperEditor = this.GetTemplateChild("UpperEditor") as C1DateTimePicker;
            this.InitializeUI();
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // Teardown runs once. base.Dispose is called on every call.
            if (this.IsDisposed == false)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        this.FinalizeUI();
                        this.IsUIInitialized = false;
                    }

                    this._elementLowerEditor?.Dispose();
                    this._elementUpperEditor?.Dispose();
                    this._elementLowerEditor = null;
                    this._elementUpperEditor = null;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeModel()
        {
            this.ImplementLocalization();
        }
        /// <summary>
        /// Slider positions are fractions of the UtcTicks span between Minimum and Maximum, hence
        /// the 0..1 range set from the constants.
        /// </summary>
        private void InitializeUI()
        {
            this._elementUpperEditor.DateTimeChanged += this.OnUpperEditorSelectedDateChanged;
            this._elementLowerEditor.DateTimeChanged += this.OnLowerEditorSelectedDateChanged;
            base.Slider.Maximum = SLIDER_MAXIMUM;
            base.Slider.Minimum = SLIDER_MINIMUM;
            this.UpdateUI();
        }

        /// <summary>
        /// Must detach from the same instances InitializeUI subscribed to. OnApplyTemplate calls it
        /// before the fields are overwritten.
        /// </summary>
        private void FinalizeUI()
        {
            this._elementUpperEditor.DateTimeChanged -= this.OnUpperEditorSelectedDateChanged;
            this._elementLowerEditor.DateTimeChanged -= this.OnLowerEditorSelectedDateChanged;
        }

        #endregion
        #region Methods

        /// <inheritdoc/>
        public void ImplementLocalization()
        {
            base.From = C1.WPF.DataFilter.Resources.Resources.From;
            base.To = C1.WPF.DataFilter.Resources.Resources.To;
        }

        /// <summary>
        /// The event's NewValue is a wall-clock DateTime as shown in the picker.
        /// ConvertFromPickerValue pairs it with Filter.ActualOffset to get a point in time.
        /// </summary>
        private void OnUpperEditorSelectedDateChanged(object sender, NullablePropertyChangedEventArgs<DateTime> e)
        {
            var value = this.ConvertFromPickerValue(e.NewValue);
            this.SetUpperValue(value);
        }

        private void OnLowerEditorSelectedDateChanged(object sender, NullablePropertyChangedEventArgs<DateTime> e)
        {
            var value = this.ConvertFromPickerValue(e.NewValue);
            this.SetLowerValue(value);
        }
        /// <summary>
        /// ConvertFromSliderValue returns a value at zero offset. The filter therefore receives a
        /// UTC-based DateTimeOffset for the same instant.
        /// </summary>
        protected override void OnSliderUpperValueChanged(object sender, EventArgs e)
        {
            this.SetUpperValue(this.ConvertFromSliderValue(base.Slider.UpperValue));
        }

        protected override void OnSliderLowerValueChanged(object sender, EventArgs e)
        {
            this.SetLowerValue(this.ConvertFromSliderValue(base.Slider.LowerValue));
        }

        /// <summary>
        /// Same flow as the DateTime presenter. The difference is that picker bounds and values are
        /// first shifted to Filter.ActualOffset, so the editors show local clock time at that
        /// offset, while the slider works on UTC instants.
        /// </summary>
        private protected override void OnUpdateUI()
        {
            var upperValue = Filter.UpperValue ?? Filter.Maximum;
            var lowerValue = Filter.LowerValue ?? Filter.Minimum;

            Slider.UpperValue = ConvertToSliderValue(upperValue);
            Slider.LowerValue = ConvertToSliderValue(lowerValue);
            Slider.Visibility = Filter.SliderVisible ? Visibility.Visible : Visibility.Collapsed;

            ApplySettings(_elementLowerEditor, Filter.Minimum, upperValue, lowerValue, Filter);
            ApplySettings(_elementUpperEditor, lowerValue, Filter.Maximum, upperValue, Filter);

            this.SetEditorsVisibility(Filter.EditorsVisible ? Visibility.Visible : Visibility.Collapsed);

            void ApplySettings(C1DateTimePicker picker, DateTimeOffset min, DateTimeOffset max, DateTimeOffset value, DateTimeOffsetRangeFilter filter)
            {
                // min, max and value are never null here, so ConvertToPickerValue always returns a
                // value and .Value does not throw.
                picker.MaxDate = ConvertToPickerValue(max).Value;
                picker.MinDate = ConvertToPickerValue(min).Value;
                picker.DateTime = ConvertToPickerValue(value);
                picker.CustomDateFormat = filter.DateFormat;
                picker.CustomTimeFormat = filter.TimeFormat;
                picker.DatePlaceholder = filter.DatePlaceholder;
                picker.TimePlaceholder = filter.TimePlaceholder;
                picker.TimeIncrement = filter.TimeIncrement;
            }
        }

        /// <summary>
        /// Returns without touching Filter while IsUpdating is true, so the presenter's own writes
        /// during an update do not flow back.
        /// </summary>
        private protected void SetLowerValue(DateTimeOffset? value)
        {
            if (this.IsUpdating)
            {
                return;
            }
            this.Filter.SetLowerValue(value, true);
        }
  
        private protected void SetUpperValue(DateTimeOffset? value)
        {
            if (this.IsUpdating)
            {
                return;
            }
            this.Filter.SetUpperValue(value, true);
        }

        /// <summary>
        /// Reverses ConvertToPickerValue: the picker's plain DateTime is read as a clock time at
        /// ActualOffset.
        /// </summary>
        private protected DateTimeOffset? ConvertFromPickerValue(DateTime? value)
        {
            return  ValueConverter.ToDateTimeOffset(value, this.Filter.ActualOffset);
        }

        /// <summary>
        /// Shifts the instant to ActualOffset and keeps only the clock part. For example, 10:00 at
        /// +00:00 with ActualOffset +02:00 becomes 12:00 with no offset. null stays null.
        /// </summary>
        private protected DateTime? ConvertToPickerValue(DateTimeOffset? value)
        {
            return value?.ToOffset(this.Filter.ActualOffset).DateTime;
        }

        /// <summary>
        /// Works on UtcTicks, so values with different offsets are placed by instant. With a span
        /// of 1000 UTC ticks, a value 250 ticks after Minimum maps to 0.25. Equal bounds return
        /// SLIDER_MAXIMUM, which sets the thumb to the right end.
        /// </summary>
        private protected double ConvertToSliderValue(DateTimeOffset value)
        {
            return this.Filter.Maximum == this.Filter.Minimum ? SLIDER_MAXIMUM :
                (double)((decimal)(value.UtcTicks - this.Filter.Minimum.UtcTicks) / (this.Filter.Maximum.UtcTicks - this.Filter.Minimum.UtcTicks));
        }

        /// <summary>
        /// Scales the fraction by the UtcTicks span and adds Minimum.UtcTicks, truncating to a
        /// whole tick. The result is built at TimeSpan.Zero, so it is the right instant but not
        /// expressed at ActualOffset.
        /// </summary>
        private protected DateTimeOffset ConvertFromSliderValue(double value)
        {
            return new DateTimeOffset((long)((decimal)value * (this.Filter.Maximum.UtcTicks - this.Filter.Minimum.UtcTicks)) + this.Filter.Minimum.UtcTicks, TimeSpan.Zero);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Set while handlers are attached to the template pickers. It lets Dispose and
        /// OnApplyTemplate know whether FinalizeUI is needed.
        /// </summary>
        private bool IsUIInitialized { get; set; }

        #endregion
    }

    /// <summary>
    /// Represents a popup window that allows input of a DateOnly range.
    /// </summary>
    [TemplatePart(Name = "LowerEditor", Type = typeof(C1DatePicker))]
    [TemplatePart(Name = "UpperEditor", Type = typeof(C1DatePicker))]
    [C1TemplatePart(Name = "LowerEditor", Type = typeof(C1DatePicker))]
    [C1TemplatePart(Name = "UpperEditor", Type = typeof(C1DatePicker))]
    [C1.CodeGeneration.C1Control]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class DateOnlyRangeFilterPresenter : BaseRangeFilterPresenter<DateOnlyRangeFilter>, ILocalizable
    {
        /// <summary>
        /// Date pickers from the template. They are null before OnApplyTemplate and after Dispose.
        /// </summary>
        private C1DatePicker _elementLowerEditor;
        private C1DatePicker _elementUpperEditor;

        /// <inheritdoc/>
        public void ImplementLocalization()
        {
            base.From = C1.WPF.DataFilter.Resources.Resources.From;
            base.To = C1.WPF.DataFilter.Resources.Resources.To;
        }

        #region LifeCycle

        /// <summary>
        /// Registers this class as its own default style key so its template with the two date
        /// pickers is used.
        /// </summary>
        static DateOnlyRangeFilterPresenter()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DateOnlyRangeFilterPresenter),
                new FrameworkPropertyMetadata(typeof(DateOnlyRangeFilterPresenter)));
        }

        /// <summary>
        /// Initializes a new instance of the DateOnlyRangeFilterPresenter class.
        /// </summary>
        public DateOnlyRangeFilterPresenter() : base()
        {
            // The license check is followed by loading the localized From and To captions.
            SA3.LicenseHelper.Validate(typeof(DateOnlyRangeFilterPresenter), this);
            InitializeModel();
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            // Detaches the handlers from the previous template's pickers before new ones are
            // fetched.
            if (IsUIInitialized)
            {
                FinalizeUI();
            }

            base.OnApplyTemplate();
            IsUIInitialized = true;
            // Both parts must be C1DatePicker. The as cast yields null otherwise, and InitializeUI
            // subscribes without checking.
            _elementLowerEditor = GetTemplateChild("LowerEditor") as C1DatePicker;
            _elementUpperEditor = GetTemplateChild("UpperEditor") as C1DatePicker;
            InitializeUI();
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // Only the first Dispose tears down the pickers. base.Dispose runs every time.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        FinalizeUI();
                        IsUIInitialized = false;
                    }

                    _elementLowerEditor?.Dispose();
                    _elementUpperEditor?.Dispose();
                    _elementLowerEditor = null;
                    _elementUpperEditor = null;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeModel()
        {
            ImplementLocalization();
        }

        /// <summary>
        /// Unlike the DateTime presenters, no fixed slider range is set here. OnUpdateUI computes
        /// it in days from the filter on each update.
        /// </summary>
        private void InitializeUI()
        {
            _elementUpperEditor.SelectedDateChanged += OnUpperEditorSelectedDateChanged;
            _elementLowerEditor.SelectedDateChanged += OnLowerEditorSelectedDateChanged;

            UpdateUI();
        }

        private void FinalizeUI()
        {
            _elementUpperEditor.SelectedDateChanged -= OnUpperEditorSelectedDateChanged;
            _elementLowerEditor.SelectedDateChanged -= OnLowerEditorSelectedDateChanged;
        }

        #endregion
        #region Methods

        /// <summary>
        /// Reads SelectedDate from the picker and lets ValueConverter turn the DateTime? into a
        /// DateOnly? for the filter.
        /// </summary>
        private void OnUpperEditorSelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            var value = ConvertFromPickerValue( _elementUpperEditor.SelectedDate);
            SetUpperValue(value);
        }

        private void OnLowerEditorSelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            var value = ConvertFromPickerValue( _elementLowerEditor.SelectedDate);
            SetLowerValue(value);
        }

        /// <summary>
        /// The int cast truncates the thumb position toward zero, so a position of 12.9 selects the
        /// day 12 days after Minimum.
        /// </summary>
        protected override void OnSliderUpperValueChanged(object sender, EventArgs e)
        {
            SetUpperValue(ConvertFromSliderValue((int)Slider.UpperValue));
        }

        protected override void OnSliderLowerValueChanged(object sender, EventArgs e)
        {
            SetLowerValue(ConvertFromSliderValue((int)Slider.LowerValue));
        }

        /// <summary>
        /// Null filter values fall back to the bounds. The slider range and both pickers' display
        /// ranges are rebuilt on every call, so a change to Minimum or Maximum rescales everything.
        /// </summary>
        private protected override void OnUpdateUI()
        {
            var upperValue = Filter.UpperValue ?? Filter.Maximum;
            var lowerValue = Filter.LowerValue ?? Filter.Minimum;

            // The slider counts whole days from Minimum. For example, bounds 30 days apart give a
            // slider range of 0..30.
            Slider.Maximum = Filter.Maximum.DayNumber - Filter.Minimum.DayNumber;
            Slider.Minimum = 0;
            Slider.UpperValue = ConvertToSliderValue(upperValue);
            Slider.LowerValue = ConvertToSliderValue(lowerValue);
            Slider.Visibility = Filter.SliderVisible ? Visibility.Visible : Visibility.Collapsed;

            ApplySettings(_elementLowerEditor, Filter.Minimum, upperValue, lowerValue, Filter);
            ApplySettings(_elementUpperEditor, lowerValue, Filter.Maximum, upperValue, Filter);

            this.SetEditorsVisibility(Filter.EditorsVisible ? Visibility.Visible : Visibility.Collapsed);

            void ApplySettings(C1DatePicker picker, DateOnly min, DateOnly max, DateOnly value, DateOnlyRangeFilter filter)
            {
                // DisplayDateStart and DisplayDateEnd take each editor's limits. As in the other
                // presenters, the lower picker ends at the upper value and the upper picker starts
                // at the lower value.
                picker.DisplayDateEnd = ConvertToPickerValue(max);
                picker.DisplayDateStart = ConvertToPickerValue(min);
                picker.SelectedDate = ConvertToPickerValue(value);
                picker.CustomFormat = filter.Format;
                picker.Placeholder = filter.Placeholder;
            }
        }

        /// <summary>
        /// Dropped while IsUpdating is true, so selections pushed into the pickers by OnUpdateUI do
        /// not reach Filter again.
        /// </summary>
        private protected void SetLowerValue(DateOnly? value)
        {
            if (this.IsUpdating)
            {
                return;
            }
            this.Filter.SetLowerValue(value, true);
        }

        private protected void SetUpperValue(DateOnly? value)
        {
            if (this.IsUpdating)
            {
                return;
            }
            this.Filter.SetUpperValue(value, true);
        }

        /// <summary>
        /// The day offset from Minimum. For example, a date 5 days after Minimum gives 5, matching
        /// the slider's 0-based day scale.
        /// </summary>
        private protected double ConvertToSliderValue(DateOnly value)
        {
            return value.DayNumber - this.Filter.Minimum.DayNumber;
        }

        /// <summary>
        /// Inverse of ConvertToSliderValue: a slider value of 5 gives Minimum plus 5 days.
        /// </summary>
        private protected DateOnly ConvertFromSliderValue(int value)
        {
            return this.Filter.Minimum.AddDays(value);
        }

        private protected DateOnly? ConvertFromPickerValue(DateTime? value)
        {
            return ValueConverter.ToDateOnly(value);
        }

        private protected DateTime? ConvertToPickerValue(DateOnly? value)
        {
            return ValueConverter.ToDateTime(value);
        }

        #endregion
        #region Properties
        /// <summary>
        /// True while handlers are attached to the pickers. It gates FinalizeUI in OnApplyTemplate
        /// and Dispose.
        /// </summary>
        private bool IsUIInitialized { get; set; }

        #endregion
    }


    /// <summary>
    /// Represents a popup window that allows input of a TimeOnly range.
    /// </summary>
    [TemplatePart(Name = "LowerEditor", Type = typeof(C1TimeEditor))]
    [TemplatePart(Name = "UpperEditor", Type = typeof(C1TimeEditor))]
    [C1TemplatePart(Name = "LowerEditor", Type = typeof(C1TimeEditor))]
    [C1TemplatePart(Name = "UpperEditor", Type = typeof(C1TimeEditor))]
    [C1.CodeGeneration.C1Control]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class TimeOnlyRangeFilterPresenter : BaseRangeFilterPresenter<TimeOnlyRangeFilter>, ILocalizable
    {
        /// <summary>
        /// Time editors from the template. Their values are TimeSpan, converted to and from
        /// TimeOnly by ValueConverter.
        /// </summary>
        private C1TimeEditor _elementLowerEditor;
        private C1TimeEditor _elementUpperEditor;

        /// <inheritdoc/>
        public void ImplementLocalization()
        {
            base.From = C1.WPF.DataFilter.Resources.Resources.From;
            base.To = C1.WPF.DataFilter.Resources.Resources.To;
        }

        #region LifeCycle

        /// <summary>
        /// Makes this class its own default style key so its template with two C1TimeEditor parts
        /// is applied.
        /// </summary>
        static TimeOnlyRangeFilterPresenter()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TimeOnlyRangeFilterPresenter),
                new FrameworkPropertyMetadata(typeof(TimeOnlyRangeFilterPresenter)));
        }

        /// <summary>
        /// Initializes a new instance of the TimeOnlyRangeFilterPresenter class.
        /// </summary>
        public TimeOnlyRangeFilterPresenter() : base()
        {
            // The license check comes first, then the localized captions are loaded.
            SA3.LicenseHelper.Validate(typeof(TimeOnlyRangeFilterPresenter), this);
            InitializeModel();
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            // A repeated template application first unhooks the editors it replaces.
            if (IsUIInitialized)
            {
                FinalizeUI();
            }

            base.OnApplyTemplate();
            IsUIInitialized = true;
            // Both parts must be C1TimeEditor, because InitializeUI subscribes to them without a
            // null check.
            _elementLowerEditor = GetTemplateChild("LowerEditor") as C1TimeEditor;
            _elementUpperEditor = GetTemplateChild("UpperEditor") as C1TimeEditor;
            InitializeUI();
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // Teardown happens once. base.Dispose is called regardless.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        FinalizeUI();
                        IsUIInitialized = false;
                    }

                    _elementLowerEditor?.Dispose();
                    _elementUpperEditor?.Dispose();
                    _elementLowerEditor = null;
                    _elementUpperEditor = null;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeModel()
        {
            ImplementLocalization();
        }

        /// <summary>
        /// The slider range is not fixed here. OnUpdateUI sets it in minutes from the filter
        /// bounds.
        /// </summary>
        private void InitializeUI()
        {
            _elementUpperEditor.ValueChanged += OnUpperEditorSelectedDateChanged;
            _elementLowerEditor.ValueChanged += OnLowerEditorSelectedDateChanged;

            UpdateUI();
        }

        private void FinalizeUI()
        {
            _elementUpperEditor.ValueChanged -= OnUpperEditorSelectedDateChanged;
            _elementLowerEditor.ValueChanged -= OnLowerEditorSelectedDateChanged;
        }

        #endregion
        #region Methods

        /// <summary>
        /// The editor reports a TimeSpan, and ConvertFromPickerValue turns it into the TimeOnly?
        /// the filter takes.
        /// </summary>
        private void OnUpperEditorSelectedDateChanged(object sender, NullablePropertyChangedEventArgs<TimeSpan> e)
        {
            var value = ConvertFromPickerValue(e.NewValue);
            SetUpperValue(value);
        }

        private void OnLowerEditorSelectedDateChanged(object sender, NullablePropertyChangedEventArgs<TimeSpan> e)
        {
            var value = ConvertFromPickerValue(e.NewValue);
            SetLowerValue(value);
        }

        /// <summary>
        /// The slider value in minutes is passed through without rounding. A position of 90.5
        /// becomes Minimum plus 1 hour, 30 minutes and 30 seconds.
        /// </summary>
        protected override void OnSliderUpperValueChanged(object sender, EventArgs e)
        {
            SetUpperValue(ConvertFromSliderValue(Slider.UpperValue));
        }

        protected override void OnSliderLowerValueChanged(object sender, EventArgs e)
        {
            SetLowerValue(ConvertFromSliderValue(Slider.LowerValue));
        }

        /// <summary>
        /// Null filter values fall back to the bounds. The slider range and editor limits are
        /// recomputed on each update from the filter's Minimum and Maximum.
        /// </summary>
        private protected override void OnUpdateUI()
        {
            var upperValue = Filter.UpperValue ?? Filter.Maximum;
            var lowerValue = Filter.LowerValue ?? Filter.Minimum;

            // The slider spans the bounds in minutes. For example, Minimum 08:00 and Maximum 17:30
            // give a range of 0..570.
            Slider.Maximum = (Filter.Maximum - Filter.Minimum).TotalMinutes;
            Slider.Minimum = 0;
            Slider.UpperValue = ConvertToSliderValue(upperValue);
            Slider.LowerValue = ConvertToSliderValue(lowerValue);
            Slider.Visibility = Filter.SliderVisible ? Visibility.Visible : Visibility.Collapsed;

            ApplySettings(_elementLowerEditor, Filter.Minimum, upperValue, lowerValue, Filter);
            ApplySettings(_elementUpperEditor, lowerValue, Filter.Maximum, upperValue, Filter);

            this.SetEditorsVisibility(Filter.EditorsVisible ? Visibility.Visible : Visibility.Collapsed);

            void ApplySettings(C1TimeEditor picker, TimeOnly min, TimeOnly max, TimeOnly value, TimeOnlyRangeFilter filter)
            {
                // The bounds are never null, so ConvertToPickerValue returns a value for .Value
                // here.
                picker.Maximum = ConvertToPickerValue(max).Value;
                picker.Minimum = ConvertToPickerValue(min).Value;
                picker.Value = ConvertToPickerValue(value);
                picker.Increment = filter.Increment;
                picker.Placeholder = filter.Placeholder;
                picker.CustomFormat = filter.Format;
            }
        }

        /// <summary>
        /// Ignored while IsUpdating is true, so editor and slider writes made by OnUpdateUI are not
        /// fed back into Filter.
        /// </summary>
        private protected void SetLowerValue(TimeOnly? value)
        {
            if (this.IsUpdating)
            {
                return;
            }
            Filter.SetLowerValue(value, true);
        }

        private protected void SetUpperValue(TimeOnly? value)
        {
            if (this.IsUpdating)
            {
                return;
            }
            Filter.SetUpperValue(value, true);
        }

        private protected TimeOnly? ConvertFromPickerValue(TimeSpan? value)
        {
            return ValueConverter.ToTimeOnly(value);
        }

        private protected TimeSpan? ConvertToPickerValue(TimeOnly? value)
        {
            return ValueConverter.ToTimeSpan(value);
        }

        /// <summary>
        /// Minutes elapsed from Minimum, using TimeOnly subtraction. For example, 09:15 with
        /// Minimum 08:00 gives 75.
        /// </summary>
        private protected double ConvertToSliderValue(TimeOnly value)
        {
            return (value - Filter.Minimum).TotalMinutes;
        }

        /// <summary>
        /// Inverse of ConvertToSliderValue: 75 gives 09:15 when Minimum is 08:00.
        /// TimeOnly.AddMinutes wraps past midnight rather than throwing.
        /// </summary>
        private protected TimeOnly ConvertFromSliderValue(double value)
        {
            return Filter.Minimum.AddMinutes(value);
        }

        #endregion
        #region Properties

        /// <summary>
        /// True while the editors' ValueChanged handlers are attached. OnApplyTemplate and Dispose
        /// check it before calling FinalizeUI.
        /// </summary>
        private bool IsUIInitialized { get; set; }

        #endregion
    }
}
