/*
 * Edits values of non-primitive types by placing a nested C1PropertyGrid inside a popup.
 * CreatePopupEditor builds a Grid with that nested grid as child 0 and an empty-grid message laid
 * over it. AttachPopupEditor and DetachPopupEditor find the nested grid by that index. The handler
 * that forwards the nested grid's ValueChanged is kept in the Grid's Tag between attach and
 * detach.
 */
using C1.WPF.Core;
using Microsoft.Xaml.Behaviors;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.PropertyGrid
{
    using Grid = System.Windows.Controls.Grid;

    /// <summary>
    /// <see cref="IEditor"/> responsible for allowing users edit a non-primitive value.
    /// </summary>
    public class ObjectEditor : BaseAdvancedEditor<object, Grid>
    {
        #region object model

        /// <inheritdoc />
        public override bool Supports(PropertyInfo property)
        {
            var type = property.PropertyType;

            // Example: int is primitive and fails. Decimal is not primitive, so it passes, along
            // with structs and classes.
            return !type.IsPrimitive && type != typeof(string) && !type.IsDateTime();
        }

        #endregion object model

        #region methods

        /// <inheritdoc />
        public override Grid CreatePopupEditor(C1PropertyGrid parent)
        {
            // Copies the parent's reset button setting and style so the nested grid matches it.
            var propertyGrid = new C1PropertyGrid
            {
                MinWidth = 450,
                Background = Brushes.Transparent,
                Margin = new Thickness(0, 4, 0, 4),
                ShowResetButton = parent.ShowResetButton,
                Style = parent.Style,
            };

            var emptyGridMessage = new TextBlock()
            {
                Text = Resources.Resources.EmptyGridMessage,
                TextAlignment = TextAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Margin = ThicknessEx.Create(4),
            };
            Interaction.GetBehaviors(propertyGrid).Add(new EmptyGridBehavior()
            {
                EmptyView = emptyGridMessage
            });

            var editor = new Grid();
            editor.Children.Add(propertyGrid);
            editor.Children.Add(emptyGridMessage);
            return editor;
        }

        /// <inheritdoc />
        public override void AttachPopupEditor(Grid editor, PropertyGroup group, Action<Grid, object> valueChanged)
        {
            var propertyGrid = editor.Children[0] as C1PropertyGrid;
            propertyGrid.SelectedObject = group.GetValue<object>();

            PropertyChangedEventHandler onGridValueChanged = (s, e) =>
            {
                // In a read-only group, edits in the nested grid are not reported.
                if (!group.IsReadOnly)
                {
                    valueChanged?.Invoke(editor, propertyGrid.SelectedObject);
                }
            };

            propertyGrid.ValueChanged += onGridValueChanged;
            editor.Tag = onGridValueChanged;
        }

        /// <inheritdoc />
        public override void DetachPopupEditor(Grid editor)
        {
            // If no attach stored a handler in Tag, there is nothing to remove.
            if (!(editor.Tag is PropertyChangedEventHandler eventHandler)) return;

            (editor.Children[0] as C1PropertyGrid).ValueChanged -= eventHandler;
        }
        #endregion methods
    }
}
