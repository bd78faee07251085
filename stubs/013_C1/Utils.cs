// Stand-in for the helpers of the suite's report engine (C1.Report.Utils), written from the
// engine's calls: mapping of the report's alignment and picture enums to the document's, numbers,
// flags and image sizes; the general helpers forward to C1.Document.Utils.
using System;
using System.Globalization;
using C1.Document;
using C1.Interop;

namespace C1.Report
{
    internal static class Utils
    {
        public static Point ZeroPoint => C1.Document.Utils.ZeroPoint;
        public static Size ZeroSize => C1.Document.Utils.ZeroSize;

        public static bool IsEmpty(object value) => C1.Document.Utils.IsEmpty(value);

        public static bool ReadBool(C1.Document.Serialization.XmlNodeWrapperBase node, string name, bool defaultValue) => Legacy.Utils.ReadBool(node, name, defaultValue);
        public static bool? ReadNullableBool(C1.Document.Serialization.XmlNodeWrapperBase node, string name, bool? defaultValue) => Legacy.Utils.ReadNullableBool(node, name, defaultValue);
        public static object ReadTag(C1.Document.Serialization.XmlNodeWrapperBase node, string name, object defaultValue) => Legacy.Utils.ReadTag(node, name, defaultValue);
        public static void ReadFont(FontHolder font, C1.Document.Serialization.XmlNodeWrapperBase node, string name) => Legacy.Utils.ReadFont(font, node, name);

        /// <summary>
        /// A string without its enclosing quotes (single or double).
        /// </summary>
        public static string Unquote(string s)
        {
            if (s != null && s.Length >= 2 && (s[0] == '"' || s[0] == '\'') && s[s.Length - 1] == s[0])
                return s.Substring(1, s.Length - 2);
            return s;
        }
        public static bool IsNumber(object value) => C1.Document.Utils.IsNumber(value);
        public static double AsNumber(object value) => C1.Document.Utils.AsNumber(value);
        public static bool GetFlag(int flags, int flag) => C1.Document.Utils.GetFlag(flags, flag);
        public static void SetFlag(ref int flags, int flag, bool value) => C1.Document.Utils.SetFlag(ref flags, flag, value);

        /// <summary>
        /// Casts a value to a number: numbers, bools, dates and numeric strings (in
        /// <paramref name="culture"/>); null gives 0 when <paramref name="nullAsZero"/> is set.
        /// </summary>
        public static bool TryCastNumber(object value, CultureInfo culture, bool nullAsZero, out double number)
        {
            if (C1.Document.Utils.IsNull(value))
            {
                number = 0;
                return nullAsZero;
            }
            if (value is bool b)
            {
                number = b ? 1 : 0;
                return true;
            }
            return C1.Document.Utils.TryObjectAsDouble(value, culture ?? CultureInfo.CurrentCulture, out number);
        }

        /// <summary>
        /// The document alignment of a field alignment; General puts numbers right and the rest left.
        /// </summary>
        public static void FieldAlignEnumToDocAlign(FieldAlignEnum align, object value, out AlignHorzEnum horz, out AlignVertEnum vert)
        {
            switch (align)
            {
                case FieldAlignEnum.LeftTop: horz = AlignHorzEnum.Left; vert = AlignVertEnum.Top; break;
                case FieldAlignEnum.CenterTop: horz = AlignHorzEnum.Center; vert = AlignVertEnum.Top; break;
                case FieldAlignEnum.RightTop: horz = AlignHorzEnum.Right; vert = AlignVertEnum.Top; break;
                case FieldAlignEnum.LeftMiddle: horz = AlignHorzEnum.Left; vert = AlignVertEnum.Center; break;
                case FieldAlignEnum.CenterMiddle: horz = AlignHorzEnum.Center; vert = AlignVertEnum.Center; break;
                case FieldAlignEnum.RightMiddle: horz = AlignHorzEnum.Right; vert = AlignVertEnum.Center; break;
                case FieldAlignEnum.LeftBottom: horz = AlignHorzEnum.Left; vert = AlignVertEnum.Bottom; break;
                case FieldAlignEnum.CenterBottom: horz = AlignHorzEnum.Center; vert = AlignVertEnum.Bottom; break;
                case FieldAlignEnum.RightBottom: horz = AlignHorzEnum.Right; vert = AlignVertEnum.Bottom; break;
                default:
                    horz = IsNumber(value) || value is DateTime ? AlignHorzEnum.Right : AlignHorzEnum.Left;
                    vert = AlignVertEnum.Top;
                    break;
            }
        }

