// Stand-in for the SA3 licensing classes of C1.WPF.Grid (parts 021 and 044), which no file of the
// parts holds: the licence provider named by the grid controls' LicenseProvider attributes and
// LicenseHelper.Validate, which their constructors call. This assembly's own copies, modelled on
// C1.WPF.Core's (stubs/043_C1/SA3). No licence store, loader or key can be had, so no licence of
// the grid is ever found: at run time the provider ends the application, at design time it
// refuses with LicenseException, as C1.WPF.Core's provider does with a licence that is not valid.
// Nothing here grants a licence.
using System;
using System.ComponentModel;

namespace SA3
{
    internal class SA3LicenseProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            // No licence is found: the application is ended at run time, the licence refused at
            // design time.
            if (context.UsageMode == LicenseUsageMode.Runtime)
                EndApplication();
            else if (allowExceptions)
                throw new LicenseException(type, instance);
            return null;
        }

        /// <summary>
        /// Shuts down through WPF when an Application exists, otherwise ends the process.
        /// </summary>
        protected virtual void EndApplication()
        {
            if (System.Windows.Application.Current != null)
                System.Windows.Application.Current.Shutdown();
            else
                Environment.Exit(0);
        }
    }

    internal static class LicenseHelper
    {
        /// <summary>
        /// Validates through LicenseManager and the type's licence provider; true only when a
        /// licence is granted, which the provider above never does.
        /// </summary>
        public static bool Validate(Type type, object instance = null)
        {
            return LicenseManager.IsValid(type, instance, out _);
        }
    }
}
