// Stand-in for C1.WPF.ColorPicker's colour editors that no file of the part holds, with the
// members that its callers use: C1ColorEditor (the gradient brush editor's colour of the selected
// stop), C1SpectrumColorPicker (the advanced picker's spectrum), C1HexColorBox (its web-colour
// input, showing a colour as its hex text), C1CheckeredBorder (its preview, drawn over a checkered background), and C1BrushEditor and
// C1BrushPicker (the property grid's brush editor; the application's property-grid helper looks
// into their templates). No template for them can be had here.
using System;
using System.Windows;
using System.Windows.Media;
using C1.WPF.Core;
using C1.WPF.Input;

namespace C1.WPF.ColorPicker
{
    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1ColorEditor : C1View
    {
        public static readonly DependencyProperty ColorProperty = DependencyPropertyEx.Register<C1ColorEditor, Color>(
            nameof(Color), Colors.Black, null,
            (c, o, n) => c.ColorChanged?.Invoke(c, new PropertyChangedEventArgs<Color> { OldValue = o, NewValue = n }), null, true);

        public C1ColorEditor()
        {
            SA3.LicenseHelper.Validate(typeof(C1ColorEditor), this);
        }

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public event EventHandler<PropertyChangedEventArgs<Color>> ColorChanged;
    }

    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1SpectrumColorPicker : C1View
    {
        public static readonly DependencyProperty ColorProperty = DependencyPropertyEx.Register<C1SpectrumColorPicker, Color>(
            nameof(Color), Colors.Black, null,
            (c, o, n) => c.ColorChanged?.Invoke(c, new PropertyChangedEventArgs<Color> { OldValue = o, NewValue = n }), null, true);

        public C1SpectrumColorPicker()
        {
            SA3.LicenseHelper.Validate(typeof(C1SpectrumColorPicker), this);
        }

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public event EventHandler<PropertyChangedEventArgs<Color>> ColorChanged;
    }

    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1HexColorBox : C1TextBox
    {
        public C1HexColorBox()
        {
            SA3.LicenseHelper.Validate(typeof(C1HexColorBox), this);
        }

        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register(
            nameof(Color), typeof(Color), typeof(C1HexColorBox),
            new PropertyMetadata(Colors.Transparent, (d, e) => ((C1HexColorBox)d).ShowColor()));

        /// <summary>The colour shown as its hex text (#AARRGGBB).</summary>
        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        /// <summary>Whether the hex text starts with '#'.</summary>
        public bool ShowSharpPrefix { get; set; } = true;

        private void ShowColor() => Text = (ShowSharpPrefix ? "#" : "") + Color.ToString().TrimStart('#');
    }

    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1CheckeredBorder : C1Border
    {
        public C1CheckeredBorder()
        {
            SA3.LicenseHelper.Validate(typeof(C1CheckeredBorder), this);
        }
    }

    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1BrushEditor : C1View
    {
        public C1BrushEditor()
        {
            SA3.LicenseHelper.Validate(typeof(C1BrushEditor), this);
        }
    }

    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1BrushPicker : C1View
    {
        public static readonly DependencyProperty SelectedBrushProperty = DependencyPropertyEx.Register<C1BrushPicker, Brush>(
            nameof(SelectedBrush), null, null,
            (c, o, n) => c.SelectedBrushChanged?.Invoke(c, new PropertyChangedEventArgs<Brush> { OldValue = o, NewValue = n }), null, true);

        public C1BrushPicker()
        {
            SA3.LicenseHelper.Validate(typeof(C1BrushPicker), this);
        }

        public Brush SelectedBrush
        {
            get { return (Brush)GetValue(SelectedBrushProperty); }
            set { SetValue(SelectedBrushProperty, value); }
        }

        public event EventHandler<PropertyChangedEventArgs<Brush>> SelectedBrushChanged;
    }
}
