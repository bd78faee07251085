using C1.WPF.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Windows.Data;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Describes how a property should be displayed in a <see cref="C1PropertyGrid"/>.
    /// </summary>
    /// <seealso cref="PropertyAttribute"/>
    /// <remarks>
    /// To compare equality of two <see cref="PropertyAttribute"/> objects, 
    /// compare <see cref="PropertyInfo"/> property instead.
    /// </remarks>
    /// <remarks>
    /// If the property is bound to a complicated path, this property also make it easier to assess the property value with more customized behavior.
    /// For example, if you want the property value to be converted and parsed in bidirectional way, just use 
    /// <see cref="GetValue"/> and <see cref="SetValue"/> method instead of the 
    /// standard <see cref="PropertyInfo"/> property.
    /// 
    /// You can also use it to describe not only a Common Language Infrastructure (CLI) property, but also a Common Language Infrastructure (CLI) expression
    /// such as d.Property, d.Property.Subproperty, d.ToString().
    /// </remarks>
    /// <seealso cref="PropertyAttribute"/>
    public class PropertyAttribute : MemberAttribute
    {
        private DependencyPropertyDescriptor _dependencyPropertyDescriptor;
        private PropertyInfo _propertyInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyAttribute"/> class.
        /// </summary>
        public PropertyAttribute()
        {
            // NaN marks "no range"; only a RangeAttribute on the property replaces it with a real
            // bound.
            MinimumValue = double.NaN;
            MaximumValue = double.NaN;
            // Properties are shown unless a BrowsableAttribute says otherwise.
            Browsable = true;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PropertyAttribute"/> using another PropertyAttribute object.
        /// </summary>
        /// <param name="propertyAttribute">The specific PropertyAttribute object.</param>
        public PropertyAttribute(PropertyAttribute propertyAttribute) : base(propertyAttribute)
        {
            // Copies the cached PropertyInfo so the copy does not have to resolve MemberName
            // again; the dependency property descriptor is not copied, so a ValueChanged
            // subscription on the original does not carry over.
            _propertyInfo = propertyAttribute._propertyInfo;
            MinimumValue = propertyAttribute.MinimumValue;
            MaximumValue = propertyAttribute.MaximumValue;
            DefaultValue = propertyAttribute.DefaultValue;
            DisplayIndex = propertyAttribute.DisplayIndex;
            Editor = propertyAttribute.Editor;
            Format = propertyAttribute.Format;
            Description = propertyAttribute.Description;
            ReadOnly = propertyAttribute.ReadOnly;
            IsAttached = propertyAttribute.IsAttached;
            SelectedObject = propertyAttribute.SelectedObject;
            DisplayName = propertyAttribute.DisplayName;
            DisplayIndex = propertyAttribute.DisplayIndex;
            Browsable = propertyAttribute.Browsable;
            Category = propertyAttribute.Category;
        }
        /// <summary>
        /// A null propertyInfo leaves only the defaults from the parameterless constructor, with no
        /// SelectedObject or MemberName.
        /// </summary>
        internal PropertyAttribute(object selectedObject, PropertyInfo propertyInfo)
            : this()
        {
            if (propertyInfo != null)
            {
                SelectedObject = selectedObject;
                MemberName = propertyInfo.Name;
                _propertyInfo = propertyInfo;
                // Attached properties are later read and written through their PropertyInfo
                // instead of through MemberName.
                IsAttached = propertyInfo is AttachedPropertyInfo;

                var displayAttribute = PropertyInfo.GetCustomAttribute<DisplayAttribute>();
                if (displayAttribute != null)
                {
                    // The short name wins over the full name, and a DisplayAttribute with neither
                    // gives an empty name rather than null.
                    DisplayName = displayAttribute.GetShortName() ?? displayAttribute.GetName() ?? "";
                    // -1 means the DisplayAttribute sets no order.
                    DisplayIndex = displayAttribute.GetOrder() ?? -1;
                    Description = displayAttribute.GetDescription();
                }
                if (string.IsNullOrWhiteSpace(Description))
                {
                    // Falls back to the property's summary text when DisplayAttribute gives no
                    // description or only whitespace.
                    Description = PropertyInfo.GetSummary() ?? "";
                }

                Format = PropertyInfo.GetCustomAttribute<DisplayFormatAttribute>()?.DataFormatString ?? "";

                // Without a DefaultValueAttribute, value types default to their zero-initialized
                // value (0 for int, false for bool) and reference types to null.
                DefaultValue = PropertyInfo.GetCustomAttribute<DefaultValueAttribute>()?.Value ?? GetDefaultValue(PropertyInfo.PropertyType);

                var editAttribute = PropertyInfo.GetCustomAttribute<EditorAttribute>();
                if (editAttribute != null)
                {
                    // The editor type name must resolve and implement IPropertyGridEditor;
                    // otherwise Editor becomes null.
                    var editorType = Type.GetType(editAttribute.EditorTypeName);
                    Editor = editorType != null && typeof(IPropertyGridEditor).IsAssignableFrom(editorType) ? Activator.CreateInstance(editorType) as IPropertyGridEditor : null;
                }

                var rangeAttribute = PropertyInfo.GetCustomAttribute<RangeAttribute>();
                if (rangeAttribute != null)
                {
                    // Range bounds are stored as double, so integer ranges such as 1..10 become
                    // 1.0 and 10.0.
                    MaximumValue = Convert.ToDouble(rangeAttribute.Maximum);
                    MinimumValue = Convert.ToDouble(rangeAttribute.Minimum);
                }

                var browsableAttribute = PropertyInfo.GetCustomAttribute<BrowsableAttribute>();
                if (browsableAttribute != null)
                {
                    Browsable = browsableAttribute.Browsable;
                }

                var catAttribute = PropertyInfo.GetCustomAttribute<CategoryAttribute>();
                if (catAttribute != null)
                {
                    // CategoryAttribute takes precedence over DisplayAttribute.GroupName.
                    Category = catAttribute.Category;
                }
                else if (displayAttribute != null)
                {
                    Category = displayAttribute.GetGroupName();
                }

                // An explicit ReadOnlyAttribute wins; otherwise a property without a public setter
                // is read-only.
                ReadOnly = PropertyInfo.GetCustomAttribute<ReadOnlyAttribute>()?.IsReadOnly ?? PropertyInfo.GetSetMethod(false) == null;
            }
        }

        #region Properties
        /// <summary>
        /// Gets or sets the display index of the item.
        /// </summary>
        public int DisplayIndex { get; set; }

        /// <summary>
        /// Gets or sets the minimum value of the property if it holds a numeric value.
        /// </summary>
        public double MinimumValue { get; set; }

        /// <summary>
        /// Gets or sets the maximum value of the property if it holds a numeric value.
        /// </summary>
        public double MaximumValue { get; set; }

        /// <summary>
        /// Gets or sets the default value of this property.
        /// </summary>
        public object DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the custom editor used to edit the value of this property.
        /// </summary>
        public IPropertyGridEditor Editor { get; set; }

        /// <summary>
        /// Gets or sets the property binding to the underlying objects.
        /// </summary>
        [Obsolete("Use MemberName property with nested or indexed path instead.")]
        public Binding PropertyBinding
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the format string to display the value in read-only edit control.
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// Gets or sets the description of this property.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets a value indicating whether this property is read-only or not.
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Gets a value indicating whether this property is an attached property.
        /// </summary>
        public bool IsAttached { get; set; }

        /// <summary>
        /// Gets a value from <see cref="PropertyAttribute"/> class which represents the specific CLR property.
        /// </summary>
        /// <remarks>
        /// Not all properties generated from a list of public properties have corresponding <see cref="PropertyInfo"/> object,
        /// such as attached properties and dynamic properties.
        /// </remarks>
        public PropertyInfo PropertyInfo
        {
            get
            {
                // Resolved lazily from SelectedObject and MemberName when not supplied, then
                // cached in _propertyInfo.
                if (_propertyInfo != null)
                {
                    return _propertyInfo;
                }
                if (SelectedObject != null)
                {
                    if (IsAttached)
                    {
                        // The attached property is matched by name only; null is returned and not
                        // cached when none matches.
                        _propertyInfo = C1PropertyGrid.GetAttachedProperties(SelectedObject, false).FirstOrDefault(p => p.Name == MemberName);
                        return _propertyInfo;
                    }
                    try
                    {
                        // MemberName may be a nested or indexed path such as "A.B" or "Items[0]";
                        // the PropertyInfo of the last segment is returned.
                        var expression = Core.ExpressionEx.GetPropertyPathExpression(System.Linq.Expressions.Expression.Parameter(SelectedObject.GetType(), "selectedObject"), MemberName);
                        if (expression is System.Linq.Expressions.MemberExpression memberExpression)
                        {
                            _propertyInfo = memberExpression.Member as PropertyInfo;
                            return _propertyInfo;
                        }
                        else if (expression is System.Linq.Expressions.IndexExpression indexExpression)
                        {
                            _propertyInfo = indexExpression.Indexer;
                            return _propertyInfo;
                        }
                    }
                    catch
                    {
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this property current value equals default value. 
        /// </summary>
        public bool IsDefaultValue
        {
            get
            {
                // object.Equals compares boxed values by value, so a boxed 0 equals a default of 0
                // of the same type.
                return object.Equals(GetValue<object>(), DefaultValue);
            }
        }

        /// <summary>
        /// Occurs when the property value has changed.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add
            { 
                // Change notification works only for properties that TypeDescriptor maps to a
                // dependency property; otherwise the handler is ignored.
                var property = TypeDescriptor.GetProperties(SelectedObject)[MemberName];
                if (property == null) return;                
                // The descriptor is kept so remove and ResetValue can use it; it refers to the
                // last subscribed property.
                _dependencyPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(property);
                _dependencyPropertyDescriptor?.AddValueChanged(SelectedObject, value);
            }
            remove
            {
                _dependencyPropertyDescriptor?.RemoveValueChanged(SelectedObject, value);
            }
        }
        #endregion

        /// <summary>
        /// Resolves a dotted path one segment at a time, searching base types when the final
        /// segment is not declared on the type.
        /// </summary>
        private PropertyInfo GetPropertyInfo(Type target, string path)
        {
            if (target == null || string.IsNullOrEmpty(path))
            {
                return null;
            }

            if (path.Contains("."))
            {
                var p = path.Substring(0, path.IndexOf('.'));
                var prop = target.GetProperty(p);
                return GetPropertyInfo(prop.PropertyType, path.Substring(path.IndexOf('.') + 1));
            }
            else
            {
                return target.GetProperty(path, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public) ?? GetPropertyInfo(target.BaseType, path);
            }
        }

        /// <summary>
        /// Determine whether an instance of the <see cref="Type"/> object is assignable from the current type.
        /// </summary>
        /// <param name="type">The tested type.</param>
        /// <returns>True if the instance of the <see cref="Type"/> object is assignable from the current type, false otherwise.</returns>
        public bool IsAssignableFrom(Type type)
        {
            var attr = GetTypeConverterAttribute();
            if (attr != null)
            {
                // A converter that accepts the type counts as assignable even when the property
                // type itself does not.
                var converterType = Type.GetType(attr.ConverterTypeName);
                if (converterType != null)
                {
                    if (Activator.CreateInstance(converterType) is TypeConverter converter && converter.CanConvertFrom(type))
                    {
                        return true;
                    }
                }
            }
            return PropertyInfo.PropertyType.IsAssignableFrom(type);
        }

        /// <summary>
        /// Gets a collection of validation results when the object is validated by the current member.
        /// </summary>
        public IEnumerable<ValidationResult> GetErrors()
        {
            if (SelectedObject is INotifyDataErrorInfo notifyDataErrorInfo)
            {
                foreach (var item in notifyDataErrorInfo.GetErrors(MemberName).OfType<ValidationResult>())
                {
                    yield return item;
                }
            }
        }

        #region Methods

        /// <summary>
        /// Get the property value of this object.
        /// </summary>
        /// <param name="converter">The <see cref="IValueConverter"/> instance used to convert the property value before returning. Can be null if no conversion is needed.</param>
        /// <typeparam name="T">The type of the return value.</typeparam>
        /// <returns>An instance of <typeparamref name="T"/> object.</returns>
        public T GetValue<T>(IValueConverter converter = null)
        {
            if (IsAttached)
            {
                // Attached properties bypass TypeConverterAttribute and use the invariant culture.
                return (T)(converter ?? new Core.DefaultValueConverter()).Convert(PropertyInfo.GetValue(SelectedObject), typeof(T), null, System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                var attr = GetTypeConverterAttribute();
                if (attr != null)
                {
                    var converterType = Type.GetType(attr.ConverterTypeName);
                    if (converterType != null)
                    {
                        if (Activator.CreateInstance(converterType) is TypeConverter converter2 && converter2.CanConvertTo(typeof(T)))
                        {
                            var value = SelectedObject.GetPropertyValue<object>(MemberName);
                            // Skips conversion when the raw value already has the requested type.
                            if (value is T t)
                            {
                                return t;
                            }
                            return (T)converter2.ConvertTo(value, typeof(T));
                        }
                    }
                }
                return SelectedObject.GetPropertyValue<T>(MemberName, converter);
            }
        }
        /// <summary>
        /// Set the value to this property.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="converter"></param>
        /// <typeparam name="T">The type of the property value.</typeparam>
        public void SetValue<T>(T value, IValueConverter converter)
        {
            var attr = GetTypeConverterAttribute();
            object newValue = value;
            // The type converter runs only when the value does not already fit the property type;
            // a null value never goes through it.
            if (attr != null && !PropertyInfo.PropertyType.IsAssignableFrom(value?.GetType() ?? typeof(object)))
            {
                var converterType = Type.GetType(attr.ConverterTypeName);
                if (converterType != null)
                {
                    if (Activator.CreateInstance(converterType) is TypeConverter converter2 && value != null && converter2.CanConvertFrom(value.GetType()))
                    {
                        newValue = converter2.ConvertFrom((object)value);
                    }
                }
            }
            if (IsAttached)
            {
                // converter must not be null here; PropertyGroup always passes one.
                PropertyInfo.SetValue(
                    SelectedObject,
                    converter.Convert(newValue, PropertyInfo.PropertyType, null, System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                SelectedObject.SetPropertyValue(MemberName, newValue, converter);
            }
        }
        #endregion
        internal void ResetValue(IValueConverter converter)
        {
            // A dependency property is cleared to its own default; plain properties are set to
            // DefaultValue.
            if (_dependencyPropertyDescriptor != null)
            {
                _dependencyPropertyDescriptor.ResetValue(SelectedObject);
            }
            else
            {
                SetValue(DefaultValue, converter);
            }
        }
        #region Helper
        private object GetDefaultValue(Type type)
        {
            if (type != null && type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }
            return null;
        }

        private TypeConverterAttribute GetTypeConverterAttribute()
        {
            // A converter declared on the property overrides one declared on the property type.
            return PropertyInfo?.GetCustomAttribute<TypeConverterAttribute>() ?? PropertyInfo?.PropertyType?.GetCustomAttribute<TypeConverterAttribute>();
        }
        #endregion
    }
}
