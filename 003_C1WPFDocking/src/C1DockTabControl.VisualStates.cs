/*
 * Moves the control to the visual state named after ActualDockMode.
 */
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;

namespace C1.WPF.Docking
{
	public partial class C1DockTabControl
	{
		#region state switch methods

		protected void ChangeVisualStateDockMode(bool useTransitions)
		{
			// Hidden has no case, so a hidden control keeps the dock-mode state it was last in.
			switch (ActualDockMode)
			{
				case DockMode.Docked:
					VisualStateManagerEx.GoToState(this, "DockModeDocked", useTransitions);
					break;
				case DockMode.Sliding:
					VisualStateManagerEx.GoToState(this, "DockModeSliding", useTransitions);
					break;
				case DockMode.Floating:
					VisualStateManagerEx.GoToState(this, "DockModeFloating", useTransitions);
					break;
			}
		}
		#endregion
	}
}
