/*
 * A ComboBox that lists the values of an enum type. Each item shows the value's text, and
 * selection is by the value itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Prisarix
{
    public class EnumComboBox<TEnum> : ComboBox where TEnum : struct, IComparable, IFormattable, IConvertible
    {
        public EnumComboBox()
        {
            // GetDictionary is virtual and is called from this constructor, so an override runs
            // before the derived class's constructor body.
            var dictionary = GetDictionary();

            ItemsSource = dictionary;
            DisplayMemberPath = "Value";
            SelectedValuePath = "Key";
        }

        protected virtual Dictionary<TEnum, string> GetDictionary()
        {
            var dictionary = new Dictionary<TEnum, string>();

            // TEnum must be an enum, since Enum.GetValues throws for any other type. Two names for
            // the same value make Add throw on the repeated key.
            foreach (TEnum val in Enum.GetValues(typeof(TEnum)))
            {
                dictionary.Add(val, Enum.GetName(typeof(TEnum), val));
            }

            return (dictionary);
        }
    }
}
