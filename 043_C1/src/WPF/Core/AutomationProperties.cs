using System.Windows;

namespace C1.WPF.Core
{
    /// <summary>
    /// Provides the attached property that switches automation support on or off.
    /// </summary>
    public static class AutomationProperties
    {
        /// <summary>
        /// Automation is off unless the element or an ancestor turns it on.
        /// </summary>
        internal const bool EnabledDafaultValue = false;

        /// <summary>
        /// Sets the Enabled attached property; a null value clears it.
        /// </summary>
        /// <param name="element">The element to set the value on.</param>
        /// <param name="value">The value to set.</param>
        public static void SetEnabled(DependencyObject element, bool? value)
        {
            if (!value.HasValue)
            {
                // Clearing the local value lets the element inherit from its ancestors again,
                // because the property is registered with Inherits.
                element.ClearValue(EnabledProperty);
                return;
            }
            element.SetValue(EnabledProperty, value);
        }

        /// <summary>
        /// Gets the Enabled attached property.
        /// </summary>
        /// <param name="element">The element to read the value from.</param>
        /// <returns>The value of the property.</returns>
        public static bool GetEnabled(DependencyObject element)
        {
            // This returns the inherited value when none is set locally.
            return (bool)element.GetValue(EnabledProperty);
        }

        /// <summary>
        /// Identifies the Enabled attached property.
        /// </summary>
        public static readonly DependencyProperty EnabledProperty =
            DependencyProperty.RegisterAttached("Enabled", typeof(bool), typeof(AutomationProperties),
                new FrameworkPropertyMetadata(EnabledDafaultValue, FrameworkPropertyMetadataOptions.Inherits));
    }
}
