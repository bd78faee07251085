using System;

namespace C1.Report
{
    /// <summary>
    /// C1DescriptionAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class C1DescriptionAttribute : C1.Util.Localization.C1DescriptionAttribute
    {
        /// <summary>
        /// Initializes a new instance of C1DescriptionAttribute.
        /// </summary>
        /// <param name="key">C1DescriptionAttribute Key.</param>
        /// <param name="description">C1DescriptionAttribute description.</param>
        public C1DescriptionAttribute(string key, string description)
            : base(typeof(DesignStrings), key, description)
        {
        }
    }

    /// <summary>
    /// C1CategoryAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class C1CategoryAttribute : C1.Util.Localization.C1CategoryAttribute
    {
        /// <summary>
        /// Initializes a new instance of C1CategoryAttribute.
        /// </summary>
        /// <param name="categoryName">C1CategoryAttribute category name.</param>
        public C1CategoryAttribute(string categoryName)
            : base(typeof(DesignStrings), categoryName)
        {
        }
    }
}
