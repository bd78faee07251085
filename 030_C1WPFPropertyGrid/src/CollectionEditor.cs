/*
 * Edits IEnumerable properties through an AdvancedEditor whose dialog holds a
 * CollectionEditorControl. The control gets its settings from the parent grid and is given the
 * property's current collection.
 */
using C1.WPF.Input;
using C1.WPF.PropertyGrid.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Provides an editor for collection.
    /// </summary>
    public class CollectionEditor : BaseAdvancedEditor<IEnumerable, CollectionEditorControl>
    {

        /// <inheritdoc/>
        public override AdvancedEditor Create(C1PropertyGrid parent)
        {
            var editor = base.Create(parent);
            // Sets the placeholder text the grid cell shows for collection values.
            editor.Placeholder = Resources.Resources.AdvancedEditor_Collection;

            return editor;
        }

        /// <inheritdoc/>
        public override CollectionEditorControl CreatePopupEditor(C1PropertyGrid parent)
        {
            var editor = new CollectionEditorControl();
            // Copies the parent grid's editors, attributes and reset-button setting, so nested
            // items are edited the same way the grid edits them.
            editor.AvailableEditors.AddRange(parent.AvailableEditors);
            editor.PropertyAttributes.AddRange(parent.PropertyAttributes);
            editor.ShowResetButton = parent.ShowResetButton;
            return editor;
        }

        /// <inheritdoc/>
        public override void AttachPopupEditor(CollectionEditorControl editor, PropertyGroup group, Action<CollectionEditorControl, object> valueChanged)
        {
            // Shows the current collection as the control's ItemsSource. The valueChanged callback
            // is not called here.
            var value = group.GetValue<IEnumerable>();
            editor.ItemsSource = value;
        }
    }
}
