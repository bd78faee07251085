// Stand-in for the value helpers of the suite's document engine (C1.Document.Utils), written from
// the report engine's calls: null/number/enum tests, comparison, formatting with report formats,
// flags, geometry constants and image loading.
using System;
using System.Globalization;
using System.IO;
using C1.Interop;

namespace C1.Document
{
    public static class Utils
    {
        /// <summary>
        /// The licence key handed to the GcWord library; none can be had here.
        /// </summary>
        public static string Licensing => null;

        /// <summary>
        /// The licence key handed to the GcPdf library; none can be had here.
        /// </summary>
        public static string GcBundleKey => null;

        /// <summary>
        /// Device pixels at <paramref name="dpi"/> to twips.
        /// </summary>
        public static double ToTwips(double value, double dpi) => value * 1440d / dpi;

        /// <summary>
        /// The screen's resolution over 96 dpi, horizontally and vertically.
        /// </summary>
        public static void GetSystemResolutionScaleFactors(out float factorX, out float factorY)
        {
            GetScreenLogicalDpi(out var dpiX, out var dpiY);
            factorX = dpiX / 96f;
            factorY = dpiY / 96f;
        }

        public static (float, float) GetSystemResolutionScaleFactors()
        {
            GetSystemResolutionScaleFactors(out var factorX, out var factorY);
            return (factorX, factorY);
        }

        /// <summary>
        /// The screen's logical resolution, in dpi.
        /// </summary>
        public static void GetScreenLogicalDpi(out float dpiX, out float dpiY)
        {
            var dc = GetDC(IntPtr.Zero);
            dpiX = GetDeviceCaps(dc, LOGPIXELSX);
            dpiY = GetDeviceCaps(dc, LOGPIXELSY);
            ReleaseDC(IntPtr.Zero, dc);
        }

        /// <summary>
        /// Whether Windows is 8.0 (NT 6.2) or newer.
        /// </summary>
        public static bool IsWindows8_0OrHigher() => OperatingSystem.IsWindowsVersionAtLeast(6, 2);

        /// <summary>
        /// Whether Windows is 8.1 (NT 6.3) or newer.
        /// </summary>
        public static bool IsWindows8_1OrHigher() => OperatingSystem.IsWindowsVersionAtLeast(6, 3);

        /// <summary>
        /// Whether DirectX (Direct2D and DirectWrite) can be used: Windows 7 (NT 6.1) or newer.
        /// </summary>
        public static bool IsDXAvailable() => OperatingSystem.IsWindowsVersionAtLeast(6, 1);

        /// <summary>
        /// The EMF bits of <paramref name="metafile"/>, or null when it holds none.
        /// </summary>
        public static byte[] GetMetafileData(System.Drawing.Imaging.Metafile metafile)
        {
            var hemf = metafile.GetHenhmetafile();
            try
            {
                var size = GetEnhMetaFileBits(hemf, 0, null);
                if (size == 0)
                    return null;
                var data = new byte[size];
                GetEnhMetaFileBits(hemf, size, data);
                return data;
            }
            finally
            {
                DeleteEnhMetaFile(hemf);
            }
        }

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        static extern uint GetEnhMetaFileBits(IntPtr hemf, uint size, byte[] data);

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        static extern bool DeleteEnhMetaFile(IntPtr hemf);

        const int LOGPIXELSX = 88;
        const int LOGPIXELSY = 90;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern IntPtr GetDC(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int index);

        public static readonly Point ZeroPoint = new Point();
        public static readonly Size ZeroSize = new Size();
        public static readonly Rect ZeroRect = new Rect();

        /// <summary>
        /// Whether two paper sizes in hundredths of an inch match, within 1 for rounding.
        /// </summary>
        public static bool SamePaperSizes(Size a, Size b) => Math.Abs(a.Width - b.Width) <= 1 && Math.Abs(a.Height - b.Height) <= 1;

        public static bool IsNull(object value) => value == null || value is DBNull;

        public static bool IsEmpty(object value) => IsNull(value) || value is string s && s.Length == 0;

        public static bool IsEnum(Type type) => type != null && (Nullable.GetUnderlyingType(type) ?? type).IsEnum;

