using C1.WPF.Core;
using C1.WPF.Input;
using System;
using System.Reflection;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// <see cref="IEditor"/> that allows the user edit a type that implements <see cref="IFormattable"/> interface
    /// </summary>
    public class NumericEditor : BaseEditor<object, C1NumericBox>
    {
        #region object model

        /// <inheritdoc />
        public override bool Supports(PropertyInfo property)
        {
            // Nullable numeric types are accepted as well, because the Nullable wrapper is removed
            // before the check.
            return property.PropertyType.GetNonNullableType().IsNumeric();
        }

        /// <inheritdoc />
        public override C1NumericBox Create(C1PropertyGrid parent)
        {
            C1NumericBox numericBox = new C1NumericBox();

            ApplyEditorStyleProperties(parent, numericBox);

            return numericBox;
        }

        #endregion object model

        #region methods

        /// <inheritdoc />
        public override void Attach(C1NumericBox numeric, PropertyGroup group, Action<C1NumericBox, object> valueChanged)
        {
            // Note: we need to Detach before attaching as BaseEditor only detaches the previous editor if the property is different,
            // whereas in this editor BaseNumeric is shared across all of the numeric editors.
            Detach(numeric, group);

            numeric.IsReadOnly = group.IsReadOnly;
            SetFormat(numeric, group);
            // A null or missing value shows as NaN, which the box treats as empty.
            numeric.Value = group.GetValue<double?>() ?? double.NaN;
            var evt = new EventHandler<PropertyChangedEventArgs<double>>((s, e) => valueChanged?.Invoke(numeric, numeric.Value));

            numeric.ValueChanged += evt;
            // The handler is kept in Tag so that Detach can remove this exact delegate later.
            numeric.Tag = evt;
        }

        /// <inheritdoc />
        public override void Detach(C1NumericBox numeric, PropertyGroup group)
        {
            var evt = numeric.Tag as EventHandler<PropertyChangedEventArgs<double>>;
            numeric.ValueChanged -= evt;
        }

        private void SetFormat(C1NumericBox numericBox, PropertyGroup group)
        {
            var typeOfProperty = group.Properties[0].PropertyInfo.PropertyType;
            // Only double and float properties, nullable or not, allow an empty entry.
            numericBox.AllowNull = typeOfProperty.Equals(typeof(double)) || typeOfProperty.Equals(typeof(float)) ||
                                   typeOfProperty.Equals(typeof(double?)) || typeOfProperty.Equals(typeof(float?));

            // The box is shared between properties, so the previous property's bounds are cleared
            // first; otherwise the new bounds would be clamped against them.
            numericBox.Minimum = double.NegativeInfinity;
            numericBox.Maximum = double.PositiveInfinity;
            if (!double.IsNaN(group.MinimumValue))
            {
                numericBox.Minimum = group.MinimumValue;
            }

            // for unsigned types, we want to restrict the minimum value to 0.
            if (group.Properties[0].PropertyInfo.PropertyType.GetNonNullableType().IsNumericIntegralUnsigned())
            {
                numericBox.Minimum = 0;
            }

            if (!double.IsNaN(group.MaximumValue))
            {
                numericBox.Maximum = group.MaximumValue;
            }

            bool hasSetFormat = false;
            // An invalid custom format is ignored and the default below is used instead.
            if (!string.IsNullOrEmpty(group.Format))
            {
                try
                {
                    numericBox.Format = group.Format;
                    hasSetFormat = true;
                }
                catch
                { // default value if format is incorrect
                }
            }

            if (!hasSetFormat)
            {
                // Defaults to two decimals for non-integral types and none for integral ones, for
                // example 3.14159 shows as 3.14.
                numericBox.Format = group.Properties[0].PropertyInfo.PropertyType.GetNonNullableType().IsNumericNonIntegral() ? "F2" : "F0";
            }
        }
        #endregion methods
    }
}
