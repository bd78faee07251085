/*
 * Sets up the control's model objects at construction and wires its template parts once the
 * template is applied. InitializeModel runs from the constructor: it creates the splitter and the
 * content adapter, and it makes each selection change notify the root dock control and refresh
 * float availability. InitializeUI runs at the end of OnApplyTemplate. It connects the dock-mode
 * buttons and menu items, and the size handlers that keep the picker centred.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using C1.WPF.Core;
using C1.WPF.Input;
using C1.WPF.Menu;

namespace C1.WPF.Docking
{
	/// <summary>
	/// C1DockTabControl is a replacement for the <see cref="T:System.Windows.Controls.TabControl" />, and it adds advanced docking capabilities to the standard tab control.
	/// </summary>
	public partial class C1DockTabControl
	{
		private bool IsUIInitialized
		{
			get;
			set;
		}
		void InitializeModel()
		{
			Splitter = new C1DockSplitter()
			{
				Orientation = Orientation.Horizontal,
				TabControl = this
			};
			// UpdateStackPanelButtonsVisibility reads the single item's CanUserFloat, so float
			// availability is recomputed on every selection change.
			SelectionChanged += (a, v) =>
			{
				var root = C1DockControl.GetRoot(this);
				if (root != null)
				{
					root.OnViewChanged();
				}
				OnCanUserFloatChanged();
			};
			Adapter = new DockAdapter<ContentPresenter>(new ContentPresenter(), this);
		}

		void InitializeUI()
		{
			// bindings that depend on ElementXXX fields
			InvalidateHeaderForeground();
			UpdateStackPanelButtonsVisibility();
			// events
			_elementDockedButton.Click += (a, v) => DockFloatingGroup();
			_elementDockedMenuItem.Click += (a, v) => 
			{
				DockFloatingGroup();
				_elementDockedMenuItem.IsChecked = true;
			};
			_elementSlidingButton.Click += (a, v) => DockMode = DockMode.Sliding;
			_elementSlidingMenuItem.Click += (a, v) => 
			{
				DockMode = DockMode.Sliding;
				_elementSlidingMenuItem.IsChecked = true;
			};
			if (_elementFloatingButton != null)
			{
				_elementFloatingButton.Click += (a, v) => DockMode = DockMode.Floating;
			}
			_elementFloatingMenuItem.Click += (a, v) =>
			{
				DockMode = DockMode.Floating;
				_elementFloatingMenuItem.IsChecked = true;
			};
			_elementHiddenButton.Click += (a, v) =>	
			{ 
				DockMode = DockMode.Hidden; 
				var stackPanel = _elementStackPanelButtons as StackPanel;
				if (stackPanel != null && stackPanel.Children.Count > 0)
				{
					var button = stackPanel.Children[0] as C1DropDownButton;
					if (button != null) button.IsDropDownOpen = false;
				}
			};
			_elementHiddenMenuItem.Click += (a, v) => 
			{
				DockMode = DockMode.Hidden;
				_elementHiddenMenuItem.IsChecked = true;
			};
			_elementPicker.SizeChanged += _elementPicker_SizeChanged;
			SizeChanged += C1DockTabControl_SizeChanged;
			UpdateVisualState();
			var dockControl = C1DockControl.GetRoot(this);
			if (dockControl != null)
			{
				dockControl.InvalidateSlidingHeaders();
			}
			// when hosted in a browser, move the picker from the popup into the popup's parent grid
			if (BrowserInteropHelper.IsBrowserHosted)
			{
				// The picker is detached from the popup first, because an element can have only
				// one parent.
				_elementInnerPopup.Child = null;
				((Grid)_elementInnerPopup.Parent).Children.Add(_elementPicker);
			}
		}
	}
}
