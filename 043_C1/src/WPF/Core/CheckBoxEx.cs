/*
 * Extension methods that read and set a CheckBox's checked state and three-state mode, and attach
 * one handler to every state change.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.Core
{
    internal static class CheckBoxEx
    {
        public static bool? GetIsChecked(this CheckBox checkBox)
        {
            return checkBox.IsChecked;
        }

        public static void SetIsChecked(this CheckBox checkBox, bool? isChecked)
        {
            checkBox.IsChecked = isChecked;
        }

        public static void SetIsThreeState(this CheckBox checkBox, bool isThreeState)
        {
            checkBox.IsThreeState = isThreeState;
        }

        /// <summary>
        /// One handler covers Checked, Unchecked and Indeterminate, so it runs on any change of
        /// IsChecked. RemoveCheckedListener needs the same delegate to detach it from all three.
        /// </summary>
        public static void AddCheckedListener(this CheckBox checkBox, RoutedEventHandler handler)
        {
            checkBox.Checked += handler;
            checkBox.Unchecked += handler;
            checkBox.Indeterminate += handler;
        }

        public static void RemoveCheckedListener(this CheckBox checkBox, RoutedEventHandler handler)
        {
            checkBox.Checked -= handler;
            checkBox.Unchecked -= handler;
            checkBox.Indeterminate -= handler;
        }

        public static void SetForeground(this CheckBox checkBox, System.Windows.Media.Brush brush)
        {
            //Note: no effect to visual
        }        
    }
}
