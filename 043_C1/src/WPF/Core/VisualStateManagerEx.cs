/*
 * Switches a control to a named visual state through VisualStateManager, turning any failure into
 * a descriptive exception.
 */
namespace C1.WPF.Core;

using System;
using System.Windows;
using System.Windows.Controls;
using SmartAssembly.Attributes;

[DoNotObfuscateType]
internal static class VisualStateManagerEx
{
    public static void GoToState(Control control, string stateName, bool useTransitions)
    {
        try
        {
            VisualStateManager.GoToState(control, stateName, useTransitions);
        }
        catch (Exception ex)
        {
            // Any exception is rewrapped with the state name and control type, and the original is
            // kept as the inner exception for diagnosis.
            throw new InvalidOperationException(
                $"Cannot go to state {stateName} in {control.GetType().Name}.\n" +
                "Please verify you have this state in the Style and all the storyboards reference existing elements in the template.", ex);
        }
    }
}
