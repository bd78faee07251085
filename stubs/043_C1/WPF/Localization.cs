// Stand-in for the C1.WPF.Localization namespace of C1.WPF.Core: the input controls, the grid and
// the viewer import it and name none of its types; this empty holder lets the namespace exist.
namespace C1.WPF.Localization
{
    internal static class LocalizationNamespace
    {
    }
}
