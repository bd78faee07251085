// Stand-in for the SA3 activation store and licence unpacking of C1.WPF.Core (ProductManager,
// LicensePacker) and for its helpers (Crypto, Base32, FileHelper), as src/SA3/SA3.cs calls them.
// The activation store and the licence format with its keys can't be had: no product is loaded,
// no licence record is unpacked, so no licence is ever found.
using System;
using System.IO;
using System.Text;

namespace SA3
{
    internal static class ProductManager
    {
        private static readonly Guid _instanceId = Guid.NewGuid();

        /// <summary>
        /// Loads a product's activations from this machine's activation store. There is no store
        /// here, so the result is always null (no product, no licence).
        /// </summary>
        internal static Product LoadProduct(string code)
        {
            return null;
        }

        /// <summary>
        /// Identity of this process's activation: an id fixed for the process and the machine name.
        /// </summary>
        internal static InstanceData CreateInstanceData()
        {
            return new InstanceData { InstanceID = _instanceId, InstanceName = Environment.MachineName };
        }
    }

    internal static class LicensePacker
    {
        /// <summary>
        /// Unpacks a licence record. The record format and its keys can't be had, so no record is
        /// unpacked: the result is always null.
        /// </summary>
        internal static LicenseData Unpack(string nativeData, Guid instanceId, string instanceName, string productCode)
        {
            return null;
        }
    }

    internal static class Crypto
    {
        /// <summary>
        /// Vendor code of the product kind in use; set by the product classes.
        /// </summary>
        internal static string VendorCode { get; set; }

        /// <summary>
        /// Release number of a version (Major * 10 + Minor); -1 when there is no version.
        /// </summary>
        internal static int VersionToNumber(Version version)
        {
            return version == null ? -1 : version.Major * 10 + version.Minor;
        }

        internal static string ToBase64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? string.Empty));
        }

        internal static string TextFromBase64(string base64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64 ?? string.Empty));
        }
    }

    internal static class Base32
    {
        private const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";

        /// <summary>
        /// Base32 (RFC 4648, with padding) of the UTF-8 bytes of a text.
        /// </summary>
        internal static string TextToBase32(string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
            var sb = new StringBuilder((bytes.Length + 4) / 5 * 8);
            int buffer = 0, bits = 0;
            foreach (var b in bytes)
            {
                buffer = (buffer << 8) | b;
                bits += 8;
                while (bits >= 5)
                {
                    sb.Append(Alphabet[(buffer >> (bits - 5)) & 31]);
                    bits -= 5;
                }
            }
            if (bits > 0)
                sb.Append(Alphabet[(buffer << (5 - bits)) & 31]);
            while (sb.Length % 8 != 0)
                sb.Append('=');
            return sb.ToString();
        }
    }

    internal static class FileHelper
    {
        internal const string SA3_TOOL_UI = "SA3LicenseTool.exe";

        internal const string WinUIFolder = "WinUI";

        internal static string RootPathGlobal => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SA3");

        internal static string RootPathLocal => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SA3");

        /// <summary>
        /// Folder for the troubleshooting logs: the "Logs" folder under the local root when it
        /// exists, otherwise empty (no logging).
        /// </summary>
        internal static string GetLogFolder()
        {
            var folder = Path.Combine(RootPathLocal, "Logs");
            return Directory.Exists(folder) ? folder : string.Empty;
        }
    }
}
