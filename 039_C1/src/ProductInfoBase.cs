using System;
using System.Collections.Generic;
using SA3;

/// <summary>
/// Implements a product license for a specific family and version.
/// </summary>
internal abstract class ProductInfoBase : LicenseProduct
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ProductInfoBase" /> class.
    /// </summary>
    /// <param name="name">The product name.</param>
    /// <param name="key">The product code.</param>
    /// <param name="guid">The product GUID.</param>
    internal ProductInfoBase(string name, string key, Guid guid)
    {
        this.name = name;
        this.key = key;
        this.guid = guid;
    }

    public override string ProductName
    {
        get
        {
            return this.name;
        }
    }

    private readonly string name;

    public override string ProductKey
    {
        get
        {
            return this.key;
        }
    }

    private readonly string key;

    public override Guid ProductGuid
    {
        get
        {
            return this.guid;
        }
    }

    private readonly Guid guid;

    public override Version ProductVersion
    {
        get
        {
            return this.version;
        }
    }

    /// <summary>
    /// Never assigned in this class, so it stays null; subclasses override ProductVersion instead.
    /// </summary>
    private readonly Version version;

    /// <summary>
    /// Returns an array of all product licenses.
    /// </summary>
    public static LicenseProduct[] GetProducts()
    {
        var products = new List<LicenseProduct>();

        // The prefixes are disjoint, so each attribute adds at most one product. Codes with any
        // other prefix are skipped. new Guid throws FormatException for a malformed GUID string.
        foreach (C1ProductInfoAttribute info in C1ProductInfoAttribute.GetProductInfoAttributes())
        {
            if (info.ProductCode.StartsWith("C1Z"))
            {
                products.Add(new ZProductInfo(info.ProductName, info.ProductCode, new Guid(info.ProductGuid)));
            }
            if (info.ProductCode.StartsWith("C1P"))
            {
                products.Add(new PProductInfo(info.ProductName, info.ProductCode, new Guid(info.ProductGuid)));
            }
            if (info.ProductCode.StartsWith("C1S"))
            {
                products.Add(new SProductInfo(info.ProductName, info.ProductCode, new Guid(info.ProductGuid)));
            }
        }

        return products.ToArray();
    }
}
