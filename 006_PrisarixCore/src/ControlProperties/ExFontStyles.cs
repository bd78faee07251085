/*
 * Three font styles, named like WPF's FontStyles: Normal, Italic, Oblique.
 */
namespace Prisarix.Core.ControlProperties {
    public enum ExFontStyles {
        Normal,
        Italic,
        Oblique
    }
}
