using System.Windows;
using System.Windows.Media;

namespace C1.WPF.Core
{
    /// <summary>
    /// Represents the font and type styling attributes for an editor which can be inherited by drop-down items.
    /// </summary>
    public class C1Font : System.IDisposable
    {
        /// <summary>
        /// Occurs when any aspect of the font is changed by the user.
        /// </summary>
        public event System.EventHandler Changed;




        /// <summary>
        /// Each attribute is read through a delegate on every get, so values stay live rather than
        /// being copied at construction.
        /// </summary>
        System.Func<double> _getFontSize;
        System.Func<FontFamily> _getFontFamily;
        System.Func<FontWeight> _getFontWeight;
        System.Func<FontStyle> _getFontStyle;

        public C1Font(
            System.Func<double> getFontSize,
            System.Func<FontFamily> getFontFamily,
            System.Func<FontWeight> getFontWeight,
            System.Func<FontStyle> getFontStyle)
        {
            _getFontSize = getFontSize;
            _getFontFamily = getFontFamily;
            _getFontWeight = getFontWeight;
            _getFontStyle = getFontStyle;
        }

        /// <summary>
        /// Gets the font size in this font layer.
        /// Returns <c>NaN</c> to signal "not-specified" (use the next font layer).
        /// </summary>
        public double FontSize => _getFontSize();

        /// <summary>
        /// Gets the font family (such as Arial, Courier, or Verdana) of the text in this font layer.
        /// Returns <c>null</c> to signal "not-specified" (use the next font layer).
        /// </summary>
        public string FontFamily => _getFontFamily()?.Source;

        /// <summary>
        /// Gets a value indicating whether the font is drawn in bold.
        /// </summary>
        public bool? IsBold => _getFontWeight.Invoke() is FontWeight weight
                            && (weight.Equals(FontWeights.Bold)
                             || weight.Equals(FontWeights.ExtraBold)
                             || weight.Equals(FontWeights.SemiBold));

        /// <summary>
        /// Gets a value indicating whether the font is drawn in italic.
        /// </summary>
        public bool? IsItalic => _getFontStyle.Invoke() == FontStyles.Italic;

        /// <summary>
        /// The FontFamily object itself, or null when this layer does not specify one.
        /// </summary>
        internal FontFamily NativeFontFamily => _getFontFamily();

        internal FontStyle FontStyle => _getFontStyle();
        internal FontWeight FontWeight => _getFontWeight();

        


        protected internal virtual void OnChanged() =>
            Changed?.Invoke(this, new System.EventArgs());




        /// <summary>
        /// The given values are captured once. A null size becomes NaN and a null family means not
        /// specified.
        /// </summary>
        public static C1Font Create(
            double? fontSize = null,
            string fontFamily = null,
            bool? isBold = null,
            bool? isItalic = null) =>
            Create(
                () => fontSize ?? double.NaN,
                () => fontFamily,
                () => isBold,
                () => isItalic);

        /// <summary>
        /// A null delegate means the attribute is not specified. Size falls back to NaN, family to
        /// null, and weight and style to Normal.
        /// </summary>
        public static C1Font Create(
            System.Func<double> getFontSize = null,
            System.Func<string> getFontFamily = null,
            System.Func<bool?> getIsBold = null,
            System.Func<bool?> getIsItalic = null) =>
            new C1Font(
                () => getFontSize?.Invoke() ?? double.NaN,
                () =>
                {
                    if (getFontFamily?.Invoke() is string fontFamily)
                    {
                        return new FontFamily(fontFamily);
                    }
                    else
                    {
                        return null;
                    }
                },
                () =>
                {
                    // Both a missing delegate and a null result map to Normal, the same as an
                    // explicit false.
                    if (getIsBold is null)
                    {
                        return FontWeights.Normal;
                    }

                    if (getIsBold() is bool isBold)
                    {
                        return isBold ? FontWeights.Bold : FontWeights.Normal;
                    }
                    else
                    {
                        return FontWeights.Normal;
                    }
                },
                () =>
                {
                    if (getIsItalic is null)
                    {
                        return FontStyles.Normal;
                    }

                    if (getIsItalic() is bool isItalic)
                    {
                        return isItalic ? FontStyles.Italic : FontStyles.Normal;
                    }
                    else
                    {
                        return FontStyles.Normal;
                    }
                });

        /// <summary>
        /// Creates an object similar to this one except that each attribute will use the first non-null value found in the
        /// specified list of fonts. In most cases this method is used to return a set of default values when
        /// the objects this instance represents are null.
        /// </summary>
        public static C1Font Cascade(params C1Font[] fonts) =>
            Create(
                () =>
                {
                    // The fonts array is read on each get, not copied. Null entries are skipped.
                    // For example, with sizes NaN and 12 the result is 12. An empty array gives
                    // NaN.
                    foreach (var f in fonts)
                    {
                        if (f is C1Font && DoubleEx.IsFinite(f.FontSize))
                        {
                            return f.FontSize;
                        }
                    }

                    return double.NaN;
                },
                () =>
                {
                    // The first family that is not null wins. An empty list gives null.
                    foreach (var f in fonts)
                    {
                        if (f is C1Font && f.FontFamily is string fontFamily)
                        {
                            return fontFamily;
                        }
                    }

                    return null;
                },
                () =>
                {
                    foreach (var f in fonts)
                    {
                        // FontWeight is a struct, so the IsBold pattern always matches and the
                        // value is true or false, never null.
                        if (f is C1Font && f.IsBold is bool isBold)
                        {
                            return isBold;
                        }
                    }

                    return null;
                },
                () =>
                {
                    foreach (var f in fonts)
                    {
                        // IsItalic compares with Italic only, so an Oblique style counts as false.
                        if (f is C1Font && f.IsItalic is bool isItalic)
                        {
                            return isItalic;
                        }
                    }

                    return null;
                });

        /// <summary>
        /// Prevents further access to the current instance and releases all resources it uses.
        /// </summary>
        public void Dispose()
        {
            // Any later property read throws a NullReferenceException, including reads made by a
            // cascade built from this font.
            _getFontSize = null;
            _getFontFamily = null;
            _getFontWeight = null;
            _getFontStyle = null;
        }
    }
}
