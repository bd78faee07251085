/*
 * Lets a Cursor property be picked from the public static properties of Cursors, each shown by its
 * property name. The selected value is the Cursor itself, through SelectedValuePath "Value". As in
 * the other editors, Attach keeps its change handler in Tag so that Detach can unsubscribe the
 * same delegate.
 */
using C1.WPF.Core;
using C1.WPF.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;

namespace C1.WPF.PropertyGrid
{
    public class CursorEditor : BaseEditor<Cursor, C1ComboBox>
    {
        public override C1ComboBox Create(C1PropertyGrid parent)
        {
            var editor = new C1ComboBox { SelectedValuePath = "Value", DisplayMemberPath = "Key" };
            ApplyEditorStyleProperties(parent, editor);
            return editor;
        }

        public override void Attach(C1ComboBox comboBox, PropertyGroup group, Action<C1ComboBox, object> valueChanged)
        {
            comboBox.IsEnabled = !group.IsReadOnly;
            var items = typeof(Cursors).GetProperties(BindingFlags.Static | BindingFlags.Public).Select(p => new KeyValuePair<string, Cursor>(p.Name, (Cursor)p.GetValue(null))).ToList();
            // An entry with an empty name and a null cursor is placed first. A null property value
            // then has an item to select, and the user can choose "no cursor".
            items.Insert(0, new KeyValuePair<string, Cursor>("", null));
            comboBox.ItemsSource = items;
            // A null current value matches the empty first entry. When no entry matches,
            // FirstOrDefault returns a default KeyValuePair with a null key and value, which is
            // not the inserted empty entry.
            comboBox.SelectedItem = items.FirstOrDefault(v => v.Value == group.GetValue<Cursor>());
            EventHandler<C1.WPF.Core.PropertyChangedEventArgs<object>> handler = (s, e) => valueChanged?.Invoke(comboBox, e.NewValue);
            comboBox.SelectedValueChanged += handler;
            comboBox.Tag = handler;
        }

        public override void Detach(C1ComboBox comboBox, PropertyGroup group)
        {
            var handler = comboBox.Tag as EventHandler<C1.WPF.Core.PropertyChangedEventArgs<object>>;
            comboBox.SelectedValueChanged -= handler;
        }
    }
}
