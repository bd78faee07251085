// Stand-in for the SA3 licence provider base of C1.WPF.Core (SA3NetFxLicenseProvider) and for
// this assembly's LicenseHelper, written from their callers in src/SA3 and the controls. The
// provider looks the licence up through SA3LicenseManager (src/SA3/SA3.cs); a licence that is not
// Valid is refused: the dialog is shown, then the application is ended at run time and
// LicenseException is thrown at design time; with no product to license, LicenseException is
// thrown. Nothing here grants a licence.
using System;
using System.ComponentModel;

namespace SA3
{
    internal abstract class SA3NetFxLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// The products a licence may be for.
        /// </summary>
        public abstract ProductDescriptor[] Products { get; }

        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            // The instance is the feature name only when it is a string.
            string feature = instance as string ?? string.Empty;
            bool runtimeUsage = context.UsageMode == LicenseUsageMode.Runtime;
            // A design-time host (or SA3LicenseMode=Design) looks the licence up as at design time;
            // the refusal below still follows the real usage mode.
            bool isRuntime = runtimeUsage && !SA3LicenseManager.VerifyDesignTimeEnvironment();

            var products = Products;
            if (products == null || products.Length == 0)
            {
                if (allowExceptions)
                    throw new LicenseException(type, instance);
                return null;
            }

            var license = isRuntime
                ? SA3LicenseManager.GetRunTimeLicense(feature, products)
                : SA3LicenseManager.GetDesignTimeLicense(feature, products);

            if (!runtimeUsage)
                SA3LicenseManager.WriteLicenseContext(context, feature, license.Product, license.CurrentInnerLicense as SA3DesignTimeLicense);

            bool valid = license.State == ActivationState.Valid;
            if ((!valid || license.Trial) && ShouldShowLicenseDialog(feature, license))
                ShowLicenseDialogCore(feature, license);

            // Not licensed: at run time the application is ended, at design time the licence is
            // refused with LicenseException.
            if (!valid && ShouldEndApplication(feature, license))
            {
                if (runtimeUsage)
                    EndApplication(feature, license);
                else if (allowExceptions)
                    throw new LicenseException(type, instance);
            }

            return license;
        }

        /// <summary>
        /// Shows the licence dialog; the derived provider supplies it.
        /// </summary>
        protected virtual void ShowLicenseDialogCore(string feature, SA3License license)
        {
        }

        protected virtual bool ShouldShowLicenseDialog(string feature, SA3License license)
        {
            return license.State != ActivationState.Valid || license.Trial;
        }

        /// <summary>
        /// Whether a licence that is not Valid ends the application (refuses the licence at design
        /// time).
        /// </summary>
        protected virtual bool ShouldEndApplication(string feature, SA3License license)
        {
            return license.State != ActivationState.Valid;
        }

        protected virtual void EndApplication(string feature, SA3License license)
        {
            Environment.Exit(0);
        }
    }

    internal static class LicenseHelper
    {
        /// <summary>
        /// Not a test run: the checks always apply.
        /// </summary>
        public static bool IsInTest
        {
            get { return false; }
        }

        public static bool Validate(Type type, object instance = null)
        {
            return Validate(type, instance, out _);
        }

        /// <summary>
        /// Validates through LicenseManager and the type's licence provider; true only for a Valid
        /// licence.
        /// </summary>
        public static bool Validate(Type type, object instance, out SA3License license)
        {
            license = LicenseManager.Validate(type, instance) as SA3License;
            return license != null && license.State == ActivationState.Valid;
        }
    }
}
