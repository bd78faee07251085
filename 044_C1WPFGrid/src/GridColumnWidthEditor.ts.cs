using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using C1.CodeGeneration;
using C1.WPF.Core;
using C1.WPF.Input;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents a view that holds a <see cref="C1NumericBox"/> and a <see cref="Slider"/> together to edit the column width.
    /// </summary>
    [C1Control]
    [C1TemplatePart(Name = "NumericBox", Type = typeof(C1NumericBox))]
    [C1TemplatePart(Name = "Slider", Type = typeof(Slider))]
    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    [TemplatePart(Name = "NumericBox", Type = typeof(C1NumericBox))]
    [TemplatePart(Name = "Slider", Type = typeof(Slider))]
    public partial class GridColumnWidthEditor : C1View
    {
        static GridColumnWidthEditor()
        {
            // The style key is set to this type so the theme's style for the editor is used.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GridColumnWidthEditor), new FrameworkPropertyMetadata(typeof(GridColumnWidthEditor)));
        }

        #region ** ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="GridColumnWidthEditor"/> class.
        /// </summary>
        public GridColumnWidthEditor()
        {
            SA3.LicenseHelper.Validate(typeof(GridColumnWidthEditor), this);
            InitializeModel();
        }

        #endregion

        #region ** UI Life Cycle

        private bool IsUIInitialized { get; set; }

        /// <summary>
        /// Called when the visual tree containing this object has changed, invoke 
        /// base.OnApplyTemplate followed by application logic
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            IsUIInitialized = true;

            // InitializeUI uses both fields without checks, so the template must supply a
            // C1NumericBox named NumericBox and a Slider named Slider.
            _elementNumericBox = GetTemplateChild("NumericBox") as C1NumericBox;
            _elementSlider = GetTemplateChild("Slider") as Slider;

            // Bindings are made on every template application, so a new template's parts are bound
            // again.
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
                    // The numeric box is disposed here; the slider reference is only dropped,
                    // because Slider does not implement IDisposable.
                    _elementNumericBox?.Dispose();
                    _elementNumericBox = null;
                    _elementSlider = null;
                }
            }
            // The base call comes after this class's cleanup, so the IsDisposed check above still
            // sees the state from before this call.
            base.Dispose(disposing);
        }

        #endregion

        #region ** options

        /// <summary>
        /// The Column width length.
        /// </summary>
        [C1DependencyProperty(OnChangedEvent = true)]
        private double _columnWidthLength;
        
        /// <summary>
        /// The Column Min Width.
        /// </summary>
        [C1DependencyProperty]
        private double _columnMinWidth = 0;

        /// <summary>
        /// The Column Max Width.
        /// </summary>
        [C1DependencyProperty]
        private double _columnMaxWidth = 400;
        
        /// <summary>
        /// The inner numeric box.
        /// </summary>
        private C1NumericBox _elementNumericBox;

        /// <summary>
        /// The inner slider.
        /// </summary>
        private Slider _elementSlider;

        #endregion

        #region ** Members

        private void InitializeModel()
        {
        }

        private void InitializeUI()
        {
            // Minimum and Maximum are bound before Value, so the incoming width is checked against
            // the column range rather than the control's own default range; e.g. with the defaults
            // 0 and 400, a width of 300 fits.
            _elementNumericBox.SetBinding(C1NumericBox.MinimumProperty, this, nameof(ColumnMinWidth), BindingMode.Default);
            _elementNumericBox.SetBinding(C1NumericBox.MaximumProperty, this, nameof(ColumnMaxWidth), BindingMode.Default);
            _elementNumericBox.SetBinding(C1NumericBox.ValueProperty, this, nameof(ColumnWidthLength), BindingMode.Default);

            _elementSlider.SetBinding(RangeBase.MinimumProperty, this, nameof(ColumnMinWidth), BindingMode.Default);
            _elementSlider.SetBinding(RangeBase.MaximumProperty, this, nameof(ColumnMaxWidth), BindingMode.Default);
            // Default mode takes the direction from each target property's metadata.
            // RangeBase.Value binds two-way by default, so dragging the slider writes
            // ColumnWidthLength, and the numeric box follows through that property.
            _elementSlider.SetBinding(RangeBase.ValueProperty, this, nameof(ColumnWidthLength), BindingMode.Default);
        }

        #endregion Members
    }
}
