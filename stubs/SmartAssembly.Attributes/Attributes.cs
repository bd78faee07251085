// Stand-in for the obfuscator attributes of the SmartAssembly.Attributes assembly: markers only,
// read by no code of the suite.
using System;

namespace SmartAssembly.Attributes
{
    /// <summary>Keeps a member's name through obfuscation.</summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class DoNotObfuscateAttribute : Attribute
    {
    }

    /// <summary>Keeps a type's name through obfuscation.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Delegate, Inherited = false)]
    public sealed class DoNotObfuscateTypeAttribute : Attribute
    {
    }
}
