using System.Windows;
using System.Windows.Media;
using C1.WPF.Core;
using C1.WPF.TabControl;

namespace C1.WPF.Docking
{
	public partial class C1DockTabControl : C1TabControl
	{
		#region Dependency properties

		#region DockMode
		public static readonly DependencyProperty DockModeProperty =
			DependencyPropertyEx.Register<C1DockTabControl, DockMode>(nameof(DockMode), DockMode.Docked,
				null,
				(c, o, n) => c.OnDockModeChanged(o, n)
			);

		/// <summary>
		/// Gets or sets the dock mode of the <see cref="C1DockTabControl" />: docked, sliding, floating or hidden.
		/// </summary>
		public DockMode DockMode
		{
			get { return (DockMode)GetValue(DockModeProperty); }
			set { SetValue(DockModeProperty, value); }
		}
		internal static readonly DependencyProperty ActualDockModeProperty =
			DependencyPropertyEx.Register<C1DockTabControl, DockMode>(nameof(ActualDockMode), DockMode.Docked,
				null,
				(c, o, n) => c.OnActualDockModeChanged(o, n)
			);

		/// <summary>
		/// Without a root dock control this does nothing. Hidden keeps the presenter's current
		/// visibility; any other mode makes it visible.
		/// </summary>
		private void OnDockModeChanged(DockMode oldValue, DockMode newValue)
		{
			var root = C1DockControl.GetRoot(this);

			if (root != null)
			{
				if (newValue != DockMode.Hidden)
				{
					Adapter.Presenter.Visibility = Visibility.Visible;
				}

				root.InvalidatePanels();
				// NewValue reads the current DockMode rather than newValue, so it reflects any
				// change made during InvalidatePanels.
				root.OnDockModeChanged(new ItemDockModeChangedEventArgs { Control = this, OldValue = oldValue, NewValue = DockMode });
			}
		}

		/// <summary>
		/// The mode actually in effect; it is separate from DockMode, which is the mode requested.
		/// </summary>
		internal DockMode ActualDockMode
		{
			get { return (DockMode)GetValue(ActualDockModeProperty); }
			set { SetValue(ActualDockModeProperty, value); }
		}

		private void OnActualDockModeChanged(DockMode oldValue, DockMode newValue)
		{
			UpdateVisualState();

			// A hidden control's tab panel stops being the items host and becomes the host again
			// on leaving Hidden; both checks run, so a Hidden-to-Hidden change ends with it off.
			if (TabPanel != null)
			{
				if (oldValue == DockMode.Hidden)
				{
					TabPanel.IsItemsHost = true;
				}

				if (newValue == DockMode.Hidden)
				{
					TabPanel.IsItemsHost = false;
				}
			}

			// There is no Hidden visual state, so on entering Hidden the last docked, sliding or
			// floating state stays.
			ChangeVisualStateDockMode(true);
		}
		#endregion DockMode

		#region ShowHeader

		/// <summary>
		/// The empty callbacks mean these properties cause no code-side updates; only template
		/// bindings react to them.
		/// </summary>
		public static readonly DependencyProperty ShowHeaderProperty =
			DependencyPropertyEx.Register<C1DockTabControl, bool>(nameof(ShowHeader), true,
				null,
				(c, o, n) => { }
			);
		/// <summary>
		/// Specifies whether the header of the <see cref="C1DockTabControl" /> is visible or not.
		/// </summary>
		public bool ShowHeader
		{
			get { return (bool)GetValue(ShowHeaderProperty); }
			set { SetValue(ShowHeaderProperty, value); }
		}

		#endregion ShowHeader

		#region ShowMenu

		public static readonly DependencyProperty ShowMenuProperty =
			DependencyPropertyEx.Register<C1DockTabControl, bool>(nameof(ShowMenu), true,
				null,
				(c, o, n) => { }
			);

