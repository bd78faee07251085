// Stand-in for the SA3 licensing types of the C1.Schedule assembly (part 039) that no file of the
// part holds: the license records, the license store, loader and paths, and the string and
// version helpers. Written from their callers (LicenseResolver, LicenseLogger, SA3License,
// ProductLicenseProvider, the product infos, AboutLicenseDialog). The store and the loader can't
// be had: no license is ever read, loaded or decoded here, so every check made through them finds
// no license and refuses.
using System;
using System.Collections.Generic;

/// <summary>
/// The states of a license.
/// </summary>
internal enum ActivationState
{
	Unknown,
	Activated,
	Invalid,
	Expired,
	InvalidSerialKey,
	SerialKeyNotFound,
	SerialKeyExpired,
	TrialExpired,
	Valid = Activated,
}

/// <summary>
/// A license as recorded for a product.
/// </summary>
internal class LicenseInfo
{
	internal ActivationState State { get; set; }

	internal bool Trial { get; set; }

	internal bool Expired { get; set; }

	internal string LicenseKey { get; set; }

	internal string Edition { get; set; }

	internal string Notice { get; set; }

	internal string LicenseString { get; set; }

	internal Guid ProductGuid { get; set; }

	internal List<string> Features { get; } = new List<string>();

	internal Version FrameworkVersion { get; set; }

	/// <summary>
	/// The licensed version, compared with the product version.
	/// </summary>
	internal Version p_g { get; set; }

	/// <summary>
	/// The days left in a trial.
	/// </summary>
	internal int p_r { get; set; }

	/// <summary>
	/// Orders licenses best first: activated before any other state, then full before trial, then
	/// more days left before fewer.
	/// </summary>
	internal static int Compare(LicenseInfo x, LicenseInfo y)
	{
		int result = (y.State == ActivationState.Activated).CompareTo(x.State == ActivationState.Activated);
		if (result == 0)
			result = x.Trial.CompareTo(y.Trial);
		if (result == 0)
			result = y.p_r.CompareTo(x.p_r);
		return result;
	}
}

/// <summary>
/// A license built into an application.
/// </summary>
internal class BuildLicenseInfo : LicenseInfo
{
	internal BuildLicenseInfo(LicenseInfo systemLicense, string licenseString, DateTimeOffset buildTime, string buildData)
	{
		State = systemLicense.State;
		Trial = systemLicense.Trial;
		Expired = systemLicense.Expired;
		LicenseKey = systemLicense.LicenseKey;
		Edition = systemLicense.Edition;
		Notice = systemLicense.Notice;
		ProductGuid = systemLicense.ProductGuid;
		Features.AddRange(systemLicense.Features);
		FrameworkVersion = systemLicense.FrameworkVersion;
		p_g = systemLicense.p_g;
		p_r = systemLicense.p_r;
		AllowReferenced = systemLicense is BuildLicenseInfo && ((BuildLicenseInfo)systemLicense).AllowReferenced;
		LicenseString = licenseString;
		p_a = buildTime;
		p_b = buildData;
	}

	/// <summary>
	/// Whether an assembly other than the one that was built may use the license.
	/// </summary>
	internal bool AllowReferenced { get; }

	/// <summary>
	/// The build date.
	/// </summary>
	internal DateTimeOffset p_a { get; }

	/// <summary>
	/// The build machine.
	/// </summary>
	internal string p_b { get; }
}

/// <summary>
/// A license activated on this device.
/// </summary>
internal class ActivatedLicense : LicenseInfo
{
}

/// <summary>
/// The licenses stored on this device for a product.
/// </summary>
internal class LicenseCatalog
{
	internal LicenseInfo SystemData { get; set; }

	internal List<LicenseInfo> Licenses { get; } = new List<LicenseInfo>();
}

/// <summary>
/// The license store of this device. It can't be had: there are no stored licenses.
/// </summary>
internal static class LicenseStore
{
	internal static LicenseCatalog ReadLicenses(string productKey)
	{
		return null;
	}

	internal static (Guid Key, string HistoryData) GetIdentity()
	{
		throw new NotSupportedException("The license store is not available.");
	}
}

/// <summary>
/// Loads a license from license data. The loader can't be had: it loads no license.
/// </summary>
internal static class LicenseLoader
{
	internal static LicenseInfo Load(string licenseData, Guid identity, string historyData, string productKey)
	{
		return null;
	}
}

