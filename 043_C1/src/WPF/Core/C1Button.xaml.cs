/*
 * Defines C1Button as a Button with extra brush, corner and border properties and touch handling.
 * The dependency properties are registered with empty change callbacks, so no code here reacts
 * when they change. A button whose IsDefault is true switches to an accent style that is looked up
 * by a shared resource key. The style is tracked as a dynamic resource reference rather than
 * copied.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SA3;

namespace C1.WPF.Core
{
    [C1.CodeGeneration.C1Control(GenerateTheme = true)]
    [System.ComponentModel.LicenseProvider(typeof(SA3LicenseProvider))]
    public partial class C1Button : Button, IDependencyObject, IDisposable
    {
        private C1TapHelper tapHelper;

        #region Dependency Properties

        [C1.CodeGeneration.C1DependencyProperty]
        private Brush _mouseOverBrush;
        /// <summary>
        /// The change callback is empty, so setting the property only stores the value.
        /// </summary>
        public static readonly DependencyProperty MouseOverBrushProperty = DependencyPropertyEx.Register<C1Button, Brush>(nameof(MouseOverBrush), null, null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty]
        private Brush _pressedBrush;
        public static readonly DependencyProperty PressedBrushProperty = DependencyPropertyEx.Register<C1Button, Brush>(nameof(PressedBrush), null, null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty]
        private Brush _focusBrush;
        public static readonly DependencyProperty FocusBrushProperty = DependencyPropertyEx.Register<C1Button, Brush>(nameof(FocusBrush), null, null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty(ValidationCallback = "OnValidateCornerRadius")]
        private CornerRadius _cornerRadius;
        /// <summary>
        /// C1View.OnValidateCornerRadius rejects invalid radii before they are stored, and the
        /// default is a zero radius.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyPropertyEx.Register<C1Button, CornerRadius>(nameof(CornerRadius), new CornerRadius(), null, (c, o, n) => { }, C1View.OnValidateCornerRadius);

        [C1.CodeGeneration.C1DependencyProperty]
        private BorderAlignment _borderAlignment;
        public static readonly DependencyProperty BorderAlignmentProperty = DependencyPropertyEx.Register<C1Button, BorderAlignment>(nameof(BorderAlignment), BorderAlignment.Inner, null, (c, o, n) => { });

        #endregion Dependency Properties

        public Style AccentStyle
        {
            // The style is resolved through the element's resource chain first. If nothing is
            // found, a new ResourceDictionary is loaded from the assembly's C1Button theme on
            // every get, and the style is read from it.
            get => TryFindResource(AccentStyleKey) as Style
                ?? new ResourceDictionary { Source = new Uri(@"pack://application:,,,/C1.WPF.Core;component/themes/C1Button.xaml") }[AccentStyleKey] as Style;
        }
        public static ComponentResourceKey AccentStyleKey
        {
            // Each get builds a new key, but ComponentResourceKey compares by type and id, so all
            // instances match the same resource.
            get => new ComponentResourceKey(typeof(C1Button), "AccentStyle");
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // The match is by property name, and base.OnPropertyChanged still runs after the style
            // update.
            if (e.Property.Name == nameof(IsDefault))
            {
                UpdateIsDefaultStyle();
            }
            base.OnPropertyChanged(e);
        }

        private void UpdateIsDefaultStyle()
        {
            // Only the true case acts, and nothing here removes the style reference once it is
            // set.
            if (IsDefault)
            {
                // A resource reference, unlike a one-time lookup, makes Style follow later changes
                // to the AccentStyle resource.
                this.SetResourceReference(StyleProperty, AccentStyleKey);
            }
        }

        protected override void OnTouchDown(TouchEventArgs e)
        {
            // Handled is set before the base call, so the base logic still runs but ancestors do
            // not receive TouchDown as unhandled.
            e.Handled = true;
            base.OnTouchDown(e);
        }
    }
}
