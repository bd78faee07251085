// Stand-in for the form of C1.WPF.Core's DependencyPropertyEx.Register that takes a coerce
// function and a validate switch by name, as the docking picker parts call it.
using System;
using System.Windows;

namespace C1.WPF.Core
{
    public static partial class DependencyPropertyEx
    {
        /// <summary>
        /// Registers a dependency property like the other Register; <paramref name="coerce"/>, when
        /// given, turns each value set into the value stored (before onChanging runs). There is no
        /// value check to switch on with <paramref name="validate"/>.
        /// </summary>
        public static DependencyProperty Register<TOwner, TValue>(string name, TValue defaultValue,
            Action<TOwner, TValue, TValue> onChanging, Action<TOwner, TValue, TValue> onChanged,
            bool validate, Func<TOwner, TValue, TValue> coerce)
            where TOwner : DependencyObject
        {
            if (coerce == null)
                return Register(name, defaultValue, onChanging, onChanged);
            Action<TOwner, TValue, TValue> changing = onChanging;
            DependencyProperty property = null;
            var metadata = new FrameworkPropertyMetadata(defaultValue);
            if (onChanged != null)
                metadata.PropertyChangedCallback = (d, e) => onChanged((TOwner)d, (TValue)e.OldValue, (TValue)e.NewValue);
            metadata.CoerceValueCallback = (d, value) =>
            {
                var coerced = coerce((TOwner)d, (TValue)value);
                var oldValue = (TValue)d.GetValue(property);
                if (changing != null && !Equals(oldValue, coerced))
                    changing((TOwner)d, oldValue, coerced);
                return coerced;
            };
            property = DependencyProperty.Register(name, typeof(TValue), typeof(TOwner), metadata);
            return property;
        }
    }
}
