// Stand-in for the license file classes of the C1.WPF.Schedule assembly (part 036) that no file of
// the part holds: the license files, the storage of license files, the host, license data and
// state, the loader, the code normalizer, the machine id and the license ciphers. This assembly's
// own copies, written from their callers (ProductCatalog, Product, LicenseRecord, the product
// infos). The license storage, loader, signature key and ciphers can't be had: the storage holds
// no file, the loader loads nothing, no signature verifies and nothing is decrypted or decoded.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// A license file of a product.
/// </summary>
internal class FileEntry
{
	/// <summary>
	/// The product version the file is for, or null.
	/// </summary>
	internal Version Version { get; set; }

	internal string Code { get; set; }

	internal string Path { get; set; }

	/// <summary>
	/// Orders license files: loaded ones before the others, then by code.
	/// </summary>
	internal static int CompareLocation(FileEntry x, FileEntry y)
	{
		int result = (x.Path == null).CompareTo(y.Path == null);
		return result != 0 ? result : string.Compare(x.Code, y.Code, StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>
	/// The SKU named by the license data.
	/// </summary>
	internal static string GetSKU(LicenseData licenseData)
	{
		return licenseData.Sku;
	}
}

/// <summary>
/// A license file of a product with the data loaded from it (null when it did not load).
/// </summary>
internal sealed class LicensedFileEntry : FileEntry
{
	internal LicensedFileEntry(Product product, string code, LicenseData data, string path)
	{
		Product = product;
		Code = code;
		Data = data;
		Path = path;
		Version = data?.ProductVersion;
	}

	internal Product Product { get; }

	internal LicenseData Data { get; }
}

internal static class LicenseSettings
{
	/// <summary>
	/// The key variant chosen by the product family in use.
	/// </summary>
	internal static string VersionKey { get; set; }
}

/// <summary>
/// The storage of the license files under the local and the common application data folders. The
/// storage can't be had: it holds no file and keeps none.
/// </summary>
internal static class ProductStorage
{
	internal const string Product_Folder = "SA3";
	internal const string MachineName = "SA3";
	internal const string MachineNameKey = "machine";
	internal const string FileName_Code = "product.xml";
	internal const string FileName_Usage = "usage";
	internal const string LicenseExtension = ".lic";

	internal static string LocalAppData_Folder
	{
		get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData); }
	}

	internal static string ProgramData_Folder
	{
		get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); }
	}

	internal static string ReadLicenseFile(string folder, string fileName)
	{
		return null;
	}

	internal static bool ReadLicenseFile_Exists(string folder, string fileName)
	{
		return false;
	}

	internal static void WriteLicenseFile(string folder, string fileName, string text)
	{
	}
}

/// <summary>
/// The machine and user a license is checked on.
/// </summary>
internal sealed class HostInfo
{
	internal HostInfo(string machineName, Guid machineGuid, string userName, string domainName, string osVersion, string details)
	{
		MachineName = machineName;
		MachineGuid = machineGuid;
		UserName = userName;
		DomainName = domainName;
		OSVersion = osVersion;
		Details = details;
	}

	internal string MachineName { get; }

	internal Guid MachineGuid { get; }

	internal string UserName { get; }

	internal string DomainName { get; }

	internal string OSVersion { get; }

	internal string Details { get; }
}

/// <summary>
/// The data of a license file.
/// </summary>
internal sealed class LicenseData
{
	internal string ProductName { get; set; }

	internal string Sku { get; set; }

	internal Version ProductVersion { get; set; }

	internal string ComputerName { get; set; }

	internal string Domain { get; set; }

	internal LicenseState Track { get; set; }

	internal Guid TokenGuid { get; set; }
}

/// <summary>
/// Loads license data from a license file. The loader can't be had: it loads nothing.
/// </summary>
internal static class LicenseLoader
{
	/// <summary>
	/// The machine and domain names that stand for any machine or domain.
	/// </summary>
	internal static readonly HostInfo Wildcard = new HostInfo("*", Guid.Empty, "*", "*", string.Empty, string.Empty);

	internal static LicenseData Load(string licenseText, string machineName, string domainName, string productName)
	{
		return null;
	}
}

