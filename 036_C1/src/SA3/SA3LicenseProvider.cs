/*
 * A license provider for the SA3 scheme that takes its product list from the product-info
 * attributes through ProductInfoBase.GetProducts. For storing, removing and validating licenses it
 * defers to LicenseProviderBase.
 */
using System;


namespace SA3
{
    internal class SA3LicenseProvider : LicenseProviderBase
    {
        protected override void StoreLicense(string installationKey, SA3License license)
        {
            base.StoreLicense(installationKey, license);
        }

        /// <summary>
        /// The product array is rebuilt on every read, because GetProducts walks the attributes
        /// each time it is called.
        /// </summary>
        public override ProductInfo2[] Products => ProductInfoBase.GetProducts();

        public static void ShowAboutBox(object instance)
        {
        }

        public static void ShowAboutBox(Type type)
        {
        }

        protected override void RemoveLicense(string installationKey, SA3License license)
        {
            base.RemoveLicense(installationKey, license);
        }

        /// <summary>
        /// Both validity checks return false when LicenseHelper.IsInTest is set or
        /// AssemblyAllowListAttribute.IsCallerAllowed returns true. The base check runs only when
        /// neither holds.
        /// </summary>
        protected override bool IsValidLicense(string installationKey, SA3License license)
        {
            // Simulate behaviors for unit testing.
            if (LicenseHelper.IsInTest || AssemblyAllowListAttribute.IsCallerAllowed())
                return false;

            return base.IsValidLicense(installationKey, license);
        }

        protected override bool IsValidRuntimeLicense(string installationKey, SA3License license)
        {
            // Simulate behaviors for unit testing.
            if (LicenseHelper.IsInTest || AssemblyAllowListAttribute.IsCallerAllowed())
                return false;

            return base.IsValidRuntimeLicense(installationKey, license);
        }
    }
}
