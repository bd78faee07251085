using System;
using System.Windows;
using C1.WPF.ColorPicker;
using C1.WPF.Core;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Represents the built-in default editor of <see cref="C1PropertyGrid"/> for brush property.
    /// </summary>
    public class BrushEditor : BaseEditor<System.Windows.Media.Brush, C1BrushPicker>
    {
        #region BrushEditor members

        /// <summary>
        /// Creates a new instance of brush editor of <see cref="C1PropertyGrid"/>.
        /// </summary>
        /// <returns>A new instance of brush editor of <see cref="C1PropertyGrid"/>.</returns>
        public override C1BrushPicker Create(C1PropertyGrid parent)
        {
            C1BrushPicker brushPicker = new C1BrushPicker();
            ApplyEditorStyleProperties(parent, brushPicker);
            // Overrides the padding just applied from the grid's EditorPadding, so the grid's
            // setting has no effect on this editor.
            brushPicker.Padding = new Thickness(4, 4, 0, 4);

            return brushPicker;
        }

        /// <summary>
        /// Attaches this brush editor to a given property group.
        /// </summary>
        /// <param name="brushPicker">Editor provided by C1PropertyGrid.</param>
        /// <param name="group">The instance of the <see cref="PropertyGroup"/> class to be bound.</param>
        /// <param name="valueChanged">The method to call when value changed.</param>
        public override void Attach(C1BrushPicker brushPicker, PropertyGroup group, System.Action<C1BrushPicker, object> valueChanged)
        {
            brushPicker.IsEnabled = !group.IsReadOnly;
            // The brush is set before the handler is subscribed, so loading the initial value does
            // not report a change.
            brushPicker.SelectedBrush = group.GetValue<System.Windows.Media.Brush>();

            // Raises the picker's current SelectedBrush rather than a value taken from the event
            // arguments.
            EventHandler<PropertyChangedEventArgs<System.Windows.Media.Brush>> brushChanged = (s, e) => valueChanged?.Invoke(brushPicker, brushPicker.SelectedBrush);

            brushPicker.SelectedBrushChanged += brushChanged;

            // Tag holds the delegate so Detach can unsubscribe this same instance.
            brushPicker.Tag = brushChanged;
        }

        /// <summary>
        /// Detaches this brush editor from a given property group.
        /// </summary>
        /// <param name="brushPicker">Editor provided by C1PropertyGrid.</param>
        /// <param name="group">The instance of the <see cref="PropertyGroup"/> class to be bound.</param>
        public override void Detach(C1BrushPicker brushPicker, PropertyGroup group)
        {
            // If Tag holds something else, the cast gives null and removing null does nothing, so
            // the old handler stays subscribed.
            var brushChanged = brushPicker.Tag as EventHandler<PropertyChangedEventArgs<System.Windows.Media.Brush>>;

            brushPicker.SelectedBrushChanged -= brushChanged;
        }

        #endregion
    }
}
