// Stand-in for C1.WPF.Viewer's string resources (C1.WPF.Viewer.Resources.Resources; the resource
// file is not part of the first commit): the strings that the viewer's files read.
namespace C1.WPF.Viewer.Resources
{
    public class Resources
    {
        public static string ErrorFmt => "Error: {0}";
        public static string PageLoadingFmt => "Loading page {0}...";
        public static string ExportTitle => "Export";
        public static string ExportingFmt => "Exporting {0} to {1}...";
        public static string ExportedFmt => "{0} was exported to {1}.";
        public static string NoMatchesFound => "No matches were found.";
        public static string PaneIsBusy => "The viewer is busy.";
    }
}
