/*
 * Lets the user pick the saturation and luminance of an HSL color by moving an indicator over a
 * canvas taken from the control's template, while the hue stays as it was. Taps, drags and arrow
 * keys all go through SetLumSatFromPoint, which clamps the point, moves the indicator and writes a
 * new Color. Setting Color from outside runs OnColorChanged, which calls Update to place the
 * indicator from the color and then raises ColorChanged. Template parts are fetched in
 * OnApplyTemplate, and InitializeUI wires the input handlers there, so the pad does not respond to
 * input until its template has been applied.
 */
using C1.CodeGeneration;
using C1.WPF.Core;
using SA3;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Automation.Peers;
using System.Windows.Input;
using System.ComponentModel;

namespace C1.WPF.ColorPicker
{
    /// <summary>Represents a Hue / Saturation spectrum control.</summary>
    [C1Control]
    [C1TemplatePart(Name = "PadCanvas", Type = typeof(Canvas))]
    [C1TemplatePart(Name = "Indicator", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PadCanvas", Type = typeof(Canvas))]
    [TemplatePart(Name = "Indicator", Type = typeof(FrameworkElement))]
    [LicenseProvider(typeof(SA3LicenseProvider))]
    public class C1SpectrumPad : Control, IDisposable
    {
        #region Fields

        /// <summary>
        /// True only while SetLumSatFromPoint assigns Color, so that Update leaves the indicator
        /// where the user put it.
        /// </summary>
        private bool _updatingColor;
        /// <summary>
        /// Template parts: null until OnApplyTemplate finds them, and null again after
        /// Dispose(true). Update does nothing while either one is null.
        /// </summary>
        private Canvas _elementPadCanvas;
        private FrameworkElement _elementIndicator;
        public static readonly DependencyProperty ColorProperty;

        [C1DependencyProperty(OnChangedNeedsValues = true)]
        private C1HslColor _color = new C1HslColor(0, 0, 0, 0);

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the value of the <see cref="Color"/> property is changed.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<C1HslColor>> ColorChanged;

        #endregion

        #region Ojbect Model

        /// <summary>
        /// Places the indicator from Color. Saturation sets x as a fraction of the width, and
        /// brightness sets y measured up from the bottom. For saturation 0.5 and luminance 0.375 on
        /// a 200 by 100 canvas, brightness is 0.375 / 0.75 = 0.5, giving left 100 and top 100 - 50
        /// = 50.
        /// </summary>
        private void Update()
        {
            if (!_updatingColor && _elementPadCanvas != null && _elementIndicator != null)
            {
                C1HslColor color = Color;
                double left = (double)color.Saturation * _elementPadCanvas.ActualWidth;
                float brightness = GetBrightness(color.Saturation, color.Luminance);
                double top = _elementPadCanvas.ActualHeight - (_elementPadCanvas.ActualHeight * (double)brightness);
                Canvas.SetLeft(_elementIndicator, left);
                Canvas.SetTop(_elementIndicator, top);
            }
        }

        /// <summary>
        /// Takes a point in canvas coordinates. Both template parts are used here without null
        /// checks, so this may only run after InitializeUI.
        /// </summary>
        private void SetLumSatFromPoint(System.Windows.Point newPoint)
        {
            // Clamping to [0, ActualWidth] and [0, ActualHeight] keeps saturation and brightness
            // between 0 and 1 even when a drag leaves the pad.
            newPoint.X = newPoint.X < 0 ? 0 :
                newPoint.X > _elementPadCanvas.ActualWidth ? _elementPadCanvas.ActualWidth : newPoint.X;
            newPoint.Y = newPoint.Y < 0 ? 0 :
                newPoint.Y > _elementPadCanvas.ActualHeight ? _elementPadCanvas.ActualHeight : newPoint.Y;

            Canvas.SetLeft(_elementIndicator, newPoint.X);
            Canvas.SetTop(_elementIndicator, newPoint.Y);

            C1HslColor color = Color;

            // This is the inverse of Update. On a 200 by 100 canvas, the point (100, 50) gives
            // saturation 0.5 and brightness 0.5, so luminance is 0.5 * 0.75 = 0.375. The hue is
            // copied from the current color.
            float saturation = (float)(newPoint.X / _elementPadCanvas.ActualWidth);
            float brightness = (float)((_elementPadCanvas.ActualHeight - newPoint.Y) / _elementPadCanvas.ActualHeight);
            float luminance = GetLuminance(brightness, saturation);

            // Without the flag, the change callback would run Update and place the indicator again
            // from the computed color instead of at the clamped point.
            _updatingColor = true;
            Color = new C1HslColor(color.Hue, saturation, luminance);
            _updatingColor = false;
        }

        /// <summary>
        /// Both conversions scale by 1 - saturation / 2. That factor is 1 at saturation 0 and 0.5
        /// at saturation 1, and GetLuminance multiplies by it where GetBrightness divides.
        /// </summary>
        private float GetBrightness(float saturation, float luminance)
        {
            return (luminance / (1f - saturation * 0.5f));
        }

        private float GetLuminance(float brightness, float saturation)
        {
            return brightness * (1f - saturation * 0.5f);
        }

        /// <summary>
        /// Set to true in OnApplyTemplate and back to false in Dispose(true).
        /// </summary>
        private bool IsUIInitialized { get; set; }

        #endregion

        #region Initialization/Destruction

        static C1SpectrumPad()
        {
            // Registers Color with default C1HslColor(0, 0, 0, 0) and routes every change to the
            // owning instance's OnColorChanged with the old and new values.
            ColorProperty = DependencyPropertyEx.Register<C1SpectrumPad, C1HslColor>("Color",
                new C1HslColor(0, 0, 0, 0), null,
                (c, o, n) => c.OnColorChanged(o, n));
            // Makes WPF look up the default style under this type's key, and that style supplies
            // the template holding PadCanvas and Indicator.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1SpectrumPad), new FrameworkPropertyMetadata(typeof(C1SpectrumPad)));
        }

        public C1SpectrumPad()
        {
            LicenseHelper.Validate(typeof(C1SpectrumPad), this);
        }

        ~C1SpectrumPad()
        {
            // Finalizer path: passing false only marks the control disposed and leaves the part
            // references alone.
            Dispose(false);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.IsUIInitialized = true;
            // GetTemplateChild with "as" yields null when a part is missing or has another type.
            // InitializeUI dereferences both parts without checks, so a template must provide
            // them.
            _elementPadCanvas = GetTemplateChild("PadCanvas") as Canvas;
            _elementIndicator = GetTemplateChild("Indicator") as FrameworkElement;

            this.InitializeUI();
        }

        #endregion

        #region IDisposable Members

        ///<summary>Gets a value indicating whether this control is disposed.</summary>
        public bool IsDisposed { get; private set; }

        /// <summary>Dispose of the resources (other than memory) used by the Control </summary>
        public void Dispose()
        {
            Dispose(true);
            // An explicit dispose has already done the finalizer's work, so the finalizer is
            // skipped.
            GC.SuppressFinalize(this);
        }

        /// <summary>Dispose of the resources (other than memory) used by the Control </summary>
        /// <param name="disposing">true if called from an explicit call to <see cref="Dispose()"/> method, in which managed resources should be disposed; false if called from the finalizer.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Once IsDisposed is true, further calls do nothing.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }
                    // Clearing the part references makes Update a no-op from here on.
                    _elementPadCanvas = null;
                    _elementIndicator = null;
                }
                IsDisposed = true;
            }
        }

