/*
 * Converts between the text shown or typed in a C1ComboBox and its items. ConvertFromString tries
 * these in order: the selected item's own text, a circular search over the items, the optional
 * wrapped Converter, and finally the raw text. ConvertToString goes the other way, using
 * DisplayMemberPath, then the wrapped Converter, then ItemStringFormat. GetItemsFromString maps
 * each piece of the text through ConvertFromStringToItem; in multiple selection mode it first
 * splits the text by the combo's separator. Every method reads the combo's settings at call time,
 * so changing them changes results without recreating the bridge.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using C1.WPF.Core;

namespace C1.WPF.Input
{
    internal class ComboBoxItemConverterBridge : StringTypeConverter
    {
        private readonly C1ComboBox _combo;

        /// <summary>
        /// Optional converter. When parsing, it is used only after item matching fails; when
        /// formatting, it is used before ItemStringFormat. Null skips both uses.
        /// </summary>
        public TypeConverter Converter { get; set; }

        internal ComboBoxItemConverterBridge(C1ComboBox combo)
        {
            _combo = combo;
        }

        public override object ConvertFromString(ITypeDescriptorContext context, CultureInfo culture, string text)
        {
            // Empty text maps to no item instead of being searched for.
            if (text.Length == 0)
                return null;

            object result = null;

            if (result == null)
            {
				object comboBoxItem = null;
				// The selected item is checked first, with an exact ordinal comparison. While its
				// text is unchanged it is kept, without a search and even if another item would
				// also match.
				if (_combo.SelectedItem != null && string.Compare(ConvertToString(_combo.SelectedItem), text, StringComparison.Ordinal) == 0)
                {
                    comboBoxItem = _combo.SelectedItem;
                }
                else
                {
                    var index = -1;
                    // IsTextSearchCaseSensitive decides whether the search compares ordinally or
                    // ignores case. An index of -1 is treated as no match.
                    index = _combo.DoCircularSearch(s => string.Compare(s, text, _combo.IsTextSearchCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) == 0);
                    if (index != -1)
                    {
                        comboBoxItem = _combo.Items[index];
                    }
				}

				// A matched ComboBoxItem gives back its Content, so callers get the data value
				// rather than the container.
				if (comboBoxItem is ComboBoxItem item)
				{
					result = item.Content;
				}
				else
				{
					result = comboBoxItem;
				}
			}
            if (result == null && Converter != null)
            {
                result = this.Converter.ConvertFrom(context, culture, text);
            }
            if (result == null)
            {
                // With no match, the raw text is returned in two cases: the combo is editable, or
                // it is read-only with an ItemStringFormat and no ItemTemplate. Otherwise null is
                // returned.
                if ((_combo.IsEditable) ||
                    (!_combo.IsEditable && _combo.ItemStringFormat != null && _combo.ItemTemplate == null))
                {
                    return text;
                }
            }
            return result;
        }

        public override string ConvertToString(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Null formats as an empty string.
            if (value == null)
                return "";
            var item = value as ComboBoxItem;
            if (item != null)
                value = item.Content;

            // DisplayMemberPath takes precedence over the wrapped Converter. The named property's
            // value is read and then formatted with ItemStringFormat.
            if (!string.IsNullOrEmpty(_combo.DisplayMemberPath))
            {
                var objVal = ObjectEx.GetPropertyValue(value, _combo.DisplayMemberPath);
                return ConvertToString(objVal, _combo.ItemStringFormat);
            }

            if (Converter != null)
            {
                // A converter that throws NotImplementedException falls through to the default
                // formatting below.
                try
                {
                    return (string)this.Converter.ConvertTo(context, culture, value, typeof(string));
                }
                catch (NotImplementedException)
                {
                }
            }
            return ConvertToString(value, _combo.ItemStringFormat);
        }

        private string ConvertToString(object obj, string stringFormat)
        {
            // Without a format string, the value goes through ObjectEx.Convert; a null object or a
            // null result becomes an empty string. With a format string, string.Format places the
            // value at index 0 in the current culture, e.g. "{0:N2}" with 3.5 gives "3.50" in an
            // English culture.
            if (string.IsNullOrWhiteSpace(stringFormat))
            {
                return obj != null ? ObjectEx.Convert<string>(obj, null, null) ?? "" : "";
            }
            else
            {
                return string.Format(stringFormat, obj);
            }
        }

        /// <summary>
        /// Unlike ConvertFromString, this skips the selected-item shortcut and returns the
        /// underlying item through GetActualItem. It then falls back to the wrapped Converter, and
        /// only for editable combos to the raw text.
        /// </summary>
        public object ConvertFromStringToItem(string text)
        {
            object result = null;
			var index = -1;
			index = _combo.DoCircularSearch(s => string.Compare(s, text, _combo.IsTextSearchCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) == 0);
			if (index != -1)
			{
				result = _combo.Items[index].GetActualItem();
			}
            if (result == null && Converter != null)
            {
                result = this.Converter.ConvertFrom(text);
            }
            if (result == null && _combo.IsEditable)
            {
                return text;
            }
            return result;
        }

        public List<object> GetItemsFromString(string text)
        {
            var result = new List<object>();
            // In multiple selection mode, each piece split by MultipleSelectionSeparator is looked
            // up on its own, and StringSplitOptions.None keeps empty pieces. For example, "a,,b"
            // with a "," separator gives three lookups. Unmatched pieces add null entries to the
            // list.
            if (_combo.SelectionMode == ComboBoxSelectionMode.Single)
            {
                result.Add(ConvertFromStringToItem(text));
            }
            else
            {
                foreach(var itemText in text.Split(_combo.MultipleSelectionSeparator, StringSplitOptions.None))
                {
                    result.Add(ConvertFromStringToItem(itemText));
                }
            }
            return result;
        }
    }
}
