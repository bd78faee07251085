/*
 * Fetches the named template parts into fields when the template is applied, and releases them on
 * disposal. OnApplyTemplate casts each part with as, so a missing or differently typed part leaves
 * its field null. It then sets the initial dock-mode visual state and finally calls InitializeUI,
 * which relies on the fields being filled. Dispose disposes only the four menu items and drops the
 * other references.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using C1.WPF.Core;
using C1.WPF.Input;
using C1.WPF.Menu;
using C1.WPF.TabControl;

namespace C1.WPF.Docking
{
	public partial class C1DockTabControl
	{
		/// <summary>
		/// Each of these fields holds a template part: filled in OnApplyTemplate, null before that
		/// and after Dispose.
		/// </summary>
		private Grid _elementTabPanelPresenter;
		private C1MenuItem _elementDockedMenuItem;
		private C1MenuItem _elementSlidingMenuItem;
		private C1MenuItem _elementFloatingMenuItem;
		private C1MenuItem _elementHiddenMenuItem;
		private Button _elementDockedButton;
		private Button _elementSlidingButton;
		private Button _elementFloatingButton;
		private Button _elementHiddenButton;
		private C1DockPicker _elementPicker;
		private C1DockPreview _elementPreview;
		private FrameworkElement _elementStackPanelButtons;
		private Popup _elementInnerPopup;

		/// <summary>
		/// Applies the control template and retrieves its parts.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			IsUIInitialized = true;

			// get reference to all template parts, ensure correctly typed instances
			_elementTabPanelPresenter = GetTemplateChild("TabPanelPresenter") as Grid;
			_elementDockedMenuItem = GetTemplateChild("DockedMenuItem") as C1MenuItem;
			_elementSlidingMenuItem = GetTemplateChild("SlidingMenuItem") as C1MenuItem;
			_elementFloatingMenuItem = GetTemplateChild("FloatingMenuItem") as C1MenuItem;
			_elementHiddenMenuItem = GetTemplateChild("HiddenMenuItem") as C1MenuItem;
			_elementDockedButton = GetTemplateChild("DockedButton") as Button;
			_elementSlidingButton = GetTemplateChild("SlidingButton") as Button;
			_elementFloatingButton = GetTemplateChild("FloatingButton") as Button;
			_elementHiddenButton = GetTemplateChild("HiddenButton") as Button;
			_elementPicker = GetTemplateChild("Picker") as C1DockPicker;
			_elementPreview = GetTemplateChild("Preview") as C1DockPreview;
			_elementStackPanelButtons = GetTemplateChild("StackPanelButtons") as FrameworkElement;
			_elementInnerPopup = GetTemplateChild("InnerPopup") as Popup;

			// Transitions are off so the first state is applied at once rather than animated.
			ChangeVisualStateDockMode(false);

			// hook up event handlers which would have been wired properly in XAML
			InitializeUI();
		}

		/// <summary>
		/// Releases the template parts.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Repeated calls skip the cleanup, but base.Dispose is still called each time.
			if (!IsDisposed)
			{
				if (disposing)
				{
					if (IsUIInitialized)
					{
						IsUIInitialized = false;
					}
					// Only the menu items are disposed; the buttons, picker, preview, popup and
					// grid are released just by nulling their fields.
					_elementDockedMenuItem?.Dispose();
					_elementSlidingMenuItem?.Dispose();
					_elementFloatingMenuItem?.Dispose();
					_elementHiddenMenuItem?.Dispose();

					// always set element field to null after we are done with it
					_elementTabPanelPresenter = null;
					_elementDockedMenuItem = null;
					_elementSlidingMenuItem = null;
					_elementFloatingMenuItem = null;
					_elementHiddenMenuItem = null;
					_elementDockedButton = null;
					_elementSlidingButton = null;
					_elementFloatingButton = null;
					_elementHiddenButton = null;

					_elementPicker = null;
					_elementPreview = null;
					_elementStackPanelButtons = null;
					_elementInnerPopup = null;
				}
			}
			base.Dispose(disposing); // always call parent
		}
	}
}
