// Stand-in for C1.WPF.Ribbon's string resources class (the class generated from its .resx, which
// is not here), the base of RibbonResources. No string of it is read.
namespace C1.WPF.Ribbon.Resources
{
    public class Resources : global::C1.WPF.Core.ResourceBase<Resources>
    {
    }
}
