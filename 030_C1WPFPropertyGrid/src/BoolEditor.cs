using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;
using C1.WPF.ColorPicker;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Represents the built-in default editor of <see cref="C1PropertyGrid"/> for boolean property.
    /// </summary>
    public class BoolEditor : BaseEditor<bool?, C1CheckBox>
    {
        #region BoolEditor members

        /// <summary>
        /// Creates a new instance of bool editor of <see cref="C1PropertyGrid"/>.
        /// </summary>
        /// <returns>A new instance of bool editor of <see cref="C1PropertyGrid"/>.</returns>
        public override C1CheckBox Create(C1PropertyGrid parent)
        {
            // Unlike the other editors, the grid's editor style properties are not applied here.
            return new C1CheckBox();
        }

        /// <summary>
        /// Attaches this bool editor to a given property group.
        /// </summary>
        /// <param name="checkbox">Editor provided by C1PropertyGrid.</param>
        /// <param name="group">The instance of the <see cref="PropertyGroup"/> class to be bound.</param>
        /// <param name="valueChanged">The method to call when value changed.</param>
        public override void Attach(C1CheckBox checkbox, PropertyGroup group, System.Action<C1CheckBox, object> valueChanged)
        {
            // Read-only groups show the value but disable the checkbox.
            checkbox.IsEnabled = !group.IsReadOnly;
            // A nullable bool allows the indeterminate state, for example when the selected
            // objects disagree or the value is null.
            checkbox.IsChecked = group.GetValue<bool?>();

            // Raises the new IsChecked value, which may be null.
            RoutedEventHandler checkedListener = (s, e) => valueChanged?.Invoke(checkbox, checkbox.IsChecked);

            CheckBoxEx.AddCheckedListener(checkbox, checkedListener);

            // Tag stores the handler so Detach can remove the same delegate instance; any other
            // use of Tag on this control would break Detach.
            checkbox.Tag = checkedListener;
        }

        /// <summary>
        /// Detaches this bool editor from a given property group.
        /// </summary>
        /// <param name="checkbox">Editor provided by C1PropertyGrid.</param>
        /// <param name="group">The instance of the <see cref="PropertyGroup"/> class to be bound.</param>
        public override void Detach(C1CheckBox checkbox, PropertyGroup group)
        {
            // Relies on Attach having put the handler into Tag.
            var checkedListener = checkbox.Tag as RoutedEventHandler;

            CheckBoxEx.RemoveCheckedListener(checkbox, checkedListener);
        }

        #endregion
    }
}
