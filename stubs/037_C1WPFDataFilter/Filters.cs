// Stand-in for the filter model of C1.WPF.DataFilter, which no file of the part holds, with the
// members that its presenters use: the base filter (header, change notification, the attached
// state that a data filter sets), the range filters of numbers, dates and times (limits, the two
// bounds, which editors show), the full-text filter, and the conditional filter that the presenter
// factory names. A filter keeps its settings and tells of each change; the full-text filter gives
// the expression that its holder applies to the data.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using C1.DataCollection;

namespace C1.WPF.DataFilter
{
    public abstract partial class Filter : INotifyPropertyChanged
    {
        private string _headerText;

        /// <summary>
        /// Gets or sets the path of the data items' property that the filter applies to.
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// Gets or sets the header; without one the property name is shown.
        /// </summary>
        public string HeaderText
        {
            get { return _headerText; }
            set { SetField(ref _headerText, value); }
        }

        public string ActualHeaderText => HeaderText ?? PropertyName;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Occurs when the filter is attached to or detached from a data filter.
        /// </summary>
        public event EventHandler<AttachedFilterState> AttachedStateChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void OnAttachedStateChanged(AttachedFilterState state)
        {
            AttachedStateChanged?.Invoke(this, state);
        }

        protected bool SetField<TValue>(ref TValue field, TValue value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }

    public abstract partial class ConditionalFilter : Filter
    {
    }

    /// <summary>
    /// A range between limits with an optional lower and upper bound (null: open).
    /// </summary>
    public abstract partial class NullableRangeFilter<T> : Filter where T : struct
    {
        private T _minimum;
        private T _maximum;
        private T? _lowerValue;
        private T? _upperValue;
        private bool _sliderVisible = true;
        private bool _editorsVisible = true;

        protected NullableRangeFilter(T minimum, T maximum)
        {
            _minimum = minimum;
            _maximum = maximum;
        }

        public T Minimum { get { return _minimum; } set { SetField(ref _minimum, value); } }

        public T Maximum { get { return _maximum; } set { SetField(ref _maximum, value); } }

        public T? LowerValue { get { return _lowerValue; } set { SetField(ref _lowerValue, value); } }

        public T? UpperValue { get { return _upperValue; } set { SetField(ref _upperValue, value); } }

        public bool SliderVisible { get { return _sliderVisible; } set { SetField(ref _sliderVisible, value); } }

        public bool EditorsVisible { get { return _editorsVisible; } set { SetField(ref _editorsVisible, value); } }

        /// <summary>
        /// Sets the lower bound; with raisePropertyChanged false no change is told.
        /// </summary>
        public void SetLowerValue(T? value, bool raisePropertyChanged)
        {
            if (raisePropertyChanged)
                LowerValue = value;
            else
                _lowerValue = value;
        }

        public void SetUpperValue(T? value, bool raisePropertyChanged)
        {
            if (raisePropertyChanged)
                UpperValue = value;
            else
                _upperValue = value;
        }
    }

    /// <summary>
    /// A range of numbers; NaN leaves a bound open.
    /// </summary>
    public partial class RangeFilter : Filter
    {
        private double _minimum = double.MinValue;
        private double _maximum = double.MaxValue;
        private double _lowerValue = double.NaN;
        private double _upperValue = double.NaN;
        private bool _sliderVisible = true;
        private bool _editorsVisible = true;
        private double _increment = 1d;
        private string _format;
        private EditorsType _editorsType;

        public double Minimum { get { return _minimum; } set { SetField(ref _minimum, value); } }

        public double Maximum { get { return _maximum; } set { SetField(ref _maximum, value); } }

        public double LowerValue { get { return _lowerValue; } set { SetField(ref _lowerValue, value); } }

        public double UpperValue { get { return _upperValue; } set { SetField(ref _upperValue, value); } }

        public bool SliderVisible { get { return _sliderVisible; } set { SetField(ref _sliderVisible, value); } }

        public bool EditorsVisible { get { return _editorsVisible; } set { SetField(ref _editorsVisible, value); } }

        public double Increment { get { return _increment; } set { SetField(ref _increment, value); } }

        public string Format { get { return _format; } set { SetField(ref _format, value); } }

        public EditorsType EditorsType { get { return _editorsType; } set { SetField(ref _editorsType, value); } }

