using System;
using System.ComponentModel;
using System.Drawing;
using System.Numerics;
using C1.Document;
using C1.Document.Util;
using C1.Interop;
using C1.Win.Pdf;
using GrapeCity.Documents.Drawing;
using Rect = C1.Interop.Rect;

namespace C1.WPF.Document.Util
{
    /// <summary>
    /// Provides Graphics-like drawing for C1PdfDocument.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class C1PdfGraphics : C1.Document.Util.C1PdfGraphics
    {
        private C1PdfDocument _winPdf;

        /// <summary>
        /// Initializes a new instance of the <see cref="C1PdfGraphics" /> class for C1PdfDocument.
        /// </summary>
        /// <param name="pdf">The PDF document being created.</param>
        [System.CLSCompliant(false)]
        public C1PdfGraphics(C1PdfDocument pdf)
            : base(pdf)
        {
            _winPdf = pdf;
        }

        /// <summary>
        /// Draws an image.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="dstRect">The destination rectangle.</param>
        protected override void InternalDrawImage(INativeImage image, Rect dstRect)
        {
            // Only C1Image pictures go through System.Drawing here; any other native image falls
            // back to the base drawing path.
            if (image is C1Image dxi)
            {
                // The transform is begun before drawing and ended after it, so the picture is
                // placed with the current matrix and the matrix is restored for later drawing.
                this.BeginTransform();
                // The decoded GDI image lives only for this call and is disposed as soon as the
                // PDF has drawn it.
                using (var i = System.Drawing.Image.FromStream(dxi.Data))
                {
                    _winPdf.DrawImage(i, dstRect.ToRectangleF());
                }
                this.EndTransform();
            }
            else
            {
                base.InternalDrawImage(image, dstRect);
            }
        }

        /// <summary>
        /// Sets the clip.
        /// </summary>
        /// <param name="clipRegion">The region to be used for clipping.</param>
        protected override void InternalSetClip(IClipRegion clipRegion)
        {
            // Path regions keep their own point types; rectangle regions get a closed five-point
            // figure. Any other region kind sets no clip.
            if (clipRegion is PathClipRegion pathClipRegion)
            {
                PdfPath path = pathClipRegion.Path;

                // Points are copied into a new array so the transform below never changes the
                // stored path.
                PointF[] pts = new PointF[path.Points.Length];
                for (int i = 0; i < pts.Length; i++)
                {
                    var pt = path.Points[i];
                    pts[i] = new PointF(pt.X, pt.Y);
                }

                // The current matrix is applied to the points here, because ClipPath receives
                // final page coordinates. With the identity matrix the copy is used unchanged.
                if (Matrix != Matrix3x2.Identity)
                {
                    // The six Matrix3x2 elements map in order onto the GDI+ matrix, which puts the
                    // translation in M31 and M32.
                    using var gdiMatrix = new System.Drawing.Drawing2D.Matrix(Matrix.M11, Matrix.M12, Matrix.M21, Matrix.M22, Matrix.M31, Matrix.M32);
                    gdiMatrix.TransformPoints(pts);
                }

                m_pdf.ClipPath(pts, path.Types);
            }
            else if (clipRegion is RectClipRegion rectClipRegion)
            {
                var r = rectClipRegion.Bounds;
                // Path point types in GDI+ form: 0 starts the figure, 1 adds a line, and 0x81 is a
                // line flagged to close the figure. The five entries match the five corners below.
                var types = new byte[] { 0, 1, 1, 1, 0x81 };
                // The top-left corner is repeated at the end so the outline returns to its start;
                // corners are transformed one by one so a rotated rectangle clips as a
                // quadrilateral.
                var pts = new PointF[]
                {
                    r.TopLeft.ToPointF(),
                    r.TopRight.ToPointF(),
                    r.BottomRight.ToPointF(),
                    r.BottomLeft.ToPointF(),
                    r.TopLeft.ToPointF()
                };

                if (Matrix != Matrix3x2.Identity)
                {
                    using var gdiMatrix = new System.Drawing.Drawing2D.Matrix(Matrix.M11, Matrix.M12, Matrix.M21, Matrix.M22, Matrix.M31, Matrix.M32);
                    gdiMatrix.TransformPoints(pts);
                }

                m_pdf.ClipPath(pts, types);
            }
        }

        /// <summary>
        /// Creates the image.
        /// </summary>
        /// <param name="image">The image.</param>
        [System.CLSCompliant(false)]
        protected override INativeImage InternalCreateImage(IImage image)
        {
            if (image is C1Image dxImage)
            {
                return new C1Image((IImage)dxImage);
            }
            return base.InternalCreateImage(image);
        }

        /// <summary>
        /// Draw formatted RTF in the given bounds. If the measurementGraphics is null - use any graphics.
        /// </summary>
        /// <param name="measurementGraphics">Graphics for RTF and string measurements.</param>
        /// <param name="rtf">Valid Rtf code.</param>
        /// <param name="firstCharIndex">Zero-based index of the first character to be drawn.</param>
        /// <param name="length">Number of characters to draw.</param>
        /// <param name="bounds">Bounds.</param>
        /// <param name="detectUrls">Detect URLs using RichtEditBox.</param>
        /// <param name="backColor">RTF render back color.</param>
        public override void DrawRtf(object measurementGraphics, string rtf, int firstCharIndex, int length, Rect bounds,
            bool detectUrls, System.Drawing.Color backColor)
        {
            // measurementGraphics must be a System.Drawing.Graphics or null; any other type makes
            // this cast throw.
            C1ExportGraphics.DrawRtf(this, (Graphics)measurementGraphics, rtf, firstCharIndex, length, bounds, detectUrls, backColor);
        }
    }
}
