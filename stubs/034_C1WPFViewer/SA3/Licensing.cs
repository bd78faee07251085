// Stand-in for C1.WPF.Viewer's own SA3 licensing classes (each assembly of the suite has its own
// copy): the licence provider that its controls name and LicenseHelper.Validate, which their
// constructors call. They build on C1.WPF.Core's provider base and licence manager stand-ins
// (stubs/043_C1/SA3): no licence store can be had, so no licence is ever granted and the check
// refuses as C1.WPF.Core's does.
using System;
using System.ComponentModel;

namespace SA3
{
    internal class SA3LicenseProvider : SA3NetFxLicenseProvider
    {
        public override ProductDescriptor[] Products
        {
            get { return C1Product.GetSupportedProducts(); }
        }
    }

    internal static class LicenseHelper
    {
        /// <summary>
        /// Validates through LicenseManager and the type's licence provider; true only for a Valid
        /// licence.
        /// </summary>
        public static bool Validate(Type type, object instance = null)
        {
            var license = LicenseManager.Validate(type, instance) as SA3License;
            return license != null && license.State == ActivationState.Valid;
        }
    }
}
