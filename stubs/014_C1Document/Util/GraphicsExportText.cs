// Stand-in for the suite's document engine's export text layout (C1.Document.Util.C1ExportTextLayout):
// the layout an export graphics measures text with when it avoids DirectX, at the graphics'
// resolution. It lays text out as the base layout does.
namespace C1.Document.Util
{
    public class C1ExportTextLayout : C1TextLayout
    {
        public C1ExportTextLayout(double dpi)
        {
            Dpi = dpi;
        }

        /// <summary>
        /// The resolution of the graphics it measures for.
        /// </summary>
        public double Dpi { get; }
    }
}
