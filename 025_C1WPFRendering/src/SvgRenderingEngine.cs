/*
 * Adapts WPF and C1 fonts, brushes, colors and bitmaps to the SVG rendering base class, turning
 * them into ARGB integers, color strings, font fields and PNG bytes. Brush setters reduce each
 * supported brush to an ARGB value, where 0 means no paint. Text is measured with one reused
 * TextBlock that UpdateFont configures from the font last passed to SetFont.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using C1.WPF.Core;

namespace C1.WPF.Rendering {
  class SvgRenderingEngine : SvgRenderingEngineBase {
    public SvgRenderingEngine(double w, double h)
      : base(w, h) { }

    private XamlFont _font;
    /// <summary>
    /// Shared by both MeasureString overloads, so each measurement overwrites the previous text and
    /// font settings.
    /// </summary>
    TextBlock _tb = new TextBlock();

    /// <summary>
    /// A C1Font is copied into a new XamlFont; any other object is cast, and an unrecognized type
    /// leaves _font null.
    /// </summary>
    public override void SetFont(object font) {
      var c1font = font as C1Font;
      if (c1font != null) {
        _font = new XamlFont() {
          FontFamily = new FontFamily(c1font.FontFamily),
          FontSize = c1font.FontSize,
          FontWeight = c1font.FontWeight,
          FontStyle = c1font.FontStyle
        };
      } else {
        _font = font as XamlFont;
      }

      // When _font is null, the base font fields keep their previous values. Otherwise a missing
      // family becomes "Segoe UI" and a size of 0 becomes 12.
      if (_font != null) {
        _fontFamily = _font.FontFamily != null ? _font.FontFamily.Source : "Segoe UI";
        _fontSize = _font.FontSize == 0 ? 12 : _font.FontSize;
      }
    }

    public override void SetFill(object brush) {
      _fillString = null;
      if (brush is int) {
        SetFill((int)brush);
      } else if (brush is SolidColorBrush) {
        SetFill(((SolidColorBrush)brush).Color.ToArgb());
      } else if (brush == null) {
        SetFill(0);
      } else if (brush is Color) {
        var c = (Color)brush;
        SetFill(c.ToArgb());
      } else {
        // Only gradients mapped relative to the bounding box become a gradient string. The fill
        // color is then set to 0, so the string carries the paint.
        var linGrad = brush as LinearGradientBrush;
        if (linGrad != null && linGrad.MappingMode == BrushMappingMode.RelativeToBoundingBox) {
          var clrs = linGrad.GradientStops.Select(s => s.Color.ToArgb()).ToArray();
          var pos = linGrad.GradientStops.Select(s => s.Offset).ToArray();
          _fillString = CreateLinearGradient(linGrad.StartPoint, linGrad.EndPoint, clrs, pos);
          SetFill(0);
        } else {
          SetFill(0);
        }
      }
    }

    /// <summary>
    /// Only integer colors are changed: the alpha is replaced, so opacity 0.5 gives (byte)127.5,
    /// which is 127. Other brush objects are returned untouched.
    /// </summary>
    public override object SetOpacity(object brush, double opacity) {
      if (brush is int) {
        var clr = (int)brush;
        var c = ColorEx.FromArgb(clr);
        return Color.FromArgb((byte)(255 * opacity), c.R, c.G, c.B).ToArgb();
      } else {
        return brush;
      }
    }

    public override void SetStroke(object brush) {
      if (brush is int) {
        SetStroke((int)brush);
      } else if (brush is SolidColorBrush) {
        var c = ((SolidColorBrush)brush).Color;
        SetStroke(c.ToArgb());
      } else if (brush == null) {
        SetStroke(0);
      } else if (brush is Color) {
        var c = (Color)brush;
        SetStroke(c.ToArgb());
      } else {
        SetStroke(0);
      }
    }

    public override Size MeasureString(string s) {

      UpdateFont(_tb);
      _tb.Text = s;
      _tb.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
      var width = _tb.DesiredSize.Width;
      var height = _tb.DesiredSize.Height;

      return new Size(width, height);
    }

    /// <summary>
    /// TextWrapping is set to Wrap on the shared TextBlock and is not reset afterwards.
    /// </summary>
    public override Size MeasureString(string s, Size layoutSize) {

      UpdateFont(_tb);
      _tb.TextWrapping = TextWrapping.Wrap;
      _tb.Text = s;
      _tb.Measure(new Size(layoutSize.Width, layoutSize.Height));
      var width = _tb.DesiredSize.Width;
      var height = _tb.DesiredSize.Height;

      return new Size(width, height);
    }

    /// <summary>
    /// Encodes the bitmap as PNG. Any source that is not a BitmapSource yields null.
    /// </summary>
    protected override byte[] GetPixels(object source) {
      byte[] bytes = null;

      var bitmap = source as BitmapSource;
      if (bitmap != null) {
        using (var ms = new System.IO.MemoryStream()) {
          var encoder = new PngBitmapEncoder();
          encoder.Frames.Add(BitmapFrame.Create(bitmap));
          encoder.Save(ms);
          // Rewinds the stream after saving; otherwise the read would start at the end.
          ms.Seek(0, System.IO.SeekOrigin.Begin);
          bytes = new byte[ms.Length];
          ms.Read(bytes, 0, bytes.Length);
        }
      }
      return bytes;
    }

    /// <summary>
    /// Only 0 maps to "none". Other colors with zero alpha still become rgba(...,0.000). Alpha 128
    /// gives 128/255, which is about 0.50196 and prints as "0.502". Invariant culture keeps the
    /// decimal point a dot.
    /// </summary>
    protected override String ArgbToHex(int argb) {
      if (argb == 0) {
        return "none";
      }
      var c = ColorEx.FromArgb(argb);
      if (c.A == 255) {
        return string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
      } else {
        return string.Format(CultureInfo.InvariantCulture, "rgba({0},{1},{2},{3:N3})", c.R, c.G, c.B, c.A / 255f);
      }
    }

    /// <summary>
    /// Returns 1 for every color because partial alpha is already written into the rgba string by
    /// ArgbToHex.
    /// </summary>
    protected override double GetOpacity(int argb) {
      return 1;
    }

    /// <summary>
    /// Clearing values, instead of assigning defaults, lets the TextBlock fall back to its
    /// inherited or default font when no font, family or size is set.
    /// </summary>
    private void UpdateFont(TextBlock tb) {
      if (_font != null) {
        if (_font.FontFamily != null) {
          tb.FontFamily = _font.FontFamily;
        } else {
          tb.ClearValue(TextBlock.FontFamilyProperty);
        }
        if (_font.FontSize != 0) {
          tb.FontSize = _font.FontSize;
        } else {
          tb.ClearValue(TextBlock.FontSizeProperty);
        }
        tb.FontStyle = _font.FontStyle;
        tb.FontWeight = _font.FontWeight;
        tb.FontStretch = _font.FontStretch;
      } else {
        tb.ClearValue(TextBlock.FontFamilyProperty);
        tb.ClearValue(TextBlock.FontSizeProperty);
        tb.ClearValue(TextBlock.FontStyleProperty);
        tb.ClearValue(TextBlock.FontWeightProperty);
        tb.ClearValue(TextBlock.FontStretchProperty);
      }
    }
  }
}
