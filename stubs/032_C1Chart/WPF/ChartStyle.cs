// Stand-in for C1.WPF.Chart's ChartStyle: the WPF form of a chart element's style (brushes,
// thickness, dash pattern, font), made from and turned into the core's _Style for the renderers.
using System.Windows;
using System.Windows.Media;
using C1.Chart;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Holds a chart element's brushes, stroke thickness, dash pattern and font as dependency
    /// properties. The second constructor builds them from a core _Style, and ToStyle turns them
    /// back into one. Unset thicknesses and font sizes stay NaN. ToStyle makes a font only when a
    /// family or size is set, and it fills in the other from the system message font.
    /// </summary>
    public class ChartStyle : DependencyObject
    {
        public static readonly DependencyProperty FillProperty =
            DependencyProperty.Register("Fill", typeof(Brush), typeof(ChartStyle), new PropertyMetadata(null));

        public static readonly DependencyProperty StrokeProperty =
            DependencyProperty.Register("Stroke", typeof(Brush), typeof(ChartStyle), new PropertyMetadata(null));

        public static readonly DependencyProperty StrokeThicknessProperty =
            DependencyProperty.Register("StrokeThickness", typeof(double), typeof(ChartStyle), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty StrokeDashArrayProperty =
            DependencyProperty.Register("StrokeDashArray", typeof(DoubleCollection), typeof(ChartStyle), new PropertyMetadata(null));

        public static readonly DependencyProperty FontFamilyProperty =
            DependencyProperty.Register("FontFamily", typeof(FontFamily), typeof(ChartStyle), new PropertyMetadata(null));

        public static readonly DependencyProperty FontSizeProperty =
            DependencyProperty.Register("FontSize", typeof(double), typeof(ChartStyle), new PropertyMetadata(double.NaN));

        public ChartStyle()
        {
        }

        /// <summary>
        /// A style with the members of a core style (brushes or ARGB colors, a XAML font).
        /// </summary>
        public ChartStyle(_Style style)
        {
            Fill = ToBrush(style.Fill);
            Stroke = ToBrush(style.Stroke);
            StrokeThickness = style.StrokeThickness;
            if (style.StrokePattern != null)
            {
                StrokeDashArray = new DoubleCollection(style.StrokePattern);
            }
            var font = style.Font as C1.WPF.Rendering.XamlFont;
            if (font != null)
            {
                FontFamily = font.FontFamily;
                FontSize = font.FontSize;
            }
        }

        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        /// <summary>
        /// NaN when not set.
        /// </summary>
        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        public DoubleCollection StrokeDashArray
        {
            get { return (DoubleCollection)GetValue(StrokeDashArrayProperty); }
            set { SetValue(StrokeDashArrayProperty, value); }
        }

        public FontFamily FontFamily
        {
            get { return (FontFamily)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }

        /// <summary>
        /// NaN when not set.
        /// </summary>
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        /// <summary>
        /// The core style of these settings; what is not set stays unset.
        /// </summary>
        public _Style ToStyle()
        {
            var style = new _Style
            {
                Fill = Fill,
                Stroke = Stroke,
                StrokeThickness = StrokeThickness,
            };
            if (StrokeDashArray != null)
            {
                var pattern = new double[StrokeDashArray.Count];
                StrokeDashArray.CopyTo(pattern, 0);
                style.StrokePattern = pattern;
            }
            if (FontFamily != null || !double.IsNaN(FontSize))
            {
                var font = new XamlFont { FontFamily = FontFamily ?? SystemFonts.MessageFontFamily };
                font.FontSize = double.IsNaN(FontSize) ? SystemFonts.MessageFontSize : FontSize;
                style.Font = font;
            }
            return style;
        }

        static Brush ToBrush(object value)
        {
            if (value is int argb)
            {
                return new SolidColorBrush(C1.WPF.Core.ColorEx.FromArgb(argb));
            }
            if (value is Color color)
            {
                return new SolidColorBrush(color);
            }
            return value as Brush;
        }
    }
}
