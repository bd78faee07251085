// Stand-ins for members of the suite's document engine (C1.Document) that the report engine calls:
// comparing visual values (brushes, lines) by value, and the graphics that exports a page onto a
// GcImaging/GcSvg graphics (a renderer: nothing is drawn).
namespace C1.Document
{
    public static class VisualPrimitive
    {
        /// <summary>
        /// Whether two visual values (brushes, lines ...) are equal: both null, or equal by value.
        /// </summary>
        public static bool Compare(object a, object b) => ReferenceEquals(a, b) || (a != null && a.Equals(b));
    }
}

namespace C1.Document.Util
{
    public class C1ExportGraphics : C1Graphics
    {
        public C1ExportGraphics(object graphics)
        {
            Graphics = graphics;
        }

        public object Graphics { get; }
    }

    /// <summary>
    /// The export graphics that draws on a PDF page's GcGraphics.
    /// </summary>
    public class C1GcPdfGraphics : C1ExportGraphics
    {
        public C1GcPdfGraphics(GrapeCity.Documents.Drawing.GcGraphics g) : base(g)
        {
        }
    }
}

namespace C1.Document
{
    /// <summary>
    /// Draws and measures barcodes; a renderer: no barcode engine can be had, so it measures
    /// nothing (GetSize throws and the callers fall back to the field's own size).
    /// </summary>
    public class BarcodeExRenderer : System.IDisposable
    {
        public BarcodeExRenderer(Util.IC1TextMeasurementContext context, BarcodeOptions options, Util.C1TextFormat textFormat, UnitTypeEnum units, bool gdiCompatible, bool rightToLeft)
        {
            Options = options;
            TextFormat = textFormat;
            Units = units;
        }

        public BarcodeOptions Options { get; }
        public Util.C1TextFormat TextFormat { get; }
        public UnitTypeEnum Units { get; }

        public void GetSize(string code, GrapeCity.Documents.Barcode.CodeType codeType, out double width, out double height)
        {
            throw new System.NotSupportedException("Barcodes are not measured here.");
        }

        public void Dispose()
        {
        }
    }
}