		/// <summary>
		/// Specifies whether the menu of the <see cref="C1DockTabControl" /> is visible or not.
		/// </summary>
		public bool ShowMenu
		{
			get { return (bool)GetValue(ShowMenuProperty); }
			set { SetValue(ShowMenuProperty, value); }
		}

		#endregion

		#region CanUserDock

		public static readonly DependencyProperty CanUserDockProperty =
			DependencyPropertyEx.Register<C1DockTabControl, bool>(nameof(CanUserDock), true,
				null,
				(c, o, n) => c.OnCanUserDockChanged()
			);
		/// <summary>
		/// Specifies whether the <see cref="C1DockTabControl" /> can be docked or not.
		/// </summary>
		public bool CanUserDock
		{
			get { return (bool)GetValue(CanUserDockProperty); }
			set { SetValue(CanUserDockProperty, value); }
		}

		/// <summary>
		/// Each CanUser* change refreshes the button stack and re-reads the bindings on the
		/// matching button and menu item, because their visibility and enabled state are bound in
		/// the template.
		/// </summary>
		private void OnCanUserDockChanged()
		{
			UpdateStackPanelButtonsVisibility();
			CanUserActivate(_elementDockedButton, _elementDockedMenuItem);
		}

		#endregion CanUserDock

		#region CanUserSlide

		public static readonly DependencyProperty CanUserSlideProperty =
			DependencyPropertyEx.Register<C1DockTabControl, bool>(nameof(CanUserSlide), true,
				null,
				(c, o, n) => c.OnCanUserSlideChanged()
			);
		/// <summary>
		/// Specifies whether the <see cref="C1DockTabControl" /> can slide or not.
		/// </summary>
		public bool CanUserSlide
		{
			get { return (bool)GetValue(CanUserSlideProperty); }
			set { SetValue(CanUserSlideProperty, value); }
		}

		private void OnCanUserSlideChanged()
		{
			UpdateStackPanelButtonsVisibility();
			CanUserActivate(_elementSlidingButton, _elementSlidingMenuItem);
		}

		#endregion CanUserSlide

		#region CanUserFloat

		public static readonly DependencyProperty CanUserFloatProperty =
			DependencyPropertyEx.Register<C1DockTabControl, bool>(nameof(CanUserFloat), true,
				null,
				(c, o, n) => c.OnCanUserFloatChanged()
			);
		/// <summary>
		/// Specifies whether the <see cref="C1DockTabControl" /> can be floated or not.
		/// </summary>
		public bool CanUserFloat
		{
			get { return (bool)GetValue(CanUserFloatProperty); }
			set { SetValue(CanUserFloatProperty, value); }
		}

		private void OnCanUserFloatChanged()
		{
			UpdateStackPanelButtonsVisibility();
			CanUserActivate(_elementFloatingButton, _elementFloatingMenuItem);
		}

		#endregion CanUserFloat

		#region CanUserHide

		public static readonly DependencyProperty CanUserHideProperty =
			DependencyPropertyEx.Register<C1DockTabControl, bool>(nameof(CanUserHide), true,
				null,
				(c, o, n) => c.OnCanUserHideChanged()
			);
		/// <summary>
		/// Specifies whether the <see cref="C1DockTabControl" /> can be hidden or not.
		/// </summary>
		public bool CanUserHide
		{
			get { return (bool)GetValue(CanUserHideProperty); }
			set { SetValue(CanUserHideProperty, value); }
		}

		private void OnCanUserHideChanged()
		{
			UpdateStackPanelButtonsVisibility();
			CanUserActivate(_elementHiddenButton, _elementHiddenMenuItem);
		}

		#endregion CanUserHide

		#region DisableDockFunctionBehavior

