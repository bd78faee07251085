/*
 * Registers WPF dependency properties so an owner can pass one callback that gets the changed
 * object, the property name and both values, instead of writing a PropertyChangedCallback.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;


namespace C1.WPF.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PropertyHelper
    {
        public delegate void PropertyChangedDelegate(DependencyObject obj, string propertyName, object oldValue, object newValue);

        static public DependencyProperty Register(string propertyName, Type returnType, Type declaringType, object defaultValue, PropertyChangedDelegate propertyChanged = null)
        {
            if (propertyChanged != null)
            {
                // The lambda captures propertyName, so the callback learns which property changed
                // without reading args.Property.
                return DependencyProperty.Register(propertyName, returnType, declaringType, new PropertyMetadata(defaultValue, (s, args) =>
                {
                    propertyChanged((DependencyObject)s, propertyName, args.OldValue, args.NewValue);
                }));
            }
            // With no callback, the metadata holds only the default value.
            return DependencyProperty.Register(propertyName, returnType, declaringType, new PropertyMetadata(defaultValue));
        }
    }
}
