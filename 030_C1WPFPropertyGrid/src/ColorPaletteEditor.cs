/*
 * Edits a ColorPalette property with a combo box that lists one palette for each
 * Office2007ColorTheme value, shown by its ThemeName. Create builds and styles the control. Attach
 * fills the list, selects the group's current palette and subscribes to selection changes. Detach
 * later removes the same handler, which Attach kept in Tag.
 */
using C1.WPF.ColorPicker;

using C1.WPF.Core;
using C1.WPF.Input;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;

namespace C1.WPF.PropertyGrid
{
    public class ColorPaletteEditor : BaseEditor<ColorPalette, C1ComboBox>
    {
        public override C1ComboBox Create(C1PropertyGrid parent)
        {
            var editor = new C1ComboBox { DisplayMemberPath = "ThemeName" };
            ApplyEditorStyleProperties(parent, editor);
            return editor;
        }

        public override void Attach(C1ComboBox comboBox, PropertyGroup group, Action<C1ComboBox, object> valueChanged)
        {
            comboBox.IsEnabled = !group.IsReadOnly;
            // The list is rebuilt on every Attach from the enum, so it follows the values
            // Office2007ColorTheme defines.
            comboBox.ItemsSource = Enum.GetValues<Office2007ColorTheme>().Select(theme => ColorPalette.GetColorPalette(theme));

            comboBox.SelectedItems.Clear();
            // The selection is cleared before the current palette is added, so only one selected
            // item remains when the control is attached again.
            comboBox.SelectedItems.Add(group.GetValue<ColorPalette>());

            EventHandler<C1.WPF.Core.PropertyChangedEventArgs<object>> handler = (s, e) => valueChanged?.Invoke(comboBox, e.NewValue);
            comboBox.SelectedValueChanged += handler;
            // Tag is the only link to the handler for Detach, so anything that overwrites Tag
            // while attached would stop Detach from unsubscribing.
            comboBox.Tag = handler;
        }

        public override void Detach(C1ComboBox comboBox, PropertyGroup group)
        {
            var handler = comboBox.Tag as EventHandler<C1.WPF.Core.PropertyChangedEventArgs<object>>;
            comboBox.SelectedValueChanged -= handler;
        }
    }
}
