using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Data;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Helper element that resolves a binding on demand by attaching it to its own property and
    /// reading the result back.
    /// </summary>
    internal class DataBindingProxy : FrameworkElement
    {
        public object Object
        {
            get { return (object)GetValue(ObjectProperty); }
            set { SetValue(ObjectProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Object.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ObjectProperty =
            DependencyProperty.Register("Object", typeof(object), typeof(DataBindingProxy), null);

        /// <summary>
        /// This way of binding takes up the inheritance hierarchy of elements.
        /// </summary>
        /// <param name="bnd">binding</param>
        /// <returns>value according to the binding</returns>
        public object GetValue(BindingBase bnd)
        {
            // The value is read right after the binding is set and the binding is cleared at once,
            // so the proxy keeps no lasting link to the source.
            this.SetBinding(ObjectProperty, bnd);
            object value = this.Object;
            this.ClearValue(ObjectProperty);
            return value;
        }
    }
}
