// Stand-in for C1.WPF.Core's EnhancedValidationVisualStateManager: moves a control to the
// validation visual state that matches its errors and focus (C1NumericBox calls it on focus
// changes).
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Core
{
    internal static class EnhancedValidationVisualStateManager
    {
        public static void UpdateVisualStates(Control control, bool useTransitions = true)
        {
            if (control == null)
                return;
            string state = !Validation.GetHasError(control) ? "Valid"
                : control.IsKeyboardFocusWithin ? "InvalidFocused" : "InvalidUnfocused";
            VisualStateManager.GoToState(control, state, useTransitions);
        }
    }
}
