/*
 * Edits string properties marked with PasswordPropertyText(true) in a PasswordBox. Attach loads
 * the value and forwards each PasswordChanged as the new password. It keeps the handler in Tag so
 * Detach can remove it.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// A editor that allows editing <see cref="string" /> properties that are decorated with <see cref="PasswordPropertyTextAttribute" /> whose Password state is true.
    /// </summary>
    public class PasswordEditor : BaseEditor<string, PasswordBox>
    {
        #region object model

        /// <inheritdoc />
        public override bool Supports(PropertyInfo property)
        {
            if (base.Supports(property))
            {
                var attribute = property.GetCustomAttribute<PasswordPropertyTextAttribute>();
                // A missing attribute and one with Password false both give false.
                return attribute?.Password ?? false;
            }

            return false;
        }

        /// <inheritdoc />
        public override PasswordBox Create(C1PropertyGrid parent)
        {
            var passwordBox = new PasswordBox();

            ApplyEditorStyleProperties(parent, passwordBox);

            return passwordBox;
        }

        #endregion object model

        #region methods

        /// <inheritdoc />
        public override void Attach(PasswordBox editor, PropertyGroup group, Action<PasswordBox, object> valueChanged)
        {
            // A read-only group disables the box entirely.
            editor.IsEnabled = !group.IsReadOnly;
            // The password is set before the handler is attached, so loading it is not reported as
            // an edit.
            editor.Password = group.GetValue<string>();

            RoutedEventHandler valueChangedEvent = (s, e) => valueChanged?.Invoke(editor, editor.Password);

            editor.PasswordChanged += valueChangedEvent;
            editor.Tag = valueChangedEvent;
        }

        /// <inheritdoc />
        public override void Detach(PasswordBox editor, PropertyGroup group)
        {
            // Removes the handler that Attach stored in Tag.
            var valueChangedEvent = editor.Tag as RoutedEventHandler;

            editor.PasswordChanged -= valueChangedEvent;
        }

        #endregion methods
    }
}
