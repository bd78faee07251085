using System;
using System.Linq;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;

using SmartAssembly.Attributes;

namespace C1.WPF.Core
{
    [DoNotObfuscateType]  
    // Summary:
    //   Describes colors in the HSL color format.
    public struct C1HslColor
    {
        // Summary:
        //   Hue. [0, 1].
        private float _h;
        //
        // Summary:
        //   Saturation. [0, 1].
        private float _s;
        //
        // Summary:
        //   Luminance. [0, 1].
        private float _l;
        //
        // Summary:
        //   Alpha. [0, 255].
        private byte _a;
        //
        // Summary:
        //   Some constants that allow better performance when converting to RGB.
        private const float half = 0.5f;
        /// <summary>
        /// These are float roundings of 1/3, 2/3, 1/6 and 1/255.
        /// </summary>
        private const float oneThird = 0.333333343f;
        private const float twoThirds = 0.666666687f;
        private const float oneSixth = 0.166666672f;
        private const float one255th = 0.003921569f;
        //
        // Summary:
        //     Initializes a new instance of the C1HslColor class using a floating point h, s and l values.
        //
        // Parameters:
        //   h:
        //     Hue, between 0 and 1.
        //
        //   s:
        //     Saturation, between 0 and 1.
        //
        //   l:
        //     Luminance, between 0 and 1.
        public C1HslColor(float h, float s, float l)
        {
            _h = h;
            _s = s;
            _l = l;
            // Alpha defaults to fully opaque.
            _a = 255;
        }
        //
        // Summary:
        //     Initializes a new instance of the C1HslColor class using alpha, floating point h, s and l values.
        //
        // Parameters:
        //   a:
        //     Alpha.
        //
        //   h:
        //     Hue, between 0 and 1.
        //
        //   s:
        //     Saturation, between 0 and 1.
        //
        //   l:
        //     Luminance, between 0 and 1.
        public C1HslColor(byte a, float h, float s, float l)
        {
            _h = h;
            _s = s;
            _l = l;
            _a = a;
        }

        // Summary:
        //     Initializes a new instance of the C1HslColor class using a Color instance.
        //
        // Parameters:
        //   rgbColor:
        //     Color instance.
        public C1HslColor(Color rgbColor)
        {
            // Hue is computed in sextants 0..6 and then scaled to [0, 1]. A grey color, where max
            // equals min, leaves hue as NaN, and ToColor reads that as 0.
            byte R = rgbColor.R;
            byte G = rgbColor.G;
            byte B = rgbColor.B;

            // Convert to [0, 1].
            float fR = R * (one255th);
            float fG = G * (one255th);
            float fB = B * (one255th);

            // Keep the alpha channel.
            _a = rgbColor.A;

            // Min. value of RGB.
            byte min = (R < G) ? ((R < B) ? R : B) : (G < B) ? G : B;
            // Max. value of RGB.
            byte max = (R > G) ? ((R > B) ? R : B) : (G > B) ? G : B;

            // Convert to [0, 1].
            float fmin = min * (one255th);
            float fmax = max * (one255th);

            // Calculate H based of max and RGB values.
            _h = float.NaN;
            if (max != min)
            {
                if (max == R)
                {
                    _h = ((fG - fB) / (fmax - fmin));
                }
                else if (max == G)
                {
                    _h = 2f + (fB - fR) / (fmax - fmin);
                }
                else if (max == B)
                {
                    _h = 4f + (fR - fG) / (fmax - fmin);
                }
            }

            // NaN < 0 is false, so a grey hue stays NaN through these steps. A red-dominant color
            // with B > G gives a negative sextant, which wraps, e.g. -0.5 becomes 5.5, which
            // becomes 0.9167 after scaling.
            if (_h < 0.0)
            {
                _h += 6f;
            }

            _h *= oneSixth;

            // Calculate L.
            _l = (fmin + fmax) * 0.5f;

            // S is grey
            if (max == min)
            {
                _s = 0.0f;
            }
            else // S is color
            {
                // The saturation denominator depends on which half L lies in. For pure red (255,
                // 0, 0): H = 0, L = 0.5, S = (1 - 0) / (1 + 0) = 1.
                if (_l <= 0.5f)
                {
                    _s = (fmax - fmin) / (fmax + fmin);
                }
                else
                {
                    _s = (fmax - fmin) / (2f - fmax - fmin);
                }
            }
        }

