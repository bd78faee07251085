// Stand-in for the member of C1.WPF.Core's C1DependencyPropertyAttribute (the rest is in
// src/CodeGeneration/CommonAttributes.cs) that the grid's DetailProviderRowHeaderCell sets: the
// default value of the generated property, when it is not the field's.
namespace C1.CodeGeneration
{
    internal sealed partial class C1DependencyPropertyAttribute
    {
        public object DefaultValue { get; set; }
    }
}
