// Stand-in for the generated part of C1.WPF.ColorPicker's C1AdvancedColorPickerPart (the code that
// the suite's generator makes from its [C1DependencyProperty] fields is missing): the dependency
// properties that the class reads and writes, with the change hooks it declares.
using System.Windows;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.ColorPicker
{
    public partial class C1AdvancedColorPickerPart
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyPropertyEx.Register<C1AdvancedColorPickerPart, Color>(
            nameof(SelectedColor), Colors.Black, null, (c, o, n) => c.OnSelectedColorChanged(), null, true);

        public static readonly DependencyProperty InputForegroundProperty = DependencyPropertyEx.Register<C1AdvancedColorPickerPart, Brush>(
            nameof(InputForeground), null, null, (c, o, n) => c.OnInputForegroundChanged());

        public static readonly DependencyProperty ActualInputForegroundProperty = DependencyPropertyEx.Register<C1AdvancedColorPickerPart, Brush>(
            nameof(ActualInputForeground), null);

        /// <summary>
        /// Gets or sets the colour that the picker commits (OK or Enter).
        /// </summary>
        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the foreground of the inputs; null takes the control's Foreground.
        /// </summary>
        public Brush InputForeground
        {
            get { return (Brush)GetValue(InputForegroundProperty); }
            set { SetValue(InputForegroundProperty, value); }
        }

        /// <summary>
        /// Gets the foreground that the inputs use.
        /// </summary>
        public Brush ActualInputForeground
        {
            get { return (Brush)GetValue(ActualInputForegroundProperty); }
            private set { SetValue(ActualInputForegroundProperty, value); }
        }
    }
}