        /// <summary>
        /// The barcode library's symbology of <paramref name="kind"/> (by name; None where it has
        /// none).
        /// </summary>
        public static GrapeCity.Documents.Barcode.CodeType BarCodeEnumToCodeType(BarCodeEnum kind)
            => Enum.TryParse(kind.ToString(), out GrapeCity.Documents.Barcode.CodeType t) ? t : GrapeCity.Documents.Barcode.CodeType.None;

        /// <summary>
        /// Whether two doubles are equal; NaN equals NaN.
        /// </summary>
        public static bool AreDoublesSame(double a, double b) => a.Equals(b);

        public static void PictureAlignToDocAlign(PictureAlignEnum align, out ImageAlignHorzEnum horz, out ImageAlignVertEnum vert)
        {
            int i = (int)align;
            horz = (i % 3) == 0 ? ImageAlignHorzEnum.Left : (i % 3) == 1 ? ImageAlignHorzEnum.Center : ImageAlignHorzEnum.Right;
            vert = (i / 3) == 0 ? ImageAlignVertEnum.Top : (i / 3) == 1 ? ImageAlignVertEnum.Center : ImageAlignVertEnum.Bottom;
        }

        public static void PictureAlignToDocAlign(PictureAlignEnum align, out AlignHorzEnum horz, out AlignVertEnum vert)
        {
            int i = (int)align;
            horz = (i % 3) == 0 ? AlignHorzEnum.Left : (i % 3) == 1 ? AlignHorzEnum.Center : AlignHorzEnum.Right;
            vert = (i / 3) == 0 ? AlignVertEnum.Top : (i / 3) == 1 ? AlignVertEnum.Center : AlignVertEnum.Bottom;
        }

        /// <summary>
        /// How a picture is placed: Clip keeps its size, Stretch fills the area, Scale fills it
        /// keeping the aspect ratio, Tile repeats it.
        /// </summary>
        public static ImageAlign PicturePropsToImageAlign(PictureScaleEnum scale, PictureAlignEnum align)
        {
            int i = (int)align;
            var h = (i % 3) == 0 ? ImageAlignHorzEnum.Left : (i % 3) == 1 ? ImageAlignHorzEnum.Center : ImageAlignHorzEnum.Right;
            var v = (i / 3) == 0 ? ImageAlignVertEnum.Top : (i / 3) == 1 ? ImageAlignVertEnum.Center : ImageAlignVertEnum.Bottom;
            switch (scale)
            {
                case PictureScaleEnum.Stretch:
                    return new ImageAlign(h, v, true, true, false, false, false);
                case PictureScaleEnum.Scale:
                    return new ImageAlign(h, v, true, true, true, false, false);
                case PictureScaleEnum.Tile:
                    return new ImageAlign(h, v, false, false, true, true, true);
                default:
                    return new ImageAlign(h, v, false, false, true, false, false);
            }
        }

        /// <summary>
        /// The size of an image in twips (its pixels at its resolution).
        /// </summary>
        public static Size GetImageSize(GrapeCity.Documents.Drawing.IImage image)
        {
            if (image == null)
                return ZeroSize;
            return new Size(image.Width * 1440d / (image.HorizontalResolution > 0 ? image.HorizontalResolution : 96),
                image.Height * 1440d / (image.VerticalResolution > 0 ? image.VerticalResolution : 96));
        }

        /// <summary>
        /// An image embedded in this assembly; none is embedded here.
        /// </summary>
        public static GrapeCity.Documents.Drawing.IImage GetImageEmbeddedResource(string resourceName)
        {
            var s = typeof(Utils).Assembly.GetManifestResourceStream(resourceName);
            return s == null ? null : GrapeCity.Documents.Drawing.Image.FromStream(s);
        }
    }
}

namespace C1.Report
{
    /// <summary>
    /// Line settings from the report's border style (the older format's borders).
    /// </summary>
    internal static class LineExtensions
    {
        public static void SetProperties(this C1.Document.Line line, BorderStyleEnum style, double width, System.Drawing.Color color)
        {
            line.Style = style == BorderStyleEnum.None ? C1.Document.DashStyle.None : C1.Document.DashStyle.Solid;
            line.Width = width;
            line.Color = color;
        }
    }
}