        // Summary:
        //   Gets or sets the hue.
        public float Hue
        {
            get { return this._h; }
            set
            {
                // NaN is kept as the grey marker; any other value is clamped to [0, 1].
                this._h = float.IsNaN(value) ? value : Math.Max(0, Math.Min(1, value));
            }
        }
        //
        // Summary:
        //   Gets or sets the saturation.
        public float Saturation
        {
            get { return this._s; }
            set { this._s = Math.Max(0f, Math.Min(1f, value)); }
        }
        //
        // Summary:
        //   Gets or sets the luminance.
        public float Luminance
        {
            get { return this._l; }
            set { this._l = Math.Max(0f, Math.Min(1f, value)); }
        }
        //
        // Summary:
        //   Gets or sets the alpha.
        public byte Alpha
        {
            get { return this._a; }
            set { this._a = value; }
        }

        //
        // Summary:
        //     Increase L based on it's current value and the percentage amount.
        //
        // Parameters:
        //   percent:
        //     Percent to modify L by.
        //
        // Returns:
        //     A C1HslColor.
        internal C1HslColor Lighter(int percent)
        {
            float l = this._l;
            // A positive percent moves L toward 1 by that share of the remaining gap, and a
            // negative percent shrinks L proportionally. For L = 0.4: +50 gives 0.7 and -50 gives
            // 0.2. Callers keep percent within -100..100, because the constructor does not clamp.
            if (percent < 0)
            {
                l += l * percent * 0.01f;
            }
            else
            {
                l += (1f - l) * percent * 0.01f;
            }
            // The three-argument constructor makes the result opaque whatever this color's alpha
            // is.
            return new C1HslColor(_h, _s, l);
        }
        //
        // Summary:
        //     Reduce L based on it's current value and the percentage amount.
        //
        // Parameters:
        //   percent:
        //     Percent to modify L by.
        //
        // Returns:
        //     A C1HslColor.
        internal C1HslColor Darker(int percent)
        {
            float l = this._l;
            // This mirrors Lighter. For L = 0.4: +50 gives 0.2 and -50 gives 0.7.
            if (percent < 0)
            {
                l -= (1f - l) * percent * 0.01f;
            }
            else
            {
                l -= l * percent * 0.01f;
            }
            return new C1HslColor(_h, _s, l);
        }
        //
        // Summary:
        //     Change L value by a specific percent amount.
        //
        // Parameters:
        //   percent:
        //     Value ranges from -1.0 to 1.0.
        //
        // Returns:
        //     A C1HslColor.
        internal C1HslColor ModifyLuminance(float percent)
        {
            // If the percentage is not between -1 and 1 throw an exception
            if (percent < -1.0f || percent > 1.0f)
                throw new ArgumentException("The percent parameter must be between -1 and 1");
            float l = this._l;
            // percent is a fraction here and alpha is kept. For L = 0.4: 0.5 gives 0.7 and -0.5
            // gives 0.2.
            if (percent > 0)
            {
                l += (1f - l) * percent;
            }
            else
            {
                l += l * percent;
            }
            return new C1HslColor(_a, _h, _s, l);
        }
        //
        // Summary:
        //     Change S value by a specific percent amount.
        //
        // Parameters:
        //   percent:
        //     Value ranges from -1.0 to 1.0.
        //
        // Returns:
        //     A C1HslColor.
        internal C1HslColor ModifySaturation(float percent)
        {
            // If the percentage is not between -1 and 1 throw an exception
            if (percent < -1.0f || percent > 1.0f)
                throw new ArgumentException("The percent parameter must be between -1 and 1");
            float s = this._s;
            // This uses the same rule as ModifyLuminance, applied to saturation.
            if (percent > 0)
            {
                s += (1f - s) * percent;
            }
            else
            {
                s += s * percent;
            }
            return new C1HslColor(_a, _h, s, _l);
        }
        //
        // Summary:
        //     Change H value by a specific percent amount.
        //
        // Parameters:
        //   percent:
        //     Value ranges from -1.0 to 1.0.
        //
        // Returns:
        //     A C1HslColor.
        internal C1HslColor ModifyHue(float percent)
        {
            // If the percentage is not between -1 and 1 throw an exception
            if (percent < -1.0f || percent > 1.0f)
                throw new ArgumentException("The percent parameter must be between -1 and 1");
            float h = this._h;
            if (percent > 0)
            {
                h += (1f - h) * percent;
            }
            else
            {
                h += h * percent;
            }
            return new C1HslColor(_a, h, _s, _l);
        }

