// Stand-in for the old C1.WPF assembly's licence check, C1.Util.Licensing.LicenseHelper, that
// C1HyperPanel's constructor calls. No licence can be had here: the check always refuses with
// LicenseException; it never grants.
using System;
using System.ComponentModel;

namespace C1.Util.Licensing
{
    internal static class LicenseHelper
    {
        public static void License(Type type, object instance)
        {
            throw new LicenseException(type, instance, "No valid license was found for " + type.FullName + ".");
        }
    }
}
