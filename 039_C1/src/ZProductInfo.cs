using System;

/// <summary>
/// A license for the Z product family.
/// </summary>
internal sealed class ZProductInfo : StandardProductInfo
{
    internal ZProductInfo(string name, string key, Guid guid) : base(name, key, guid)
    {
    }

    static ZProductInfo()
    {
        // Writes the same shared KeyVariant as the other family types; the last one initialized
        // wins.
        LicenseHelper2.KeyVariant = "UU";
    }

    internal const string CodePrefix = "C1Z";
}
