using C1.CodeGeneration;
using C1.WPF.Core;
using C1.WPF.DataFilter.Resources;
using C1.WPF.DataCollection;
using C1.WPF.DateTimeEditors;
using System;
using System.ComponentModel;
using System.Windows;

namespace C1.WPF.DataFilter
{
	/// <summary>
	/// Represent a FilterTypeHandler that handles TimeSpan custom operations.
	/// </summary>
	[C1Control]
	[C1TemplatePart(Name = "LowerEditor", Type = typeof(C1TimeEditor))]
	[C1TemplatePart(Name = "UpperEditor", Type = typeof(C1TimeEditor))]
	[TemplatePart(Name = "LowerEditor", Type = typeof(C1TimeEditor))]
	[TemplatePart(Name = "UpperEditor", Type = typeof(C1TimeEditor))]
	[LicenseProvider(typeof(global::SA3.SA3LicenseProvider))]
	public class TimeSpanRangeFilterPresenter : BaseRangeFilterPresenter<TimeSpanRangeFilter>, ILocalizable
	{
		static TimeSpanRangeFilterPresenter()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(TimeSpanRangeFilterPresenter), new FrameworkPropertyMetadata(typeof(TimeSpanRangeFilterPresenter)));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TimeSpanRangeFilterPresenter"/> class.
		/// </summary>
		public TimeSpanRangeFilterPresenter()
		{
			global::SA3.LicenseHelper.Validate(typeof(TimeSpanRangeFilterPresenter), this);
			InitializeModel();
		}

		private bool IsUIInitialized { get; set; }
		private C1TimeEditor _elementLowerEditor;
		private C1TimeEditor _elementUpperEditor;

		/// <summary>
		/// Implements localization for the all literal strings defined in a model by using the <see cref="Resources.Resources"/> class.
		/// </summary>
		public void ImplementLocalization()
		{
			this.From = C1.WPF.DataFilter.Resources.Resources.From;
			this.To = C1.WPF.DataFilter.Resources.Resources.To;
		}

		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />.
		/// In simplest terms, this means the method is called just before a UI element displays in an application.
		/// For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate()
		{
			// Handlers were attached to the previous template's editors, so they are detached
			// before the parts are looked up again; otherwise the old editors would keep writing
			// into the filter.
			if (IsUIInitialized)
				FinalizeUI();

			base.OnApplyTemplate();
			// Set before the lookup so a later template change or Dispose knows handlers are
			// attached and must be removed.
			IsUIInitialized = true;
			
			_elementLowerEditor = GetTemplateChild("LowerEditor") as C1TimeEditor;
			_elementUpperEditor = GetTemplateChild("UpperEditor") as C1TimeEditor;
			
			InitializeUI();

		}

		private void InitializeModel()
		{
			ImplementLocalization();
		}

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

		private void OnUpperEditorSelectedDateChanged(object sender, NullablePropertyChangedEventArgs<TimeSpan> e)
		{
			SetUpperValue(_elementUpperEditor.Value);
		}

		private void OnLowerEditorSelectedDateChanged(object sender, NullablePropertyChangedEventArgs<TimeSpan> e)
		{
			SetLowerValue(_elementLowerEditor.Value);
		}

		protected override void OnSliderUpperValueChanged(object sender, EventArgs e)
		{
			SetUpperValue(ConvertFromSliderValue(Slider.UpperValue));
		}

		protected override void OnSliderLowerValueChanged(object sender, EventArgs e)
		{
			SetLowerValue(ConvertFromSliderValue(Slider.LowerValue));
		}

		private protected override void OnUpdateUI()
		{
			// Copies the filter's range, current value, increment and placeholder into one editor;
			// called once for each editor.
			void ApplySettings(C1TimeEditor picker, TimeSpan min, TimeSpan max, TimeSpan value, TimeSpanRangeFilter filter)
			{
				picker.Maximum = max;
				picker.Minimum = min;
				picker.Value = value;
				picker.Increment = filter.Increment;
				picker.Placeholder = filter.Placeholder;
			}
			
			// An unset bound shows as the filter's own limit, so an open range fills the whole
			// span.
			var upperValue = Filter.UpperValue ?? Filter.Maximum;
			var lowerValue = Filter.LowerValue ?? Filter.Minimum;
			Slider.Maximum = ConvertToSliderValue(Filter.Maximum);
			Slider.Minimum = ConvertToSliderValue(Filter.Minimum);
			Slider.UpperValue = ConvertToSliderValue(upperValue);
			Slider.LowerValue = ConvertToSliderValue(lowerValue);
			Slider.Visibility = Filter.SliderVisible ? Visibility.Visible : Visibility.Collapsed;
			// The lower editor's maximum is the current upper value. This stops the lower bound
			// from going past the upper one.
			ApplySettings(_elementLowerEditor, Filter.Minimum, upperValue, lowerValue, Filter);
			// The upper editor's minimum is the current lower value, which mirrors the limit on
			// the lower editor.
			ApplySettings(_elementUpperEditor, lowerValue, Filter.Maximum, upperValue, Filter);
			SetEditorsVisibility(Filter.EditorsVisible ? Visibility.Visible : Visibility.Collapsed);
		}
		
		private protected void SetLowerValue(TimeSpan? value)
		{
			// Values pushed into the slider and editors during an update raise change events.
			// These are ignored here, so they are not written back into the filter.
			if (this.IsUpdating) return;
			this.Filter.SetLowerValue(value, true);
		}

		private protected void SetUpperValue(TimeSpan? value)
		{
			if (this.IsUpdating) return;
			this.Filter.SetUpperValue(value, true);
		}

		/// <summary>
		/// Slider positions are minutes as a double. For example, 1:30:00 becomes 90.0.
		/// </summary>
		private protected double ConvertToSliderValue(TimeSpan value)
		{
			return value.TotalMinutes;
		}

		/// <summary>
		/// Fractional minutes are kept: 90.5 becomes 1:30:30.
		/// </summary>
		private protected TimeSpan ConvertFromSliderValue(double value)
		{
			return TimeSpan.FromMinutes(value);
		}

		/// <summary>
		/// Releases the unmanaged resources that are used by the object and, optionally, releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (!IsDisposed)
			{
				if (disposing)
				{
					// Handlers are removed before the editors are disposed and released, and the
					// flag is cleared so they are not removed twice.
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
	}
}