internal static class Native
{
	/// <summary>
	/// Normalizes a product code or SKU for comparison: trims it, drops white space and dashes
	/// when strip is set, and upper-cases it when upper is set. An empty result becomes
	/// emptyValue and gives false.
	/// </summary>
	internal static bool ToValue(ref string text, bool upper, bool strip, string emptyValue)
	{
		string value = (text ?? string.Empty).Trim();
		if (strip)
		{
			StringBuilder builder = new StringBuilder(value.Length);
			foreach (char c in value)
				if (!char.IsWhiteSpace(c) && c != '-')
					builder.Append(c);
			value = builder.ToString();
		}
		if (upper)
			value = value.ToUpperInvariant();
		if (value.Length == 0)
		{
			text = emptyValue;
			return false;
		}
		text = value;
		return true;
	}
}

/// <summary>
/// Ids of this machine and of a product user, and the usage bucket they fall in.
/// </summary>
internal static class MachineID
{
	internal static string GetID(HostInfo host)
	{
		return Hash(host.MachineName + "|" + host.MachineGuid.ToString("N"));
	}

	internal static string GetProductID(Guid productGuid, string userId)
	{
		return Hash(productGuid.ToString("N") + "|" + userId);
	}

	/// <summary>
	/// The bucket of an id, from 0 to 99.
	/// </summary>
	internal static int GetBucketFactor(string id, LicenseType licenseType)
	{
		return (int)(Convert.ToUInt32(id.Substring(0, 8), 16) % 100);
	}

	private static string Hash(string text)
	{
		using (SHA256 sha = SHA256.Create())
			return Convert.ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes(text)));
	}
}

/// <summary>
/// The license key cipher. It can't be had: no key is decrypted.
/// </summary>
internal static class KeyCipher
{
	internal static string Decrypt(string encryptedText, string key)
	{
		return string.Empty;
	}

	internal static string ApplyBucket(string key, int bucketFactor)
	{
		throw new NotSupportedException("The license key cipher is not available.");
	}
}

/// <summary>
/// The license signature and ciphers. The signature key can't be had: no signature verifies, and
/// nothing is decrypted or decoded.
/// </summary>
internal static class LicenseCrypto
{
	internal static bool VerifySignature(byte[] data, byte[] signature)
	{
		return false;
	}

	internal static string DecodeText(string encodedText)
	{
		throw new NotSupportedException("The license encoding is not available.");
	}

	internal static byte[] DecodeBytes(string encodedText)
	{
		throw new NotSupportedException("The license encoding is not available.");
	}

	internal static string Decrypt(byte[] data, string productCode, string key, Guid keyId, int iterations, HashAlgorithmName hashAlgorithm)
	{
		throw new NotSupportedException("The license cipher is not available.");
	}
}

/// <summary>
/// The results of reading a license.
/// </summary>
internal enum ResultCode
{
	OK,
	Error_InvalidFormat,
	Error_ProductMismatch,
	Error_CannotDecodeLicense,
	Error_InvalidToken,
	Error_ComponentUsageMismatch,
	Error_UsageMismatch,
	Error_NoLicenseFile,
}

/// <summary>
/// The kind of a license.
/// </summary>
[Flags]
internal enum LicenseType
{
	None = 0,
}

/// <summary>
/// The tracking state of a license.
/// </summary>
internal sealed class LicenseState
{
	internal LicenseState(bool allowLicenseTracking, bool isUnlimited, bool isSKUEvaluationOnly, bool useLocalCache, DateTimeOffset? usageDate, int? machinesLimit)
	{
		AllowLicenseTracking = allowLicenseTracking;
		IsUnlimited = isUnlimited;
		IsSKUEvaluationOnly = isSKUEvaluationOnly;
		UseLocalCache = useLocalCache;
		UsageDate = usageDate;
		MachinesLimit = machinesLimit;
	}

	internal bool AllowLicenseTracking { get; }

	internal bool IsUnlimited { get; }

	internal bool IsSKUEvaluationOnly { get; }

	internal bool UseLocalCache { get; }

	internal DateTimeOffset? UsageDate { get; }

	internal int? MachinesLimit { get; }
}
