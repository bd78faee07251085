// Stand-in for the reader of the older report definition format (C1.Report.Legacy), written
// from the report engine's Import and LoadLegacy methods: a property is the child element of that
// name, and a missing one gives the default.
using System;
using System.Drawing;
using System.Globalization;
using C1.Document.Serialization;

namespace C1.Report.Legacy
{
    public class Utils
    {
        internal static string ReadString(XmlNodeWrapperBase node, string name, string defaultValue)
        {
            var n = node?.SelectSingleNode(name);
            return n != null ? n.GetInnerText() : defaultValue;
        }

        static T Read<T>(XmlNodeWrapperBase node, string name, T defaultValue, Func<string, T> parse)
        {
            var s = ReadString(node, name, null);
            if (string.IsNullOrEmpty(s))
                return defaultValue;
            try
            {
                return parse(s.Trim());
            }
            catch (FormatException)
            {
                return defaultValue;
            }
            catch (OverflowException)
            {
                return defaultValue;
            }
        }

        internal static PictureHolder ReadPictureHolder(XmlNodeWrapperBase node, string name, FlexReport report, PictureHolder defaultValue) => node.ReadPictureHolder(name, report, defaultValue);

        internal static double ReadDouble(XmlNodeWrapperBase node, string name, double defaultValue)
            => Read(node, name, defaultValue, s => double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture));

        internal static float ReadFloat(XmlNodeWrapperBase node, string name, float defaultValue)
            => Read(node, name, defaultValue, s => float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture));

        internal static int ReadInt(XmlNodeWrapperBase node, string name, int defaultValue)
            => Read(node, name, defaultValue, s => int.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture));

        internal static byte ReadByte(XmlNodeWrapperBase node, string name, byte defaultValue)
            => Read(node, name, defaultValue, s => byte.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture));

        /// <summary>
        /// Reads a bool written as true/false or as a number (non-zero is true).
        /// </summary>
        internal static bool ReadBool(XmlNodeWrapperBase node, string name, bool defaultValue)
            => Read(node, name, defaultValue, ParseBool);

        internal static bool? ReadNullableBool(XmlNodeWrapperBase node, string name, bool? defaultValue)
            => Read(node, name, defaultValue, s => (bool?)ParseBool(s));

        static bool ParseBool(string s)
        {
            if (bool.TryParse(s, out bool b))
                return b;
            return int.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture) != 0;
        }

        /// <summary>
        /// Reads an enum written as a name or as its number.
        /// </summary>
        internal static T ReadEnum<T>(XmlNodeWrapperBase node, string name, T defaultValue) where T : struct, Enum
            => Read(node, name, defaultValue, s => Enum.TryParse(s, true, out T v) ? v : defaultValue);

        internal static void ReadFlag(ref int flags, int flag, XmlNodeWrapperBase node, string name, bool defaultValue)
        {
            if (ReadBool(node, name, defaultValue))
                flags |= flag;
            else
                flags &= ~flag;
        }

        /// <summary>
        /// The older format stores CanGrow and CanShrink as two bools.
        /// </summary>
        internal static AutoSizeBehavior ReadAutoHeight(XmlNodeWrapperBase node, AutoSizeBehavior defaultValue)
        {
            bool grow = ReadBool(node, "CanGrow", (defaultValue & AutoSizeBehavior.CanGrow) != 0);
            bool shrink = ReadBool(node, "CanShrink", (defaultValue & AutoSizeBehavior.CanShrink) != 0);
            return (grow ? AutoSizeBehavior.CanGrow : AutoSizeBehavior.None) | (shrink ? AutoSizeBehavior.CanShrink : AutoSizeBehavior.None);
        }

        internal static object ReadTag(XmlNodeWrapperBase node, string name, object defaultValue)
            => ReadString(node, name, null) ?? defaultValue;

        internal static void ReadFont(FontHolder font, XmlNodeWrapperBase node, string name)
        {
            var n = node?.SelectSingleNode(name);
            if (n != null)
                font.LoadLegacy(n);
        }

        /// <summary>
        /// Reads a colour written as a number (ARGB or OLE BGR), as hex digits or as a name.
        /// </summary>
        internal bool TryReadColor(string value, out Color color)
        {
            color = Color.Empty;
            if (string.IsNullOrEmpty(value))
                return false;
            value = value.Trim();
            if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n))
            {
                // negative numbers are system colours of the older format; others are BGR
                color = n < 0 ? Color.FromArgb(n) : Color.FromArgb(255, n & 0xFF, (n >> 8) & 0xFF, (n >> 16) & 0xFF);
                return true;
            }
            color = C1ReaderBase.ParseColor(value);
            return color.IsKnownColor || color.A != 0 || value.Length >= 6;
        }

        internal Color ReadColor(XmlNodeWrapperBase node, string name, Color defaultValue)
        {
            var s = ReadString(node, name, null);
            return TryReadColor(s, out Color c) ? c : defaultValue;
        }
    }

    /// <summary>
    /// The older format's readers called on a node.
    /// </summary>
    internal static class NodeExtensions
    {
        internal static string GetAttr(this XmlNodeWrapperBase node, string name) => node.GetAttribute(name);

        internal static string ReadString(this XmlNodeWrapperBase node, string name, string defaultValue) => Utils.ReadString(node, name, defaultValue);

        internal static double ReadDouble(this XmlNodeWrapperBase node, string name, double defaultValue) => Utils.ReadDouble(node, name, defaultValue);

        internal static int ReadInt(this XmlNodeWrapperBase node, string name, int defaultValue) => Utils.ReadInt(node, name, defaultValue);

        internal static T ReadEnum<T>(this XmlNodeWrapperBase node, string name, T defaultValue) where T : struct, Enum => Utils.ReadEnum(node, name, defaultValue);

        /// <summary>
        /// A picture of the older format: a file name, or base64 image data.
        /// </summary>
        internal static PictureHolder ReadPictureHolder(this XmlNodeWrapperBase node, string name, FlexReport report, PictureHolder defaultValue)
        {
            var s = Utils.ReadString(node, name, null);
            if (string.IsNullOrEmpty(s))
                return defaultValue;
            try
            {
                return PictureHolder.FromObject(Convert.FromBase64String(s), report?.BasePath, report);
            }
            catch (FormatException)
            {
                return PictureHolder.FromFile(s, report?.BasePath, report);
            }
        }
    }
}
