using System;

/// <summary>
/// A license for the P product family.
/// </summary>
internal sealed class PProductInfo : StandardProductInfo
{
    internal PProductInfo(string name, string key, Guid guid) : base(name, key, guid)
    {
    }

    static PProductInfo()
    {
        // The static constructor runs before first use of this type and writes a shared
        // KeyVariant, so the family type initialized last decides its value.
        LicenseHelper2.KeyVariant = "1F";
    }

    internal const string CodePrefix = "C1P";
}
