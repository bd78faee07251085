/*
 * Edits font-related properties with combo boxes. BaseFontEditor<T> lists the public static
 * properties of StaticPropertiesType as name/value pairs and selects the entry equal to the
 * current value. The weight, style and stretch editors only point StaticPropertiesType at the
 * matching WPF constants class. FontFamilyEditor replaces Create and Attach to list the system
 * font families with a themed item template. It keeps the inherited Detach, which works because it
 * stores the same handler type in Tag.
 */
using C1.WPF.Core;
using C1.WPF.Input;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.PropertyGrid
{
    public class BaseFontEditor<T> : BaseEditor<object, C1ComboBox>
    {
        public override bool Supports(PropertyInfo property)
        {
            // Both checks must pass. For T = FontWeight, a property "HeaderFontWeight" of type
            // FontWeight matches, while a FontWeight property named "Boldness" does not.
            return property.Name.EndsWith(typeof(T).Name) && property.PropertyType == typeof(T);
        }

        public override C1ComboBox Create(C1PropertyGrid parent)
        {
            var editor = new C1ComboBox { SelectedValuePath = "Value", DisplayMemberPath = "Key" };
            ApplyEditorStyleProperties(parent, editor);
            return editor;
        }

        public override void Attach(C1ComboBox comboBox, PropertyGroup group, Action<C1ComboBox, object> valueChanged)
        {
            comboBox.IsEnabled = !group.IsReadOnly;
            // Every public static property of StaticPropertiesType is cast to T, so that type must
            // expose only properties of type T.
            var items = StaticPropertiesType.GetProperties(BindingFlags.Static | BindingFlags.Public).Select(p => new KeyValuePair<string, T>(p.Name, (T)p.GetValue(null))).ToList();
            comboBox.ItemsSource = items;
            // Matching uses T.Equals, so a weight equal to FontWeights.Bold selects the "Bold"
            // entry. When nothing matches, the selected item is a default pair.
            comboBox.SelectedItem = items.FirstOrDefault(v => v.Value.Equals(group.GetValue<T>()));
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
        /// Names the type whose static properties supply the choices. It defaults to T itself.
        /// </summary>
        protected virtual Type StaticPropertiesType
        {
            get
            {
                return typeof(T);
            }
        }
    }

    public class FontFamilyEditor : BaseFontEditor<FontFamily>
    {
        public override C1ComboBox Create(C1PropertyGrid parent)
        {
            // The theme dictionary is loaded on each Create only to fetch the item template. If
            // the key is absent, the as cast leaves ItemTemplate null.
            var resDic = new ResourceDictionary
            {
                 Source = new Uri("pack://application:,,,/C1.WPF.PropertyGrid;component/themes/C1PropertyGrid.xaml")
            };
            var editor = new C1ComboBox { ItemTemplate = resDic["FontFamilyEditorDataTemplate"] as DataTemplate };
            ApplyEditorStyleProperties(parent, editor);
            return editor;
        }

        public override void Attach(C1ComboBox comboBox, PropertyGroup group, Action<C1ComboBox, object> valueChanged)
        {
            comboBox.IsEnabled = !group.IsReadOnly;
            // The items here are FontFamily objects rather than name/value pairs, so no
            // SelectedValuePath is set.
            comboBox.ItemsSource = System.Windows.Media.Fonts.SystemFontFamilies;
            comboBox.SelectedItem = group.GetValue<System.Windows.Media.FontFamily>();
            EventHandler<C1.WPF.Core.PropertyChangedEventArgs<object>> handler = (s, e) => valueChanged?.Invoke(comboBox, e.NewValue);
            comboBox.SelectedValueChanged += handler;
            comboBox.Tag = handler;
        }
    }

    public class FontWeightEditor : BaseFontEditor<FontWeight>
    {
        protected override Type StaticPropertiesType
        {
            get
            {
                // FontWeights holds the named FontWeight values, such as Bold and Normal.
                return typeof(FontWeights);
            }
        }
    }
    public class FontStyleEditor : BaseFontEditor<FontStyle>
    {
        protected override Type StaticPropertiesType
        {
            get
            {
                // FontStyles supplies the named FontStyle values.
                return typeof(FontStyles);
            }
        }
    }
    public class FontStretchEditor : BaseFontEditor<FontStretch>
    {
        protected override Type StaticPropertiesType
        {
            get
            {
                // FontStretches supplies the named FontStretch values.
                return typeof(FontStretches);
            }
        }
    }
}
