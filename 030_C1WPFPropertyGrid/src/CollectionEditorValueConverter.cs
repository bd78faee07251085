/*
 * Formats a collection value for display, falling back to its runtime type name in parentheses
 * when the base format produces nothing.
 */
using C1.WPF.Core;
using C1.WPF.PropertyGrid.Resources;
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Provides a format for collection editor.
    /// </summary>
    public class CollectionEditorValueConverter : DefaultValueConverter
    {

        /// <inheritdoc/>
        protected override string GetFormattedString(object value, string format)
        {
            var res = base.GetFormattedString(value, format);
            // For a List<int> with an empty base result, the text becomes "(List`1)"; a null value
            // uses the NullValue resource instead.
            if (string.IsNullOrEmpty(res))
            {
                res = value != null ? $"({value.GetType().Name})" : Resources.Resources.NullValue;
            }
            return res;
        }
    }
}
