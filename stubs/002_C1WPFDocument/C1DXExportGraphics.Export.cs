// The rest of C1.WPF.Document's C1DXExportGraphics (028 Util/C1DXExportGraphics.cs holds the
// class), written from the GcPdf graphics that derives from it and the PDF filter that drives it:
// the GcImaging surface it draws on, the resolution its coordinates are in, and resetting its
// state for the next page.
using GrapeCity.Documents.Drawing;

namespace C1.WPF.Document.Util
{
    public abstract partial class C1DXExportGraphics
    {
        /// <summary>
        /// The surface drawn on (a PDF page's graphics).
        /// </summary>
        [System.CLSCompliant(false)]
        public virtual GcGraphics NativeGraphics { get; set; }

        /// <summary>
        /// The resolution (dpi) of the coordinates drawn with.
        /// </summary>
        public float Resolution => (float)DpiX;

        /// <summary>
        /// Clears the transform before the next page is drawn.
        /// </summary>
        public void ResetState()
        {
            Transform = C1.Interop.Matrix.Identity;
        }
    }
}
