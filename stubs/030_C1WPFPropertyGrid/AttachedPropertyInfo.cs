// Stand-in for the property grid's AttachedPropertyInfo, which no file of the part holds: an
// attached property of an element (Grid.Row on a child of a Grid) as a PropertyInfo, read and
// written through its property descriptor, so that the grid lists and edits it like the element's
// own properties.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace C1.WPF.PropertyGrid
{
    internal class AttachedPropertyInfo : PropertyInfo
    {
        private readonly PropertyDescriptor _descriptor;

        public AttachedPropertyInfo(PropertyDescriptor descriptor)
        {
            _descriptor = descriptor;
        }

        public override string Name => _descriptor.Name;

        public override Type PropertyType => _descriptor.PropertyType;

        public override Type DeclaringType => DependencyPropertyDescriptor.FromProperty(_descriptor)?.DependencyProperty.OwnerType ?? _descriptor.ComponentType;

        public override Type ReflectedType => DeclaringType;

        public override PropertyAttributes Attributes => PropertyAttributes.None;

        public override bool CanRead => true;

        public override bool CanWrite => !_descriptor.IsReadOnly;

        public override object GetValue(object obj, BindingFlags invokeAttr, Binder binder, object[] index, CultureInfo culture)
        {
            return _descriptor.GetValue(obj);
        }

        public override void SetValue(object obj, object value, BindingFlags invokeAttr, Binder binder, object[] index, CultureInfo culture)
        {
            _descriptor.SetValue(obj, value);
        }

        public override MethodInfo[] GetAccessors(bool nonPublic) => Array.Empty<MethodInfo>();

        public override MethodInfo GetGetMethod(bool nonPublic) => null;

        public override MethodInfo GetSetMethod(bool nonPublic) => null;

        public override ParameterInfo[] GetIndexParameters() => Array.Empty<ParameterInfo>();

        public override object[] GetCustomAttributes(bool inherit) => GetCustomAttributes(typeof(Attribute), inherit);

        public override object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            // Typed as attributeType[], as Attribute.GetCustomAttributes casts the result.
            var found = _descriptor.Attributes.Cast<Attribute>().Where(attributeType.IsInstanceOfType).ToArray();
            var result = (object[])Array.CreateInstance(attributeType, found.Length);
            Array.Copy(found, result, found.Length);
            return result;
        }

        public override bool IsDefined(Type attributeType, bool inherit) => GetCustomAttributes(attributeType, inherit).Length > 0;
    }
}