        /// <summary>
        /// Sets the lower bound; with raisePropertyChanged false no change is told.
        /// </summary>
        public void SetLowerValue(double value, bool raisePropertyChanged)
        {
            if (raisePropertyChanged)
                LowerValue = value;
            else
                _lowerValue = value;
        }

        public void SetUpperValue(double value, bool raisePropertyChanged)
        {
            if (raisePropertyChanged)
                UpperValue = value;
            else
                _upperValue = value;
        }
    }

    public partial class DateTimeRangeFilter : NullableRangeFilter<DateTime>
    {
        public DateTimeRangeFilter() : base(DateTime.MinValue, DateTime.MaxValue) { }

        public string DateFormat { get; set; }

        public string TimeFormat { get; set; }

        public string DatePlaceholder { get; set; }

        public string TimePlaceholder { get; set; }

        public TimeSpan TimeIncrement { get; set; } = TimeSpan.FromMinutes(1);
    }

    public partial class DateTimeOffsetRangeFilter : NullableRangeFilter<DateTimeOffset>
    {
        public DateTimeOffsetRangeFilter() : base(DateTimeOffset.MinValue, DateTimeOffset.MaxValue) { }

        public string DateFormat { get; set; }

        public string TimeFormat { get; set; }

        public string DatePlaceholder { get; set; }

        public string TimePlaceholder { get; set; }

        public TimeSpan TimeIncrement { get; set; } = TimeSpan.FromMinutes(1);

        /// <summary>
        /// Gets or sets the offset that the editors show the values in; the local one without it.
        /// </summary>
        public TimeSpan? Offset { get; set; }

        public TimeSpan ActualOffset => Offset ?? TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
    }

    public partial class DateOnlyRangeFilter : NullableRangeFilter<DateOnly>
    {
        public DateOnlyRangeFilter() : base(DateOnly.MinValue, DateOnly.MaxValue) { }

        public string Format { get; set; }

        public string Placeholder { get; set; }
    }

    public partial class TimeOnlyRangeFilter : NullableRangeFilter<TimeOnly>
    {
        public TimeOnlyRangeFilter() : base(TimeOnly.MinValue, TimeOnly.MaxValue) { }

        public string Format { get; set; }

        public string Placeholder { get; set; }

        public TimeSpan Increment { get; set; } = TimeSpan.FromMinutes(1);
    }

    public partial class TimeSpanRangeFilter : NullableRangeFilter<TimeSpan>
    {
        public TimeSpanRangeFilter() : base(TimeSpan.Zero, TimeSpan.FromDays(1)) { }

        public string Placeholder { get; set; }

        public TimeSpan Increment { get; set; } = TimeSpan.FromMinutes(1);
    }

    /// <summary>
    /// Matches items whose property holds the text (each word, with spaces between words).
    /// </summary>
    public partial class FullTextFilter : Filter
    {
        private static readonly TimeSpan ApplyDelay = TimeSpan.FromMilliseconds(300);
        private string _text;
        private bool _matchCase;
        private bool _matchWholeWord;
        private bool _showMatchCase = true;
        private bool _showMatchWholeWord = true;
        private CancellationTokenSource _pendingApply;

        public string Text { get { return _text; } set { SetField(ref _text, value); } }

        public bool MatchCase { get { return _matchCase; } set { SetField(ref _matchCase, value); } }

        public bool MatchWholeWord { get { return _matchWholeWord; } set { SetField(ref _matchWholeWord, value); } }

        public bool ShowMatchCase { get { return _showMatchCase; } set { SetField(ref _showMatchCase, value); } }

        public bool ShowMatchWholeWord { get { return _showMatchWholeWord; } set { SetField(ref _showMatchWholeWord, value); } }

        /// <summary>
        /// Gets the expression of the current text and options (null: no text, all items match).
        /// </summary>
        public FilterExpression Expression => FilterExpression.FromString(Text, new[] { PropertyName }, true, MatchCase, MatchWholeWord);

        /// <summary>
        /// Tells, after a short pause in which no other call came, that the expression changed.
        /// </summary>
        public async Task ApplyFilterWithDelay()
        {
            _pendingApply?.Cancel();
            var pending = _pendingApply = new CancellationTokenSource();
            try
            {
                await Task.Delay(ApplyDelay, pending.Token);
            }
            catch (TaskCanceledException)
            {
                return;
            }
            OnPropertyChanged(nameof(Expression));
        }
    }
}
