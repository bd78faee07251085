/*
 * Edits a GridLength through two template parts: a combo box offering every GridUnitType value and
 * a numeric box for the amount. Changes travel both ways. OnValueChanged copies Value into the
 * parts, and the parts' change events go through UpdateValueFromUI, which rebuilds Value and
 * raises ValueChanged. The flags _isChangingValue and _isChangingValueFromUI stop each direction
 * from echoing back into the other. Nothing is synced until OnApplyTemplate has found the parts
 * and set IsUIInitialized.
 */
using C1.CodeGeneration;
using C1.WPF.Core;
using C1.WPF.Input;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Represents a control that allows users to edit UI layout size.
    /// </summary>
    [C1Control, LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    [C1TemplatePart(Name = "Unit", Type = typeof(C1ComboBox))]
    [C1TemplatePart(Name = "Value", Type = typeof(C1NumericBox))]
    [TemplatePart(Name = "Unit", Type = typeof(C1ComboBox))]
    [TemplatePart(Name = "Value", Type = typeof(C1NumericBox))]
    public class GridLengthEditorControl : C1View
    {
        #region Fields

        // dependency property backing fields.
        [C1DependencyProperty]
        private GridLength _value;
        [C1DependencyProperty]
        private bool _isReadOnly;

        // UI elements fields.
        private C1ComboBox _elementUnit;
        private C1NumericBox _elementValue;
        #endregion

        #region ValueProperty

        /// <summary>
        /// Identifies the <see cref="Value"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyPropertyEx.Register<GridLengthEditorControl, GridLength>(
            nameof(Value),
            new GridLength(),
            null,
            (c, o, n) => c.OnValueChanged());

        #endregion ValueProperty

        #region IsReadOnlyProperty

        /// <summary>
        /// Identifies the <see cref="IsReadOnly"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyPropertyEx.Register<GridLengthEditorControl, bool>(
            nameof(IsReadOnly),
            false,
            null,
            (c, o, n) => { });

        #endregion IsReadOnlyProperty

        #region ValueChanged

        /// <summary>
        /// Occurs when <see cref="Value"/> property is changed.
        /// </summary>
        public event EventHandler ValueChanged;

        #endregion ValueChanged

        #region ctor

        /// <summary>
        /// Initializes the static members of the <see cref="GridLengthEditorControl"/> class.
        /// </summary>
        static GridLengthEditorControl()
        {
            // Makes WPF look up the default style keyed by this type, and that style's template
            // must supply the Unit and Value parts.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GridLengthEditorControl), new FrameworkPropertyMetadata(typeof(GridLengthEditorControl)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridLengthEditorControl" /> class.
        /// </summary>
        public GridLengthEditorControl()
        {
            SA3.LicenseHelper.Validate(typeof(GridLengthEditorControl), this);
        }

        #endregion ctor

        #region UI

        /// <summary>
        /// This is called when the <see cref="FrameworkElement.OnApplyTemplate" /> method is executed and after new objects
        /// are added to the visual tree. This method is only supported in WPF.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // When the template is reapplied, the old parts are unhooked first so they no longer
            // write into Value.
            if (IsUIInitialized)
            {
                FinalizeUI();
            }

            base.OnApplyTemplate();

            // Set before InitializeUI, because its call to OnValueChanged returns early while this
            // flag is false.
            IsUIInitialized = true;

            // query elements.
            _elementUnit = GetTemplateChild("Unit") as C1ComboBox;
            // Both parts must exist, since InitializeUI and FinalizeUI use them without null
            // checks.
            _elementValue = GetTemplateChild("Value") as C1NumericBox;

            InitializeUI();
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // Handlers come off before the parts are disposed and the fields cleared.
                    if (IsUIInitialized)
                    {
                        FinalizeUI();
                        IsUIInitialized = false;
                    }

                    // dispose unit from template.
                    if (_elementUnit != null)
                    {
                        _elementUnit.Dispose();
                    }
                    if (_elementValue != null)
                    {
                        _elementValue.Dispose();
                    }
                    _elementUnit = null;
                    _elementValue = null;
                }
            }

            base.Dispose(disposing);
        }

        void InitializeUI()
        {
            // Items are boxed GridUnitType values, so UpdateValueFromUI can cast SelectedItem
            // straight back.
            _elementUnit.ItemsSource = Enum.GetValues(typeof(GridUnitType));
            // The converter negates IsReadOnly, so IsReadOnly true gives IsEnabled false on the
            // combo box.
            _elementUnit.SetBinding(UIElement.IsEnabledProperty, this, nameof(IsReadOnly), BindingMode.Default, DelegateConverter.Create<object, object>(c => !(bool)c), true);
            _elementValue.SetBinding(C1NumericBox.IsReadOnlyProperty, this, nameof(IsReadOnly), BindingMode.Default, null, true);

            // The parts are filled before the handlers are attached, so this first fill does not
            // reach UpdateValueFromUI or raise ValueChanged.
            OnValueChanged();
            _elementUnit.SelectedItemChanged += OnUIUnitChanged;
            _elementValue.ValueChanged += OnUIValueChanged;
        }

        void FinalizeUI()
        {
            _elementUnit.SelectedItemChanged -= OnUIUnitChanged;
            _elementValue.ValueChanged -= OnUIValueChanged;
        }

        void OnUIValueChanged(object sender, PropertyChangedEventArgs<double> e)
        {
            UpdateValueFromUI();
        }

        void OnUIUnitChanged(object sender, PropertyChangedEventArgs<object> e)
        {
            UpdateValueFromUI();
            // Uses the Value just rebuilt, so choosing Auto disables number entry and choosing
            // another unit enables it again.
            _elementValue.IsEnabled = !Value.IsAuto;
        }

        void UpdateValueFromUI()
        {
            // OnValueChanged sets the unit before the number, so the unit's change event arrives
            // while the number is still stale. Returning here keeps that mixed GridLength out of
            // Value.
            if (_isChangingValue)
            {
                return;
            }
            try
            {
                // Tells OnValueChanged, which setting Value triggers, not to write the same value
                // back into the parts.
                _isChangingValueFromUI = true;
                this.Value = new GridLength(_elementValue.Value, (GridUnitType)_elementUnit.SelectedItem);
            }
            finally
            {
                _isChangingValueFromUI = false;
            }

            // Raised after every UI edit, even one that leaves Value equal. Setting Value from
            // code does not raise it.
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion UI

        #region object model

        /// <summary>
        /// Value of the GridLength
        /// </summary>
        public GridLength Value
        {
            get { return (GridLength)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// True while OnValueChanged is writing Value into the parts.
        /// </summary>
        private bool _isChangingValue;
        /// <summary>
        /// True while UpdateValueFromUI is writing the parts' values into Value.
        /// </summary>
        private bool _isChangingValueFromUI;

        void OnValueChanged()
        {
            // Before the template is applied there are no parts to update. InitializeUI calls this
            // again once they exist.
            if (!IsUIInitialized || _isChangingValueFromUI)
            {
                return;
            }
            try
            {
                _isChangingValue = true;
                _elementUnit.SelectedItem = Value.GridUnitType;
                _elementValue.Value = Value.Value;
                // An Auto length has its number entry disabled, while Pixel and Star keep it
                // enabled.
                _elementValue.IsEnabled = !Value.IsAuto;
            }
            finally
            {
                _isChangingValue = false;
            }
        }

        /// <summary>
        /// Whether the value is ReadOnly.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        private bool IsUIInitialized { get; set; }

        #endregion object model
    }
}
