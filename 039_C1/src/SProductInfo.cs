using System;

/// <summary>
/// A license for the S product family.
/// </summary>
internal sealed class SProductInfo : ProductInfoBase
{
    internal SProductInfo(string name, string key, Guid guid) : base(name, key, guid)
    {
    }

    static SProductInfo()
    {
        // Writes the shared KeyVariant like the other family types; the last one initialized wins.
        LicenseHelper2.KeyVariant = "1F";
    }

    internal const string CodePrefix = "C1S";

    public override Version ProductVersion
    {
        get
        {
            // S products report no version.
            return null;
        }
    }
}
