using System;

/// <summary>
/// Implements a product license that accepts licenses of recent versions. This is used by the P and Z product families.
/// </summary>
internal abstract class StandardProductInfo : ProductInfoBase
{
    internal StandardProductInfo(string name, string key, Guid guid) : base(name, key, guid)
    {
    }

    public override Version ProductVersion
    {
        get
        {
            return new Version(2026, 1, 0, 0);
        }
    }

    public override bool MatchesLicense(LicenseInfo license)
    {
        // A null license is treated as matching.
        if (license is null)
        {
            return true;
        }

        // Versions are scaled as Major*2+Minor. For product 2026.1 that is 4053: license 2025.1
        // gives 4051+2 = 4053 and is accepted, while 2025.0 gives 4052 and is rejected.
        int licensedVersion = license.p_g.Major * 2 + license.p_g.Minor;
        int productVersion = ProductVersion.Major * 2 + ProductVersion.Minor;

        return licensedVersion + 2 >= productVersion;
    }

    private const int VersionTolerance = 2;
}
