// Stand-in for the members of C1.WPF.Core's DependencyPropertyEx that the grid calls for attached
// properties (the rest is in DependencyPropertyEx.cs): typed registration with a changed
// callback, and reading and writing the value on an element.
using System;
using System.Windows;

namespace C1.WPF.Core
{
    public static partial class DependencyPropertyEx
    {
        /// <summary>
        /// Registers an attached property owned by <typeparamref name="TOwner"/>; onChanged runs
        /// (element, old, new) after a value of an element changes.
        /// </summary>
        public static DependencyProperty RegisterAttached<TOwner, TValue>(string name, TValue defaultValue,
            Action<FrameworkElement, TValue, TValue> onChanging = null,
            Action<FrameworkElement, TValue, TValue> onChanged = null)
        {
            var metadata = new FrameworkPropertyMetadata(defaultValue);
            if (onChanged != null)
                metadata.PropertyChangedCallback = (d, e) =>
                {
                    if (d is FrameworkElement element)
                        onChanged(element, (TValue)e.OldValue, (TValue)e.NewValue);
                };
            DependencyProperty property = null;
            if (onChanging != null)
                metadata.CoerceValueCallback = (d, value) =>
                {
                    var oldValue = (TValue)d.GetValue(property);
                    if (d is FrameworkElement element && !Equals(oldValue, value))
                        onChanging(element, oldValue, (TValue)value);
                    return value;
                };
            property = DependencyProperty.RegisterAttached(name, typeof(TValue), typeof(TOwner), metadata);
            return property;
        }

        public static object GetAttachedValue(DependencyProperty property, DependencyObject element) => element.GetValue(property);

        public static void SetAttachedValue(DependencyProperty property, DependencyObject element, object value) => element.SetValue(property, value);
    }
}
