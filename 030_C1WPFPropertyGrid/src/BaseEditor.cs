using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Provides a base class for default editors of <see cref="C1PropertyGrid"/>.
    /// </summary>
    /// <typeparam name="P">The type of property is supported.</typeparam>
    /// <typeparam name="C">The type of default editor.</typeparam>
    public abstract class BaseEditor<P, C> : IPropertyGridEditor
        where C : FrameworkElement
    {
        #region IPropertyGridEditor

        /// <summary>
        /// Creates a new instance of default editor of <see cref="C1PropertyGrid"/>.
        /// </summary>
        /// <returns>A new instance of default editor of <see cref="C1PropertyGrid"/>.</returns>
        public abstract C Create(C1PropertyGrid parent);

        /// <summary>
        /// Gets a value that indicates whether the editor supports the specified property.
        /// </summary>
        /// <param name="property">The property is to be queried.</param>
        /// <returns>True if the editor supports the specified property, otherwise, False.</returns>
        public virtual bool Supports(PropertyInfo property)
        {
            // Nullable types are unwrapped first, so an editor for P also matches a property of
            // type P? (for example, int? matches P = int).
            return typeof(P).IsAssignableFrom(property.PropertyType.GetNonNullableType());
        }

        /// <summary>
        /// Attaches this editor to a given property group.
        /// </summary>
        /// <param name="editor">Editor provided by C1PropertyGrid.</param>
        /// <param name="group">The instance of the <see cref="PropertyGroup"/> class to be bound.</param>
        /// <param name="valueChanged">The method to call when value changed.</param>
        public virtual void Attach(C editor, PropertyGroup group, Action<C, object> valueChanged)
        {
        }

        /// <summary>
        /// Detaches this editor from a given property group.
        /// </summary>
        /// <param name="editor">Editor provided by C1PropertyGrid.</param>
        /// <param name="group">The instance of the <see cref="PropertyGroup"/> class to be bound.</param>
        public virtual void Detach(C editor, PropertyGroup group)
        {
        }

        // Copy the value editor virtual properties into the custom editors to reduce the customization required.
        // Note that this could override custom elements, where they wish to use an alternate color here.
        protected void ApplyEditorStyleProperties(C1PropertyGrid parent, FrameworkElement editor)
        {
            // Only Control exposes these brush, border and padding properties; other elements are
            // left unchanged.
            if (editor is Control control)
            {
                if (parent.EditorBackground != null)
                {
                    control.Background = parent.EditorBackground;
                }
                if (parent.EditorForeground != null)
                {
                    control.Foreground = parent.EditorForeground;
                }
                // Border thickness and padding are always copied; the brushes are copied only when
                // set, so a null keeps the control's own value.
                control.BorderThickness = parent.EditorBorderThickness;
                if (parent.EditorBorderBrush != null)
                {
                    control.BorderBrush = parent.EditorBorderBrush;
                }
                control.Padding = parent.EditorPadding;
                // CornerRadius and PopupStyle are set through reflection, because only some editor
                // controls declare them; controls without them are skipped.
                var cornerRadius = control.GetType().GetProperty("CornerRadius");
                if (cornerRadius != null)
                {
                    cornerRadius.SetValue(editor, parent.EditorCornerRadius);
                }
                if (parent.PopupStyle != null)
                {
                    var popupStyle = control.GetType().GetProperty("PopupStyle");
                    if (popupStyle != null)
                    {
                        popupStyle.SetValue(editor, parent.PopupStyle);
                    }
                }
            }
        }

        /// <summary>
        /// Explicit interface members let the grid work with FrameworkElement while subclasses work
        /// with the concrete type C.
        /// </summary>
        FrameworkElement IPropertyGridEditor.Create(C1.WPF.PropertyGrid.C1PropertyGrid parent)
        {
            return Create(parent);
        }

        void IPropertyGridEditor.Attach(FrameworkElement editor, PropertyGroup group, Action<FrameworkElement, object> valueChanged)
        {
            // The editor is made visible before Attach and collapsed after Detach, so a control
            // the grid reuses is hidden only while unbound.
            editor.Visibility = Visibility.Visible;
            // The "as" cast yields null when the editor is not a C, and that null is passed to the
            // typed overload.
            Attach((editor as C), group, valueChanged);
        }

        void IPropertyGridEditor.Detach(FrameworkElement editor, PropertyGroup group)
        {
            // Detach runs before the editor is collapsed, mirroring the order in Attach.
            Detach((editor as C), group);
            editor.Visibility = Visibility.Collapsed;
        }

        #endregion
    }
}
