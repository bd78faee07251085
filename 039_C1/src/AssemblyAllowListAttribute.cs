/*
 * Checks whether any frame on the current call stack comes from an assembly named in a key list.
 * Default keys are stored as true, and keys from each instance of this attribute on the executing
 * assembly are stored as false, all in one shared static dictionary. IsCallerAllowed loads the
 * defaults and then the attributes. The dictionary becomes active only when at least one attribute
 * exists; otherwise every call returns false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

[AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = true)]
internal sealed class AssemblyAllowListAttribute : Attribute
{
	#region ctor

	/// <summary>
	/// Reading the attributes through reflection runs this constructor, so an attribute key equal
	/// to a default key turns its value from true to false.
	/// </summary>
	public AssemblyAllowListAttribute(params string[] keys)
	{
		foreach (var key in keys)
			_LicenseConfig[key] = false;
	}

	#endregion

	#region public

	private static IDictionary<string, bool> _LicenseConfig
	{
		get { return _licenseConfig; }
	}

	#endregion

	#region internal

	internal static bool IsCallerAllowed()
	{
		//load default checks from code
		ReadDefaultConfiguration();

		//load config from assembly attributes
		ReadAttributeConfiguration();

		//check default empty config 
		if (_overridenLicenseConfig == null || _overridenLicenseConfig.Count == 0)
			return false;

		//load executing assembly license data
		var currentAssemblyKeyToken = Assembly.GetExecutingAssembly().FullName;
		if (string.IsNullOrEmpty(currentAssemblyKeyToken))
			return false;
		var currentAssemblyPublicToken = GetPublicToken(currentAssemblyKeyToken);
		if (string.IsNullOrEmpty(currentAssemblyPublicToken))
			return false;

		//check public/private token for every stack frame for match with configuration
		var frames = new StackTrace().GetFrames();
		if (frames == null || frames.Length == 0)
			return false;
		// The frames include this method and its callers in this assembly, so own-assembly frames
		// are tested too; Any stops at the first matching frame.
		return frames.Any(frame => TokenMatch(frame, currentAssemblyKeyToken, currentAssemblyPublicToken));
	}

	#endregion

	#region private

	#region helpers

	private static void ReadDefaultConfiguration()
	{
		// Until an attribute configuration exists, the defaults are re-added on each call, which
		// sets the same keys to true again.
		if (_overridenLicenseConfig != null) //already read
			return;

		foreach (var key in _defaultKillLicenseListKeys)
			_LicenseConfig[key] = true;
	}

	private static void ReadAttributeConfiguration()
	{
		if (_overridenLicenseConfig != null) //already read
			return;

		AssemblyAllowListAttribute[] attr = null;
		try
		{
			attr = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyAllowListAttribute), false) as AssemblyAllowListAttribute[];
		}
		catch { }
		if (attr == null || attr.Length == 0)
			return;

		if (_LicenseConfig.Count == 0)
			return;

		// The active configuration is the shared dictionary itself, not a copy, and once it is set
		// both Read methods return early.
		_overridenLicenseConfig = _LicenseConfig;
	}

	private static bool TokenMatch(StackFrame frame, string currentAssemblyKeyToken, string currentAssemblyPublicToken)
	{
		var callerAssemblyName = GetAssemblyName(frame);
		if (string.IsNullOrEmpty(callerAssemblyName))
			return false;
		var callerPublicToken = GetPublicToken(callerAssemblyName);
		if (string.IsNullOrEmpty(callerPublicToken))
			return false;

		// Because the token is cut from the full name, this is true exactly when the frame's
		// assembly is the executing assembly.
		var fullAssemblyPath = string.Equals(callerAssemblyName, currentAssemblyKeyToken)
			&& string.Equals(callerPublicToken, currentAssemblyPublicToken);

		return _overridenLicenseConfig.Any(pair => MatchSingleConfigEntry(pair.Key, callerAssemblyName, fullAssemblyPath, pair.Value));
	}

	private static string GetAssemblyName(StackFrame frame)
	{
		try
		{
			var method = frame.GetMethod();
			if (method == null)
				return null;
			var type = method.ReflectedType;
			if (type == null)
				return null;
			var assembly = type.Assembly;
			if (assembly == null)
				return null;

			return assembly.FullName;
		}
		catch { }
		return null;
	}

	private static string GetPublicToken(string keyToken)
	{
		var startIndex = keyToken.LastIndexOf("PublicKeyToken=", StringComparison.OrdinalIgnoreCase);
		if (startIndex == -1)
			return null;
		return keyToken.Substring(startIndex);
	}

	private static bool MatchSingleConfigEntry(string key, string callerAssemblyName, bool fullAssemblyPath,
		bool isLicensed)
	{
		// Entries from attributes (false) never match frames of the executing assembly, but
		// default entries can.
		if (fullAssemblyPath && !isLicensed)
			return false;

		var parts = key?.Split(';');
		if (parts == null || parts.Length == 0)
			return false;

		var index = 0;
		foreach (var part in parts)
		{
			index = callerAssemblyName.IndexOf(part, index, StringComparison.OrdinalIgnoreCase);
			if (index == -1)
				break;
			index += part.Length;
		}
		return index >= 0;
	}

	#endregion

	#region config

	private static readonly List<string> _defaultKillLicenseListKeys = new List<string>
	{
		"FarPoint.Win.Spread;PublicKeyToken=327c3516b1b18457",
		"FarPoint.Win.Spread;PublicKeyToken=a5fa960294d899e7",
		"GrapeCity.Spreadsheet.WinForms;PublicKeyToken=327c3516b1b18457",
		"GrapeCity.Spreadsheet.WinForms;PublicKeyToken=a5fa960294d899e7",
		"GrapeCity.Win.Spread;PublicKeyToken=327c3516b1b18457",
		"GrapeCity.Win.Spread;PublicKeyToken=a5fa960294d899e7",
		"FarPoint.SpreadDesigner;PublicKeyToken=327c3516b1b18457",
		"FarPoint.SpreadDesigner;PublicKeyToken=a5fa960294d899e7",
	};

	private static IDictionary<string, bool> _overridenLicenseConfig = null;

	private static readonly IDictionary<string, bool> _licenseConfig = new Dictionary<string, bool>();

	#endregion

	#endregion
}
