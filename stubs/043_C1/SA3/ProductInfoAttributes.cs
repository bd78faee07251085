// Stand-in for the SA3 product-info and language attributes of C1.WPF.Core: this assembly's own
// copy of the classes that 036_C1 holds in src/SA3/g.0.0.cs (per-assembly copies). The assembly
// declares no product info, so GetProductInfoAttributes returns an empty array.
using System;
using System.Linq;
using System.Reflection;

namespace SA3
{
    /// <summary>
    /// Product identity declared on the assembly; several products may be listed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    internal sealed class C1ProductInfoAttribute : Attribute
    {
        public C1ProductInfoAttribute(string productName, string productCode, string productGuid)
        {
            ProductName = productName;
            ProductCode = productCode;
            ProductGuid = productGuid;
        }

        public string ProductName { get; }

        public string ProductCode { get; }

        public string ProductGuid { get; }

        /// <summary>
        /// Returns the attributes of the executing assembly only, or an empty array.
        /// </summary>
        public static C1ProductInfoAttribute[] GetProductInfoAttributes()
        {
            return Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(C1ProductInfoAttribute), false) as C1ProductInfoAttribute[];
        }
    }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    internal sealed class C1SRLanguageAttribute : Attribute
    {
        public C1SRLanguageAttribute(SRLanguage language)
        {
            SRLanguage = language;
        }

        public SRLanguage SRLanguage { get; }

        /// <summary>
        /// Falls back to EN when the assembly declares no language attribute.
        /// </summary>
        public static SRLanguage GetSRLanguage()
        {
            return (Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(C1SRLanguageAttribute), false).FirstOrDefault() as C1SRLanguageAttribute)?.SRLanguage ?? SRLanguage.EN;
        }
    }

    /// <summary>
    /// Language of the licence dialog texts (LicenseResource has tables for EN, CN and JP).
    /// </summary>
    internal enum SRLanguage
    {
        EN,
        CN,
        JP
    }
}
