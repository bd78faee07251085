// Stand-in for the suite's localizable designer attributes (C1.Util.Localization), written from
// the report engine's derived attributes: the text given is used as it is (no resources).
using System;
using System.ComponentModel;

namespace C1.Util.Localization
{
    [AttributeUsage(AttributeTargets.All)]
    public class C1DescriptionAttribute : DescriptionAttribute
    {
        public C1DescriptionAttribute(Type stringsType, string key, string description)
            : base(description)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class C1CategoryAttribute : CategoryAttribute
    {
        public C1CategoryAttribute(Type stringsType, string category)
            : base(category)
        {
        }
    }
}
