/*
 * Extension helpers that let shared drawing code render through a WPF DrawingContext. They bundle
 * opacity, transform and clip pushes into a disposable, add coordinate-based line and ellipse
 * calls, and build rounded borders as two-figure paths with PathBuilder. They also rasterise
 * blurred content through an offscreen DrawingVisual, turn recorded drawings into images, and
 * measure or draw text with FormattedText. The border helpers share DrawOuterBorder and
 * DrawInnerBorder, so the drawn ring and the standalone outer and inner paths follow the same
 * corner geometry.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;

namespace C1.WPF.Core
{
    internal static class DrawingContextEx
    {
        /// <summary>
        /// Returns a PushContext whose Dispose pops exactly what was pushed here, so wrap it in a
        /// using block and draw inside it. Pushes that were skipped (opacity of 1, a null or
        /// identity transform, no clip) cost no Pop.
        /// </summary>
        public static IDisposable Push(this DrawingContext drawingContext, 
            Transform? transform = null, 
            Geometry? clip = null, 
            Transform? clipTransform = null,
            double opacity = 1)
        {
            return new PushContext(drawingContext, transform, clip, clipTransform, opacity);
        }

        public static void DrawLine(this DrawingContext drawingContext, Pen? pen, double x1, double y1, double x2, double y2)
        {
            drawingContext.DrawLine(pen, new Point(x1, y1), new Point(x2, y2));
        }

        public static void DrawPath(this DrawingContext drawingContext, 
            StreamGeometry? path, 
            Brush? fill, 
            Pen? pen, 
            Rect? renderBox = null)
        {
            drawingContext.DrawGeometry(fill, pen, path);
        }

        public static void DrawRectangle(this DrawingContext drawingContext, Brush? brush, Pen? pen, Rect rectangle)
        {
            drawingContext.DrawRectangle(brush, null, rectangle);
        }

        public static void DrawEllipse(this DrawingContext drawingContext, Brush? brush, double cx, double cy, double rx, double ry)
        {
            drawingContext.DrawEllipse(brush, null, new Point(cx, cy), rx, ry);
        }

        #region Border
        /// <summary>
        /// Both figures go into one geometry, filled with borderBrush and no pen. The outer and
        /// inner outlines both run clockwise, so the hole in the middle comes from StreamGeometry's
        /// default even-odd fill rule, leaving only the ring between them filled.
        /// </summary>
        public static void DrawBorder(this DrawingContext drawingContext, 
            Rect borderArea, 
            Brush? borderBrush, 
            Thickness borderThickness, 
            CornerRadius cornerRadius)
        {
            var path = new PathBuilder();

            DrawOuterBorder(path, borderArea, cornerRadius);
            DrawInnerBorder(path, borderArea, borderThickness, cornerRadius);

            var streamGeometry = path.CreatePath();
            drawingContext.DrawPath(streamGeometry, borderBrush, null);
        }

        /// <summary>
        /// Traces the outer edge clockwise, starting where the top-left corner ends. A corner with
        /// a radius above zero gets a line that stops short by that radius, then a clockwise
        /// circular arc; a zero or negative radius gives a square corner. Example: area 0,0,100,50
        /// with TopRight 10 draws a line to (90,0), then an arc to (100,10).
        /// </summary>
        private static void DrawOuterBorder(PathBuilder path, Rect borderArea, CornerRadius cornerRadius)
        {
            var isCornerRadius = cornerRadius.TopLeft > 0;
            path.MoveTo(borderArea.Left + (isCornerRadius ? cornerRadius.TopLeft : 0), borderArea.Top);

            isCornerRadius = cornerRadius.TopRight > 0;
            path.LineTo(borderArea.Right - (isCornerRadius ? cornerRadius.TopRight : 0), borderArea.Top);
            if (isCornerRadius)
            {
                path.ArcTo(cornerRadius.TopRight, cornerRadius.TopRight, 0, 0, 1,
                    borderArea.Right, borderArea.Top + cornerRadius.TopRight);
            }

            isCornerRadius = cornerRadius.BottomRight > 0;
            path.LineTo(borderArea.Right, borderArea.Bottom - (isCornerRadius ? cornerRadius.BottomRight : 0));
            if (isCornerRadius)
            {
                path.ArcTo(cornerRadius.BottomRight, cornerRadius.BottomRight, 0, 0, 1,
                    borderArea.Right - cornerRadius.BottomRight, borderArea.Bottom);
            }

            isCornerRadius = cornerRadius.BottomLeft > 0;
            path.LineTo(borderArea.Left + (isCornerRadius ? cornerRadius.BottomLeft : 0), borderArea.Bottom);
            if (isCornerRadius)
            {
                path.ArcTo(cornerRadius.BottomLeft, cornerRadius.BottomLeft, 0, 0, 1,
                    borderArea.Left, borderArea.Bottom - cornerRadius.BottomLeft);
            }

            // The last line, plus the top-left arc when there is one, ends back at the MoveTo
            // point, so the outline returns to its start.
            isCornerRadius = cornerRadius.TopLeft > 0;
            path.LineTo(borderArea.Left, borderArea.Top + (isCornerRadius ? cornerRadius.TopLeft : 0));
            if (isCornerRadius)
            {
                path.ArcTo(cornerRadius.TopLeft, cornerRadius.TopLeft, 0, 0, 1,
                    borderArea.Left + cornerRadius.TopLeft, borderArea.Top);
            }
        }

        /// <summary>
        /// Traces the inner edge, also clockwise. Each corner's two radii are the outer radius
        /// minus half the adjoining side thicknesses, clamped at zero, and a corner is rounded only
        /// when both are positive. Unequal sides therefore give elliptical inner corners. Example:
        /// TopLeft 10, Left 4 and Top 2 give rx 8 and ry 9.
        /// </summary>
        private static void DrawInnerBorder(PathBuilder path, Rect borderArea, Thickness borderThickness, CornerRadius cornerRadius)
        {
            // renderBox, from Inset with the thickness, supplies the end points of the inner arcs.
            var renderBox = borderArea.Inset(borderThickness);

            float rx = Math.Max(0, (float)(cornerRadius.TopLeft - (borderThickness.Left / 2)));
            float ry = Math.Max(0, (float)(cornerRadius.TopLeft - (borderThickness.Top / 2)));
            var isCornerRadius = rx > 0 && ry > 0;
            path.MoveTo(borderArea.Left + (isCornerRadius ? rx : 0), borderArea.Top + borderThickness.Top);

            rx = Math.Max(0, (float)(cornerRadius.TopRight - (borderThickness.Right / 2)));
            ry = Math.Max(0, (float)(cornerRadius.TopRight - (borderThickness.Top / 2)));
            isCornerRadius = rx > 0 && ry > 0;
            var point0 = new Point(borderArea.Right - borderThickness.Right - (isCornerRadius ? rx : 0), 
                borderArea.Top + borderThickness.Top);
            path.LineTo(point0.X, point0.Y);
            if (isCornerRadius)
            {
                path.ArcTo(rx, ry, 0, 0, 1, renderBox.Right, renderBox.Top + ry);
            }

            rx = Math.Max(0, (float)(cornerRadius.BottomRight - (borderThickness.Right / 2)));
            ry = Math.Max(0, (float)(cornerRadius.BottomRight - (borderThickness.Bottom / 2)));
            isCornerRadius = rx > 0 && ry > 0;
            point0 = new Point(borderArea.Right - borderThickness.Right, 
                borderArea.Bottom - borderThickness.Bottom - (isCornerRadius ? ry : 0));
            path.LineTo(point0.X, point0.Y);
            if (isCornerRadius)
            {
                path.ArcTo(rx, ry, 0, 0, 1, renderBox.Right - rx, renderBox.Bottom);
            }

            rx = Math.Max(0, (float)(cornerRadius.BottomLeft - (borderThickness.Left / 2)));
            ry = Math.Max(0, (float)(cornerRadius.BottomLeft - (borderThickness.Bottom / 2)));
            isCornerRadius = rx > 0 && ry > 0;
            point0 = new Point(borderArea.Left + borderThickness.Left + (isCornerRadius ? rx : 0), 
                borderArea.Bottom - borderThickness.Bottom);
            path.LineTo(point0.X, point0.Y);
            if (isCornerRadius)
            {
                path.ArcTo(rx, ry, 0, 0, 1, renderBox.Left, renderBox.Bottom - ry);
            }

            rx = Math.Max(0, (float)(cornerRadius.TopLeft - (borderThickness.Left / 2)));
            ry = Math.Max(0, (float)(cornerRadius.TopLeft - (borderThickness.Top / 2)));
            isCornerRadius = rx > 0 && ry > 0;
            point0 = new Point(borderArea.Left + borderThickness.Left, 
                borderArea.Top + borderThickness.Top + (isCornerRadius ? ry : 0));
            path.LineTo(point0.X, point0.Y);
            if (isCornerRadius)
            {
                path.ArcTo(rx, ry, 0, 0, 1, renderBox.Left + rx, renderBox.Top);
            }
        }

        /// <summary>
        /// Builds only the outer outline as a frozen geometry, using the same corner rules as
        /// DrawBorder.
        /// </summary>
        internal static StreamGeometry GetBorderOuterPath(Rect borderArea, CornerRadius cornerRadius)
        {
            var path = new PathBuilder();
            DrawOuterBorder(path, borderArea, cornerRadius);
            return path.CreatePath();
        }

        /// <summary>
        /// Builds only the inner outline as a frozen geometry, with the same reduced radii as
        /// DrawBorder uses.
        /// </summary>
        internal static StreamGeometry GetBorderInnerPath(Rect borderArea, Thickness borderThickness, CornerRadius cornerRadius)
        {
            var path = new PathBuilder();
            DrawInnerBorder(path, borderArea, borderThickness, cornerRadius);
            return path.CreatePath();
        }
        #endregion Border

        #region Image
        public static void DrawImage(this DrawingContext drawingContext,
            ImageSource? imageSource,
            Rect renderBox)
        {
            drawingContext.DrawImage(imageSource, renderBox);
        }
        #endregion Image

        /// <summary>
        /// Runs the callback into an offscreen DrawingVisual with a BlurEffect, rasterises it, and
        /// draws the bitmap back over the enlarged box.
        /// </summary>
        public static void CreateBlurredDrawingContext(Rect renderBox, DrawingContext drawingContext, double blur, Action<DrawingContext> value)
        {
            var visual = new DrawingVisual();

            // renderBox is a struct copy, so growing it does not affect the caller. Each side
            // gains twice the blur radius so the blur's spread is not cut off at the bitmap edge.
            // Example: box 10,10,20,20 with blur 5 becomes 0,0,40,40.
            renderBox.Inflate(blur * 2, blur * 2);

            using (var ctx = visual.RenderOpen())
            {
                // Shifts drawing so the enlarged box's top-left lands at the bitmap origin. The
                // bitmap is later placed at renderBox, which cancels the shift.
                ctx.PushTransform(new TranslateTransform(-renderBox.Left, -renderBox.Top));
                value(ctx);
                ctx.Pop();
            }

            var effect = new BlurEffect { Radius = blur };
            visual.Effect = effect;
            
            // Width and height are truncated to whole pixels at 96 DPI, so one bitmap pixel is one
            // device-independent unit.
            var bmp = new RenderTargetBitmap((int)renderBox.Width, (int)renderBox.Height, 96, 96, PixelFormats.Pbgra32);
            bmp.Render(visual);

            drawingContext.DrawImage(bmp, renderBox);
        }

        /// <summary>
        /// The callback records into a DrawingGroup. The using declaration closes the context as
        /// the method returns, and the returned DrawingImage shows the group's recorded content.
        /// </summary>
        public static ImageSource CreateImageDrawingContext(double width, double height, Action<DrawingContext> value)
        {
            var drawingGroup = new DrawingGroup();

            using var drawingContext = drawingGroup.Open();
            value(drawingContext);

            return new DrawingImage(drawingGroup);
        }

        #region Text
        /// <summary>
        /// Returns the laid-out text size without drawing anything. The typeface falls back to a
        /// default FontFamily when NativeFontFamily is null, and the size falls back to 11 when
        /// DoubleEx.IsFinite rejects FontSize. The black brush only satisfies the FormattedText
        /// constructor and does not change the size.
        /// </summary>
        internal static Size MeasureText(this DrawingContext drawingContext, C1Font font, string text)
        {
            var formattedText = new FormattedText(text,
                System.Globalization.CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                new Typeface(font.NativeFontFamily ?? new FontFamily(), font.FontStyle, font.FontWeight, FontStretches.Normal),
                DoubleEx.IsFinite(font.FontSize) ? font.FontSize : 11,
                new SolidColorBrush(System.Windows.Media.Colors.Black));
            return new Size(formattedText.Width, formattedText.Height);
        }

        /// <summary>
        /// Uses the same typeface and size fallbacks as MeasureText, so a measured size matches
        /// what this draws with its top-left at position.
        /// </summary>
        public static void DrawText(this DrawingContext drawingContext,
            C1Font font,
            string text,
            Point position,
            Brush? foreground)
        {
            var formattedText = new FormattedText(text,
                System.Globalization.CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                new Typeface(font.NativeFontFamily ?? new FontFamily(), font.FontStyle, font.FontWeight, FontStretches.Normal),
                DoubleEx.IsFinite(font.FontSize) ? font.FontSize : 11,
                foreground);

            drawingContext.DrawText(formattedText, position);
        }
        #endregion Text

        /// <summary>
        /// Counts every push it makes so that Dispose pops the same number. DrawingContext pops in
        /// reverse order of pushing, which restores the earlier state.
        /// </summary>
        private class PushContext : IDisposable
        {
            private readonly DrawingContext _drawingContext;
            private int _pushCount;

            public PushContext(DrawingContext drawingContext, Transform? transform, Geometry? clip, Transform? clipTransform, double opacity)
            {
                _drawingContext = drawingContext;

                // An opacity of 1 or more is not pushed.
                if (opacity < 1)
                {
                    _pushCount++;
                    _drawingContext.PushOpacity(opacity);
                }

                if (transform != null && !transform.IsIdentity())
                {
                    _pushCount++;
                    _drawingContext.PushTransform(transform);
                }

                // With a clipTransform, three pushes are made: the transform, then the clip
                // applied in that transformed space, then the inverse, so later drawing is back in
                // the outer coordinates while the clip stays transformed. Example: opacity 0.5, a
                // non-identity transform and a transformed clip give five pops.
                if (clip != null)
                {
                    _pushCount++;
                    if (clipTransform != null)
                    {
                        _pushCount++;
                        _drawingContext.PushTransform(clipTransform);
                    }
                    _drawingContext.PushClip(clip);
                    if (clipTransform != null)
                    {
                        _pushCount++;
                        _drawingContext.PushTransform((Transform)clipTransform.Inverse);
                    }
                }
            }

            public void Dispose()
            {
                for (int i = 0; i < _pushCount; i++)
                {
                    _drawingContext.Pop();
                }
            }
        }
    }
}
