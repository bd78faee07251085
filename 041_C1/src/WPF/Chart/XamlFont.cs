using System.ComponentModel;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Represents a XAML font.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SmartAssembly.Attributes.DoNotObfuscateType]
    public class XamlFont : C1.WPF.Rendering.XamlFont
    {
    }
}
