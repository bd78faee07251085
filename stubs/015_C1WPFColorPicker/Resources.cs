// Stand-in for C1.WPF.ColorPicker's strongly typed resource class (the part's Resources.Designer.cs
// is missing), the base of ColorPickerResources. No caller reads a string from it.
namespace C1.WPF.ColorPicker.Resources
{
    public class Resources : global::C1.WPF.Core.ResourceBase<Resources>
    {
    }
}
