/*
 * Lets the user edit one color through RGBA boxes, HSL boxes and a spectrum pad, keeping all of
 * them and a preview swatch in step. OnApplyTemplate looks up the template parts, and InitializeUI
 * then fills them from SelectedColor, wires their change events and sets their ranges. Every edit
 * goes through UpdatePad, which writes the other views and the preview; the _updating flag
 * swallows the change events that those writes fire back. The preview brush holds the working
 * color, and the OK button or the Enter key copies it into SelectedColor and raises ColorPicked.
 */
namespace C1.WPF.ColorPicker
{
    using System;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Input;
    using C1.WPF.Input;
    using C1.WPF.Core;
    using C1.CodeGeneration;
    using System.Windows.Controls;

    /// <summary>
    /// C1AdvancedColorPickerPart control is part of <see cref="C1AdvancedColorPicker" />
    /// and <see cref="C1RibbonAdvancedColorPicker" />. Represent a color picker that
    /// work by picking the color in a pad or by entering a RBGBA/HSL value.
    /// </summary>
    [C1Control]
    [C1TemplatePart(Name = "Preview", Type = typeof(C1CheckeredBorder))]
    [C1TemplatePart(Name = "InputRed", Type = typeof(C1NumericBox))]
    [C1TemplatePart(Name = "InputGreen", Type = typeof(C1NumericBox))]
    [C1TemplatePart(Name = "InputBlue", Type = typeof(C1NumericBox))]
    [C1TemplatePart(Name = "InputLuminance", Type = typeof(C1NumericBox))]
    [C1TemplatePart(Name = "InputHue", Type = typeof(C1NumericBox))]
    [C1TemplatePart(Name = "InputSaturation", Type = typeof(C1NumericBox))]
    [C1TemplatePart(Name = "InputAlpha", Type = typeof(C1NumericBox))]
    [C1TemplatePart(Name = "InputWeb", Type = typeof(C1HexColorBox))]
    [C1TemplatePart(Name = "Spectrum", Type = typeof(C1SpectrumColorPicker))]
    [C1TemplatePart(Name = "OkButton", Type = typeof(Button))]
    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public partial class C1AdvancedColorPickerPart : C1View
    {
        #region Properties.
        #region MouseOverBorderBrush
        [C1DependencyProperty]
        private Brush _mouseOverBorderBrush;
        #endregion

        #region MouseOverBrush
        [C1DependencyProperty]
        private Brush _mouseOverBrush;
        #endregion

        #region PressedBrush
        [C1DependencyProperty]
        private Brush _pressedBrush;
        #endregion

        #region FocusBrush
        [C1DependencyProperty]
        private Brush _focusBrush;
        #endregion

        #region InputBackground
        [C1DependencyProperty]
        private Brush _inputBackground;
        #endregion

        #region InputForeground
        [C1DependencyProperty]
        private Brush _inputForeground;

        /// <summary>
        /// Falls back to Foreground while InputForeground is null, so the input text follows the
        /// control's foreground until a separate brush is set.
        /// </summary>
        private void OnInputForegroundChanged()
        {
            ActualInputForeground = InputForeground ?? Foreground;
        }
        #endregion
        #endregion
        #region Events
        /// <summary>
        /// Raised after the OK button is clicked or Enter is pressed, once SelectedColor already
        /// holds the preview color; the EventArgs carry no data.
        /// </summary>
        public event EventHandler ColorPicked;
        #endregion
        #region private fields
        /// <summary>
        /// The brush the inputs use: InputForeground when set, otherwise Foreground. It is
        /// recomputed in both change callbacks and at template init.
        /// </summary>
        [C1DependencyProperty]
        private Brush _actualInputForeground;
        /// <summary>
        /// Reentrancy guard: true while UpdatePad writes the inputs and the spectrum, so the
        /// handlers those writes trigger return at once instead of feeding the color back in a
        /// loop.
        /// </summary>
        private bool _updating;
        #endregion

        protected override void OnForegroundChanged()
        {
            base.OnForegroundChanged();
            // Same fallback as OnInputForegroundChanged, needed here because a Foreground change
            // matters only while InputForeground is null.
            ActualInputForeground = InputForeground ?? Foreground;
        }

        #region une event handler :

        #region RGBA and Luminance fields
        /// <summary>
        /// Runs when any of the R, G, B or A boxes changes and rebuilds the color from all four
        /// current values.
        /// </summary>
        private void RgbaChanged(object sender, PropertyChangedEventArgs<double> e)
        {
            if (_updating)
            {
                return;
            }
            // Convert.ToByte rounds a double to the nearest byte (127.6 gives 128) and throws
            // outside 0..255, which is why InitializeUI bounds these boxes to that range.
            Color color = Color.FromArgb(Convert.ToByte(_elementInputAlpha.Value), Convert.ToByte(_elementInputRed.Value),
                Convert.ToByte(_elementInputGreen.Value), Convert.ToByte(_elementInputBlue.Value));
            // The RGB boxes are skipped because they are the source. HSL, the pad and the alpha
            // box are refreshed, and the alpha box is rewritten with the value it already holds.
            UpdatePad(color, false, true, true, true);
        }
        #endregion
        #region HSL fields.
        /// <summary>
        /// Runs when hue, saturation or luminance changes, turning the three boxes back into a
        /// color.
        /// </summary>
        private void HslChanged(object sender, PropertyChangedEventArgs<double> e)
        {
            if (_updating)
            {
                return;
            }
            // The boxes hold hue in degrees and saturation and luminance in percent, while
            // C1HslColor works in 0..1: hue 180 becomes 0.5 and saturation 50 becomes 0.5.
            var color = C1HslColor.ToColor(
                (float)(_elementInputHue.Value / 360d),
                (float)(_elementInputSaturation.Value / 100d),
                (float)(_elementInputLuminance.Value / 100d));
            // updateAlpha is false, so UpdatePad replaces the alpha of the converted color with
            // the alpha box value, and HSL edits never change transparency.
            UpdatePad(color, true, false, true, false);
        }
        #endregion

        #region Pad
        /// <summary>
        /// Handler for the spectrum's ColorChanged. It refreshes every box but not the pad itself,
        /// and it takes the alpha from the spectrum's color.
        /// </summary>
        private void UpdatePadFromHSLVisual(object sender, EventArgs e)
        {
            this.UpdatePad(_elementSpectrum.Color, true, true, false, true);
        }

        /// <summary>
        /// Same color as RgbaChanged builds, but it keeps the alpha box untouched and does not
        /// check _updating itself; UpdatePad's own guard still applies.
        /// </summary>
        private void UpdatePadFromRGBAInputs()
        {
            Color color = Color.FromArgb(Convert.ToByte(_elementInputAlpha.Value), Convert.ToByte(_elementInputRed.Value),
                Convert.ToByte(_elementInputGreen.Value), Convert.ToByte(_elementInputBlue.Value));
            UpdatePad(color, false, true, true, false);
        }
        #endregion
        #region ok button
        /// <summary>
        /// Commits the working color shown in the preview, not a value read from the boxes, and
        /// then notifies listeners.
        /// </summary>
        private void _elementOkButton_Click(object sender, RoutedEventArgs e)
        {
            SelectedColor = GetCurrentAdvancedColor();
            RaiseColorPicked();

        }
        #endregion
        #region UI state
        /// <summary>
        /// Becomes true in OnApplyTemplate and false in Dispose; UpdatePad does nothing while it is
        /// false, so no access is made to template parts that are missing or released.
        /// </summary>
        private bool IsUIInitialized
        {
            get;
            set;
        }
        #endregion
        #endregion
        #region Key board support :
        /// <summary>
        /// Registered with handledEventsToo, so Enter commits the color even when a focused child
        /// box has already marked KeyDown as handled.
        /// </summary>
        private void HandleKeyboard(object sender, KeyEventArgs e)
        {
            //This method only deal with keyboard handling.
            if (e.Key == Key.Enter)
            {
                SelectedColor = GetCurrentAdvancedColor();
                e.Handled = true;
                RaiseColorPicked();
            }
        }
        #endregion
        #region Event raisers.
        private void RaiseColorPicked()
        {
            this.ColorPicked?.Invoke(this, new EventArgs());
        }
        /// <summary>
        /// Assumes UpdatePad has already run, since only that sets the preview background to a
        /// SolidColorBrush; before the template is applied the cast has nothing valid to read.
        /// </summary>
        private Color GetCurrentAdvancedColor()
        {
            return ((SolidColorBrush)_elementPreview.Background).Color;
        }

        #endregion
        #region private methods
        /// <summary>
        /// Central sync step: each flag chooses which view gets the color, so the view the edit
        /// came from is not written back. The preview is updated in every call that gets past the
        /// guards.
        /// </summary>
        private void UpdatePad(Color color, bool updateRGB, bool updateHSLFields, bool updatePad, bool updateAlpha)
        {
            // SelectedColor can change before the template exists; the call is dropped here, and
            // InitializeUI later applies the current SelectedColor.
            if (!this.IsUIInitialized)
            {
                return;
            }
            if (_updating)
            {
                return;
            }
            // Set before any write, because each write below can raise ValueChanged or
            // ColorChanged and re-enter this class.
            _updating = true;
            if (!updateAlpha)
            {
                // Keeps the existing transparency. The byte cast truncates, so an alpha box value
                // of 127.6 gives 127, not 128.
                color.A = (byte)_elementInputAlpha.Value;
            }

            if (updateRGB)
            {
                _elementInputRed.Value = Convert.ToDouble(color.R);
                _elementInputGreen.Value = Convert.ToDouble(color.G);
                _elementInputBlue.Value = Convert.ToDouble(color.B);
            }
            if (updateHSLFields)
            {
                C1HslColor hsl = new C1HslColor(color);
                _elementInputHue.Value = hsl.Hue * 360;
                _elementInputSaturation.Value = hsl.Saturation * 100;
                _elementInputLuminance.Value = hsl.Luminance * 100;
            }
            if (updatePad)
            {
                _elementSpectrum.Color = color;
            }

            if (updateAlpha)
            {
                _elementInputAlpha.Value = color.A;
            }
            // The preview is the working color that GetCurrentAdvancedColor reads back when OK or
            // Enter commits it.
            _elementPreview.Background = new SolidColorBrush(color);
            _updating = false;
        }
        #endregion
        #region Dependency Properties

        #region SelectedColor
        [C1DependencyProperty]
        private Color _selectedColor = Colors.Black;

        /// <summary>
        /// Pushes an external SelectedColor into every view, including alpha.
        /// </summary>
        private void OnSelectedColorChanged()
        {
            UpdatePad(SelectedColor, true, true, true, true);
        }
        #endregion
        #region ShowAlphaChannel
        [C1DependencyProperty]
        private bool _showAlphaChannel = true;
        #endregion
        #endregion

        #region Ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="C1AdvancedColorPickerPart"/> class.
        /// </summary>
        public C1AdvancedColorPickerPart()
        {
            SA3.LicenseHelper.Validate(typeof(C1AdvancedColorPickerPart), this);
        }

        #endregion

        #region Presentation layer :

        #region Template parts.
        private C1CheckeredBorder _elementPreview;
        private C1NumericBox _elementInputRed;
        private C1NumericBox _elementInputGreen;
        private C1NumericBox _elementInputBlue;
        private C1NumericBox _elementInputLuminance;
        private C1NumericBox _elementInputHue;
        private C1NumericBox _elementInputSaturation;
        private C1NumericBox _elementInputAlpha;
        private C1HexColorBox _elementInputWeb;
        private C1SpectrumColorPicker _elementSpectrum;
        private Button _elementOkButton;
        #endregion

        #region OnApplyTemplate.
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Set first, because InitializeUI's UpdatePad call needs it true to do anything.
            IsUIInitialized = true;

            _elementPreview = this.GetTemplateChild("Preview") as C1CheckeredBorder;
            _elementInputRed = this.GetTemplateChild("InputRed") as C1NumericBox;
            _elementInputGreen = this.GetTemplateChild("InputGreen") as C1NumericBox;
            _elementInputBlue = this.GetTemplateChild("InputBlue") as C1NumericBox;
            _elementInputLuminance = this.GetTemplateChild("InputLuminance") as C1NumericBox;
            _elementInputHue = this.GetTemplateChild("InputHue") as C1NumericBox;
            _elementInputSaturation = this.GetTemplateChild("InputSaturation") as C1NumericBox;
            _elementInputAlpha = this.GetTemplateChild("InputAlpha") as C1NumericBox;
            _elementInputWeb = this.GetTemplateChild("InputWeb") as C1HexColorBox;
            _elementSpectrum = this.GetTemplateChild("Spectrum") as C1SpectrumColorPicker;
            _elementOkButton = this.GetTemplateChild("OkButton") as Button;

            // Must run after every part is looked up, because it dereferences the spectrum, the OK
            // button and all numeric boxes.
            InitializeUI();

        }
        #endregion
        /// <summary>
        /// Disposes the template parts and releases their references.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The IsDisposed check means a second Dispose call skips the release work and goes
            // straight to the base class.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        // Clearing the flag first turns any later UpdatePad call into a no-op
                        // rather than a call on a nulled part.
                        IsUIInitialized = false;
                    }

                    _elementPreview?.Dispose();
                    _elementInputRed?.Dispose();
                    _elementInputGreen?.Dispose();
                    _elementInputBlue?.Dispose();
                    _elementInputLuminance?.Dispose();
                    _elementInputHue?.Dispose();
                    _elementInputSaturation?.Dispose();
                    _elementInputAlpha?.Dispose();
                    _elementInputWeb?.Dispose();

                    // Dropping the references after disposal lets the parts be collected and keeps
                    // this control from reaching them again.
                    _elementPreview = null;
                    _elementInputRed = null;
                    _elementInputGreen = null;
                    _elementInputBlue = null;
                    _elementInputLuminance = null;
                    _elementInputHue = null;
                    _elementInputSaturation = null;
                    _elementInputAlpha = null;
                    _elementInputWeb = null;
                    _elementSpectrum = null;
                    _elementOkButton = null;
                }
            }

            base.Dispose(disposing);
        }

        #region Initialization
        /// <summary>
        /// Sets the initial state and then wires the inputs; the range settings depend on the
        /// numeric boxes the template provides.
        /// </summary>
        private void InitializeUI()
        {
            this.ActualInputForeground = InputForeground ?? Foreground;
            // Runs before the ValueChanged handlers are attached, so this first fill from
            // SelectedColor (Black by default) triggers no RgbaChanged or HslChanged.
            this.UpdatePad(SelectedColor, true, true, true, true);
            // Handles KeyDown on this control so Enter works from any input inside the template.
            this.AddHandler(KeyDownEvent, new KeyEventHandler(this.HandleKeyboard), true);
            _elementSpectrum.ColorChanged += this.UpdatePadFromHSLVisual;
            _elementOkButton.Click += this._elementOkButton_Click;
            #region Saturation inputs range validation.
            _elementInputSaturation.ValueChanged += this.HslChanged;
            // The 0..100 and 0..360 bounds match the percent and degree units that HslChanged
            // divides back to 0..1.
            _elementInputSaturation.Minimum = 0;
            _elementInputSaturation.Maximum = 100;
            _elementInputSaturation.RangeValidationMode = RangeValidationMode.ChangeValue;
            #endregion
            #region Hue inputs range validation.
            _elementInputHue.ValueChanged += this.HslChanged;
            _elementInputHue.Minimum = 0;
            _elementInputHue.Maximum = 360;
            _elementInputHue.RangeValidationMode = RangeValidationMode.ChangeValue;
            #endregion
            #region Luminance inputs range validation.
            _elementInputLuminance.ValueChanged += this.HslChanged;
            _elementInputLuminance.Minimum = 0;
            _elementInputLuminance.Maximum = 100;
            _elementInputLuminance.RangeValidationMode = RangeValidationMode.ChangeValue;
            #endregion
            #region Alpha inputs range validation.
            _elementInputAlpha.ValueChanged += this.RgbaChanged;
            _elementInputAlpha.Minimum = 0;
            _elementInputAlpha.Maximum = 255;
            _elementInputAlpha.RangeValidationMode = RangeValidationMode.ChangeValue;
            #endregion
            #region Blue inputs range validation.
            _elementInputBlue.ValueChanged += this.RgbaChanged;
            _elementInputBlue.Minimum = 0;
            _elementInputBlue.Maximum = 255;
            _elementInputBlue.RangeValidationMode = RangeValidationMode.ChangeValue;
            #endregion
            #region Green inputs range validation.
            _elementInputGreen.ValueChanged += this.RgbaChanged;
            _elementInputGreen.Minimum = 0;
            _elementInputGreen.Maximum = 255;
            _elementInputGreen.RangeValidationMode = RangeValidationMode.ChangeValue;
            #endregion
            #region Red inputs range validation.
            _elementInputRed.ValueChanged += this.RgbaChanged;
            _elementInputRed.Minimum = 0;
            _elementInputRed.Maximum = 255;
            _elementInputRed.RangeValidationMode = RangeValidationMode.ChangeValue;
            #endregion
        }
        #endregion
        #endregion
    }
}