        //
        // Summary:
        //     Convert this C1HslColor to Color instance.
        //
        // Returns:
        //     A Color.
        internal Color ToColor()
        {
            return this.ToColor(this.Alpha);
        }
        //
        // Summary:
        //     Convert this C1HslColor to Color instance.
        // Parameters:
        //   alpha:
        //     Alpha.
        //
        // Returns:
        //     A Color.
        internal Color ToColor(byte alpha)
        {
            float v;
            float m;

            // v and m are the highest and lowest channel levels. For L = 0.5 and S = 1: v = 1 and
            // m = 0.
            v = _l < 0.5f ? _l * (_s + 1) : (_l + _s) - (_l * _s);
            m = (_l + _l) - v;

            float h = float.IsNaN(_h) ? 0f : _h;

            // Red, green and blue sample the hue at h + 1/3, h and h - 1/3, each wrapped into [0,
            // 1].
            float f1 = h + oneThird;
            if (f1 > 1.0)
                f1 -= 1f;
            float f2 = h;
            float f3 = h - oneThird;
            if (f3 < 0.0)
                f3 += 1f;

            // Each channel ramps from m up to v below 1/6, holds v up to 1/2, ramps back down
            // until 2/3, then holds m. For h = 0, S = 1, L = 0.5 the result is (255, 0, 0).
            if (f1 < oneSixth)
                f1 = ((v - m) * f1 * 6f) + m;
            else if (f1 < 0.5f)
                f1 = v;
            else if (f1 < twoThirds)
                f1 = ((v - m) * (twoThirds - f1) * 6f) + m;
            else
                f1 = m;

            if (f2 < oneSixth)
                f2 = ((v - m) * f2 * 6f) + m;
            else if (f2 < 0.5f)
                f2 = v;
            else if (f2 < twoThirds)
                f2 = ((v - m) * (twoThirds - f2) * 6f) + m;
            else
                f2 = m;

            if (f3 < oneSixth)
                f3 = ((v - m) * f3 * 6f) + m;
            else if (f3 < 0.5f)
                f3 = v;
            else if (f3 < twoThirds)
                f3 = ((v - m) * (twoThirds - f3) * 6f) + m;
            else
                f3 = m;

            // Convert.ToByte rounds to the nearest value, with ties to even. It throws
            // OverflowException outside 0..255, which S or L outside [0, 1] can produce, since the
            // constructors do not clamp.
            return Color.FromArgb(alpha, Convert.ToByte(f1 * 255), Convert.ToByte(f2 * 255), Convert.ToByte(f3 * 255));
        }
        //
        // Summary:
        //     Convert floating point hue, saturation, luminance values to a Color instance.
        //
        // Parameters:
        //   h:
        //     Hue, between 0 and 1.
        //
        //   s:
        //     Saturation, between 0 and 1.
        //
        //   l:
        //     Luminance, between 0 and 1.
        //
        // Returns:
        //     A Color.
        public static Color ToColor(float h, float s, float l)
        {
            C1HslColor temp = new C1HslColor(h, s, l);

            // The result is always opaque.
            return temp.ToColor(255);
        }
    }
}
