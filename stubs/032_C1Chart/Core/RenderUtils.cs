// Stand-in for the chart core's text helpers (C1.Chart RenderUtils, EllipsisFormat): measuring,
// placing, wrapping and shortening text through an IRenderEngine, written from their callers
// (ChartRendererBase, AxisRenderer, the pie renderers, the diagram's edge renderer). An alignment
// of 0, 1 or 2 anchors the left (top), centre or right (bottom) of the text at the given point.
using System;
using System.Collections.Generic;
using System.Text;

namespace C1.Chart
{
    /// <summary>
    /// Where a shortened text shows its ellipsis.
    /// </summary>
    public enum EllipsisFormat
    {
        End,
    }

    public static class RenderUtils
    {
        const string Ellipsis = "...";

        public static bool IsHistogram(ChartType? chartType)
        {
            return chartType == ChartType.Histogram || chartType == ChartType.RangedHistogram;
        }

        /// <summary>
        /// The pie as a chart of several pies, or null.
        /// </summary>
        public static IMultiPieChart AsMultiPie(IPieChart chart)
        {
            return chart as IMultiPieChart;
        }

        /// <summary>
        /// An ARGB color with its alpha scaled by the opacity; other brushes as they are.
        /// </summary>
        public static object SetOpacity(object brush, double opacity)
        {
            if (brush is int argb)
            {
                int alpha = (int)(((uint)argb >> 24) * opacity);
                return (argb & 0x00ffffff) | (alpha << 24);
            }
            return brush;
        }

        /// <summary>
        /// The size of a text; vertical text is drawn one character a line.
        /// </summary>
        public static _Size MeasureString(IRenderEngine engine, string text, bool vertical)
        {
            return engine.MeasureString(vertical ? ToVertical(text) : text);
        }

        public static _Rect RenderText(IRenderEngine engine, string text, _Point pos, int alignH, int alignV)
        {
            return RenderText(engine, text, pos, alignH, alignV, null, null, null, false);
        }

        public static _Rect RenderText(IRenderEngine engine, string text, _Point pos, int alignH, int alignV, bool vertical)
        {
            return RenderText(engine, text, pos, alignH, alignV, null, null, null, vertical);
        }

        public static _Rect RenderText(IRenderEngine engine, string text, _Point pos, int alignH, int alignV, _Style style, _Style borderStyle)
        {
            return RenderText(engine, text, pos, alignH, alignV, style, borderStyle, null, false);
        }

        /// <summary>
        /// Draws a text anchored at a point, with its style (text in the stroke color) and a
        /// border; returns its rectangle. When check refuses the rectangle nothing is drawn and
        /// an empty rectangle is returned.
        /// </summary>
        public static _Rect RenderText(IRenderEngine engine, string text, _Point pos, int alignH, int alignV,
            _Style style, _Style borderStyle, Func<_Rect, bool> check, bool vertical)
        {
            if (string.IsNullOrEmpty(text))
            {
                return new _Rect();
            }
            if (style != null)
            {
                ApplyTextStyle(engine, style);
            }
            if (vertical)
            {
                text = ToVertical(text);
            }
            var size = engine.MeasureString(text);
            var rect = new _Rect(pos.X - 0.5 * alignH * size.Width, pos.Y - 0.5 * alignV * size.Height, size.Width, size.Height);
            if (check != null && !check(rect))
            {
                return new _Rect();
            }
            if (borderStyle != null)
            {
                DrawBorder(engine, rect, borderStyle);
                if (style != null)
                {
                    ApplyTextStyle(engine, style);
                }
            }
            engine.DrawString(text, new _Point(rect.Left, rect.Top));
            return rect;
        }

        /// <summary>
        /// Draws a text anchored at a point and turned by the angle (degrees) around the centre.
        /// </summary>
        public static void RenderRotatedText(IRenderEngine engine, string text, _Point pos, int alignH, int alignV,
            _Point center, double angle, _Style style, _Style borderStyle)
        {
            if (angle == 0 || string.IsNullOrEmpty(text))
            {
                RenderText(engine, text, pos, alignH, alignV, style, borderStyle, null, false);
                return;
            }
            if (style != null)
            {
                ApplyTextStyle(engine, style);
            }
            var size = engine.MeasureString(text);
            var topLeft = new _Point(pos.X - 0.5 * alignH * size.Width, pos.Y - 0.5 * alignV * size.Height);
            engine.DrawStringRotated(text, new _Point(topLeft.X, topLeft.Y + size.Height), center, angle);
        }

        /// <summary>
        /// Draws a text centred at a point on a circle around the centre, turned along the circle.
        /// </summary>
        public static void RenderCircularText(IRenderEngine engine, string text, _Point pos, _Point center, double angle,
            double radius, _Style style, _Style borderStyle)
        {
            RenderRotatedText(engine, text, pos, 1, 1, pos, angle, style, borderStyle);
        }

        /// <summary>
        /// The text cut to the width, with an ellipsis where it was cut.
        /// </summary>
        public static string Compact(IRenderEngine engine, string text, double width, EllipsisFormat format)
        {
            if (string.IsNullOrEmpty(text) || engine.MeasureString(text).Width <= width)
            {
                return text;
            }
            for (int n = text.Length - 1; n > 0; n--)
            {
                var s = text.Substring(0, n) + Ellipsis;
                if (engine.MeasureString(s).Width <= width)
                {
                    return s;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The text broken into lines at spaces so that each fits the width (a word longer than
        /// the width stays on its own line); at most maxLines lines, 0 for any number.
        /// </summary>
        public static string Wrap(IRenderEngine engine, string text, double width, int maxLines)
        {
            if (string.IsNullOrEmpty(text) || engine.MeasureString(text).Width <= width)
            {
                return text;
            }
            var lines = new List<string>();
            var line = new StringBuilder();
            foreach (var word in text.Split(' '))
            {
                var candidate = line.Length == 0 ? word : line + " " + word;
                if (line.Length > 0 && engine.MeasureString(candidate).Width > width)
                {
                    lines.Add(line.ToString());
                    line.Clear().Append(word);
                }
                else
                {
                    line.Clear().Append(candidate);
                }
            }
            lines.Add(line.ToString());
            if (maxLines > 0 && lines.Count > maxLines)
            {
                lines.RemoveRange(maxLines, lines.Count - maxLines);
            }
            return string.Join("\n", lines);
        }

        static void ApplyTextStyle(IRenderEngine engine, _Style style)
        {
            engine.SetFill(style.Stroke);
            if (style.Font != null)
            {
                engine.SetFont(style.Font);
            }
        }

        static void DrawBorder(IRenderEngine engine, _Rect rect, _Style borderStyle)
        {
            engine.SetFill(borderStyle.Fill);
            engine.SetStroke(borderStyle.Stroke);
            engine.SetStrokeThickness(double.IsNaN(borderStyle.StrokeThickness) ? 1 : borderStyle.StrokeThickness);
            engine.DrawRect(rect.Left - 2, rect.Top - 1, rect.Width + 4, rect.Height + 2);
        }

        static string ToVertical(string text)
        {
            return text == null ? null : string.Join("\n", text.ToCharArray());
        }
    }
}
