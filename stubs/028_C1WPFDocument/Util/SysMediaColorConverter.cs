// Stand-in for C1.WPF.Document's colour converter (SysMediaColorConverter): GDI+ colours to WPF
// colours and back.
namespace C1.WPF.Document.Util
{
    internal static class SysMediaColorConverter
    {
        public static System.Windows.Media.Color ToMediaColor(System.Drawing.Color color)
        {
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        public static System.Drawing.Color ToDrawingColor(System.Windows.Media.Color color)
        {
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