        #endregion

        #region UI Initialization

        private void InitializeUI()
        {
            // Unlike a null background, a transparent brush lets the canvas receive pointer input
            // over its whole area.
            _elementPadCanvas.Background = new SolidColorBrush(Colors.Transparent);
            _elementPadCanvas.Cursor = Cursors.Hand;

            // fit padding to containing element
            // (won't cause recursion, since bounds have absolute values)
            _elementPadCanvas.SizeChanged += (s, e) =>
            {
                // Clips drawing, the indicator included, to the new size. The indicator is then
                // placed again because its position scales with the canvas size.
                _elementPadCanvas.Clip = new RectangleGeometry()
                {
                    Rect = new Rect(0, 0, e.NewSize.Width, e.NewSize.Height)
                };
                Update();
            };

            // use C1DragHelper to keep tracking touch and support touch device.
            C1TapHelper tapHelper = new C1TapHelper(_elementPadCanvas, false, false, true);
            // Drag positions are read relative to the control, not the canvas. Each delta
            // recomputes the color, and Focus() lets later arrow keys reach the KeyDown handler.
            C1DragHelper dragHelper = new C1DragHelper(_elementPadCanvas, C1DragHelperMode.TranslateXY, null, true, false, false, false, false);
            dragHelper.DragDelta += (s, e) =>
            {
                SetLumSatFromPoint(e.GetPosition(this));
                Focus();
            };
            tapHelper.Tapped += (s, e) =>
            {
                // Tap positions are read in canvas coordinates, the same space SetLumSatFromPoint
                // clamps against.
                SetLumSatFromPoint(e.GetPosition(_elementPadCanvas));
                Focus();
            };

            // support keyboard
            KeyDown += (s, e) =>
            {
                // Arrow keys move the indicator one pixel from where it is now, clamped to the
                // canvas bounds. Any other key is left unhandled for normal focus navigation.
                double left = Canvas.GetLeft(_elementIndicator);
                double top = Canvas.GetTop(_elementIndicator);

                // Example: with the indicator at (199.5, 10) on a 200-wide canvas, Right gives
                // Math.Min(200.5, 200) = 200, so the indicator stays on the edge.
                switch (e.Key)
                {
                    case Key.Right:
                        left = Math.Min(left + 1, _elementPadCanvas.ActualWidth);
                        break;
                    case Key.Left:
                        left = Math.Max(left - 1, 0);
                        break;
                    case Key.Down:
                        top = Math.Min(top + 1, _elementPadCanvas.ActualHeight);
                        break;
                    case Key.Up:
                        top = Math.Max(top - 1, 0);
                        break;
                    default:
                        return;
                }
                SetLumSatFromPoint(new System.Windows.Point(left, top));
                // The event is marked handled only for arrow keys, so those keys do not also move
                // focus.
                e.Handled = true;
            };

            Update();

            // Keeps the indicator from taking hits, so pointer input over it goes to what lies
            // beneath.
            _elementIndicator.IsHitTestVisible = false;

            Update();
        }

        #endregion

        #region Dependency properties.

        /// <summary>
        /// Gets or sets the current <see cref="C1HslColor"/> of the <see cref="C1ColorPicker"/>.
        /// </summary>
        public C1HslColor Color
        {
            get { return (C1HslColor)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }
        private void OnColorChanged(C1HslColor oldValue, C1HslColor newValue)
        {
            // Update runs before handlers are called, so they see the indicator already moved.
            // When the change came from SetLumSatFromPoint, Update skips because the indicator was
            // already placed directly.
            Update();

            // Copying the delegate first means a handler removed between the null check and the
            // call cannot lead to a call on null.
            var evt = ColorChanged;
            if (evt != null) evt(this, new PropertyChangedEventArgs<C1HslColor>() { OldValue = oldValue, NewValue = newValue });
        }

        #endregion
    }
}
