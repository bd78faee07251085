// Stand-in for C1.WPF.PropertyGrid's IPropertyGridEditor, which no file of the part holds: the
// editor factory that C1PropertyGrid's adapter asks whether it supports a property, lets create the
// cell's editor and attach it to (and detach it from) a property group. BaseEditor implements it.
using System;
using System.Reflection;
using System.Windows;

namespace C1.WPF.PropertyGrid
{
    public interface IPropertyGridEditor
    {
        bool Supports(PropertyInfo property);

        FrameworkElement Create(C1PropertyGrid parent);

        void Attach(FrameworkElement editor, PropertyGroup group, Action<FrameworkElement, object> valueChanged);

        void Detach(FrameworkElement editor, PropertyGroup group);
    }
}
