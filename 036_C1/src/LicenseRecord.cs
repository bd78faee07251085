/*
 * Reads a license file in the "L2" format into a LicenseRecord: a header line naming format and
 * product, a signed payload line, then usage lines. The payload's signature is checked and its
 * nine comma-separated fields fill the record. The product key is then decrypted with the caller's
 * key, and the usage lines are filtered by this machine's bucket and the current month. The newest
 * usage line that decrypts sets the record's end date and token. VerifyRecord runs the same
 * payload and date checks on strings passed in directly, with a bucket taken from product and user
 * IDs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

internal class LicenseRecord
{
	public string Format
	{
		get
		{
			return this.m_format;
		}
		set
		{
			this.m_format = value;
		}
	}

	public Guid LicenseId
	{
		get
		{
			return this.m_licenseId;
		}
		set
		{
			this.m_licenseId = value;
		}
	}

	public string ProductCode
	{
		get
		{
			return this.m_productCode;
		}
		set
		{
			this.m_productCode = value;
		}
	}

	public Version ProductVersion
	{
		get
		{
			return this.m_productVersion;
		}
		set
		{
			this.m_productVersion = value;
		}
	}

	public string OwnerName
	{
		get
		{
			return this.m_ownerName;
		}
		set
		{
			this.m_ownerName = value;
		}
	}

	public string OwnerEmail
	{
		get
		{
			return this.m_ownerEmail;
		}
		set
		{
			this.m_ownerEmail = value;
		}
	}

	public LicenseState State
	{
		get
		{
			return this.m_state;
		}
		set
		{
			this.m_state = value;
		}
	}

	public Guid KeyId
	{
		get
		{
			return this.m_keyId;
		}
		set
		{
			this.m_keyId = value;
		}
	}

	public LicenseType LicenseType
	{
		get
		{
			return this.m_licenseType;
		}
		set
		{
			this.m_licenseType = value;
		}
	}

	public string ProductKey
	{
		get
		{
			return this.m_productKey;
		}
		set
		{
			this.m_productKey = value;
		}
	}

	public int LastSlot
	{
		get
		{
			return this.m_lastSlot;
		}
		set
		{
			this.m_lastSlot = value;
		}
	}

	public string Source
	{
		get
		{
			return this.m_source;
		}
		set
		{
			this.m_source = value;
		}
	}

	public string Token
	{
		get
		{
			return this.m_token;
		}
		set
		{
			this.m_token = value;
		}
	}

	/// <summary>
	/// Header failures return their own code. Any exception thrown while reading the body is
	/// reported as Error_NoLicenseFile rather than passed on. Only "L2" is accepted, after
	/// ReadHeader uppercases it.
	/// </summary>
	internal static ResultCode ReadLicense(StreamReader reader, string productCode, string key, int licenseBucketFactor, HostInfo hostInfo, out LicenseRecord licenseData)
	{
		licenseData = null;
		string license;
		ResultCode s = LicenseRecord.ReadHeader(reader, productCode, out license);
		ResultCode result;
		if (s != ResultCode.OK)
		{
			result = s;
		}
		else
		{
			try
			{
				if (license == "L2")
				{
					result = LicenseRecord.ReadBody(reader, productCode, key, licenseBucketFactor, hostInfo, out licenseData);
				}
				else
				{
					result = ResultCode.Error_InvalidFormat;
				}
			}
			catch (Exception)
			{
				result = ResultCode.Error_NoLicenseFile;
			}
		}
		return result;
	}

	/// <summary>
	/// Usage numbers pack a year-month and a bucket as yyyymm * 100 + bucket, so this modulus
	/// separates the two.
	/// </summary>
	private static int UsageModulus
	{
		get
		{
			return 100;
		}
	}

	/// <summary>
	/// The first line must split on ':' into exactly two parts with a non-empty second part. Both
	/// product codes go through Native.ToValue before an ordinal compare. resultLicense is filled
	/// even when a later check fails, so callers must check the result code.
	/// </summary>
	private static ResultCode ReadHeader(StreamReader reader, string productCode, out string resultLicense)
	{
		resultLicense = "";
		string text = reader.ReadLine();
		string[] array = text?.Split(':', StringSplitOptions.None);
		ResultCode result;
		if (array == null || array.Length != 2)
		{
			result = ResultCode.Error_InvalidFormat;
		}
		else
		{
			resultLicense = array[0];
			string right = array[1];
			if (string.IsNullOrEmpty(right))
			{
				result = ResultCode.Error_InvalidFormat;
			}
			else
			{
				resultLicense = resultLicense.ToUpperInvariant();
				Native.ToValue(ref productCode, true, true, "");
				Native.ToValue(ref right, true, true, "");
				if (string.CompareOrdinal(productCode, right) != 0)
				{
					result = ResultCode.Error_ProductMismatch;
				}
				else
				{
					result = ResultCode.OK;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// The steps run in order: payload, product code, key decryption, the optional bucket step,
	/// then the remaining lines as usage. A negative licenseBucketFactor skips
	/// KeyCipher.ApplyBucket. license can already be set when a later step fails.
	/// </summary>
	private static ResultCode ReadBody(StreamReader reader, string productCode, string key, int licenseBucketFactor, HostInfo hostInfo, out LicenseRecord license)
	{
		string text = reader.ReadLine();
		ResultCode result;
		if (string.IsNullOrEmpty(text))
		{
			license = null;
			result = ResultCode.Error_InvalidFormat;
		}
		else
		{
			ResultCode s = LicenseRecord.ParsePayload(text, out license);
			if (s != ResultCode.OK || license == null)
			{
				result = s;
			}
			else
			{
				if (!LicenseRecord.CodesMatch(license.ProductCode, productCode))
				{
					result = ResultCode.Error_ProductMismatch;
				}
				else
				{
					if (!LicenseRecord.TryDecrypt(license.ProductKey, ref key))
					{
						result = ResultCode.Error_CannotDecodeLicense;
					}
					else
					{
						try
						{
							if (licenseBucketFactor >= 0)
							{
								key = KeyCipher.ApplyBucket(key, licenseBucketFactor);
							}
						}
						catch (Exception)
						{
							result = ResultCode.Error_CannotDecodeLicense;
							return result;
						}
						s = LicenseRecord.ApplyUsage(LicenseRecord.ReadLines(reader), key, license, hostInfo);
						if (s != ResultCode.OK)
						{
							result = s;
						}
						else
						{
							result = ResultCode.OK;
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Lines are read lazily, only as FilterUsage consumes them, so reading stops at the first line
	/// it rejects.
	/// </summary>
	private static IEnumerable<string> ReadLines(StreamReader reader)
	{
		string line;
		while ((line = reader.ReadLine()) != null)
		{
			yield return line;
		}
	}

	/// <summary>
	/// Returns false if either Native.ToValue call returns false; otherwise the codes are compared
	/// ignoring case.
	/// </summary>
	private static bool CodesMatch(string a, string b)
	{
		return Native.ToValue(ref a, true, true, "") && Native.ToValue(ref b, true, true, "") && string.Compare(a, b, StringComparison.OrdinalIgnoreCase) == 0;
	}

	/// <summary>
	/// Overwrites the key argument with the decrypted text; a null or empty result counts as
	/// failure.
	/// </summary>
	private static bool TryDecrypt(string encryptedText, ref string decryptedText)
	{
		decryptedText = KeyCipher.Decrypt(encryptedText, decryptedText);
		return !string.IsNullOrEmpty(decryptedText);
	}

	/// <summary>
	/// Splitting on both ':' and ';' must give exactly three parts, and part 0 is not read. Data
	/// and signature are Base32, and only verified data is decoded as UTF-8 into nine fields: key
	/// ID, product key, product code, license ID, type, tracking flag ("T" is true), version or
	/// "U", owner name and owner email. Malformed GUIDs or numbers throw.
	/// </summary>
	private static ResultCode ParsePayload(string line, out LicenseRecord license)
	{
		license = null;
		ResultCode result;
		if (string.IsNullOrEmpty(line))
		{
			result = ResultCode.Error_InvalidFormat;
		}
		else
		{
			string[] array = line.Split(new char[]
			{
				':',
				';'
			});
			if (array.Length != 3)
			{
				result = ResultCode.Error_InvalidFormat;
			}
			else
			{
				byte[] b = Base32.Decode(array[1]);
				byte[] b2 = Base32.Decode(array[2]);
				if (!LicenseCrypto.VerifySignature(b, b2))
				{
					result = ResultCode.Error_InvalidToken;
				}
				else
				{
					string[] array2 = Encoding.UTF8.GetString(b).Split(',', StringSplitOptions.None);
					if (array2.Length != 9)
					{
						result = ResultCode.Error_InvalidFormat;
					}
					else
					{
						Guid keyId = Guid.ParseExact(array2[0], "N");
						string productKey = array2[1];
						string productCode = array2[2];
						Guid licenseId = Guid.ParseExact(array2[3], "N");
						LicenseType licenseType = (LicenseType)int.Parse(array2[4], NumberStyles.Integer, CultureInfo.InvariantCulture);
						bool flag = string.Compare("T", array2[5], StringComparison.OrdinalIgnoreCase) == 0;
						Version version = null;
						// The version is one 64-bit number holding four 16-bit parts with major in
						// the top bits, so 0x0001000200030004 gives 1.2.3.4. "U" leaves the
						// version null.
						if (string.Compare("U", array2[6], StringComparison.OrdinalIgnoreCase) != 0)
						{
							ulong num = ulong.Parse(array2[6], NumberStyles.Integer, CultureInfo.InvariantCulture);
							version = new Version((int)((num & 18446462598732840960UL) >> 48), (int)((num & 281470681743360UL) >> 32), (int)((num & 4294901760UL) >> 16), (int)(num & 65535UL));
						}
						string ownerName = LicenseRecord.DecodeField(array2[7]);
						string ownerEmail = LicenseRecord.DecodeField(array2[8]);
						// The state starts with only the tracking flag and the current time;
						// ApplyUsage or VerifyRecord then replaces the date.
						license = new LicenseRecord
						{
							Source = line,
							Format = "L2",
							KeyId = keyId,
							ProductKey = productKey,
							ProductCode = productCode,
							LicenseId = licenseId,
							LicenseType = licenseType,
							ProductVersion = version,
							OwnerName = ownerName,
							OwnerEmail = ownerEmail,
							State = new LicenseState(flag, false, false, false, new DateTimeOffset?(DateTimeOffset.UtcNow), default(int?))
						};
						result = ResultCode.OK;
					}
				}
			}
		}
		return result;
	}

	private static string DecodeField(string encodedText)
	{
		return LicenseCrypto.DecodeText(encodedText);
	}

	/// <summary>
	/// Usage lines are kept only for this host's bucket and tried from last to first, so the latest
	/// one that works wins. Lines that fail to decrypt or parse are skipped. If no line is kept the
	/// result is Error_ComponentUsageMismatch; if none is usable it is Error_CannotDecodeLicense.
	/// </summary>
	private static ResultCode ApplyUsage(IEnumerable<string> usageStrings, string key, LicenseRecord licenseData, HostInfo hostInfo)
	{
		LicenseType flags = licenseData.LicenseType;
		int modulus = LicenseRecord.UsageModulus;
		int num = MachineID.GetBucketFactor(MachineID.GetID(hostInfo), flags);
		List<string> list = LicenseRecord.FilterUsage(usageStrings, modulus, num);
		List<string> list2 = list;
		if (list2.Count == 0)
		{
			ResultCode result = ResultCode.Error_ComponentUsageMismatch;
			return result;
		}
		for (int i = list2.Count - 1; i >= 0; i--)
		{
			string l2UsageString_EncodedText = list[i];
			string text2 = string.Empty;
			DateTimeOffset? newUsageDate;
			try
			{
				text2 = LicenseCrypto.Decrypt(Base32.Decode(l2UsageString_EncodedText), licenseData.ProductCode, key, licenseData.KeyId, 1000, HashAlgorithmName.SHA256);
				newUsageDate = LicenseRecord.ParseUsageDate(text2, licenseData.KeyId, modulus, num);
				if (newUsageDate == null)
				{
					continue;
				}
			}
			catch (Exception)
			{
				continue;
			}
			// A year of 9999 means no end date and is stored as null.
			if (newUsageDate.Value.Year == 9999)
			{
				newUsageDate = null;
			}
			LicenseState track = licenseData.State;
			licenseData.LastSlot = num;
			licenseData.State = new LicenseState(track.AllowLicenseTracking, track.IsUnlimited, track.IsSKUEvaluationOnly, track.UseLocalCache, newUsageDate, track.MachinesLimit);
			licenseData.Token = text2;
			ResultCode result = ResultCode.OK;
			return result;
		}
		return ResultCode.Error_CannotDecodeLicense;
	}

	/// <summary>
	/// The decoded bytes must be longer than 20: a 16-byte GUID and a 4-byte number, then a
	/// signature over those 20 bytes, which is not checked when the platform is PlatformID.Other.
	/// The GUID must equal the key ID passed in, and value % 100 must equal the bucket. For
	/// example, 99990107 with bucket 7 gives year 9999, month 1. An invalid month makes ToDateTime
	/// throw, which yields null.
	/// </summary>
	private static DateTimeOffset? ParseUsageDate(string text, Guid licenseID, int modulus, int bucketFactor)
	{
		DateTimeOffset? result;
		try
		{
			byte[] array = LicenseCrypto.DecodeBytes(text);
			if (array.Length <= 20)
			{
				result = null;
			}
			else if (Environment.OSVersion.Platform != PlatformID.Other && !LicenseCrypto.VerifySignature(LicenseRecord.Slice(src: array, start: 0, number: 20), LicenseRecord.Slice(src: array, start: 20, number: unchecked(array.Length - 20))))
			{
				result = null;
			}
			else if (new Guid(LicenseRecord.Slice(src: array, start: 0, 16)) != licenseID)
			{
				result = null;
			}
			else
			{
				int value = BitConverter.ToInt32(array, 16);
				if (value % modulus != bucketFactor)
				{
					result = null;
				}
				else
				{
					value /= modulus;
					int value2 = value / 100;
					int value3 = value % 100;
					result = (DateTimeOffset)CultureInfo.InvariantCulture.Calendar.ToDateTime(value2, value3, 1, 0, 0, 0, 0);
				}
			}
		}
		catch (Exception)
		{
			result = null;
		}
		return result;
	}

	/// <summary>
	/// The count is cut to the bytes left after start.
	/// </summary>
	private static byte[] Slice(byte[] src, int start, int number)
	{
		if (start + number > src.Length)
		{
			number = src.Length - start;
		}
		byte[] array = new byte[number];
		Array.Copy(src, start, array, 0, number);
		return array;
	}

	/// <summary>
	/// Each line is "number:payload". Reading stops at the first malformed line or the first whose
	/// year-month (number / 100) is after the current local month, so later lines are only seen if
	/// the lines are in ascending order.
	/// </summary>
	private static List<string> FilterUsage(IEnumerable<string> usageStrings, int modulus, int bucketFactor)
	{
		DateTime now = DateTime.Now;
		int year = CultureInfo.InvariantCulture.Calendar.GetYear(now);
		int month = CultureInfo.InvariantCulture.Calendar.GetMonth(now);
		int num = year * 100 + month;
		List<string> list = new List<string>();
		foreach (string text in usageStrings)
		{
			if (text == null)
			{
				break;
			}
			string[] array = text.Split(':', StringSplitOptions.None);
			if (array.Length != 2)
			{
				break;
			}
			int num2;
			if (!int.TryParse(array[0], out num2))
			{
				break;
			}
			if (num2 / modulus > num)
			{
				break;
			}
			if (num2 % modulus == bucketFactor)
			{
				list.Add(array[1]);
			}
		}
		return list;
	}

	/// <summary>
	/// Works on strings passed in rather than on a file, and takes the bucket from
	/// MachineID.GetProductID(productUniqueID, userUniqueID). A failed date check gives
	/// Error_UsageMismatch. Unlike ApplyUsage, no token is stored, and exceptions from ParsePayload
	/// reach the caller.
	/// </summary>
	internal static ResultCode VerifyRecord(string tokenString, string l2Payload, string tokenHash, Guid productUniqueID, string userUniqueID, out LicenseRecord licenseData)
	{
		ResultCode result;
		if (string.Compare(tokenString, "L2", StringComparison.OrdinalIgnoreCase) != 0)
		{
			licenseData = null;
			result = ResultCode.Error_InvalidFormat;
		}
		else
		{
			ResultCode s = LicenseRecord.ParsePayload(l2Payload, out licenseData);
			if (s != ResultCode.OK || licenseData == null)
			{
				result = s;
			}
			else
			{
				LicenseType flags = licenseData.LicenseType;
				int modulus = LicenseRecord.UsageModulus;
				int num = MachineID.GetBucketFactor(MachineID.GetProductID(productUniqueID, userUniqueID), flags);
				DateTimeOffset? newUsageDate = LicenseRecord.ParseUsageDate(tokenHash, licenseData.KeyId, modulus, num);
				if (newUsageDate == null)
				{
					result = ResultCode.Error_UsageMismatch;
				}
				else
				{
					if (newUsageDate.Value.Year == 9999)
					{
						newUsageDate = null;
					}
					LicenseState track = licenseData.State;
					licenseData.LastSlot = num;
					licenseData.State = new LicenseState(track.AllowLicenseTracking, track.IsUnlimited, track.IsSKUEvaluationOnly, track.UseLocalCache, newUsageDate, track.MachinesLimit);
					result = ResultCode.OK;
				}
			}
		}
		return result;
	}

	private string m_format;

	private Guid m_licenseId;

	private string m_productCode;

	private Version m_productVersion;

	private string m_ownerName;

	private string m_ownerEmail;

	private LicenseState m_state;

	private Guid m_keyId;

	private LicenseType m_licenseType;

	private string m_productKey;

	/// <summary>
	/// Bucket that the last successful usage match used.
	/// </summary>
	private int m_lastSlot;

	/// <summary>
	/// Raw payload line the record was parsed from.
	/// </summary>
	private string m_source;

	/// <summary>
	/// Decrypted usage text that matched, set by ApplyUsage.
	/// </summary>
	private string m_token;
}