        public static bool IsNumber(object value)
        {
            switch (value)
            {
                case byte _:
                case sbyte _:
                case short _:
                case ushort _:
                case int _:
                case uint _:
                case long _:
                case ulong _:
                case float _:
                case double _:
                case decimal _:
                    return true;
                default:
                    return false;
            }
        }

        public static bool TryAsNumber(object value, out double number)
        {
            if (IsNumber(value))
            {
                number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                return true;
            }
            number = 0;
            return false;
        }

        /// <summary>
        /// The value as a number: a number as it is, a bool as 1/0, a string parsed, otherwise 0.
        /// </summary>
        public static double AsNumber(object value)
        {
            if (TryAsNumber(value, out double d))
                return d;
            if (value is bool b)
                return b ? 1 : 0;
            return TryObjectAsDouble(value, CultureInfo.CurrentCulture, out d) ? d : 0;
        }

        public static bool TryObjectAsDouble(object value, CultureInfo culture, out double number)
        {
            if (TryAsNumber(value, out number))
                return true;
            if (value is string s)
                return double.TryParse(s, NumberStyles.Any, culture, out number);
            if (value is DateTime dt)
            {
                number = dt.ToOADate();
                return true;
            }
            number = 0;
            return false;
        }

        public static bool AreObjectsEqual(object a, object b)
        {
            if (IsNull(a))
                return IsNull(b);
            if (IsNull(b))
                return false;
            if (TryAsNumber(a, out double da) && TryAsNumber(b, out double db))
                return da == db;
            return a.Equals(b);
        }

        public static bool IsCulturesSame(CultureInfo a, CultureInfo b) => a == null ? b == null : b != null && a.Name == b.Name;

        public static string ValueToString(object value) => IsNull(value) ? Strings.Null : Convert.ToString(value, CultureInfo.InvariantCulture);

        /// <summary>
        /// Formats <paramref name="value"/> with a report format: a .NET format string or one of
        /// the named formats (Currency, Percent, Fixed, Standard, General Number, Short/Long Date,
        /// Short/Long Time, Yes/No, True/False, On/Off).
        /// </summary>
        public static string FormatValueC1Report(string format, CultureInfo culture, object value)
        {
            if (IsNull(value))
                return string.Empty;
            culture = culture ?? CultureInfo.CurrentCulture;
            if (string.IsNullOrEmpty(format))
                return Convert.ToString(value, culture);
            switch (format.Trim().ToLowerInvariant())
            {
                case "currency": format = "C"; break;
                case "percent": format = "P"; break;
                case "fixed": format = "F"; break;
                case "standard": format = "N"; break;
                case "general number": format = "G"; break;
                case "short date": format = "d"; break;
                case "long date": format = "D"; break;
                case "short time": format = "t"; break;
                case "long time": format = "T"; break;
                case "yes/no": return AsNumber(value) != 0 ? "Yes" : "No";
                case "true/false": return AsNumber(value) != 0 ? "True" : "False";
                case "on/off": return AsNumber(value) != 0 ? "On" : "Off";
            }
            return value is IFormattable f ? f.ToString(format, culture) : Convert.ToString(value, culture);
        }

        public static void Swap<T>(ref T a, ref T b)
        {
            T t = a;
            a = b;
            b = t;
        }

        public static bool GetFlag(int flags, int flag) => (flags & flag) != 0;

        public static void SetFlag(ref int flags, int flag, bool value)
        {
            if (value)
                flags |= flag;
            else
                flags &= ~flag;
        }

        public static void CopyStream(Stream source, Stream target) => source.CopyTo(target);

        /// <summary>
        /// An image from bytes, a stream or a file name; null for anything else.
        /// </summary>
        public static GrapeCity.Documents.Drawing.IImage IImageFromObjectProc(object value)
        {
            switch (value)
            {
                case GrapeCity.Documents.Drawing.IImage i:
                    return i;
                case byte[] b:
                    return GrapeCity.Documents.Drawing.Image.FromBytes(b);
                case Stream s:
                    return GrapeCity.Documents.Drawing.Image.FromStream(s);
                case string f when File.Exists(f):
                    return GrapeCity.Documents.Drawing.Image.FromFile(f);
                default:
                    return null;
            }
        }
    }
}
