// Stand-in for the classes that C1/Util/Licensing/AssemblyInfo.cs of the C1.WPF.Schedule assembly
// (part 036) uses and no file of the part holds: the build-generated ThisAssembly constants, the
// LicensingExpiration assembly attribute, and the key classes of C1.Util.Licensing.LicenseManager
// (kept under the names the file calls them by). Written from that file. No license key can be had
// here: every key lookup finds none and no dependency check passes, so LicenseManager.Validate
// always refuses.
using System;

/// <summary>
/// Constants that the build generates for the assembly: its version, and its public key and token
/// (none: the assembly is not signed).
/// </summary>
internal static class ThisAssembly
{
	internal const string Version = "1.0.0.0";
	internal const string PublicKey = "";
	internal const string PublicKeyToken = "";
}

namespace C1.Util.Licensing
{
	/// <summary>
	/// Names, on the assembly, the product codes whose licenses expire.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
	internal sealed class LicensingExpirationAttribute : Attribute
	{
		public LicensingExpirationAttribute(string productCodes)
		{
			ProductCodes = productCodes;
		}

		public string ProductCodes { get; }
	}

	/// <summary>
	/// A key provider.
	/// </summary>
	internal interface aa
	{
	}

	/// <summary>
	/// The key provider of the license manager.
	/// </summary>
	internal sealed class l : aa
	{
	}

	/// <summary>
	/// The states of a license key.
	/// </summary>
	internal enum w
	{
		b = 1,
		c = 2,
		d = 3,
		e = 4,
	}

	/// <summary>
	/// A license key found by a key provider.
	/// </summary>
	internal sealed class s<T> where T : aa
	{
		internal w f;

		internal int? j()
		{
			return null;
		}

		internal void k(out w state, out string text)
		{
			state = f;
			text = null;
		}
	}

	/// <summary>
	/// Looks up the license keys of the product codes in a_. There are none to be had.
	/// </summary>
	internal static class q
	{
		internal static string a_;

		internal static s<aa> i(aa provider)
		{
			return null;
		}

		internal static s<aa> g()
		{
			return null;
		}

		internal static s<aa> c(aa provider, bool create)
		{
			return null;
		}
	}

	/// <summary>
	/// Checks the licensed dependencies; none can be had.
	/// </summary>
	internal static class z
	{
		internal static bool b()
		{
			return false;
		}
	}
}
