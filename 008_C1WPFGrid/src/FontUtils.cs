/*
 * Copies WPF font settings onto a GrapeCity Excel font: size, family name, bold and italic.
 * SetRangeFont and the overload taking a WPF family, style, weight and size both lead into the
 * C1Font overload. That overload writes the values onto the IFont it is given.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using C1.WPF.Core;
using GrapeCity.Documents.Excel;

namespace C1.WPF.Grid
{
    static class FontUtils
    {
        public static void SetRangeFont(IRange range, C1Font font)
        {
            IFont rangeFont = range.Font;
            ApplyFontPropertiesDotNetToXL(font, ref rangeFont);
        }

        public static void ApplyFontPropertiesDotNetToXL(C1Font font, ref IFont toFont)
        {
            // Size is copied only when finite, so a NaN or infinite size leaves the Excel font's
            // size as it was.
            if (DoubleEx.IsFinite(font.FontSize))
            {
                toFont.Size = font.FontSize;
            }

            var f = toFont;

            // With no family name set, the Excel font keeps its current name.
            if (!string.IsNullOrEmpty(font.FontFamily)) { 

                var nativeFontFamily = font.NativeFontFamily;
                
                // A family without a BaseUri is named by its Source; otherwise a name is picked
                // from its localized FamilyNames.
                if (nativeFontFamily.BaseUri == null)
                {
                    toFont.Name = nativeFontFamily.Source;
                }
                else 
                {
                    var familyNames = nativeFontFamily.FamilyNames;

                    // The language tags and FamilyNames.Values are listed from the same
                    // dictionary, and the code relies on their order matching, so an index found
                    // among the tags selects the corresponding name.
                    var familyLang = familyNames.Keys.Select((x) => { return x.IetfLanguageTag.ToLowerInvariant(); }).ToList();

                    var currentLang = CultureInfo.CurrentCulture.IetfLanguageTag;

                    if (familyNames != null && familyLang.Count > 0)
                    {
                        var foundLang = familyLang.IndexOf(currentLang.ToLowerInvariant());

                        if (foundLang >=0)
                        {
                            toFont.Name = familyNames.Values.ToList()[foundLang];
                        }
                        else
                        {
                            // With no tag matching the current culture, the first listed name is
                            // used.
                            toFont.Name = familyNames.Values.ToList()[0];
                        }
                    }
                }
            }

            // Bold and italic are always written, and a null IsBold or IsItalic becomes false,
            // whereas an unset size or family leaves the Excel font unchanged.
            f.Bold = font.IsBold.GetValueOrDefault();
            f.Italic = font.IsItalic.GetValueOrDefault();
        }

        /// <summary>
        /// Wraps the WPF values in a C1Font built from getter lambdas, so both overloads share one
        /// copying path.
        /// </summary>
        public static void ApplyFontPropertiesDotNetToXL(FontFamily fromFontFamily, FontStyle fromStyle, 
            FontWeight fromWeight, double fromSize,  ref IFont toFont)
        {
            ApplyFontPropertiesDotNetToXL(
                new C1Font(
                    () => { return fromSize; },
                    () => { return fromFontFamily; },
                    () => { return fromWeight; },
                    () => { return fromStyle; }),
                ref toFont);
        }
    }
}
