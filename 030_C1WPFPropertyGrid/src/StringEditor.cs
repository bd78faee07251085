using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using C1.WPF.Core;
using C1.WPF.Input;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// <see cref="BaseEditor"/> that allows the users edit the value of a string property.
    /// </summary>
    public class StringEditor : StringEditor<string>
    {
    }

    /// <summary>
    /// <see cref="BaseEditor"/> that allows the user edit the value of basic text-like property.
    /// </summary>
    public class StringEditor<T> : BaseEditor<T, C1TextBox>
    {
        #region object model
        /// <summary>
        /// <see cref="IValueConverter"/> that converts the value between <typeparamref name="T"/> to <see cref="string"/>.
        /// </summary>
        protected virtual IValueConverter Converter => new DefaultValueConverter();

        /// <inheritdoc />
        public override C1TextBox Create(C1PropertyGrid parent)
        {
            C1TextBox textBox = new C1TextBox();

            ApplyEditorStyleProperties(parent, textBox);

            return textBox;
        }

        #endregion object model

        #region methods

        /// <inheritdoc />
        public override void Attach(C1TextBox textBox, PropertyGroup group, Action<C1TextBox, object> valueChanged)
        {
            textBox.SetIsReadOnly(group.IsReadOnly);
            textBox.Text = group.GetValue<string>();

            TextChangedEventHandler valueChangedEvent = (s, e) =>
            {
                // Conversion uses the invariant culture, so results do not depend on the user's
                // locale.
                CultureInfo culture = CultureInfo.InvariantCulture; 

                // The text is passed through Convert, the type-to-string direction; the subclass
                // converters shown return a string for string input.
                valueChanged?.Invoke(textBox, Converter.Convert(textBox.Text, typeof(T), null, culture ));
            };

            textBox.TextChanged += valueChangedEvent;
            textBox.Tag = valueChangedEvent;
        }

        /// <inheritdoc />
        public override void Detach(C1TextBox textBox, PropertyGroup group)
        {
            var valueChangedEvent = textBox.Tag as TextChangedEventHandler;

            textBox.TextChanged -= valueChangedEvent;
        }

        #endregion methods
    }
}
