/*
 * Specialises the range presenter for numbers: a RangeFilter drives a range slider and two numeric
 * boxes, and edits in either go back to the filter as lower and upper values. The base class finds
 * the slider and shared parts and subscribes to the filter; this class then takes the same
 * LowerEditor and UpperEditor parts as C1NumericBox, hooks their ValueChanged events and runs a
 * first UpdateUI. Filter changes redraw every control in OnUpdateUI while IsUpdating is set, and
 * SetLowerValue and SetUpperValue ignore changes made during that window so the redraw does not
 * write back to the filter.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using C1.CodeGeneration;
using C1.WPF.DataFilter.Resources;
using C1.WPF.Input;

namespace C1.WPF.DataFilter
{
    [C1Control]
    [C1TemplatePart(Name = "LowerEditor", Type = typeof(C1NumericBox))]
    [C1TemplatePart(Name = "UpperEditor", Type = typeof(C1NumericBox))]
    [TemplatePart(Name = "LowerEditor", Type = typeof(C1NumericBox))]
    [TemplatePart(Name = "UpperEditor", Type = typeof(C1NumericBox))]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class NumericRangeFilterPresenter : BaseRangeFilterPresenter<RangeFilter>, ILocalizable
    {
        /// <summary>
        /// These hold the same template elements the base class keeps as Control, typed as
        /// C1NumericBox so their numeric members can be used; IsUIInitialized below is this class's
        /// own flag, separate from the base one.
        /// </summary>
        private C1NumericBox _elementLowerEditor;
        private C1NumericBox _elementUpperEditor;

        private bool IsUIInitialized { get; set; }

        /// <summary>
        /// Called from the constructor, so From and To hold the localized text before any template
        /// is applied.
        /// </summary>
        public void ImplementLocalization()
        {
            From = C1.WPF.DataFilter.Resources.Resources.From;
            To = C1.WPF.DataFilter.Resources.Resources.To;
        }

        #region ** event handlers

        /// <summary>
        /// Editor values outside the filter's Minimum to Maximum range are dropped without touching
        /// the filter; with a range of 0 to 100, typing 150 leaves the upper value as it was.
        /// </summary>
        private void OnUpperEditorValueChanged(object sender, Core.PropertyChangedEventArgs<double> e)
        {
            var value = _elementUpperEditor.Value;

            if (value < Filter.Minimum || value > Filter.Maximum)
            {
                return;
            }

            SetUpperValue(value);
        }

        private void OnLowerEditorValueChanged(object sender, Core.PropertyChangedEventArgs<double> e)
        {
            var value = _elementLowerEditor.Value;

            if (value < Filter.Minimum || value > Filter.Maximum)
            {
                return;
            }

            SetLowerValue(value);
        }

        /// <summary>
        /// Slider values go straight to the filter, without the range check applied to the editors.
        /// </summary>
        protected override void OnSliderUpperValueChanged(object sender, EventArgs e)
        {
            SetUpperValue(Slider.UpperValue);
        }

        protected override void OnSliderLowerValueChanged(object sender, EventArgs e)
        {
            SetLowerValue(Slider.LowerValue);
        }

        private protected override void OnUpdateUI()
        {
            // A NaN bound stands for an unset end and is shown at the filter's limit: with Minimum
            // 0, Maximum 100, LowerValue NaN and UpperValue 40, the slider spans 0 to 40, the
            // lower box shows 0 within 0 to 40 and the upper box shows 40 within 0 to 100.
            var actualLower = double.IsNaN(Filter.LowerValue) ? Filter.Minimum : Filter.LowerValue;
            var actualUpper = double.IsNaN(Filter.UpperValue) ? Filter.Maximum : Filter.UpperValue;

            Slider.Maximum = Filter.Maximum;
            Slider.Minimum = Filter.Minimum;
            Slider.UpperValue = actualUpper;
            Slider.LowerValue = actualLower;
            Slider.Visibility = Filter.SliderVisible ? Visibility.Visible : Visibility.Collapsed;

            // Each box is limited by the other's current value, the lower one capped at the upper
            // value and the upper one floored at the lower value, so the two editors cannot cross.
            _elementLowerEditor.Maximum = actualUpper;
            _elementLowerEditor.Minimum = Filter.Minimum;
            _elementLowerEditor.Value = actualLower;
            _elementLowerEditor.Increment = Filter.Increment;
            _elementLowerEditor.Format = Filter.Format;

            _elementUpperEditor.Maximum = Filter.Maximum;
            _elementUpperEditor.Minimum = actualLower;
            _elementUpperEditor.Value = actualUpper;
            _elementUpperEditor.Increment = Filter.Increment;
            _elementUpperEditor.Format = Filter.Format;

            UpdateEditorsType();

            // The base helper needs all four shared parts, including the From and To labels.
            SetEditorsVisibility(Filter.EditorsVisible ? Visibility.Visible : Visibility.Collapsed);
        }

        /// <summary>
        /// Spin buttons appear only for the SpinEditor type; any other type hides them. The null
        /// checks let this run before the editors are found.
        /// </summary>
        private void UpdateEditorsType()
        {
            var filter = Filter;
            if (filter != null)
            {
                var showButtons = filter.EditorsType == EditorsType.SpinEditor;
                if (_elementLowerEditor != null)
                    _elementLowerEditor.ShowButtons = showButtons;
                if (_elementUpperEditor != null)
                    _elementUpperEditor.ShowButtons = showButtons;
            }
        }
        #endregion

        static NumericRangeFilterPresenter()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericRangeFilterPresenter), new FrameworkPropertyMetadata(typeof(NumericRangeFilterPresenter)));
        }

        public NumericRangeFilterPresenter()
        {
            SA3.LicenseHelper.Validate(typeof(NumericRangeFilterPresenter), this);
            InitializeModel();
        }

        private protected void SetLowerValue(double value)
        {
            // Changes raised while OnUpdateUI writes the controls are echoes of the filter's own
            // values, so they are not sent back.
            if (IsUpdating)
            {
                return;
            }

            Filter.SetLowerValue(value, true);
        }

        private protected void SetUpperValue(double value)
        {
            if (IsUpdating)
            {
                return;
            }

            Filter.SetUpperValue(value, true);
        }

        /// <summary>Builds the visual tree for the presenter when a new template is applied.</summary>
        public override void OnApplyTemplate()
        {
            // This class's editor handlers are removed first; base.OnApplyTemplate then redoes its
            // own parts and filter subscription before the editors are read.
            if (IsUIInitialized)
            {
                FinalizeUI();
            }

            base.OnApplyTemplate();
            IsUIInitialized = true;

            _elementLowerEditor = GetTemplateChild("LowerEditor") as C1NumericBox;
            _elementUpperEditor = GetTemplateChild("UpperEditor") as C1NumericBox;

            // Runs after the base setup, so the UpdateUI call inside finds the slider and the base
            // part references already set.
            InitializeUI();
        }

        protected override void Dispose(bool disposing)
        {
            // The editors are disposed here, then the base disposes the slider, clears its
            // references and sets IsDisposed.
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

        private void InitializeUI()
        {
            // Both editors accept null; since ValueChanged is hooked before UpdateUI, values
            // written during that first refresh reach the handlers while IsUpdating is set and are
            // ignored.
            _elementUpperEditor.AllowNull = true;
            _elementLowerEditor.AllowNull = true;
            _elementUpperEditor.ValueChanged += OnUpperEditorValueChanged;
            _elementLowerEditor.ValueChanged += OnLowerEditorValueChanged;

            UpdateUI();
        }

        private void FinalizeUI()
        {
            _elementUpperEditor.ValueChanged -= OnUpperEditorValueChanged;
            _elementLowerEditor.ValueChanged -= OnLowerEditorValueChanged;
        }
    }
}
