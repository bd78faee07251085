// Stand-in for C1.WPF.Core's C1DescriptionAttribute and C1CategoryAttribute: the description and
// the category that the suite's controls give their properties for a property browser, by key.
using System;
using System.ComponentModel;

namespace C1.WPF.Core
{
    [AttributeUsage(AttributeTargets.All)]
    public class C1DescriptionAttribute : DescriptionAttribute
    {
        public C1DescriptionAttribute(string key)
            : base(key)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class C1CategoryAttribute : CategoryAttribute
    {
        public C1CategoryAttribute(string category)
            : base(category)
        {
        }
    }
}
