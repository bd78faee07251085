/*
 * Edits date-only properties, nullable or not, with a C1DatePicker. Attach loads the current
 * value, disables the picker for read-only groups and hooks SelectedDateChanged. The handler is
 * stored in Tag so that Detach removes exactly that delegate.
 */
using C1.WPF.Core;
using C1.WPF.DateTimeEditors;

using System;
using System.ComponentModel.DataAnnotations;
using System.Windows;

namespace C1.WPF.PropertyGrid
{
    public class DateEditor : BaseEditor<object, C1DatePicker>
    {
        public override bool Supports(System.Reflection.PropertyInfo property)
        {
            // The nullable wrapper is stripped first, so DateTime? is judged by its underlying
            // type.
            return TypeEx.IsDate(TypeEx.GetNonNullableType(property.PropertyType));
        }

        public override C1DatePicker Create(C1PropertyGrid parent)
        {
            var editor = new C1DatePicker();
            ApplyEditorStyleProperties(parent, editor);
            return editor;
        }

        public override void Attach(C1DatePicker datePicker, PropertyGroup group, Action<C1DatePicker, object> valueChanged)
        {
            datePicker.IsEnabled = !group.IsReadOnly;
            datePicker.SelectedDate = group.GetValue<System.DateTime>();
            // The reported value is read from the picker's SelectedDate, not from the event
            // arguments.
            System.Windows.Controls.SelectionChangedEventHandler handler = (s, e) => valueChanged?.Invoke(datePicker, datePicker.SelectedDate);
            datePicker.SelectedDateChanged += handler;
            datePicker.Tag = handler;
        }

        public override void Detach(C1DatePicker datePicker, PropertyGroup group)
        {
            var handler = datePicker.Tag as System.Windows.Controls.SelectionChangedEventHandler;
            datePicker.SelectedDateChanged -= handler;
        }
    }
}
