/*
 * Builds the list of products this assembly licenses from its product-info attributes and decides
 * which component-license versions each product accepts. GetSupportedProducts maps each attribute
 * to one concrete descriptor by the first three characters of its product code. The two perpetual
 * kinds share a version window defined in C1Perpetual, and C1Z widens it further. Each concrete
 * type's static constructor writes the shared Crypto.VendorCode, so the value left there depends
 * on which of these types was initialized last.
 */
using System;
using System.Collections.Generic;

namespace SA3
{
    internal abstract class C1Product : ProductDescriptor
    {
        internal C1Product(string productName, string productCode, Guid productGuid)
        {
            ProductName = productName;
            Code = productCode;
            Guid = productGuid;
        }
        public override string ProductName { get; }
        public override string Code { get; }
        public override Guid Guid { get; }
        public override Version Version { get; }

        /// <summary>
        /// An attribute whose code starts with none of the three prefixes is skipped, and because
        /// the prefixes are mutually exclusive, each attribute adds at most one product. new Guid
        /// throws if the attribute's GUID string cannot be parsed.
        /// </summary>
        public static ProductDescriptor[] GetSupportedProducts()
        {
            var products = new List<ProductDescriptor>();
            foreach (C1ProductInfoAttribute productInfo in C1ProductInfoAttribute.GetProductInfoAttributes())
            {
                if (productInfo.ProductCode.StartsWith("C1Z"))
                {
                    // Creating the first instance of each type runs its static constructor, which
                    // sets Crypto.VendorCode.
                    products.Add(new C1Z(productInfo.ProductName, productInfo.ProductCode, new Guid(productInfo.ProductGuid)));
                }
                if (productInfo.ProductCode.StartsWith("C1P"))
                {
                    products.Add(new C1P(productInfo.ProductName, productInfo.ProductCode, new Guid(productInfo.ProductGuid)));
                }
                if (productInfo.ProductCode.StartsWith("C1S"))
                {
                    products.Add(new C1S(productInfo.ProductName, productInfo.ProductCode, new Guid(productInfo.ProductGuid)));
                }
            }
            return products.ToArray();
        }
    }

    internal abstract class C1Perpetual : C1Product
    {
        /// <summary>
        /// Weight given to the major number in Accepts, and also how many steps a license may lag
        /// behind this product.
        /// </summary>
        private static readonly int ReleaseCount = 2;

        internal C1Perpetual(string productName, string productCode, Guid productGuid) : base(productName, productCode, productGuid)
        {
        }

        public override Version Version
        {
            get { return new Version(2026, 1, 0, 0); }
        }

        /// <summary>
        /// A null license is accepted. Otherwise each version becomes major * 2 + minor, and the
        /// license passes if it is at most two steps older than this product or newer by any
        /// amount. Example: this product is 2026.1, giving 4053; a 2025.1 license gives 4051 + 2 =
        /// 4053 and passes, while a 2025.0 license gives 4052 and fails.
        /// </summary>
        public override bool Accepts(SA3ComponentLicense license)
        {
            if (license == null)
            {
                return true;
            }
            var requiredVersion = license.Version.Major * ReleaseCount + license.Version.Minor;
            var actualVersion = Version.Major * ReleaseCount + Version.Minor;
            return requiredVersion + ReleaseCount >= actualVersion;
        }
    }

    internal sealed class C1P : C1Perpetual
    {
        internal static readonly string Mask = "C1P";

        static C1P()
        {
            Crypto.VendorCode = "1F";
        }

        internal C1P(string productName, string productCode, Guid productGuid) : base(productName, productCode, productGuid)
        {
        }
    }

    internal sealed class C1Z : C1Perpetual
    {
        internal static readonly string Mask = "C1Z";

        static C1Z()
        {
            Crypto.VendorCode = "UU";
        }

        internal C1Z(string productName, string productCode, Guid productGuid) : base(productName, productCode, productGuid)
        {
        }

        /// <summary>
        /// A license the base window rejects still passes when Crypto.VersionToNumber gives 0 for
        /// its version, or the same number as for this product's version. A null license never
        /// reaches this second test because the base already accepts it.
        /// </summary>
        public override bool Accepts(SA3ComponentLicense license)
        {
            if (base.Accepts(license))
            {
                return true;
            }
            if (Crypto.VersionToNumber(license.Version) == 0 || Crypto.VersionToNumber(license.Version) == Crypto.VersionToNumber(Version))
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Non-perpetual product whose Version is null; it does not override Accepts, so it uses
    /// whatever ProductDescriptor defines.
    /// </summary>
    internal sealed class C1S : C1Product
    {
        internal static readonly string Mask = "C1S";

        static C1S()
        {
            Crypto.VendorCode = "1F";
        }

        internal C1S(string productName, string productCode, Guid productGuid) : base(productName, productCode, productGuid)
        {
        }

        public override Version Version
        {
            get { return null; }
        }
    }
}
