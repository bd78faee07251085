using System;
using System.Reflection;
using System.Windows;
using C1.WPF.Core;
using System.Windows.Controls;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// provides a base class for advanced editors of <see cref="C1PropertyGrid"/>.
    /// </summary>
    /// <typeparam name="P">The type of property is supported.</typeparam>
    /// <typeparam name="E">The type of popup editor.</typeparam>
    public abstract class BaseAdvancedEditor<P, E> : BaseEditor<P, AdvancedEditor>
    {
        #region BaseAdvancedEditor members

        /// <summary>
        /// Creates a new instance of a popup editor of <see cref="C1PropertyGrid"/>.
        /// </summary>
        /// <returns>A new instance of a popup editor of <see cref="C1PropertyGrid"/>.</returns>
        public abstract E CreatePopupEditor(C1PropertyGrid parent);

        #region IPropertyGridEditor

        /// <summary>
        /// Creates a new instance of a advanced editor of <see cref="C1PropertyGrid"/>.
        /// </summary>
        /// <returns>A new instance of a advanced editor of <see cref="C1PropertyGrid"/>.</returns>
        public override AdvancedEditor Create(C1PropertyGrid parent)
        {
            // The popup editor is created lazily, the first time the window opens, and reused on
            // later openings.
            var editor = new AdvancedEditor();
            editor.WindowOpened += (s, e) =>
            {
                if (editor.Editor == null)
                {
                    editor.Editor = CreatePopupEditor(parent);
                }

                if (editor.Editor is DependencyObject dependencyObject)
                {
                    dependencyObject.SetAutomationEnabled(AutomationProperties.GetEnabled(parent));
                }
                // Attaches again on every opening, pairing with the detach in WindowClosed.
                AttachPopupEditor((E)editor.Editor, editor.PropertyGroup, (ae, value) =>
                {
                    try                    {
                        // SettingText stops the TextChanged handler from reporting the same value
                        // a second time; finally resets it even if ValueChanged throws.
                        editor.SettingText = true;
                        editor.Text = value?.ToString() ?? string.Empty;
                        editor.ValueChanged(editor, value);
                    }
                    finally
                    {
                        editor.SettingText = false;
                    }
                });
            };
            editor.WindowClosed += (s, e) =>
            {
                // After closing, the text is reloaded from the group so it shows the value
                // actually stored.
                DetachPopupEditor((E)editor.Editor);
                try
                {
                    editor.SettingText = true;
                    editor.Text = editor.PropertyGroup.GetValue<string>() ?? string.Empty;
                }
                finally
                {
                    editor.SettingText = false;
                }
            };
            ApplyEditorStyleProperties(parent, editor);

            return editor;
        }

        /// <summary>
        /// Attaches this editor to a given property group.
        /// </summary>
        /// <param name="editor">editor provided by C1PropertyGrid.</param>
        /// <param name="group">the instance of the <see cref="PropertyGroup"/> class to be bound.</param>
        /// <param name="valueChanged">the method to call when value changed.</param>
        public override void Attach(AdvancedEditor editor, PropertyGroup group, Action<AdvancedEditor, object> valueChanged)
        {
            // The group and callback are stored on the editor because the popup handlers in Create
            // read them when the window opens.
            editor.PropertyGroup = group;
            editor.ValueChanged = valueChanged;
            editor.Label = group.DisplayName;
            // Typing is allowed only when the property accepts a string; other types can be
            // changed only through the popup.
            editor.IsReadOnly = group.IsReadOnly || !group.IsAssignableFrom(typeof(string));
            UpdateShowOpenButton(editor, group);

            // The flag keeps this initial text load from being reported as a user change. It is
            // not reset in a finally block here.
            editor.SettingText = true;
            editor.Text = group.GetValue<string>() ?? string.Empty;
            editor.SettingText = false;

            EventHandler textChanged = (s, e) =>
            {
                if (!editor.SettingText)
                {
                    valueChanged?.Invoke(editor, editor.Text);
                    // The open button is refreshed after each edit, because a null value hides it.
                    UpdateShowOpenButton(editor, group);
                }
            };

            editor.TextChanged += textChanged;

            // Tag holds the handler so Detach can unsubscribe the same delegate.
            editor.Tag = textChanged;
        }

        private static void UpdateShowOpenButton(AdvancedEditor editor, PropertyGroup group)
        {
            var val = group.GetValue<object>();
            // The button is shown only for a non-null value, and for a read-only group only when
            // the value is a reference type, whose contents may still be edited in the popup.
            editor.ShowOpenButton = (val != null && (!group.IsReadOnly || !group.PropertyInfo.PropertyType.IsValueType));
        }

        /// <summary>
        /// Detaches this editor from a given property group.
        /// </summary>
        /// <param name="editor">editor provided by C1PropertyGrid.</param>
        /// <param name="group">the instance of the <see cref="PropertyGroup"/> class to be bound.</param>
        public override void Detach(AdvancedEditor editor, PropertyGroup group)
        {
            var textChanged = editor.Tag as EventHandler;

            // A missing or foreign Tag yields null, which removes nothing.
            editor.TextChanged -= textChanged;
        }

        #endregion

        /// <summary>
        /// Subscribes to value changed events from the containing popup editor instance.
        /// </summary>
        /// <param name="editor">editor provided by C1PropertyGrid.</param>
        /// <param name="group">the instance of the <see cref="PropertyGroup"/> class to be bound.</param>
        /// <param name="valueChanged">the method to call when value changed.</param>
        public virtual void AttachPopupEditor(E editor, PropertyGroup group, Action<E, object> valueChanged)
        {

        }

        /// <summary>
        /// Unsubscribes from value changed events from the containing popup editor instance.
        /// </summary>
        /// <param name="editor">editor provided by C1PropertyGrid.</param>
        public virtual void DetachPopupEditor(E editor)
        {

        }

        #endregion
    }
}
