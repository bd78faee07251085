/*
 * Keeps a map from product or token GUIDs to usage GUIDs that hide a creation time, and turns it
 * to and from text with one "key:value" line per entry, both GUIDs in 32-digit N form. Entries are
 * added only when missing, so the first time recorded for a key stays fixed; Guid.Empty holds the
 * default entry. Reading a stored time undoes the byte mixing done when the usage GUID was made.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal class ActivationStore
{
	public string Text
	{
		get
		{
			return this.Serialize();
		}
		set
		{
			this.Deserialize(value);
		}
	}

	public void EnsureDefault()
	{
		if (this.m_singleProductUsageHash.ContainsKey(Guid.Empty))
		{
			return;
		}
		this.m_singleProductUsageHash[Guid.Empty] = ActivationStore.CreateNewUsage();
	}

	public DateTimeOffset? GetDefault()
	{
		Guid guid;
		if (this.m_singleProductUsageHash.TryGetValue(Guid.Empty, out guid))
		{
			return ActivationStore.ExtractDateFromGuid(guid);
		}
		return null;
	}

	public void EnsureEntry(Guid productGuid)
	{
		if (this.m_singleProductUsageHash.ContainsKey(productGuid))
		{
			return;
		}
		this.m_singleProductUsageHash[productGuid] = ActivationStore.CreateNewUsage();
	}

	public DateTimeOffset? GetEntry(Guid productGuid)
	{
		Guid guid;
		if (this.m_singleProductUsageHash.TryGetValue(productGuid, out guid))
		{
			return ActivationStore.ExtractDateFromGuid(guid);
		}
		return null;
	}

	/// <summary>
	/// Lines come out in dictionary order; Deserialize reads this same format back.
	/// </summary>
	public string Serialize()
	{
		string result;
		using (StringWriter stringWriter = new StringWriter())
		{
			foreach (KeyValuePair<Guid, Guid> keyValuePair in this.m_singleProductUsageHash)
			{
				stringWriter.WriteLine(string.Format("{0:N}:{1:N}", keyValuePair.Key, keyValuePair.Value));
			}
			result = stringWriter.ToString();
		}
		return result;
	}

	/// <summary>
	/// Replaces all entries, and null is read as empty text. Lines without two valid N-form GUIDs
	/// are skipped, and a repeated key keeps its last value.
	/// </summary>
	public void Deserialize(string value)
	{
		this.m_singleProductUsageHash.Clear();
		using (StringReader stringReader = new StringReader(value ?? string.Empty))
		{
			for (string text = stringReader.ReadLine(); text != null; text = stringReader.ReadLine())
			{
				text = text.Trim();
				string[] array = text.Split(new char[]
				{
					':'
				}, StringSplitOptions.RemoveEmptyEntries);
				Guid key;
				Guid value2;
				if (array.Length >= 2 && Guid.TryParseExact(array[0], "N", out key) && Guid.TryParseExact(array[1], "N", out value2))
				{
					this.m_singleProductUsageHash[key] = value2;
				}
			}
		}
	}

	/// <summary>
	/// The random GUID's even bytes stay as they are, while each odd byte 2i+1 becomes even byte 2i
	/// XOR time byte i, rotated left by i bits, then inverted. For example, with i=1, even byte
	/// 0x10 and time byte 0x05: XOR gives 0x15, the rotation gives 0x2A and inverting gives 0xD5.
	/// </summary>
	private static Guid CreateNewUsage()
	{
		Guid result = Guid.NewGuid();
		byte[] array = result.ToByteArray();
		byte[] bytes = BitConverter.GetBytes(DateTimeOffset.UtcNow.ToUnixTimeSeconds());
		for (int i = 0; i < 8; i++)
		{
			byte b = array[i * 2];
			b ^= bytes[i];
			b = (byte)((int)b << i | (int)(b >> (8 - i)));
			array[i * 2 + 1] = b;
			array[i * 2 + 1] ^= byte.MaxValue;
		}
		return new Guid(array);
	}

	/// <summary>
	/// Inverts each odd byte, rotates it right by i and XORs it with the even byte, so 0xD5 gives
	/// 0x2A, then 0x15, then 0x05. A GUID not made by CreateNewUsage still decodes, to an unrelated
	/// time or, if out of range, to an exception.
	/// </summary>
	private static DateTimeOffset? ExtractDateFromGuid(Guid guid)
	{
		byte[] array = guid.ToByteArray();
		byte[] array2 = new byte[8];
		for (int i = 0; i < 8; i++)
		{
			byte b = (byte)(array[i * 2 + 1] ^ byte.MaxValue);
			b = (byte)((int)(b >> i) | (int)b << 8 - i);
			array2[i] = (byte)(b ^ array[i * 2]);
		}
		return new DateTimeOffset?(DateTimeOffset.FromUnixTimeSeconds(BitConverter.ToInt64(array2, 0)));
	}

	private Dictionary<Guid, Guid> m_singleProductUsageHash = new Dictionary<Guid, Guid>();
}
