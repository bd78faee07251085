/*
 * Edits properties whose type, after any nullable wrapper is removed, counts as a date and time,
 * using a C1DateTimePicker. Attach copies the value in and subscribes to DateTimeChanged. Detach
 * unsubscribes the handler that Attach stored in Tag.
 */
using C1.WPF.Core;
using C1.WPF.DateTimeEditors;

using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Windows;

namespace C1.WPF.PropertyGrid
{
    public class DateTimeEditor : BaseEditor<object, C1DateTimePicker>
    {
        public override bool Supports(PropertyInfo property)
        {
            // Unlike DateEditor and TimeEditor, this editor accepts types that TypeEx treats as
            // holding both date and time.
            return TypeEx.IsDateAndTime(TypeEx.GetNonNullableType(property.PropertyType));
        }

        public override C1DateTimePicker Create(C1PropertyGrid parent)
        {
            var editor = new C1DateTimePicker();
            ApplyEditorStyleProperties(parent, editor);
            return editor;
        }

        public override void Attach(C1DateTimePicker dateTimePicker, PropertyGroup group, Action<C1DateTimePicker, object> valueChanged)
        {
            dateTimePicker.IsEnabled = !group.IsReadOnly;
            dateTimePicker.DateTime = group.GetValue<System.DateTime>();
            // The handler ignores the event arguments and reports the picker's DateTime property
            // as it stands after the change.
            EventHandler<NullablePropertyChangedEventArgs<System.DateTime>> handler = (s, e) => valueChanged?.Invoke(dateTimePicker, dateTimePicker.DateTime);
            dateTimePicker.DateTimeChanged += handler;
            dateTimePicker.Tag = handler;
        }

        public override void Detach(C1DateTimePicker dateTimePicker, PropertyGroup group)
        {
            var handler = dateTimePicker.Tag as EventHandler<NullablePropertyChangedEventArgs<System.DateTime>>;
            dateTimePicker.DateTimeChanged -= handler;
        }
    }
}
