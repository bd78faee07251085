/*
 * Shows enum properties in a non-editable combo box. Each item pairs an enum value (the key, used
 * as the selected value) with a display text (the value). GetValues builds these pairs by
 * reflecting over the enum's fields. Attach selects the pair that matches the current value and
 * forwards selection changes. Detach unsubscribes through the handler kept in Tag.
 */
using C1.WPF.Core;
using C1.WPF.Input;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Represents an Enum editor for <see cref="System.Enum"/>. Using C1ComboBox control. 
    /// </summary>
    public class EnumEditor : BaseEditor<System.Enum, C1ComboBox>
    {
        public override C1ComboBox Create(C1PropertyGrid parent)
        {
            var editor = new C1ComboBox { SelectedValuePath = "Key", DisplayMemberPath = "Value" , IsEditable = false, AutoComplete = false};
            ApplyEditorStyleProperties(parent, editor);
            return editor;
        }

        public override void Attach(C1ComboBox comboBox, PropertyGroup group, Action<C1ComboBox, object> valueChanged)
        {
            comboBox.IsEnabled = !group.IsReadOnly;
            var items = GetValues(group).ToList();
            comboBox.ItemsSource = items;
            var value = group.GetValue<Enum>();
            // object.Equals compares the boxed enum values, so the matching field is found. For a
            // nullable enum holding null, the leading (null, "") entry matches.
            comboBox.SelectedItem = items.FirstOrDefault(v => object.Equals(v.Key, value));
            EventHandler<C1.WPF.Core.PropertyChangedEventArgs<object>> handler = (s, e) => valueChanged?.Invoke(comboBox, e.NewValue);
            comboBox.SelectedValueChanged += handler;
            comboBox.Tag = handler;
        }

        public override void Detach(C1ComboBox comboBox, PropertyGroup group)
        {
            var handler = comboBox.Tag as EventHandler<C1.WPF.Core.PropertyChangedEventArgs<object>>;
            comboBox.SelectedValueChanged -= handler;
        }

        /// <summary>
        /// Only the first property of the group decides the enum type and whether a null entry
        /// appears. For example, a Color? with fields Red and Dark, where Dark has [Display(Name =
        /// "Crimson")], yields (null, ""), (Red, "Red"), (Dark, "Crimson").
        /// </summary>
        private static IEnumerable<KeyValuePair<object, string>> GetValues(PropertyGroup group)
        {
            if (TypeEx.IsNullableType(group.Properties[0].PropertyInfo.PropertyType))
                yield return new KeyValuePair<object, string>(null, "");

            foreach (var f in TypeEx.GetNonNullableType(group.Properties[0].PropertyInfo.PropertyType).GetFields())
            {
                // GetFields also returns the enum's instance field, which is marked special-name.
                // Skipping special names keeps only the declared members.
                if (!f.IsSpecialName)
                {
                    var attr = f.GetCustomAttribute<DisplayAttribute>();
                    var v = f.GetValue(null);
                    if (attr != null)
                    {
                        // When a DisplayAttribute is present, its Name is used as given, even if
                        // it is null.
                        yield return new KeyValuePair<object, string>(v, attr.Name);
                    }
                    else
                    {
                        yield return new KeyValuePair<object, string>(v, f.Name);
                    }
                }
            }
        }
    }
}
