/*
 * Holds a set of CSS declarations keyed by property name and exposes them both as raw text and as
 * typed values. Every typed property goes through one generic getter and one generic setter.
 * Setters store the text form alongside the object. Getters parse stored text on first read and
 * cache the result on the stored entry. Text that enters through the indexer or Parse carries no
 * object, so it is parsed lazily by whichever typed property later reads it, and once MakeReadOnly
 * has run, every attribute setter and Merge throw.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;

namespace C1.WebStandards.Css
{
    /// <summary>
    /// Cloning copies attributes through Merge, so parsed objects are either cloned or left to be
    /// re-parsed from their text.
    /// </summary>
    public class CssStyle : ICloneable
    {
        /// <summary>
        /// Maps a property name to its stored entries; a list holds more than one entry only when
        /// AllowRepeatedAttributes was on while setting. Keys use the default case-sensitive
        /// comparison, so "Width" and "width" are separate entries unless the name was lower-cased,
        /// as Parse does.
        /// </summary>
        private readonly Dictionary<string, List<AttributeValue>> _attributes = new Dictionary<string, List<AttributeValue>>();

        public CssStyle()
        { }

        /// <summary>
        /// Copies the given style's entries; a null or empty style leaves this one empty.
        /// </summary>
        public CssStyle(CssStyle style)
        => Merge(style);

        const string ReadOnlyExceptionMessage = "Cannot modify a read-only style.";

        /// <summary>
        /// Each typed property pairs a CSS property name with that type's Parse method. The getter
        /// returns the type's default when the property is absent or none of its stored texts
        /// parse, and assigning null removes the property.
        /// </summary>
        public CssDisplay Display
        {
            get => GetAttributeValue("display", CssDisplay.Parse);
            set => SetAttributeValue("display", value);
        }

        public CssPosition Position        
        {
            get => GetAttributeValue("position", CssPosition.Parse);
            set => SetAttributeValue("position", value);
        }
        public CssLength Top
        {
            get => GetAttributeValue("top", CssLength.Parse);
            set => SetAttributeValue("top", value);
        }
        public CssLength Left
        {
            get => GetAttributeValue("left", CssLength.Parse);
            set => SetAttributeValue("left", value);
        }
        public CssLength Bottom
        {
            get => GetAttributeValue("bottom", CssLength.Parse);
            set => SetAttributeValue("bottom", value);
        }
        public CssLength Right
        {
            get => GetAttributeValue("right", CssLength.Parse);
            set => SetAttributeValue("right", value);
        }

        public CssLength MinWidth
        {
            get => GetAttributeValue("min-width", CssLength.Parse);
            set => SetAttributeValue("min-width", value);
        }

        public CssLength Width
        {
            get => GetAttributeValue("width", CssLength.Parse);
            set => SetAttributeValue("width", value);
        }

        public CssLength MaxWidth
        {
            get => GetAttributeValue("max-width", CssLength.Parse);
            set => SetAttributeValue("max-width", value);
        }

        public CssLength MinHeight
        {
            get => GetAttributeValue("min-height", CssLength.Parse);
            set => SetAttributeValue("min-height", value);
        }

        public CssLength Height
        {
            get => GetAttributeValue("height", CssLength.Parse);
            set => SetAttributeValue("height", value);
        }

        public CssLength MaxHeight
        {
            get => GetAttributeValue("max-height", CssLength.Parse);
            set => SetAttributeValue("max-height", value);
        }

        public CssLength LineHeight
        {
            get => GetAttributeValue("line-height", CssLength.Parse);
            set => SetAttributeValue("line-height", value);
        }

        public CssVerticalAlign VerticalAlign
        {
            get => GetAttributeValue("vertical-align", CssVerticalAlign.Parse);
            set => SetAttributeValue("vertical-align", value);
        }

        public CssThickness Margin
        {
            get => GetAttributeValue("margin", CssThickness.Parse);
            set => SetAttributeValue("margin", value);
        }

        public CssThickness Padding
        {
            get => GetAttributeValue("padding", CssThickness.Parse);
            set => SetAttributeValue("padding", value);
        }

        public CssFontSize FontSize
        {
            get => GetAttributeValue("font-size", CssFontSize.Parse);
            set => SetAttributeValue("font-size", value);
        }

        /// <summary>
        /// Read and written as raw text; the getter returns the first stored text unchanged.
        /// </summary>
        public string FontFamily
        {
            get => GetAttributeValue("font-family");
            set => SetAttributeValue("font-family", value);
        }

        public CssFontWeight FontWeight
        {
            get => GetAttributeValue("font-weight", CssFontWeight.Parse);
            set => SetAttributeValue("font-weight", value);
        }

        public CssFontStyle FontStyle
        {
            get => GetAttributeValue("font-style", CssFontStyle.Parse);
            set => SetAttributeValue("font-style", value);
        }

        public CssJustifyContent JustifyContent
        {
            get => GetAttributeValue("justify-content", CssJustifyContent.Parse);
            set => SetAttributeValue("justify-content", value);
        }

        public CssAlignItems AlignItems
        {
            get => GetAttributeValue("align-items", CssAlignItems.Parse);
            set => SetAttributeValue("align-items", value);
        }

        public CssTextAlign TextAlign
        {
            get => GetAttributeValue("text-align", CssTextAlign.Parse);
            set => SetAttributeValue("text-align", value);
        }

        public CssColor BackgroundColor
        {
            get => GetAttributeValue("background-color", CssColor.Parse);
            set => SetAttributeValue("background-color", value);
        }

        public CssBackgroundImage BackgroundImage
        {
            get => GetAttributeValue("background-image", CssBackgroundImage.Parse);
            set => SetAttributeValue("background-image", value);
        }

        public CssColor Color
        {
            get => GetAttributeValue("color", CssColor.Parse);
            set => SetAttributeValue("color", value);
        }

        public CssColor BorderColor
        {
            get => GetAttributeValue("border-color", CssColor.Parse);
            set => SetAttributeValue("border-color", value);
        }

        public CssThickness BorderWidth
        {
            get => GetAttributeValue("border-width", CssThickness.Parse);
            set => SetAttributeValue("border-width", value);
        }

        public CssThickness BorderLeftWidth
        {
            get => GetAttributeValue("border-left-width", CssThickness.Parse);
            set => SetAttributeValue("border-left-width", value);
        }

        public CssThickness BorderRightWidth
        {
            get => GetAttributeValue("border-right-width", CssThickness.Parse);
            set => SetAttributeValue("border-right-width", value);
        }

        public CssThickness BorderTopWidth
        {
            get => GetAttributeValue("border-top-width", CssThickness.Parse);
            set => SetAttributeValue("border-top-width", value);
        }

        public CssThickness BorderBottomWidth
        {
            get => GetAttributeValue("border-bottom-width", CssThickness.Parse);
            set => SetAttributeValue("border-bottom-width", value);
        }

        public CssCornerRadius BorderRadius
        {
            get => GetAttributeValue("border-radius", CssCornerRadius.Parse);
            set => SetAttributeValue("border-radius", value);
        }

        public CssBorderStyle BorderStyle
        {
            get => GetAttributeValue("border-style", CssBorderStyle.Parse);
            set => SetAttributeValue("border-style", value);
        }

        public CssBorderStyle BorderLeftStyle
        {
            get => GetAttributeValue("border-left-style", CssBorderStyle.Parse);
            set => SetAttributeValue("border-left-style", value);
        }

        public CssBorderStyle BorderRightStyle
        {
            get => GetAttributeValue("border-right-style", CssBorderStyle.Parse);
            set => SetAttributeValue("border-right-style", value);
        }

        public CssBorderStyle BorderTopStyle
        {
            get => GetAttributeValue("border-top-style", CssBorderStyle.Parse);
            set => SetAttributeValue("border-top-style", value);
        }

        public CssBorderStyle BorderBottomStyle
        {
            get => GetAttributeValue("border-bottom-style", CssBorderStyle.Parse);
            set => SetAttributeValue("border-bottom-style", value);
        }

        public CssClipPath ClipPath
        {
            get => GetAttributeValue("clip-path", CssClipPath.Parse);
            set => SetAttributeValue("clip-path", value);
        }

        public double? StrokeWidth
        {
            // A trailing px unit is ignored; other text that is not a plain number reads as null.
            get => GetAttributeValue<double?>("stroke-width", x => double.TryParse(x.Trim().EndsWith("px") ? x.Trim().Substring(0, x.Trim().Length - 2) : x, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : (double?)null);
            // A null width reaches the converter as null text, which removes the property; numbers
            // are written in invariant form, e.g. 1.5 is stored as "1.5".
            set => SetAttributeValue("stroke-width", value, v => v?.ToString(CultureInfo.InvariantCulture));
        }
        public CssPaint Stroke
        {
            get => GetAttributeValue("stroke", CssPaint.Parse);
            set => SetAttributeValue("stroke", value);
        }
        public IReadOnlyList<CssLength>? StrokeDashArray
        {
            // ParseLengthArray never returns null, so a stored text with no valid lengths reads as
            // an empty list rather than falling through to a later entry.
            get => GetAttributeValue("stroke-dasharray", ParseLengthArray);
            // Written as the lengths joined by single spaces; a null list removes the property,
            // while an empty list stores an empty string.
            set => SetAttributeValue("stroke-dasharray", value, StringifyLengthArray);
        }

        public CssOpacity StrokeOpacity
        {
            get => GetAttributeValue("stroke-opacity", CssOpacity.Parse);
            set => SetAttributeValue("stroke-opacity", value);
        }

        public CssFilter Filter
        {
            get => GetAttributeValue("filter", CssFilter.Parse);
            set => SetAttributeValue("filter", value);
        }

        public CssPaint Fill
        {
            get => GetAttributeValue("fill", CssPaint.Parse);
            set => SetAttributeValue("fill", value);
        }

        public CssOpacity FillOpacity
        {
            get => GetAttributeValue("fill-opacity", CssOpacity.Parse);
            set => SetAttributeValue("fill-opacity", value);
        }

        public CssOpacity Opacity
        {
            get => GetAttributeValue("opacity", CssOpacity.Parse);
            set => SetAttributeValue("opacity", value);
        }

        public CssColor StopColor
        {
            get => GetAttributeValue("stop-color", CssColor.Parse);
            set => SetAttributeValue("stop-color", value);
        }

        public CssOpacity StopOpacity
        {
            get => GetAttributeValue("stop-opacity", CssOpacity.Parse);
            set => SetAttributeValue("stop-opacity", value);
        }

        public string GridTemplateRows
        {
            get => GetAttributeValue("grid-template-rows");
            set => SetAttributeValue("grid-template-rows", value);
        }

        public string GridTemplateColumns
        {
            get => GetAttributeValue("grid-template-columns");
            set => SetAttributeValue("grid-template-columns", value);
        }

        public CssGridSpan GridColumn
        {
            get => GetAttributeValue("grid-column", CssGridSpan.Parse);
            set => SetAttributeValue("grid-column", value);
        }

        public CssGridSpan GridRow
        {
            get => GetAttributeValue("grid-row", CssGridSpan.Parse);
            set => SetAttributeValue("grid-row", value);
        }

        public CssGridArea GridArea
        {
            get => GetAttributeValue("grid-area", CssGridArea.Parse);
            set => SetAttributeValue("grid-area", value);
        }

        /// <summary>
        /// Unlike StrokeWidth, this parses with the current culture; text that is not an integer
        /// reads as null.
        /// </summary>
        public int? ZIndex
        {
            get => GetAttributeValue<int?>("z-index", x => int.TryParse(x, out var i) ? i : (int?)null);
            // The setter formats with ToString, which for an int is also culture-sensitive, and a
            // null value removes the property.
            set => SetAttributeValue("z-index", value);
        }

        public CssWhiteSpace WhiteSpace
        {
            get => GetAttributeValue("white-space", CssWhiteSpace.Parse);
            set => SetAttributeValue("white-space", value);
        }

        public CssOverflow Overflow
        {
            get => GetAttributeValue("overflow", CssOverflow.Parse);
            set => SetAttributeValue("overflow", value);
        }

        public CssTableLayout TableLayout
        {
            get => GetAttributeValue("table-layout", CssTableLayout.Parse);
            set => SetAttributeValue("table-layout", value);
        }

        public CssBorderCollapse BorderCollapse
        {
            get => GetAttributeValue("border-collapse", CssBorderCollapse.Parse);
            set => SetAttributeValue("border-collapse", value);
        }

        /// <summary>
        /// When true, a setter appends a new entry instead of replacing the list. Getters still
        /// return the first entry that parses, so on reads the earliest value wins, while
        /// GetAttributes and ToString emit every entry. Example: with this on, setting Width to
        /// 10px and then 20px stores both, and Width still reads 10px.
        /// </summary>
        public bool AllowRepeatedAttributes { get; set; }

        public string this[string attribute]
        { 
            // Returns the first stored text without parsing, or null when the property is absent;
            // unlike the typed getters, it does not skip entries that fail to parse.
            get
            {
                if (_attributes.TryGetValue(attribute, out var values))
                    return values.FirstOrDefault()?.StringValue;

                return null;
            }
            // Passes null as the object, so the entry carries only text and is parsed later by a
            // typed getter. The converter ignores its argument and yields the assigned text, so
            // assigning null removes the property. Because the object is null, the no-change
            // shortcut never applies here.
            set => SetAttributeValue<string>(attribute, null, o => value);
        }

        /// <summary>
        /// Uses an identity parser, so the first stored text is returned as is.
        /// </summary>
        private string GetAttributeValue(string attribute)
        => GetAttributeValue(attribute, s => s);

        private T GetAttributeValue<T>(string attribute, Func<string, T> parser)
        {
            return TryGetValue(attribute, parser, out var valueT) ? valueT : default;
        }

        /// <summary>
        /// Walks the entries in order, parsing any entry whose cache is empty and storing the
        /// result on it, and returns the first non-null result. A parse that yields null is not
        /// cached, so that entry is parsed again on every read. The cached object is cast to T, so
        /// a given property name must always be read with the same parser type.
        /// </summary>
        private bool TryGetValue<T>(string attribute, Func<string, T> parser, out T valueT)
        {
            if (_attributes.TryGetValue(attribute, out var attValues) && attValues.Count > 0)
            {
                for (int i = 0; i < attValues.Count; i++)
                {
                    var attValue = attValues[i];
                    if (attValue.ObjValue == null)
                        attValue.ObjValue = parser(attValue.StringValue);

                    if (attValue.ObjValue != null)
                    {
                        valueT = (T)attValue.ObjValue;
                        return true;
                    }
                }
            }

            valueT = default;
            return false;
        }

        /// <summary>
        /// There is no public way back; IsReadOnly can only be cleared by code in the same
        /// assembly.
        /// </summary>
        public void MakeReadOnly() => IsReadOnly = true;

        public bool IsReadOnly { get; internal set; }

        private void SetAttributeValue<T>(string attribute, T value)
        => SetAttributeValue(attribute, value, o => o?.ToString());

        /// <summary>
        /// Stores the value as text plus object. If the first stored entry's object already equals
        /// a non-null value, nothing changes, even with repeated attributes on. The converter
        /// decides the outcome: null text deletes the property, and a missing property is ignored.
        /// Any other text replaces the list, or is appended to it when AllowRepeatedAttributes is
        /// set.
        /// </summary>
        private void SetAttributeValue<T>(string attribute, T value, Func<T, string> toString)
        {
            if (IsReadOnly)
                throw new InvalidOperationException(ReadOnlyExceptionMessage);

            var obtainedList = _attributes.TryGetValue(attribute, out var list);
            if (obtainedList && value != null && (list.FirstOrDefault()?.ObjValue?.Equals(value) ?? false))
                return; // no change
            
            var str = toString(value);

            if (str == null) // no value, remove attribute
            {
                // ignore missing attribute
                if (list != null)
                    _attributes.Remove(attribute);
            }
            else
            {
                if (list == null)
                {
                    list = new List<AttributeValue>();
                    _attributes[attribute] = list;
                }

                if (!AllowRepeatedAttributes)
                    list.Clear();
                
                list.Add(new AttributeValue()
                {
                    StringValue = str,
                    ObjValue = value
                });
            }
        }
        
        /// <summary>
        /// Yields one pair per stored entry, so a repeated property appears once per value, in the
        /// dictionary's enumeration order. The text is the stored string and is never re-derived
        /// from a cached object.
        /// </summary>
        public IEnumerable<(string, string)> GetAttributes()
        {
            foreach (var att in _attributes)
            {
                foreach (var value in att.Value)
                    yield return (att.Key, value.StringValue);
            }
        }

        /// <summary>
        /// Overlays the other style's properties: each name it has replaces this style's whole list
        /// for that name, and names it lacks are kept here. ICloneable objects are cloned; any
        /// other object is dropped to null, so the copy re-parses from its text on first read
        /// instead of sharing the instance. The read-only check comes first, so this throws even
        /// when the other style is null or empty.
        /// </summary>
        internal void Merge(CssStyle style)
        {
            if (IsReadOnly)
                throw new InvalidOperationException(ReadOnlyExceptionMessage);

            if (style == null || style.IsEmpty)
                return;

            foreach (var att in style._attributes)
            {
                var attValues = new List<AttributeValue>();
                foreach (var av in att.Value)
                {
                    var objValue = (av.ObjValue as ICloneable)?.Clone();
                    attValues.Add(new AttributeValue() { StringValue = av.StringValue, ObjValue = objValue });
                }
                _attributes[att.Key] = attValues;
            }            
        }

        public bool IsEmpty => _attributes.Count == 0;

        /// <summary>
        /// Compares stored texts, not parsed objects. Both styles need the same number of names,
        /// each name present in both, and each of this style's texts for a name found among the
        /// other's. The order of repeated entries is ignored, e.g. width 10px then 20px equals
        /// width 20px then 10px.
        /// </summary>
        public override bool Equals(object obj)
        {
            var style = obj as CssStyle;
            if (style == null)
                return false;

            if (style._attributes.Count != _attributes.Count)
                return false;

            foreach (var att in _attributes)
            {
                if (!style._attributes.TryGetValue(att.Key, out var objValues))
                    return false;

                if (!att.Value.All(attValue => objValues.Any(objValue => objValue.StringValue == attValue.StringValue)))
                    return false;
            }

            return true;
        }
        public override int GetHashCode()
        => _attributes.GetHashCode();

        /// <summary>
        /// Concatenates "name:value;" with no spaces, e.g. color red and width 10px give
        /// "color:red;width:10px;".
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            foreach (var (attribute, value) in GetAttributes())
                sb.Append($"{attribute}:{value};");

            return sb.ToString();
        }

        /// <summary>
        /// Lets a declaration string be assigned wherever a style is expected, by way of Parse.
        /// </summary>
        public static implicit operator CssStyle(string style) => Parse(style);
        /// <summary>
        /// Splits on semicolons, skipping empty pieces, and stores each pair through the indexer,
        /// so values stay as text until a typed getter reads them. The new style does not allow
        /// repeats, so a property given twice keeps its last value. Example: "Color:
        /// red;;width:10px" yields color=red and width=10px.
        /// </summary>
        public static CssStyle Parse(string style)
        {
            var cssStyle = new CssStyle();

            var stylePairs = style.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var pair in stylePairs)
            {
                var split = pair.Split(new[] { ':' }, 2);
                // Pairs with no colon are ignored; the split is at the first colon, so a value
                // may contain further colons. Names are trimmed and lower-cased; values are
                // trimmed only.
                if (split.Length == 2)
                {
                    cssStyle[split[0].Trim().ToLower()] = split[1].Trim();
                }
            }

            return cssStyle;
        }

        /// <summary>
        /// Splits on commas and spaces and keeps only the pieces CssLength.TryParse accepts;
        /// rejected pieces are skipped rather than failing the whole list. Example: "5px, 10px"
        /// splits into "5px", "" and "10px".
        /// </summary>
        static IReadOnlyList<CssLength>? ParseLengthArray(string lengthArrayStr)
        {
            var lengthStr = lengthArrayStr.Split(new[] { ',', ' ' });
            var list = new List<CssLength>();
            foreach (var lStr in lengthStr)
            {
                if (CssLength.TryParse(lStr.AsSpan(), out var cssLength))
                    list.Add(cssLength);
            }
            return list;
        }

        static string? StringifyLengthArray(IReadOnlyList<CssLength>? list)
        {
            if (list == null)
                return null;
            return string.Join(' ', list);
        }

        /// <summary>
        /// The copy gets attributes only, so it starts writable with AllowRepeatedAttributes off,
        /// even when this style is read-only.
        /// </summary>
        public object Clone()
        {
            var style = new CssStyle();
            style.Merge(this);
            return style;
        }

        /// <summary>
        /// StringValue is the stored text and is never null once stored. ObjValue is either the
        /// object passed to a setter or the cached result of a typed getter, and null means the
        /// text has not been parsed yet.
        /// </summary>
        class AttributeValue
        {
            public string StringValue;
            public object ObjValue;
        }
    }
}
