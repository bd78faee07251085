/*
 * Brush helpers for WPF: they build solid, linear, radial and tiled image brushes, convert between
 * brushes and colors, and pick the first usable brush from a list of candidates. Colors come from
 * ColorEx. The static Default brush acts as the "nothing chosen" value that IsDefaultBrush tests
 * against and Cascade falls back to. GradientSpreadMethodEx exposes the three WPF spread methods
 * as properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace C1.WPF.Core
{
    internal static class BrushEx
    {
        /// <summary>
        /// Compared by reference in IsDefaultBrush, and returned by Cascade when no candidate
        /// qualifies.
        /// </summary>
        internal static Brush Default;

        /// <summary>
        /// Each named-color property builds a new SolidColorBrush on every read, so two reads never
        /// compare equal under Equals below.
        /// </summary>
        internal static Brush Transparent
        {
            get
            {
                return new SolidColorBrush(ColorEx.Transparent);
            }
        }

        internal static Brush LightGray
        {
            get
            {
                return new SolidColorBrush(ColorEx.LightGray);
            }
        }

        internal static Brush DarkGray
        {
            get
            {
                return new SolidColorBrush(ColorEx.DarkGray);
            }
        }

        internal static Brush White
        {
            get
            {
                return new SolidColorBrush(ColorEx.White);
            }
        }

        internal static Brush Black
        {
            get
            {
                return new SolidColorBrush(ColorEx.Black);
            }
        }

        /// <summary>
        /// Scales the clone's opacity and leaves its color alone, so the effects multiply: a=128 on
        /// a brush at opacity 0.5 gives 0.5 * 128/255 ≈ 0.251. The original brush is unchanged.
        /// </summary>
        public static Brush WithAlpha(this Brush brush, byte a)
        {
            var newBrush = brush.Clone();
            newBrush.Opacity = brush.Opacity * (a / 255d);
            return newBrush;
        }

        /// <summary>
        /// Null and the Default instance both count as "no brush chosen".
        /// </summary>
        internal static bool IsDefaultBrush(Brush brush)
        {
            return brush == null || brush == Default;
        }

        /// <summary>
        /// A solid brush gives its color and a linear gradient gives its first stop's color. Any
        /// other brush, including an empty gradient, yields the fixed fallback string below.
        /// </summary>
        public static string ToHexString(this Brush brush, bool includeAlpha = true)
        {
            if (brush is SolidColorBrush scb)
            {
                return scb.Color.ToHexString(includeAlpha);
            }
            if (brush is LinearGradientBrush lgb && lgb.GradientStops.Count > 0)
            {
                return lgb.GradientStops.First().Color.ToHexString(includeAlpha);
            }
            return "#00000000";
        }

        /// <summary>
        /// Calls the factories in order and stops at the first brush that is neither null nor
        /// Default, so later factories never run. For factories returning null, red, then blue, the
        /// result is red and the blue factory is skipped.
        /// </summary>
        internal static Brush Cascade(params Func<Brush>[] colors)
        {
            foreach (var c in colors)
            {
                var brush = c();
                if (!IsDefaultBrush(brush))
                {
                    return brush;
                }
            }
            return Default;
        }


        /// <summary>
        /// Expects both brushes to be SolidColorBrush. Only their colors are mixed by
        /// ColorEx.Blend, so either brush's Opacity is ignored.
        /// </summary>
        public static Brush Blend(this Brush color, Brush backgroundColor, double amount)
        {
            var bSC = color as SolidColorBrush;
            var BGrSC = backgroundColor as SolidColorBrush;
            return ColorEx.Blend(bSC.Color, BGrSC.Color, amount).ToSolidBrush();
        }

        public static Brush GetSolidBrush(this Color color)
        {
            return new SolidColorBrush(color);
        }

        /// <summary>
        /// Folds Opacity into alpha: at opacity 1 the color is returned as is. Otherwise alpha
        /// becomes Opacity * 255, truncated, and replaces the color's own alpha, so 0.5 gives 127.
        /// Non-solid brushes give ColorEx.Default.
        /// </summary>
        public static Color GetSolidColor(this Brush brush)
        {
            if (brush is SolidColorBrush scb)
            {
                if (scb.Opacity == 1d)
                {
                    return scb.Color;
                }
                var color = scb.Color;
                return ColorEx.FromArgb((byte)(brush.Opacity * 255), color.R, color.G, color.B);
            }
            return ColorEx.Default;
        }


        /// <summary>
        /// Runs left to right across the brush's width, with color1 at the left edge.
        /// </summary>
        internal static Brush CreateHorizontalGradientBrush(Color color1, Color color2)
        {
            return CreateLinearGradientBrush(new System.Windows.Point(0.0, 0.0), new System.Windows.Point(1.0, 0.0), color1, color2);
        }

        internal static Brush CreateLinearGradientBrush(System.Windows.Point? startPoint, System.Windows.Point? endPoint, Color color1, Color color2)
        {
            return BrushEx.CreateLinearGradientBrush(startPoint, endPoint, new List<(Color, double)>() { (color1, 0.0), (color2, 1.0) }, null, System.Windows.Media.GradientSpreadMethod.Pad);
        }

        /// <summary>
        /// Stops are added in list order with their given offsets. absoluteMappingMode makes the
        /// points absolute coordinates instead of fractions of the bounding box.
        /// </summary>
        internal static Brush CreateLinearGradientBrush(System.Windows.Point? startPoint, System.Windows.Point? endPoint, List<(Color color, double offset)> stops, System.Windows.Media.Transform transform, System.Windows.Media.GradientSpreadMethod spreadMethod, bool absoluteMappingMode = false)
        {
            var lgb = new LinearGradientBrush();
            lgb.SpreadMethod = spreadMethod;
            if (absoluteMappingMode)
            {
                lgb.MappingMode = BrushMappingMode.Absolute;
            }
            // A null point keeps the LinearGradientBrush default for that end.
            if (startPoint != null)
            {
                lgb.StartPoint = startPoint.Value;
            }
            if (endPoint != null)
            {
                lgb.EndPoint = endPoint.Value;
            }
            foreach (var stop in stops)
            {
                lgb.GradientStops.Add(new GradientStop(stop.color, stop.offset));
            }
            if (transform != null)
            {
                lgb.Transform = transform;
            }
            return lgb;
        }

        /// <summary>
        /// The gradient origin sits at the center, and one radius sets both axes, giving a circular
        /// gradient before any transform.
        /// </summary>
        internal static Brush CreateRadialGradientBrush(System.Windows.Point center, double radius, System.Windows.Point? focusCenter, double focusRadius, List<(Color color, double offset)> stops, System.Windows.Media.Transform transform, System.Windows.Media.GradientSpreadMethod spreadMethod, bool absoluteMappingMode = false)
        {
            var rgb = new RadialGradientBrush();
            if (absoluteMappingMode)
            {
                rgb.MappingMode = BrushMappingMode.Absolute;
            }
            rgb.GradientOrigin = center;
            rgb.SpreadMethod = spreadMethod;
            rgb.Center = center;
            rgb.RadiusX = radius;
            rgb.RadiusY = radius;
            foreach (var stop in stops)
            {
                rgb.GradientStops.Add(new GradientStop(stop.color, stop.offset));
            }
            if (transform != null)
            {
                rgb.Transform = transform;
            }
            return rgb;
        }

        /// <summary>
        /// Compares references: two distinct brushes of the same color are not equal.
        /// </summary>
        internal static bool Equals(Brush a, Brush b)
        {
            return a == b;
        }

        /// <summary>
        /// Tiles the image at viewport size with uniform scaling. absoluteMappingMode switches the
        /// viewport and viewbox units together.
        /// </summary>
        internal static Brush CreatePatternBrush(System.Windows.Media.ImageSource source, System.Windows.Rect viewport, System.Windows.Rect viewBox, System.Windows.Media.Transform transform, bool absoluteMappingMode = false)
        {
            var brush = new ImageBrush()
            {
                ImageSource = source,
                TileMode = TileMode.Tile,
                Stretch = Stretch.Uniform,
                Viewport = viewport,
                Viewbox = viewBox,
                ViewportUnits = absoluteMappingMode ? BrushMappingMode.Absolute : BrushMappingMode.RelativeToBoundingBox,
                ViewboxUnits = absoluteMappingMode ? BrushMappingMode.Absolute : BrushMappingMode.RelativeToBoundingBox,
            };
            if (transform != null)
            {
                brush.Transform = transform;
            }
            return brush;
        }

        internal static Brush CreateSolidBrush(Color color, double opacity)
        {
            return new SolidColorBrush
            {
                Opacity = opacity,
                Color = color,
            };
        }
    }

    internal static class GradientSpreadMethodEx
    {
        public static System.Windows.Media.GradientSpreadMethod Pad
        {
            get
            {
                return System.Windows.Media.GradientSpreadMethod.Pad;
            }
        }

        public static System.Windows.Media.GradientSpreadMethod Reflect
        {
            get
            {
                return System.Windows.Media.GradientSpreadMethod.Reflect;
            }
        }

        public static System.Windows.Media.GradientSpreadMethod Repeat
        {
            get
            {
                return System.Windows.Media.GradientSpreadMethod.Repeat;
            }
        }
    }
}
