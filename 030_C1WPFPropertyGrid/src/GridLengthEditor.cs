/*
 * Edits GridLength properties with a GridLengthEditorControl. Attach copies the value in and
 * reports every ValueChanged through the grid's callback. Detach removes the handler, found again
 * through Tag.
 */
using C1.WPF.Core;
using C1.WPF.Input;
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows;

namespace C1.WPF.PropertyGrid
{
    public class GridLengthEditor : BaseEditor<System.Windows.GridLength, GridLengthEditorControl>
    {
        public override GridLengthEditorControl Create(C1PropertyGrid parent)
        {
            var editor = new GridLengthEditorControl();
            ApplyEditorStyleProperties(parent, editor);
            return editor;
        }

        public override void Attach(GridLengthEditorControl editor, PropertyGroup group, Action<GridLengthEditorControl, object> valueChanged)
        {
            // Like the other editors, this one disables the control for read-only groups.
            editor.IsEnabled = !group.IsReadOnly;
            editor.Value = group.GetValue<GridLength>();
            // ValueChanged is a plain EventHandler, so the new value is read back from
            // editor.Value rather than from the event arguments.
            EventHandler handler = (s, e) => valueChanged?.Invoke(editor, editor.Value);
            editor.ValueChanged += handler;
            editor.Tag = handler;
        }

        public override void Detach(GridLengthEditorControl editor, PropertyGroup group)
        {
            // If Tag holds something other than an EventHandler, the as cast gives null, and
            // removing null leaves the subscription in place.
            var handler = editor.Tag as EventHandler;
            editor.ValueChanged -= handler;
        }
    }
}