		/// <summary>
		/// Sets how a disabled feature's button looks, which the template reads; hidden by default.
		/// </summary>
		public static readonly DependencyProperty DisableDockFunctionBehaviorProperty =
			DependencyPropertyEx.Register<C1DockTabControl, DisableFeatureBehavior>(nameof(DisableDockFunctionBehavior), DisableFeatureBehavior.Hidden,
				null,
				(c, o, n) => { }
			);
		/// <summary>
		/// Specifies the behavior of the Dock functionality when it has been set to <c>CanUserDock = false</c>.
		/// </summary>
		public DisableFeatureBehavior DisableDockFunctionBehavior
		{
			get { return (DisableFeatureBehavior)GetValue(DisableDockFunctionBehaviorProperty); }
			set { SetValue(DisableDockFunctionBehaviorProperty, value); }
		}

		#endregion DisableDockFunctionBehavior

		#region DisableSlideFunctionBehavior

		public static readonly DependencyProperty DisableSlideFunctionBehaviorProperty =
			DependencyPropertyEx.Register<C1DockTabControl, DisableFeatureBehavior>(nameof(DisableSlideFunctionBehavior), DisableFeatureBehavior.Hidden,
				null,
				(c, o, n) => { }
			);
		/// <summary>
		/// Specifies the behavior of the Slide functionality when it has been set to <c>CanUserSlide = false</c>.
		/// </summary>
		public DisableFeatureBehavior DisableSlideFunctionBehavior
		{
			get { return (DisableFeatureBehavior)GetValue(DisableSlideFunctionBehaviorProperty); }
			set { SetValue(DisableSlideFunctionBehaviorProperty, value); }
		}

		#endregion DisableSlideFunctionBehavior

		#region DisableFloatFunctionBehavior

		public static readonly DependencyProperty DisableFloatFunctionBehaviorProperty =
			DependencyPropertyEx.Register<C1DockTabControl, DisableFeatureBehavior>(nameof(DisableFloatFunctionBehavior), DisableFeatureBehavior.Hidden,
				null,
				(c, o, n) => { }
			);
		/// <summary>
		/// Specifies the behavior of the Float functionality when it has been set to <c>CanUserFloat = false</c>.
		/// </summary>
		public DisableFeatureBehavior DisableFloatFunctionBehavior
		{
			get { return (DisableFeatureBehavior)GetValue(DisableFloatFunctionBehaviorProperty); }
			set { SetValue(DisableFloatFunctionBehaviorProperty, value); }
		}

		#endregion DisableFloatFunctionBehavior

		#region DisableHideFunctionBehavior

		public static readonly DependencyProperty DisableHideFunctionBehaviorProperty =
			DependencyPropertyEx.Register<C1DockTabControl, DisableFeatureBehavior>(nameof(DisableHideFunctionBehavior), DisableFeatureBehavior.Hidden,
				null,
				(c, o, n) => { }
			);
		/// <summary>
		/// Specifies the behavior of the Hide functionality when it has been set to <c>CanUserHide = false</c>.
		/// </summary>
		public DisableFeatureBehavior DisableHideFunctionBehavior
		{
			get { return (DisableFeatureBehavior)GetValue(DisableHideFunctionBehaviorProperty); }
			set { SetValue(DisableHideFunctionBehaviorProperty, value); }
		}

		#endregion DisableHideFunctionBehavior

		#region DockTabHeaderStyle

		public static readonly DependencyProperty DockTabHeaderStyleProperty =
			DependencyPropertyEx.Register<C1DockTabControl, Style>(nameof(DockTabHeaderStyle), null,
				null,
				(c, o, n) => { }
			);
		/// <summary>
		/// Get or set the DockTabHeader style that will be used by the header templates and updated when <see cref="C1TabItemPresenter.IsSelected" /> is <c>false</c>.
		/// </summary>
		public Style DockTabHeaderStyle
		{
			get { return (Style)GetValue(DockTabHeaderStyleProperty); }
			set { SetValue(DockTabHeaderStyleProperty, value); }
		}

		#endregion DockTabHeaderStyle

		#region SelectedDockTabHeaderStyle

