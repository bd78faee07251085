// Stand-in for C1.WPF.Core's DependencyPropertyEx: typed registration of dependency properties
// with changing/changed callbacks and a value check, as the suite's controls call it.
using System;
using System.Windows;

namespace C1.WPF.Core
{
    public static partial class DependencyPropertyEx
    {
        /// <summary>
        /// Registers a dependency property of <typeparamref name="TOwner"/>. onChanging runs before a
        /// new value is stored (old, new), onChanged after (old, new); a value that fails validate
        /// is refused.
        /// </summary>
        public static DependencyProperty Register<TOwner, TValue>(string name, TValue defaultValue,
            Action<TOwner, TValue, TValue> onChanging = null,
            Action<TOwner, TValue, TValue> onChanged = null,
            Func<TValue, bool> validate = null,
            bool twoWayBindingByDefault = false)
            where TOwner : DependencyObject
        {
            DependencyProperty property = null;
            var metadata = new FrameworkPropertyMetadata(defaultValue);
            if (twoWayBindingByDefault)
                metadata.BindsTwoWayByDefault = true;
            if (onChanged != null)
                metadata.PropertyChangedCallback = (d, e) => onChanged((TOwner)d, (TValue)e.OldValue, (TValue)e.NewValue);
            if (onChanging != null)
                metadata.CoerceValueCallback = (d, value) =>
                {
                    var oldValue = (TValue)d.GetValue(property);
                    if (!Equals(oldValue, value))
                        onChanging((TOwner)d, oldValue, (TValue)value);
                    return value;
                };
            ValidateValueCallback validateCallback = null;
            if (validate != null)
                validateCallback = value => value is TValue typed ? validate(typed) : value == null && default(TValue) == null;
            property = DependencyProperty.Register(name, typeof(TValue), typeof(TOwner), metadata, validateCallback);
            return property;
        }
    }
}
