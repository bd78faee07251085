// Stand-in for C1.WPF.ColorPicker's Office2007ColorTheme: the built-in colour palettes, one value
// for each palette that ColorPalette builds.
namespace C1.WPF.ColorPicker
{
    public enum Office2007ColorTheme
    {
        Standard,
        Highlight,
        Office,
        GrayScale,
        Apex,
        Aspect,
        Civic,
        Concourse,
        Equity,
        Flow,
        Foundry,
        Median,
        Metro,
        Module,
        Opulent,
        Oriel,
        Origin,
        Paper,
        Solstice,
        Technic,
        Trek,
        Urban,
        Verve
    }
}