		public static readonly DependencyProperty SelectedDockTabHeaderStyleProperty =
			DependencyPropertyEx.Register<C1DockTabControl, Style>(nameof(SelectedDockTabHeaderStyle), null,
				null,
				(c, o, n) => { }
			);
		/// <summary>
		/// Get or set the SelectedDockTabHeader style that will be used by the header templates and updated when <see cref="C1TabItemPresenter.IsSelected" /> is <c>true</c>.
		/// </summary>
		public Style SelectedDockTabHeaderStyle
		{
			get { return (Style)GetValue(SelectedDockTabHeaderStyleProperty); }
			set { SetValue(SelectedDockTabHeaderStyleProperty, value); }
		}

		#endregion SelectedDockTabHeaderStyle

		#region HeaderBackground

		/// <summary>
		/// Identifies the <see cref="HeaderBackground"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderBackgroundProperty =
			DependencyPropertyEx.Register<C1DockTabControl, Brush>(nameof(HeaderBackground),
				null,
				null,
				(c, o, n) => { }
			);

		/// <summary>
		/// Gets or sets a brush that describes the background color of the <see cref="C1DockTabControl"/>.
		/// </summary>
		public Brush HeaderBackground
		{
			get { return (Brush)GetValue(HeaderBackgroundProperty); }
			set { SetValue(HeaderBackgroundProperty, value); }
		}

		#endregion HeaderBackground

		#region HeaderForeground

		public static readonly DependencyProperty HeaderForegroundProperty =
			DependencyPropertyEx.Register<C1DockTabControl, Brush>(nameof(HeaderForeground), null,
				null,
				(c, o, n) => c.OnHeaderForegroundChanged()
			);
		/// <summary>
		/// Gets or sets the tabStrip text color.
		/// </summary>
		public Brush HeaderForeground
		{
			get { return (Brush)GetValue(HeaderForegroundProperty); }
			set { SetValue(HeaderForegroundProperty, value); }
		}

		private void OnHeaderForegroundChanged()
		{
			InvalidateHeaderForeground();
		}

		#endregion HeaderForeground

		#region ActualHeaderForeground

		/// <summary>
		/// Computed by InvalidateHeaderForeground; values set directly are overwritten on the next
		/// Foreground or HeaderForeground change.
		/// </summary>
		public static readonly DependencyProperty ActualHeaderForegroundProperty =
			DependencyPropertyEx.Register<C1DockTabControl, Brush>(nameof(ActualHeaderForeground), null,
				null,
				(c, o, n) => { }
			);
		/// <summary>
		/// Gets or sets the tabStrip text color.
		/// </summary>
		public Brush ActualHeaderForeground
		{
			get { return (Brush)GetValue(ActualHeaderForegroundProperty); }
			set { SetValue(ActualHeaderForegroundProperty, value); }
		}

		#endregion ActualHeaderForeground

		#region MouseOverBrush

		public static readonly DependencyProperty MouseOverBrushProperty =
			DependencyPropertyEx.Register<C1DockTabControl, Brush>(nameof(MouseOverBrush), null,
				null,
				(c, o, n) => { }
			);
		/// <summary>
		/// Gets or sets a brush for the background of buttons when mouse is over them.
		/// </summary>
		public Brush MouseOverBrush
		{
			get { return (Brush)GetValue(MouseOverBrushProperty); }
			set { SetValue(MouseOverBrushProperty, value); }
		}

		#endregion MouseOverBrush

		#region PressedBrush

		public static readonly DependencyProperty PressedBrushProperty =
			DependencyPropertyEx.Register<C1DockTabControl, Brush>(nameof(PressedBrush), null,
				null,
				(c, o, n) => { }
			);
		/// <summary>
		/// Gets or sets a brush for the background of buttons when mouse is pressed on them.
		/// </summary>
		public Brush PressedBrush
		{
			get { return (Brush)GetValue(PressedBrushProperty); }
			set { SetValue(PressedBrushProperty, value); }
		}

		#endregion
		#endregion Dependency properties
	}
}
