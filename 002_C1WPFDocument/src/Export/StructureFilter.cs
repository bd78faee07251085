/*
 * Shared helpers for fragment-level export filters. GetImage draws one RenderFragment into a
 * C1Image using an off-screen C1DXGraphics, and reads the filter's Document for its measurement
 * units. The GetBitmap overloads turn images, streams or C1Bitmap objects into GrapeCity Image
 * objects. The color and point helpers convert WPF colors, brushes and points into System.Drawing
 * values, and the static helpers keep no state.
 */
using C1.Util.DX.Direct2D;
using C1.Util.DX.WIC;
using C1.WPF.Bitmap;
using C1.WPF.Document.Export.Fragments;
using C1.WPF.Document.Util;
using GrapeCity.Documents.Drawing;
using System;
using System.Windows;

namespace C1.WPF.Document.Export
{
    /// <summary>
    /// Base class for filters performing conversion on fragment level.
    /// </summary>
    public abstract class StructureFilter : ExportFilter
    {
        #region ** render

        internal const string MismatchObjects = "Mismatch objects.";

        #endregion

        #region ** bitmap

        /// <summary>
        /// Converts the fragment's bounds to pixels, opens an image of that pixel size at
        /// probePosition, draws the fragment into a pixel rectangle and returns the captured image.
        /// The graphics object is disposed only after EndGetImage has produced the result.
        /// </summary>
        internal C1Image GetImage(RenderFragment rf, Point probePosition)
        {
            using (var g = new C1DXGraphics())
            {
                var size = rf.Bounds;
                var rcPx = g.ToPixels(rf.Bounds, Document.MeasurementUnits);
                g.BeginGetImage(new Size(rcPx.Width, rcPx.Height), probePosition);
                Rect rect;
                // Shapes are drawn with a one-pixel inset on every side, so a 10x6 pixel fragment
                // is drawn into (1,1,8,4). Math.Max keeps the width and height from going negative
                // when the fragment is less than two pixels wide or high.
                if (rf is RenderShapeFragment)
                {
                    // render large shapes using whole range, others (e.g. clip paths) must be rendered within bounds.
                    rect = new Rect(1, 1, Math.Max(0, rcPx.Width - 2), Math.Max(0, rcPx.Height - 2));
                }
                else
                {
                    rect = new Rect(0, 0, rcPx.Width, rcPx.Height);
                }
                rf.Draw(g, rect);
                return g.EndGetImage();
            }
        }

        internal static GrapeCity.Documents.Drawing.Image GetBitmap(C1Image image)
        {
            // The data stream is disposed once its bytes have been copied into the array passed to
            // FromBytes.
            using (var ms = image.GetData())
            {
                return GrapeCity.Documents.Drawing.Image.FromBytes(ms.ToArray());
            }
        }

        internal static GrapeCity.Documents.Drawing.Image GetBitmap(System.IO.Stream stream)
        {
            // A MemoryStream is copied whole with ToArray, which ignores its current Position. Any
            // other stream is handed to FromStream unchanged.
            var ms = stream as System.IO.MemoryStream;
            if (ms != null)
            {
                return GrapeCity.Documents.Drawing.Image.FromBytes(ms.ToArray());
            }
            else
            {
                return GrapeCity.Documents.Drawing.Image.FromStream(stream);
            }
        }

        /// <summary>
        /// The System.Drawing black and white checks match only fully opaque colors, so a
        /// semi-transparent black counts as neither.
        /// </summary>
        internal static bool IsBlack(System.Drawing.Color color)
        {
            return color.A == 255 && color.R == 0 && color.G == 0 && color.B == 0;
        }

        internal static bool IsWhite(System.Drawing.Color color)
        {
            return color.A == 255 && color.R == 255 && color.G == 255 && color.B == 255;
        }

        internal static bool IsTransparent(System.Drawing.Color color)
        {
            return color.A == 0;
        }

        internal static bool IsTransparent(System.Windows.Media.Color color)
        {
            return color.A == 0;
        }

        internal static bool IsBlack(System.Windows.Media.Color color)
        {
            return color.A == 0 && color.R == 0 && color.G == 0 && color.B == 0;
        }

        /// <summary>
        /// Solid means fully opaque: alpha must be 255 as well as the color channels matching.
        /// </summary>
        internal static bool IsSolidBlack(System.Windows.Media.Color color)
        {
            return color.A == 255 && color.R == 0 && color.G == 0 && color.B == 0;
        }

        internal static bool IsSolidWhite(System.Windows.Media.Color color)
        {
            return color.A == 255 && color.R == 255 && color.G == 255 && color.B == 255;
        }

        internal static GrapeCity.Documents.Drawing.Image GetBitmap(C1Bitmap bitmap)
        {
            return GrapeCity.Documents.Drawing.Image.FromBytes(bitmap.ToByteArray());
        }

        #endregion

        #region ** color

        /// <summary>
        /// Converts through the packed ARGB integer returned by C1Colors.ToArgb, which FromArgb
        /// unpacks into alpha, red, green and blue.
        /// </summary>
        internal static System.Drawing.Color ToColor(System.Windows.Media.Color color)
        {
            return System.Drawing.Color.FromArgb(C1Colors.ToArgb(color));
        }

        /// <summary>
        /// Narrows the double coordinates to float, so large or very precise values lose precision.
        /// </summary>
        internal static System.Drawing.PointF ToPointF(System.Windows.Point p)
        {
            return new System.Drawing.PointF((float)p.X, (float)p.Y);
        }

        internal static System.Drawing.PointF[] ToPointF(System.Windows.Point[] p)
        {
            System.Drawing.PointF[] pf = new System.Drawing.PointF[p.Length];
            for (int i = 0; i < p.Length; i++)
            {
                pf[i] = ToPointF(p[i]);
            }
            return pf;
        }

        /// <summary>
        /// Reduces a brush to one color. A solid brush gives its color, and gradient and linear
        /// brushes give the average of their two colors. Any other brush gives opaque white,
        /// including null, because each as cast then yields null.
        /// </summary>
        internal static System.Drawing.Color ToColor(C1Brush brush)
        {
            C1SolidBrush solidBrush = brush as C1SolidBrush;
            if (solidBrush != null)
            {
                return ToColor(solidBrush.Color);
            }
            C1GradientBrush gradientBrush = brush as C1GradientBrush;
            if (gradientBrush != null)
            {
                return ToColor(gradientBrush.Color1, gradientBrush.Color2);
            }
            C1LinearBrush linearBrush = brush as C1LinearBrush;
            if (linearBrush != null)
            {
                return ToColor(linearBrush.Color1, linearBrush.Color2);
            }
            return System.Drawing.Color.FromArgb(255, 255, 255, 255);
        }

        /// <summary>
        /// Averages each channel with truncating integer division, so red 255 and 0 give 127. The
        /// sum is at most 510, so the halved value always fits in a byte.
        /// </summary>
        internal static System.Drawing.Color ToColor(System.Windows.Media.Color color1, System.Windows.Media.Color color2)
        {
            return System.Drawing.Color.FromArgb(
                (byte)((color1.A + color2.A) / 2),
                (byte)((color1.R + color2.R) / 2),
                (byte)((color1.G + color2.G) / 2),
                (byte)((color1.B + color2.B) / 2));
        }

        #endregion
    }
}
