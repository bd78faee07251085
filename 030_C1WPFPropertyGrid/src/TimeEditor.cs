/*
 * Edits properties whose underlying non-nullable type is a time, using a C1TimeEditor. Attach
 * loads the value as a TimeSpan and subscribes to ValueChanged. Detach unsubscribes the handler
 * kept in Tag.
 */
using C1.WPF.Core;
using C1.WPF.DateTimeEditors;

using System;
using System.ComponentModel.DataAnnotations;
using System.Windows;

namespace C1.WPF.PropertyGrid
{
    public class TimeEditor : BaseEditor<object, C1TimeEditor>
    {
        public override bool Supports(System.Reflection.PropertyInfo property)
        {
            // The nullable wrapper is removed first, so a TimeSpan? property is accepted the same
            // way as a TimeSpan one.
            return TypeEx.IsTime(TypeEx.GetNonNullableType(property.PropertyType));
        }

        public override C1TimeEditor Create(C1PropertyGrid parent)
        {
            var editor = new C1TimeEditor();
            ApplyEditorStyleProperties(parent, editor);
            return editor;
        }

        public override void Attach(C1TimeEditor timeEditor, PropertyGroup group, Action<C1TimeEditor, object> valueChanged)
        {
            timeEditor.IsEnabled = !group.IsReadOnly;
            timeEditor.Value = group.GetValue<System.TimeSpan>();
            // The reported value comes from the editor's Value property after the change, not from
            // the event arguments.
            EventHandler<NullablePropertyChangedEventArgs<System.TimeSpan>> handler = (s, e) => valueChanged?.Invoke(timeEditor, timeEditor.Value);
            timeEditor.ValueChanged += handler;
            timeEditor.Tag = handler;
        }

        public override void Detach(C1TimeEditor timeEditor, PropertyGroup group)
        {
            var handler = timeEditor.Tag as EventHandler<NullablePropertyChangedEventArgs<System.TimeSpan>>;
            timeEditor.ValueChanged -= handler;
        }
    }
}
