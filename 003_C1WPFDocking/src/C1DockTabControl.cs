/*
 * Defines the docking tab control: its template parts and visual states, the layout properties
 * that place it in a dock layout, and the item containers it creates. Changes to Dock, the minimum
 * and preferred lengths and the fill flags are passed to C1DockControl so the layout can be
 * redone. The attached Drag property turns any element into a drag handle that starts a dock
 * drag-and-drop for the tab control it names. The picker popup's offsets are recomputed from
 * cached sizes whenever the control or the picker resizes.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using C1.CodeGeneration;
using C1.WPF.Core;
using C1.WPF.Input;
using C1.WPF.Menu;
using C1.WPF.TabControl;
using C1.WPF.TabControl.Automation;
using C1.WPF.Docking.Automation;
using System.Windows.Automation.Peers;

namespace C1.WPF.Docking
{
	/// <summary>
	/// C1DockTabControl is a replacement for the <see cref="C1TabControl" />, and it adds advanced docking capabilities to the standard tab control.
	/// </summary>
	[LicenseProvider(typeof(SA3.SA3LicenseProvider))]
	[TemplateVisualState(Name = "DockModeDocked", GroupName = "DockModeStates")]
	[TemplateVisualState(Name = "DockModeSliding", GroupName = "DockModeStates")]
	[TemplateVisualState(Name = "DockModeFloating", GroupName = "DockModeStates")]

	[StyleTypedProperty(Property = nameof(ItemContainerStyle), StyleTargetType = typeof(C1DockTabItem))]
	[StyleTypedProperty(Property = "DockTabHeaderStyle", StyleTargetType = typeof(C1TabItemPresenter))]
	[StyleTypedProperty(Property = "SelectedDockTabHeaderStyle", StyleTargetType = typeof(C1TabItemPresenter))]
	
	[TemplatePart(Name = "TabPanelPresenter", Type = typeof(Grid))]
	[TemplatePart(Name = "DockedMenuItem", Type = typeof(C1MenuItem))]
	[TemplatePart(Name = "SlidingMenuItem", Type = typeof(C1MenuItem))]
	[TemplatePart(Name = "FloatingMenuItem", Type = typeof(C1MenuItem))]
	[TemplatePart(Name = "HiddenMenuItem", Type = typeof(C1MenuItem))]
	[TemplatePart(Name = "DockedButton", Type = typeof(Button))]
	[TemplatePart(Name = "SlidingButton", Type = typeof(Button))]
	[TemplatePart(Name = "FloatingButton", Type = typeof(Button))]
	[TemplatePart(Name = "HiddenButton", Type = typeof(Button))]
	[TemplatePart(Name = "Picker", Type = typeof(C1DockPicker))]
	[TemplatePart(Name = "Preview", Type = typeof(C1DockPreview))]
	[TemplatePart(Name = "StackPanelButtons", Type = typeof(FrameworkElement))]
	[TemplatePart(Name = "InnerPopup", Type = typeof(Popup))]

  [C1ControlAttribute]
	[C1VisualState(Name = "DockModeDocked", GroupName = "DockMode", Condition = "ActualDockMode == DockMode.Docked")]
	[C1VisualState(Name = "DockModeSliding", GroupName = "DockMode", Condition = "ActualDockMode == DockMode.Sliding")]
	[C1VisualState(Name = "DockModeFloating", GroupName = "DockMode", Condition = "ActualDockMode == DockMode.Floating")]
	[C1TemplatePart(Name = "TabPanelPresenter", Type = typeof(Grid))]
	[C1TemplatePart(Name = "DockedMenuItem", Type = typeof(C1MenuItem))]
	[C1TemplatePart(Name = "SlidingMenuItem", Type = typeof(C1MenuItem))]
	[C1TemplatePart(Name = "FloatingMenuItem", Type = typeof(C1MenuItem))]
	[C1TemplatePart(Name = "HiddenMenuItem", Type = typeof(C1MenuItem))]
	[C1TemplatePart(Name = "DockedButton", Type = typeof(Button))]
	[C1TemplatePart(Name = "SlidingButton", Type = typeof(Button))]
	[C1TemplatePart(Name = "FloatingButton", Type = typeof(Button))]
	[C1TemplatePart(Name = "HiddenButton", Type = typeof(Button))]
	[C1TemplatePart(Name = "Picker", Type = typeof(C1DockPicker))]
	[C1TemplatePart(Name = "Preview", Type = typeof(C1DockPreview))]
	[C1TemplatePart(Name = "StackPanelButtons", Type = typeof(FrameworkElement))]
	[C1TemplatePart(Name = "InnerPopup", Type = typeof(Popup))]
	
  public partial class C1DockTabControl : C1TabControl
	{
		internal LeafNode HorizontalNode;
		internal LeafNode VerticalNode;
		// Wraps a fresh ContentPresenter created in InitializeModel; OnDockModeChanged makes its
		// Presenter visible whenever the new mode is not Hidden.
		internal DockAdapter<ContentPresenter> Adapter;
		internal Point FloatingWindowLocation;
		// Created in InitializeModel with horizontal orientation; the Dock callback later sets its
		// orientation from the Dock value.
		internal C1DockSplitter Splitter;
		internal double? RetainedWidth { get; set; }
		internal double? RetainedHeight { get; set; }

		// Overriding the default style key makes WPF look up the theme style for C1DockTabControl
		// instead of the one for C1TabControl.
		static C1DockTabControl()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(C1DockTabControl), new FrameworkPropertyMetadata(typeof(C1DockTabControl)));
		}

		public C1DockTabControl()
		{
			// InitializeModel runs in the constructor so that Splitter and Adapter exist before
			// any property callback, such as the Dock one, dereferences them.
			SA3.LicenseHelper.Validate(typeof(C1DockTabControl), this);
			InitializeModel();
		}

		#region Dependency properties

		// ActualHeaderForeground falls back to Foreground when HeaderForeground is null, so a
		// Foreground change must recompute it.
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			if (e.Property == ForegroundProperty)
			{
				InvalidateHeaderForeground();
			}
			base.OnPropertyChanged(e);
		}

		#region Dock

		// With no default given, Dock starts at its first enum value, Left. On each change the
		// splitter orientation is derived from the new side. The visual state is refreshed because
		// ActualTabStripPlacement follows Dock while sliding, and C1DockControl is asked to
		// invalidate its panels.
		public static readonly DependencyProperty DockProperty =
			DependencyProperty.Register(nameof(Dock), typeof(Dock), typeof(C1DockTabControl),
				new PropertyMetadata((s, e) =>
				{
					var tabControl = (C1DockTabControl)s;

					tabControl.Splitter.Orientation = tabControl.Dock.GetOrientation();
					tabControl.UpdateVisualState();
					C1DockControl.InvalidatePanels(tabControl);
				})
			);

		public Dock Dock
		{
			get { return (Dock)GetValue(DockProperty); }
			set { SetValue(DockProperty, value); }
		}
		#endregion Dock

		#region DockMinWidth

		// Each length and fill property below asks C1DockControl to invalidate lengths for this
		// control when it changes; the minimums default to 0.
		public static readonly DependencyProperty DockMinWidthProperty =
			DependencyProperty.Register(nameof(DockMinWidth), typeof(double), typeof(C1DockTabControl),
				new PropertyMetadata(0d, (s, e) => C1DockControl.InvalidateLength((C1DockTabControl)s))
			);

		public double DockMinWidth
		{
			get { return (double)GetValue(DockMinWidthProperty); }
			set { SetValue(DockMinWidthProperty, value); }
		}
		#endregion DockMinWidth

		#region DockMinHeight

		public static readonly DependencyProperty DockMinHeightProperty =
			DependencyProperty.Register(nameof(DockMinHeight), typeof(double), typeof(C1DockTabControl),
				new PropertyMetadata(0d, (s, e) => C1DockControl.InvalidateLength((C1DockTabControl)s))
			);

		public double DockMinHeight
		{
			get { return (double)GetValue(DockMinHeightProperty); }
			set { SetValue(DockMinHeightProperty, value); }
		}
		#endregion DockMinHeight

		#region DockWidth

		// Defaults to 200, as does DockHeight.
		public static readonly DependencyProperty DockWidthProperty =
			DependencyProperty.Register(nameof(DockWidth), typeof(double), typeof(C1DockTabControl),
				new PropertyMetadata(200d, (s, e) => C1DockControl.InvalidateLength((C1DockTabControl)s))
			);

		public double DockWidth
		{
			get { return (double)GetValue(DockWidthProperty); }
			set { SetValue(DockWidthProperty, value); }
		}
		#endregion DockWidth

		#region DockHeight

		public static readonly DependencyProperty DockHeightProperty =
			DependencyProperty.Register(nameof(DockHeight), typeof(double), typeof(C1DockTabControl),
				new PropertyMetadata(200d, (s, e) => C1DockControl.InvalidateLength((C1DockTabControl)s))
			);

		public double DockHeight
		{
			get { return (double)GetValue(DockHeightProperty); }
			set { SetValue(DockHeightProperty, value); }
		}
		#endregion DockHeight

		#region HorizontalFill

		// Without an explicit default the fill flags start as false.
		public static readonly DependencyProperty HorizontalFillProperty =
			DependencyProperty.Register(nameof(HorizontalFill), typeof(bool), typeof(C1DockTabControl),
				new PropertyMetadata((s, e) => C1DockControl.InvalidateLength((C1DockTabControl)s))
			);

		public bool HorizontalFill
		{
			get { return (bool)GetValue(HorizontalFillProperty); }
			set { SetValue(HorizontalFillProperty, value); }
		}
		#endregion HorizontalFill

		#region VerticalFill

		public static readonly DependencyProperty VerticalFillProperty =
			DependencyProperty.Register(nameof(VerticalFill), typeof(bool), typeof(C1DockTabControl),
				new PropertyMetadata((s, e) => C1DockControl.InvalidateLength((C1DockTabControl)s))
			);

		public bool VerticalFill
		{
			get { return (bool)GetValue(VerticalFillProperty); }
			set { SetValue(VerticalFillProperty, value); }
		}
		#endregion VerticalFill

		#endregion Dependency properties

		#region Attached properties

		#region Drag

		// The registered name is Drag, taken from nameof(GetDrag) without its first three
		// characters. The handler is attached only when the value goes from null to a control, and
		// detached only when it goes back to null. Switching from one control to another keeps the
		// single subscription, and the handler reads the current value at click time.
		public static readonly DependencyProperty DragProperty =
			DependencyProperty.RegisterAttached(nameof(GetDrag).Substring(3), typeof(C1DockTabControl), typeof(C1DockTabControl),
				new PropertyMetadata((s, e) =>
				{
					var element = (UIElement)s;

					if (e.OldValue != null && e.NewValue == null)
					{
						element.MouseLeftButtonDown -= DragSource_MouseLeftButtonDown;
					}
					else if (e.OldValue == null && e.NewValue != null)
					{
						element.MouseLeftButtonDown += DragSource_MouseLeftButtonDown;
					}
				}
			)
		);

		public static C1DockTabControl GetDrag(UIElement element)
		{
			return (C1DockTabControl)element.GetValue(DragProperty);
		}

		public static void SetDrag(UIElement element, C1DockTabControl value)
		{
			element.SetValue(DragProperty, value);
		}

		// A drag starts when the named control holds two or more items, or exactly one
		// C1DockTabItem whose CanUserFloat is true. For example, one item with CanUserFloat false
		// or an empty control starts nothing, while two items start a drag whatever their flags.
		// IsDragging is set before DoDragDrop begins.
		private static void DragSource_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			var source = GetDrag((UIElement)sender);

			if ((source.Items.Count == 1 && source.Items[0] is C1DockTabItem item && item.CanUserFloat) || source.Items.Count > 1)
			{
				source.IsDragging = true;

				DockDragDropData dragDropData = new DockDragDropData(source);

				dragDropData.DoDragDrop(e);
			}
		}

		#endregion Drag

		#endregion attached properties

		// Before the base update, SelectedIndex is moved to each C1DockTabItem whose IsSelected is
		// set; when several are selected, the last one in Items wins.
		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
		{
			foreach (Object obj in  Items)
			{
				if (obj is C1DockTabItem && (obj as C1DockTabItem).IsSelected)
				{
					 int index = IndexFromTabItem((C1TabItem)obj);
					 SelectedIndex = index;
				}
			}
			base.OnItemsChanged(e);
		}

		// Items that already are C1DockTabItem serve as their own container; any other item gets a
		// new C1DockTabItem.
		protected override  bool IsItemItsOwnContainerOverride(object item)
		{
			return item is C1DockTabItem;
		}

		protected override DependencyObject GetContainerForItemOverride()
		{
			return new C1DockTabItem();
		}

		// Reads and writes go straight to the Preview part, so this is only usable after the
		// template has supplied it.
		internal DropPosition? PreviewDropPosition
		{
			get
			{
				return _elementPreview.PreviewDropPosition;
			}

			set
			{
				_elementPreview.PreviewDropPosition = value;
			}
		}

		internal Style ElementPreviewStyle
		{
			get
			{
				return _elementPreview.Style;
			}

			set
			{
				_elementPreview.Style = value;
			}
		}

		// The presence of the TabPanelPresenter part is taken as the sign that the template has
		// been applied.
		internal bool IsTemplateApplied
		{ 
			get
			{
				return _elementTabPanelPresenter != null;
			}
		}

		// Makes TabPanel the first child of the presenter grid. It returns early when there is no
		// tab panel or it is already first. Otherwise TabPanel is passed to RemoveFromParent
		// before it is inserted at index 0, and both the grid and the panel are remeasured.
		internal void InvalidateTabContent()
		{
			if (TabPanel == null || _elementTabPanelPresenter.Children[0] == TabPanel)
			{
				return;
			}

			TabPanel.RemoveFromParent();
			_elementTabPanelPresenter.Children.Insert(0, TabPanel);
			_elementTabPanelPresenter.InvalidateMeasure();
			TabPanel.InvalidateMeasure();
		}

		internal void ClearTabContent()
		{
			// The first child is removed only when another child follows it, so a lone child is
			// never removed. With children [TabPanel, content] the count is 2 and TabPanel goes;
			// with one child nothing happens.
			if (_elementTabPanelPresenter.Children.Count > 1)
			{
				_elementTabPanelPresenter.Children.RemoveAt(0);
			}
		}

		internal void MoveTabPanelToSliding(StackPanel slidingPanel)
		{
			C1DockControl.AddIfNew(slidingPanel, TabPanel);
		}

		// Positions the picker relative to this control using sizes cached by the two SizeChanged
		// handlers; each cached size is 0 until its handler first runs. For a 400 by 300 control
		// and a 100 by 100 picker, VerticalOffset is (300 - 100) / 2 = 100 and HorizontalOffset is
		// (400 - 100) / 2 = 150. When SystemParameters.MenuDropAlignment is true, HorizontalOffset
		// is (400 + 100) / 2 = 250 instead.
		private void LocatePickerPosition()
		{
			_elementInnerPopup.PlacementTarget = this;
			_elementInnerPopup.Placement = PlacementMode.Relative;
			_elementInnerPopup.VerticalOffset = (_popupHeight - _pickerHeight) / 2;

			if (SystemParameters.MenuDropAlignment)
			{
				_elementInnerPopup.HorizontalOffset = (_popupWidth + _pickerWidth) / 2;
			}
			else
			{
				_elementInnerPopup.HorizontalOffset = (_popupWidth - _pickerWidth) / 2;
			}
		}

		private void C1DockTabControl_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			_popupHeight = e.NewSize.Height;
			_popupWidth = e.NewSize.Width;
			LocatePickerPosition();
		}

		// Opens or closes the inner popup part directly; like the preview accessors, it requires
		// the template to be applied.
		internal bool IsInnerPopupOpen
		{
			get
			{
				return _elementInnerPopup.IsOpen;
			}

			set
			{
				_elementInnerPopup.IsOpen = value;
			}
		}

		private void _elementPicker_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			_pickerHeight = _elementPicker.ActualHeight;
			_pickerWidth = _elementPicker.ActualWidth;
			LocatePickerPosition();
		}

		// The peer is created on first request and cached in _peer; when AutomationEnabled.Value
		// is false, no peer is returned and the cache is left alone.
		protected override TabControlAutomationPeer OnCreateAutomationPeer()
		{
			return AutomationEnabled.Value ? _peer ?? (_peer = new DockTabControlAutomationPeer(this)) : null;
		}

		private DockTabControlAutomationPeer _peer;
	}
}