/// <summary>
/// String and version helpers of the licensing code.
/// </summary>
internal static class LicenseHelper2
{
	/// <summary>
	/// The key variant chosen by the product family in use.
	/// </summary>
	internal static string KeyVariant { get; set; }

	/// <summary>
	/// Packs a version into one number, 0 for none: 16 bits each for major, minor, build and
	/// revision.
	/// </summary>
	internal static ulong PackVersion(Version version)
	{
		if (version == null)
			return 0ul;
		return ((ulong)(ushort)Math.Max(version.Major, 0) << 48)
			| ((ulong)(ushort)Math.Max(version.Minor, 0) << 32)
			| ((ulong)(ushort)Math.Max(version.Build, 0) << 16)
			| (ushort)Math.Max(version.Revision, 0);
	}

	/// <summary>
	/// The encoding of the license strings is not available.
	/// </summary>
	internal static string EncodeString(string text)
	{
		throw new NotSupportedException("The license string encoding is not available.");
	}

	/// <summary>
	/// The encoding of the license strings is not available.
	/// </summary>
	internal static string DecodeString(string text)
	{
		throw new NotSupportedException("The license string encoding is not available.");
	}
}

/// <summary>
/// The folders of the licensing files.
/// </summary>
internal static class LicensePaths
{
	internal static string CommonFolder
	{
		get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); }
	}

	internal static string UserFolder
	{
		get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData); }
	}

	internal const string ToolFolder = "SA3";

	internal const string ToolFileName = "LicenseTool.exe";

	/// <summary>
	/// The folder for license logs; empty, so no log is written.
	/// </summary>
	internal static string GetLogFolder()
	{
		return string.Empty;
	}
}

/// <summary>
/// Encodes text in Base32 (RFC 4648 alphabet, no padding) for the license logs.
/// </summary>
internal static class Base32Encoder
{
	private const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";

	internal static string EncodeText(string text)
	{
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
		System.Text.StringBuilder result = new System.Text.StringBuilder((bytes.Length * 8 + 4) / 5);
		int buffer = 0;
		int bits = 0;
		foreach (byte b in bytes)
		{
			buffer = (buffer << 8) | b;
			bits += 8;
			while (bits >= 5)
			{
				result.Append(Alphabet[(buffer >> (bits - 5)) & 31]);
				bits -= 5;
			}
		}
		if (bits > 0)
			result.Append(Alphabet[(buffer << (5 - bits)) & 31]);
		return result.ToString();
	}
}

/// <summary>
/// An AES block transform. The cipher of the licensing code can't be had; the transform refuses
/// to run.
/// </summary>
internal sealed class AesTransform : ICipherTransform
{
	internal AesTransform(byte[] key, byte[] iv, bool decrypt, ResultKind padding, ToggleState mode)
	{
	}

	public int InputBlockSize
	{
		get { return 16; }
	}

	public int OutputBlockSize
	{
		get { return 16; }
	}

	public bool CanReuseTransform
	{
		get { return false; }
	}

	public bool CanTransformMultipleBlocks
	{
		get { return false; }
	}

	public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
	{
		throw new NotSupportedException("The license cipher is not available.");
	}

	public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
	{
		throw new NotSupportedException("The license cipher is not available.");
	}

	public void Dispose()
	{
	}
}

namespace SA3
{
	/// <summary>
	/// The languages of the license dialog.
	/// </summary>
	internal enum SRLanguage
	{
		EN,
		CN,
		JP,
	}

	/// <summary>
	/// Product identity declared on the assembly; several products may be listed.
	/// (This assembly's own copy of the attribute that 036 declares in SA3/g.0.0.cs.)
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	internal sealed class C1ProductInfoAttribute : Attribute
	{
		public C1ProductInfoAttribute(string productName, string productCode, string productGuid)
		{
			this.ProductName = productName;
			this.ProductCode = productCode;
			this.ProductGuid = productGuid;
		}

		public string ProductName { get; }

		public string ProductCode { get; }

		public string ProductGuid { get; }

		/// <summary>
		/// Returns the attributes of the executing assembly only. When none are declared the
		/// result is an empty array.
		/// </summary>
		public static C1ProductInfoAttribute[] GetProductInfoAttributes()
		{
			return System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(C1ProductInfoAttribute), false) as C1ProductInfoAttribute[];
		}
	}
}
