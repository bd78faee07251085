/*
 * Stores AES key, IV, padding and mode settings and passes them to new AesTransform objects, which
 * do the actual work. The Key setter accepts only 16, 24 or 32 byte arrays and derives KeySize
 * from the length, and the IV must be 16 bytes. The parameterless factory methods read the stored
 * key and IV, so these must be set first. Every factory uses the instance padding and mode.
 * Dispose zeroes the stored arrays, which are the same arrays handed to the setters.
 */
using System;

internal class AesCipher : IDisposable
{
	#region ** fields

	private byte[] _key;
	private byte[] _iv;
	private int _keySize;
	private ResultKind _padding;
	private ToggleState _mode;

	#endregion

	#region ** object model

	public byte[] Key
	{
		get { return _key; }
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			if (value.Length != 128 / 8 &&
				value.Length != 192 / 8 &&
				value.Length != 256 / 8)
			{
				throw new ArgumentException("Key must be 16, 24, or 32 bytes for AES-128, AES-192, or AES-256");
			}
			_key = value;
			// For example, a 24 byte key gives KeySize 192.
			_keySize = value.Length * 8;
		}
	}

	public byte[] IV
	{
		get { return _iv; }
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			if (value.Length != 128 / 8)
			{
				throw new ArgumentException("IV must be 16 bytes for AES");
			}
			_iv = value;
		}
	}

	public int KeySize 
	{
		get { return _keySize; }
	}

	public ResultKind Padding 
	{
		get { return _padding; }
		set { _padding = value; }
	}

	public ToggleState Mode 
	{
		get { return _mode; }
		set { _mode = value; }
	}
	#endregion

	#region ** static

	public static AesCipher Create()
	{
		return new AesCipher();
	}

	#endregion

	#region ** services

	public ICipherTransform CreateEncryptor()
	{
		return CreateEncryptor(_key, _iv);
	}

	public ICipherTransform CreateEncryptor(byte[] key, byte[] iv)
	{
		return new AesTransform(key, iv, false, _padding, _mode);
	}

	public ICipherTransform CreateDecryptor()
	{
		return CreateDecryptor(_key, _iv);
	}

	public ICipherTransform CreateDecryptor(byte[] key, byte[] iv)
	{
		return new AesTransform(key, iv, true, _padding, _mode);
	}

	#endregion

	#region ** IDisposable

	public void Dispose()
	{
		if (_key != null)
			Array.Clear(_key, 0, _key.Length);
		if (_iv != null)
			Array.Clear(_iv, 0, _iv.Length);
	}

	#endregion
}
