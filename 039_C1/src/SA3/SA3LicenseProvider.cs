using System;

namespace SA3
{
    /// <summary>
    /// Adds licensing to a component.
    /// </summary>
    internal class SA3LicenseProvider : ProductLicenseProvider
    {
        protected override void OnLicenseValidated(string key, SA3License license)
        {
            base.OnLicenseValidated(key, license);
        }

        /// <summary>
        /// Rebuilt from the product info attributes on every access.
        /// </summary>
        public override LicenseProduct[] Products
        {
            get
            {
                return ProductInfoBase.GetProducts();
            }
        }

        /// <summary>
        /// This method currently has no effect. Do not use.
        /// </summary>
        /// <param name="instance">The component.</param>
        /// <remarks>This method currently has no effect and likely will never be implemented. Do not use.</remarks>
        public static void ShowAboutBox(object instance)
        {
        }

        /// <summary>
        /// This method currently has no effect. Do not use.
        /// </summary>
        /// <param name="type">The type of the component.</param>
        /// <remarks>This method currently has no effect and likely will never be implemented. Do not use.</remarks>
        public static void ShowAboutBox(Type type)
        {
        }

        protected override void ExitApplication(string key, SA3License license)
        {
            base.ExitApplication(key, license);
        }

        protected override bool NeedsRevalidation(string key, SA3License license)
        {
            // In tests or for allow-listed callers, revalidation is skipped; otherwise the base
            // rule decides.
            if (LicenseHelper.IsInTest || AssemblyAllowListAttribute.IsCallerAllowed())
            {
                return false;
            }

            return base.NeedsRevalidation(key, license);
        }

        protected override bool IsLicenseInvalid(string key, SA3License license)
        {
            // The same bypass applies here, so such callers never see the license as invalid.
            if (LicenseHelper.IsInTest || AssemblyAllowListAttribute.IsCallerAllowed())
            {
                return false;
            }

            return base.IsLicenseInvalid(key, license);
        }
    }
}
