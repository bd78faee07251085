/*
 * Holds the control's internal behaviour: header colour, tab strip placement, dock-tree
 * restructuring, copying state from another tab control, dock-mode button availability and picker
 * control. Anchor and DropTabControl are the two ways another tab control joins this one. Anchor
 * wraps both in a new C1DockGroup; DropTabControl moves the other control's items in.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Input;
using C1.WPF.Core;
using C1.WPF.Menu;
using System;
using System.Linq;
using System.Xml.Linq;

namespace C1.WPF.Docking
{
	public partial class C1DockTabControl
	{
		/// <summary>
		/// Last known sizes of the control and the picker, read by LocatePickerPosition.
		/// </summary>
		private double _popupHeight;
		private double _popupWidth;
		private double _pickerHeight;
		private double _pickerWidth;

		void InvalidateHeaderForeground()
		{
			ActualHeaderForeground = HeaderForeground ?? Foreground;
		}

		/// <summary>
		/// While sliding, placement comes from DockEx.GetOpposite(Dock) rather than
		/// TabStripPlacement.
		/// </summary>
		internal override Dock ActualTabStripPlacement
		{
			get
			{
				if (DockMode == DockMode.Sliding)
				{
					return DockEx.GetOpposite(Dock);
				}
				return base.TabStripPlacement;
			}
		}

		/// <summary>
		/// A new C1DockGroup takes this control's place, Dock and DockMode in the parent
		/// ItemsControl; parent items [A, this, B] become [A, group, B] with group items [moving,
		/// this]. This control leaves the parent before joining the group, since an element can
		/// have only one parent.
		/// </summary>
		internal void Anchor(C1DockTabControl moving, Dock position)
		{
			if (moving == this)
			{
				return;
			}

			var parent = (ItemsControl)Parent;
			if (parent == null)
			{
				throw new InvalidOperationException();
			}

			var group = new C1DockGroup();

			group.Dock = Dock;
			group.DockMode = DockMode;

			DockMode = DockMode.Docked;

			var index = parent.Items.IndexOf(this);
			parent.Items.RemoveAt(index);
			parent.Items.Insert(index, group);

			moving.Orphan();
			moving.Dock = position;
			moving.DockMode = DockMode.Docked;

			group.Items.Add(moving);
			group.Items.Add(this);
		}

		internal override void OnTabItemClosing(int index)
		{
			base.OnTabItemClosing(index);

			// When the last tab closes, the control switches to Hidden.
			if (Items.IsEmpty)
			{
				DockMode = DockMode.Hidden;
			}
		}

		#region Clone

		// tabControl: orphaned
		// this: attached
		private void CopyBindingExpression(C1DockTabControl tabControl, DependencyProperty property)
		{
			// The cloned binding gets the original's Source or, failing that, the source the
			// expression resolved to. Clearing the old binding removes its local value, so the
			// check below copies only plain local values.
			var bindExpression = tabControl.ReadLocalValue(property) as BindingExpression;
			if (bindExpression != null)
			{
				var binding = bindExpression.ParentBinding;
				if (binding != null)
				{
					var newBinding = binding.Clone((binding.Source ?? bindExpression.ResolvedSource));
					SetBinding(property, newBinding);

					// move binding
					BindingOperations.ClearBinding(tabControl, property);

				}
			}

			if (tabControl.ReadLocalValue(property) != DependencyProperty.UnsetValue)
			{
				SetValue(property, tabControl.GetValue(property));
			}
		}

		/// <summary>
		/// Walks type1's base chain to the first type that type2 can be assigned to, ending at
		/// object when none matches; C1DockTabControl and a subclass of it give C1DockTabControl.
		/// </summary>
		private static Type GetCommonAncestorType(Type type1, Type type2)
		{
			var matchingType = type1;

			// find nested common ancestor
			while (matchingType != typeof(object))
			{
				if (matchingType.IsAssignableFrom(type2))
				{
					break;
				}

				matchingType = matchingType.BaseType;
			}

			return matchingType;
		}

		private IList<DependencyProperty> GetProperties(Type type)
		{
			var list = new List<DependencyProperty>();
			List<PropertyDescriptor> descriptors = TypeDescriptor.GetProperties(type).Cast<PropertyDescriptor>().ToList();
			descriptors.ForEach((property) =>
			{
				var descriptor = DependencyPropertyDescriptor.FromProperty(property);
				if ((descriptor != null) && descriptor.IsBrowsable && !descriptor.IsReadOnly && !descriptor.IsAttached)
				{
					list.Add(descriptor.DependencyProperty);
				}
			});

			return list;
		}

		/// <summary>
		/// Only properties of the common ancestor type are copied, and the same InputBinding
		/// instances are added here.
		/// </summary>
		internal void Clone(C1DockTabControl tabControl)
		{
			// copy property bindings
			foreach (var property in GetProperties(GetCommonAncestorType(GetType(), tabControl.GetType())))
			{
				CopyBindingExpression(tabControl, property);
			}

			// copy InputBindings
			InputBindings.Clear();
			foreach (InputBinding input in tabControl.InputBindings)
			{
				InputBindings.Add(input);
			}
		}
		#endregion Clone

		#region Utils

		internal List<C1DockPickerPart> GetPickerParts()
		{
			return _elementPicker?.GetParts();
		}

		/// <summary>
		/// Re-reads the Visibility and IsEnabled bindings so they reflect a changed CanUser* value;
		/// for buttons these bindings sit on the parent Border.
		/// </summary>
		void CanUserActivate(Button button, C1MenuItem menuItem)
		{
			UpdateButton(button);
			UpdateMenuItem(menuItem);
		}

		static void UpdateMenuItem(C1MenuItem menuItem)
		{
			if (menuItem != null)
			{
				menuItem.GetBindingExpression(UIElement.VisibilityProperty)?.UpdateTarget();
				menuItem.GetBindingExpression(UIElement.IsEnabledProperty)?.UpdateTarget();
			}
		}

		static void UpdateButton(Button button)
		{
			if (button != null)
			{
				var border = button.Parent as Border;

				if (border != null)
				{
					border.GetBindingExpression(UIElement.VisibilityProperty)?.UpdateTarget();
					border.GetBindingExpression(UIElement.IsEnabledProperty)?.UpdateTarget();
				}
			}
		}

		/// <summary>
		/// With exactly one C1DockTabItem, float counts only when both the item and this control
		/// allow it. For example, CanUserFloat true with the item's flag false and the other three
		/// flags false makes the expression false.
		/// </summary>
		void UpdateStackPanelButtonsVisibility()
		{
			if (_elementStackPanelButtons != null)
			{
				if (Items.Count == 1)
				{
					var tabItem = Items[0] as C1DockTabItem;

					if (tabItem != null)
					{
						_elementStackPanelButtons.Visibility = (CanUserDock || CanUserSlide || (tabItem.CanUserFloat && CanUserFloat) || CanUserHide).ToVisibility();
						return;
					}
				}

				_elementStackPanelButtons.Visibility = (CanUserDock || CanUserSlide || CanUserFloat || CanUserHide).ToVisibility();
			}
		}

		internal override void UpdateVisualState()
		{
			TabItemRotation = ActualTabStripPlacement == Dock.Left || ActualTabStripPlacement == Dock.Right ? 90 : 0;

			switch (ActualDockMode)
			{
				case DockMode.Docked:
					if (_elementDockedMenuItem != null)
					{
						_elementDockedMenuItem.IsChecked = true;
					}
					break;
				case DockMode.Sliding:
					if (_elementSlidingMenuItem != null)
					{
						_elementSlidingMenuItem.IsChecked = true;
					}
					break;
				case DockMode.Floating:
					if (_elementFloatingMenuItem != null)
					{
						_elementFloatingMenuItem.IsChecked = true;
					}
					break;
				case DockMode.Hidden:
					if (_elementHiddenMenuItem != null)
					{
						_elementHiddenMenuItem.IsChecked = true;
					}
					break;
			}

			try
			{
				base.UpdateVisualState();
			}
			catch (System.InvalidOperationException)
			{
				_ = TabPanel.IsItemsHost;
			}
		}

		protected override void OnStyleChanged(Style oldStyle, Style newStyle)
		{
			base.OnStyleChanged(oldStyle, newStyle);
		}

		internal void DropTabControl(C1DockTabControl moving)
		{
			if (moving == this)
			{
				return;
			}

			moving.Orphan();

			// Taking from the end and inserting at 0 keeps order ahead of existing items: moving
			// [X, Y] into [A] gives [Y, A], then [X, Y, A].
			while (!moving.Items.IsEmpty)
			{
				var item = moving.Items[moving.Items.Count - 1];
				moving.Items.Remove(item);
				Items.Insert(0, item);
			}
		}
		#endregion Utils

		private void DockFloatingGroup()
		{
			DockMode = DockMode.Docked;

			// When ActualDockMode still reads Floating, the C1DockGroup parents are walked up to
			// the nearest one whose DockMode is Floating, and that group is docked. The walk also
			// ends at the first parent that is not a C1DockGroup.
			if (ActualDockMode == DockMode.Floating)
			{
				var element = (FrameworkElement)this;

				while (true)
				{
					C1DockGroup group = element.Parent as C1DockGroup;

					if (group == null)
					{
						break;
					}

					if (group.DockMode == DockMode.Floating)
					{
						group.DockMode = DockMode.Docked;
						break;
					}

					element = group;
				}
			}
		}

		public void SlideOpen()
		{
			if (DockMode == DockMode.Sliding)
			{
				var root = C1DockControl.GetRoot(this);

				if (root != null)
				{
					root.SetSlidingTabControl(this);
				}
			}
		}

		#region Picker
		internal Visibility PickerVisibility
		{
			get
			{
				return _elementPicker?.Visibility ?? Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Both hide and show set the state and visibility before UpdatePart, and both require the
		/// Picker part.
		/// </summary>
		internal void HidePicker()
		{
			_elementPicker.PickerState = null;
			_elementPicker.Visibility = Visibility.Collapsed;
			_elementPicker.UpdatePart();
		}

		internal void ShowPicker(PickerLoadingEventArgs state)
		{
			_elementPicker.PickerState = state;
			_elementPicker.Visibility = Visibility.Visible;
			_elementPicker.UpdatePart();
		}

		internal void SetPickerStyle(Style style)
		{
			_elementPicker.Style = style;
		}
		#endregion Picker
	}
}
