/*
 * Builds the product descriptors handed to the license provider. GetProducts reads each
 * product-info attribute and wraps it in a Z, P or S descriptor chosen by its code prefix. The Z
 * and P descriptors share a version rule that scores versions as Major*2+Minor and accepts up to
 * two steps below the product version; the S descriptor reports no version. Each descriptor class
 * sets the shared LicenseSettings.VersionKey in its static constructor.
 */
using System;
using System.Collections.Generic;

internal abstract class ProductInfoBase : ProductInfo2
{
    private readonly string _name;
    private readonly string _suite;
    private readonly Guid _guid;
    private readonly Version? _minRuntime;
    internal ProductInfoBase(string name, string suite, Guid guid)
    {
        this._name = name;
        this._suite = suite;
        this._guid = guid;
    }

    public override string ProductName => _name;
    public override string ProductCode => _suite;
    public override Guid ProductGuid => _guid;

    public override Version? ProductVersion => _minRuntime;
    public static ProductInfo2[] GetProducts()
    {
        List<ProductInfo2> list = new();

        foreach (var pia in SA3.C1ProductInfoAttribute.GetProductInfoAttributes())
        {
            // The three prefix tests are separate ifs, but the prefixes differ in their third
            // character, so a code matches at most one of them. Codes matching none are left out
            // of the result.
            if (pia.ProductCode.StartsWith("C1Z"))
            {
                list.Add(new ZProductInfo(pia.ProductName, pia.ProductCode, new Guid(pia.ProductGuid)));
            }
            if (pia.ProductCode.StartsWith("C1P"))
            {
                list.Add(new PProductInfo(pia.ProductName, pia.ProductCode, new Guid(pia.ProductGuid)));
            }
            if (pia.ProductCode.StartsWith("C1S"))
            {
                list.Add(new SProductInfo(pia.ProductName, pia.ProductCode, new Guid(pia.ProductGuid)));
            }
        }
        return list.ToArray();
    }
}

internal abstract class VersionedProductInfo : ProductInfoBase
{
    private const int PAST_VERSIONS_TO_ACCEPT = 2;
    internal VersionedProductInfo(string name, string suite, Guid guid) : base(name, suite, guid) { }
    public override Version? ProductVersion => new Version(2026, 1, 0, 0);
    /// <summary>
    /// A null parser counts as compatible. Otherwise the parser version and the product version are
    /// compared by their Major and Minor parts only.
    /// </summary>
    public override bool IsCompatible(FileEntry parser)
    {
        // Check for supported versions (current -> last two)
        if (parser == null) return true;

        var sv = parser.Version;

        // approximate version check, ignore build.
        var pValA = sv.Major * 2 + sv.Minor;
        // Example with ProductVersion 2026.1: cVal is 2026*2+1 = 4053. A file version 2025.1
        // scores 4051, and 4051+2 = 4053 passes; 2025.0 scores 4050, and 4052 fails.
        var cVal = ProductVersion.Major * 2 + ProductVersion.Minor;
        return pValA + PAST_VERSIONS_TO_ACCEPT >= cVal;
    }
}

internal sealed class ZProductInfo : VersionedProductInfo
{
    internal const string Prefix = "C1Z";
    /// <summary>
    /// LicenseSettings.VersionKey is shared static state. Each descriptor class's static
    /// constructor runs once, before its first instance, so after GetProducts the value is the one
    /// set by whichever class was first instantiated most recently.
    /// </summary>
    static ZProductInfo()
    {
        LicenseSettings.VersionKey = "UU";
    }

    internal ZProductInfo(string name, string suite, Guid guid)
        : base(name, suite, guid) { }
}

internal sealed class PProductInfo : VersionedProductInfo
{
    internal const string Prefix = "C1P";
    static PProductInfo()
    {
        LicenseSettings.VersionKey = "1F";
    }

    internal PProductInfo(string name, string suite, Guid guid)
        : base(name, suite, guid) { }
}

internal sealed class SProductInfo : ProductInfoBase
{
    internal const string Prefix = "C1S";
    static SProductInfo()
    {
        LicenseSettings.VersionKey = "1F";
    }

    internal SProductInfo(string name, string suite, Guid guid)
        : base(name, suite, guid) { }
    public override Version? ProductVersion => null;
}
