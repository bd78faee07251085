// Stand-in for C1.WPF.TabControl's own SA3 licensing copies (SA3LicenseProvider and LicenseHelper),
// written from the controls' constructors, which call LicenseHelper.Validate. No licence store,
// key or product record can be had here: the provider finds no licence and refuses it, so
// Validate throws LicenseException and never grants a licence.
using System;
using System.ComponentModel;

namespace SA3
{
    internal class SA3LicenseProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            if (allowExceptions)
                throw new LicenseException(type, instance, "No valid license was found for " + type.FullName + ".");
            return null;
        }
    }

    internal static class LicenseHelper
    {
        /// <summary>
        /// Validates through LicenseManager and the type's licence provider; a type without a
        /// valid licence throws LicenseException.
        /// </summary>
        public static bool Validate(Type type, object instance = null)
        {
            return LicenseManager.Validate(type, instance) != null;
        }
    }
}
