/*
 * Validates the component license once and caches it, letting callers recognized by
 * TrustedAssemblyAttribute and test hosts continue without a valid license while others get a
 * LicenseException.
 */
using System;
using System.ComponentModel;
using System.Reflection;

internal class SpreadLicenseProvider : LicenseProviderBase
{
    private static LicenseInfo licenseDetails;

    public override LicenseFeature[] LicenseFeatures
    {
        get { return global::LicenseData.Features; }
    }

    internal static LicenseInfo ValidateLicense(Type type)
    {
        // The result is cached only when non-null, so a failed lookup is retried on the next call.
        if (licenseDetails == null) licenseDetails = LicenseManager.Validate(type, "") as LicenseInfo;
        return licenseDetails;
    }

    internal static Boolean IsLicensed(Type type)
    {
        LicenseInfo z = null;
        return TryGetLicense(type, out z);
    }

    internal static Boolean TryGetLicense(Type type, out LicenseInfo license)
    {
        license = licenseDetails;
        // A trusted caller gets true even if no license has been cached yet.
        if (TrustedAssemblyAttribute.IsCallerTrusted()) return true;
        license = ValidateLicense(type);
        // Under a test host an invalid license does not throw, and the result only reports whether
        // a license object was found.
        if ((license?.Status != LicenseStatus.Valid) && !IsTestHost()) throw (new LicenseException(type));
        return license != null;
    }

    static Boolean IsTestHost()
    {
        var name = Assembly.GetEntryAssembly()?.FullName;
        if (String.IsNullOrEmpty(name)) return false;
        // The entry assembly name must start with testhost and end with this token, ignoring case.
        if (IsAssemblyMatch(name, "testhost", "b03f5f7f11d50a3a")) return true;
        return false;
    }

    static Boolean IsAssemblyMatch(String assemblyName, String prefix, String publicKeyToken)
    {
        return assemblyName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && assemblyName.EndsWith("PublicKeyToken=" + publicKeyToken, StringComparison.OrdinalIgnoreCase);
    }

    protected override Boolean IsKeyValid(string key, LicenseInfo info)
    {
        return false;
    }

    protected override Boolean IsRuntimeKeyValid(String key, LicenseInfo info)
    {
        return false;
    }

}
