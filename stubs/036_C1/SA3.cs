// Stand-in for the SA3 licensing classes of the C1.WPF.Schedule assembly (part 036) that no file of
// the part holds: the license provider base, the license, the license helper, the license states
// and the product base. This assembly's own copies, written from its callers (SA3LicenseProvider,
// the product infos, LicenseDialogModel, AboutLicenseWindow). No license store or loader can be
// had here, so a license never holds an inner license and the provider never grants one.
using System;
using System.ComponentModel;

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
	/// A license of a product for a feature, at design time or run time.
	/// </summary>
	internal sealed class SA3License : License
	{
		private readonly bool _isRuntime;
		private readonly string _feature;
		private readonly ProductInfo2 _product;

		internal SA3License(bool isRuntime, string feature, ProductInfo2 product)
		{
			_isRuntime = isRuntime;
			_feature = feature;
			_product = product;
		}

		internal bool IsRuntime
		{
			get { return _isRuntime; }
		}

		internal string Feature
		{
			get { return _feature; }
		}

		internal string ProductName
		{
			get { return _product?.ProductName ?? string.Empty; }
		}

		/// <summary>
		/// The license found for the product; there is none.
		/// </summary>
		internal InnerLicense CurrentInnerLicense
		{
			get { return null; }
		}

		internal ActivationState State
		{
			get { return CurrentInnerLicense != null ? CurrentInnerLicense.State : ActivationState.NoLicenseKey; }
		}

		internal bool Trial
		{
			get { return CurrentInnerLicense != null && CurrentInnerLicense.Trial; }
		}

		public override string LicenseKey
		{
			get { return CurrentInnerLicense != null ? CurrentInnerLicense.LicenseKey : string.Empty; }
		}

		public override void Dispose()
		{
		}
	}

	/// <summary>
	/// Base of the license providers: builds the license of the requested type and accepts it
	/// only when it is valid; otherwise it throws, or returns null when exceptions are not
	/// allowed.
	/// </summary>
	internal abstract class LicenseProviderBase : LicenseProvider
	{
		/// <summary>
		/// The products whose licenses cover the component.
		/// </summary>
		public abstract ProductInfo2[] Products { get; }

		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			bool isRuntime = context.UsageMode == LicenseUsageMode.Runtime;
			string installationKey = type.FullName;
			ProductInfo2[] products = Products;
			SA3License license = new SA3License(isRuntime, instance as string ?? string.Empty, products.Length > 0 ? products[0] : null);
			if (isRuntime ? IsValidRuntimeLicense(installationKey, license) : IsValidLicense(installationKey, license))
			{
				StoreLicense(installationKey, license);
				return license;
			}
			RemoveLicense(installationKey, license);
			if (allowExceptions)
				throw new LicenseException(type, instance, license.ProductName + " License Not Found.");
			return null;
		}

		/// <summary>
		/// Keeps a valid license. There is no license store here.
		/// </summary>
		protected virtual void StoreLicense(string installationKey, SA3License license)
		{
		}

		/// <summary>
		/// Drops a license that is not valid. There is no license store here.
		/// </summary>
		protected virtual void RemoveLicense(string installationKey, SA3License license)
		{
		}

		protected virtual bool IsValidLicense(string installationKey, SA3License license)
		{
			return license.State == ActivationState.Valid;
		}

		protected virtual bool IsValidRuntimeLicense(string installationKey, SA3License license)
		{
			return license.State == ActivationState.Valid;
		}
	}

	internal static class LicenseHelper
	{
		/// <summary>
		/// Whether the code runs under unit tests; never.
		/// </summary>
		public static bool IsInTest
		{
			get { return false; }
		}
	}
}

/// <summary>
/// The states of a license.
/// </summary>
internal enum ActivationState
{
	NoLicenseKey,
	NoActivation,
	InvalidLicenseKey,
	InvalidActivation,
	Valid,
}

/// <summary>
/// A license found for a product.
/// </summary>
internal sealed class InnerLicense
{
	internal ActivationState State { get; set; }

	internal bool Trial { get; set; }

	internal string LicenseKey { get; set; }

	internal int DaysLeft { get; set; }

	internal string BuildMachine { get; set; }

	internal DateTimeOffset LicenseCreated { get; set; }
}

/// <summary>
/// A licensed product.
/// </summary>
internal abstract class ProductInfo2
{
	public abstract string ProductName { get; }

	public abstract string ProductCode { get; }

	public abstract Guid ProductGuid { get; }

	public abstract Version? ProductVersion { get; }

	/// <summary>
	/// Whether a license file suits the product: any file when the product or the file has no
	/// version, otherwise a file of the same version.
	/// </summary>
	public virtual bool IsCompatible(FileEntry file)
	{
		return file == null || ProductVersion == null || file.Version == null || file.Version == ProductVersion;
	}
}
