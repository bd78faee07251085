using C1.WPF.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Windows.Data;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Represents a collection of properties to be displayed in a <see cref="C1PropertyGrid"/>.
    /// </summary>
    public class PropertyGroup
    {
        private List<PropertyAttribute> _properties;
        /// <summary>
        /// Used when callers pass no converter, so PropertyAttribute.SetValue always receives one.
        /// </summary>
        private IValueConverter _valueConverter = new DefaultValueConverter();

        /// <summary>
        /// Each property describes the same member on a different selected object, so the group
        /// edits all of them together.
        /// </summary>
        internal PropertyGroup(IEnumerable<PropertyAttribute> properties)
        {
            _properties = properties.ToList();
        }

        /// <summary>
        /// Gets the properties that this property group contains.
        /// </summary>
        public IReadOnlyList<PropertyAttribute> Properties
        {
            get
            {
                return _properties;
            }
        }

        /// <summary>
        /// Gets the value indicating if current group is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                // The group is editable if at least one object allows editing.
                return Properties.All(p => p.ReadOnly);
            }
        }

        /// <summary>
        /// Gets the first member name of a complex object when binding property to.
        /// </summary>
        public string MemberName
        {
            get
            {
                // Shared metadata is taken from the first property; it throws on an empty group.
                return Properties.Select(p => p.MemberName).First();
            }
        }

        /// <summary>
        /// Gets the first display name of the properties.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return Properties.Select(p => p.DisplayName).First();
            }
        }

        /// <summary>
        /// Gets the first category name of the properties.
        /// </summary>
        public string Category
        {
            get
            {
                return Properties.Select(p => p.Category).First();
            }
        }

        /// <summary>
        /// Returns a boolean value indicating whether the value of this property is a default value. 
        /// </summary>
        public bool IsDefaultValue
        {
            get
            {
                foreach (var prop in Properties)
                {
                    if (!prop.IsDefaultValue)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this property group is defined from type information.
        /// </summary>
        public bool IsDefined
        {
            get
            {
                return Properties.All(p => p.PropertyInfo != null);
            }
        }

        /// <summary>
        /// Gets the display index of this <see cref="PropertyGroup"/> object.
        /// </summary>
        public int DisplayIndex
        {
            get
            {
                return Properties.Select(p => p.DisplayIndex).First();
            }
        }

        /// <summary>
        /// Gets <see cref="PropertyInfo"/> of this <see cref="PropertyGroup"/> object.
        /// </summary>
        public PropertyInfo PropertyInfo
        {
            get
            {
                return Properties.Select(p => p.PropertyInfo).First();
            }
        }

        internal object DefaultValue
        {
            get
            {
                return Properties.Select(p => p.DefaultValue).First();
            }
        }

        internal bool Browsable
        {
            get
            {
                // Hidden if any selected object hides the property.
                return Properties.All(p => p.Browsable);
            }
        }

        internal double MinimumValue
        {
            get
            {
                return Properties.Select(p => p.MinimumValue).First();
            }
        }

        internal double MaximumValue
        {
            get
            {
                return Properties.Select(p => p.MaximumValue).First();
            }
        }

        internal string Format
        {
            get
            {
                return Properties.Select(p => p.Format).First();
            }
        }
        
        public event EventHandler ValueChanged
        {
            add
            {
                EventHandler handler = (s, e) =>
                {
                    value?.Invoke(this, new EventArgs());
                };
                // Wrappers are keyed by the caller's handler so remove can find them; adding the
                // same handler twice throws.
                _handlers.Add(value, handler);
                foreach (var prop in Properties)
                {
                    prop.ValueChanged += handler;
                }
            }
            remove
            {
                // The entry is removed from _handlers, so the same handler can be added again.
                if (_handlers.TryGetValue(value, out var handler))
                {
                    foreach (var prop in Properties)
                    {
                        prop.ValueChanged -= handler;
                    }
                    _handlers.Remove(value);
                }
            }
        }

        Dictionary<EventHandler, EventHandler> _handlers = new Dictionary<EventHandler, EventHandler>();

        #region Method
        /// <summary>
        /// Gets the value owned by this group.
        /// </summary>
        /// <typeparam name="T">The type of the return value.</typeparam>
        /// <returns>The property value if the values that the properties belonging to this group are the same. Default value otherwise.</returns>
        public T GetValue<T>()
        {
            // Returns the common value when all selected objects agree, and default(T) when they
            // differ or any read fails.
            T result = default;
            bool first = true;
            foreach (var o in Properties)
            {
                try
                {
                    var v = o.GetValue<T>(_valueConverter);
                    if (!first && !EqualityComparer<T>.Default.Equals(v, result))
                    {
                        return default;
                    }
                    result = v;
                    first = false;
                }
                catch
                {
                    return default;
                }
            }
            return result;
        }
        /// <summary>
        /// Sets a new value to the group.
        /// </summary>
        /// <param name="value">The new value to set.</param>
        /// <param name="converter">The <see cref="IValueConverter"/> instance used to convert the property value before setting. Can be null if no conversion is needed.</param>
        public void SetValue(object value, IValueConverter converter = null)
        {
            foreach (var prop in Properties)
            {
                prop.SetValue(value, converter ?? _valueConverter);
            }
        }

        /// <summary>
        /// Resets the property value to default value.
        /// </summary>
        public void ResetValue()
        {
            foreach (var prop in Properties)
            {
                prop.ResetValue(_valueConverter);
            }
        }

        /// <summary>
        /// Determine whether an instance of the <see cref="Type"/> object is assignable from the current type.
        /// </summary>
        /// <param name="type">The tested type.</param>
        /// <returns>True if the instance of the <see cref="Type"/> object is assignable from the current type, false otherwise.</returns>
        public bool IsAssignableFrom(Type type)
        {
            // Only the first property decides; an empty list throws instead of returning false.
            return Properties[0]?.IsAssignableFrom(type) ?? false;
        }

        /// <summary>
        /// Gets a collection of validation results when the property is validated.
        /// </summary>
        public IEnumerable<ValidationResult> GetErrors()
        {
            foreach (var prop in Properties)
            {
                var errs = prop.GetErrors();
                foreach (var err in errs)
                {
                    yield return err;
                }
            }
            yield break;
        }
        #endregion

        /// <summary>
        /// Compares neighbours pairwise; zero or one property always counts as one group.
        /// </summary>
        internal static bool BelongToSameGroup(params PropertyAttribute[] props)
        {
            if (props.Length == 0)
            {
                return true;
            }
            PropertyAttribute prop = props[0];
            for (int i = 1; i < props.Length; i++)
            {
                if (!BelongToSameGroup(props[i], prop))
                {
                    return false;
                }
                prop = props[i];
            }
            return true;
        }

        internal static bool BelongToSameGroup(PropertyAttribute prop1, PropertyAttribute prop2)
        {
            // Requires a resolvable PropertyInfo on both sides; DisplayIndex, ReadOnly and ranges
            // are not compared.
            return prop1.MemberName == prop2.MemberName &&
                prop1.DisplayName == prop2.DisplayName &&
                prop1.PropertyInfo.PropertyType == prop2.PropertyInfo.PropertyType &&
                prop1.Category == prop2.Category &&
                prop1.Browsable == prop2.Browsable &&
                prop1.Format == prop2.Format;
        }
    }
}
