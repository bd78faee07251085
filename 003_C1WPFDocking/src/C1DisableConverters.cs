using System;
using System.Windows.Data;
using System.Windows;

namespace C1.WPF.Docking
{
    /// <summary>
    /// Convert the Disable properties to Visibility
    /// </summary>
    public class DisableConverter : IValueConverter
    {
        /// <summary>
        /// Initializes a new instance of the DisableConverter
        /// class.
        /// </summary>
        public DisableConverter()
        {
            // Convert never reads Opposite.
            Opposite = false;
        }

        /// <summary>
        /// Boolean property to Use the !value of the DisableConverters
        /// </summary>
        public bool Opposite { get; set; }

        /// <summary>
        /// Converter method.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Result.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // check value args
            if (value is C1DockTabControl)
            {
                // Only a C1DockTabControl with a ControlButtonType parameter is evaluated. For
                // anything else the boxed Visibility.Visible is returned, not a bool.
                var key = value as C1DockTabControl;

                // check parameter type
                ControlButtonType? buttonType = parameter as ControlButtonType?;

                // convert value
                if (buttonType != null)
                {
                    if (buttonType.Value == ControlButtonType.Dock)
                    {
                        return CalculateVisibility
                            (key.DisableDockFunctionBehavior, key.CanUserDock);
                    }
                    else if (buttonType.Value == ControlButtonType.Float)
                    {
                        // With exactly one tab item, that item's CanUserFloat decides, not the tab
                        // control's own setting.
                        if (key.Items.Count == 1) // 1 child dockTabItem
                        {
                            var item = key.Items[0] as C1DockTabItem;
                            if (item != null)
                            {
                                return CalculateVisibility
                                    (key.DisableFloatFunctionBehavior, item.CanUserFloat);
                            }
                        }

                        return CalculateVisibility
                            (key.DisableFloatFunctionBehavior, key.CanUserFloat);
                    }
                    else if (buttonType.Value == ControlButtonType.Hidden)
                    {
                        return CalculateVisibility
                            (key.DisableHideFunctionBehavior, key.CanUserHide);
                    }

                    else if (buttonType.Value == ControlButtonType.Slide)
                    {
                        return CalculateVisibility
                            (key.DisableSlideFunctionBehavior, key.CanUserSlide);
                    }
                }
            }

            // default value
            return Visibility.Visible;
        }

        /// <summary>
        /// Returns a bool, for enabling a button. The user setting counts only when the behaviour
        /// is Disabled; otherwise the result is always true.
        /// </summary>
        private static bool CalculateVisibility(DisableFeatureBehavior disableBehavior, bool CanUserDoing)
        {
            if (disableBehavior == DisableFeatureBehavior.Disabled)
            {
                return CanUserDoing;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// ConvertBack method.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Result.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back runs the forward conversion again on the target value.
            return Convert(value, targetType, parameter, culture);
        }
    }

    /// <summary>
    /// Convert the Disable properties to Visibility
    /// </summary>
    public class DisableHideConverter : IValueConverter
    {
        /// <summary>
        /// Initializes a new instance of the DisableHideConverter
        /// class.
        /// </summary>
        public DisableHideConverter()
        {
            // Convert never reads Opposite.
            Opposite = false;
        }

        /// <summary>
        /// Boolean property to Use the !value of the DisableConverters
        /// </summary>
        public bool Opposite { get; set; }

        /// <summary>
        /// Converter method.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Result.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // check value args
            if (value is C1DockTabControl)
            {
                // Same rules as DisableConverter, but the result is a Visibility for showing or
                // hiding a button.
                var key = value as C1DockTabControl;

                // check parameter type
                ControlButtonType? buttonType = parameter as ControlButtonType?;

                // convert value
                if (buttonType != null)
                {
                    if (buttonType.Value == ControlButtonType.Dock)
                    {
                        return CalculateVisibility
                            (key.DisableDockFunctionBehavior, key.CanUserDock);
                    }
                    else if (buttonType.Value == ControlButtonType.Float)
                    {
                        // With exactly one tab item, that item's CanUserFloat decides whether the
                        // Float button is shown.
                        if (key.Items.Count == 1) // 1 child dockTabItem
                        {
                            var item = key.Items[0] as C1DockTabItem;
                            if (item != null)
                            {
                                return CalculateVisibility
                                    (key.DisableFloatFunctionBehavior, item.CanUserFloat);
                            }
                        }

                        return CalculateVisibility
                            (key.DisableFloatFunctionBehavior, key.CanUserFloat);
                    }
                    else if (buttonType.Value == ControlButtonType.Hidden)
                    {
                        return CalculateVisibility
                            (key.DisableHideFunctionBehavior, key.CanUserHide);
                    }
                    else if (buttonType.Value == ControlButtonType.Slide)
                    {
                        return CalculateVisibility
                            (key.DisableSlideFunctionBehavior, key.CanUserSlide);
                    }
                }
            }

            // default value
            return Visibility.Visible;
        }

        /// <summary>
        /// A button is collapsed only when the behaviour is Hidden and the user setting is false.
        /// Every other case is Visible.
        /// </summary>
        private static Visibility CalculateVisibility(DisableFeatureBehavior disableBehavior, bool CanUserDoing)
        {
            if (disableBehavior == DisableFeatureBehavior.Hidden)
            {
                if (!CanUserDoing)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
            else
            {
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// ConvertBack method.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Result.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back runs the forward conversion again on the target value.
            return Convert(value, targetType, parameter, culture);
        }
    }
}
