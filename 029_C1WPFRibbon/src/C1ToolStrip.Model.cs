/*
 * Builds the tool strip's data model and wires it to the template and disposal. The constructor
 * wraps Items in a span collection that will hold the items that do not fit, then filters that
 * span into the list shown by the overflow menu. OverflowItems wraps the same span for public
 * reading. OnApplyTemplate looks up the drop-down and menu parts, and InitializeUI feeds the
 * filtered list to the menu when it opens. Dispose releases the collections and template parts
 * once. Properties that affect layout invalidate measure when they change.
 */
using System;
using System.Windows;
using C1.CodeGeneration;
using C1.WPF.Core;
using System.Windows.Controls;
using C1.WPF.Input;
using C1.DataCollection;
using C1.WPF.DataCollection;
using System.Windows.Markup;
using C1.WPF.Menu;
using SA3;

namespace C1.WPF.Ribbon
{
	public partial class C1ToolStrip
	{
		#region dependency properties

		static C1ToolStrip()
		{
			// Makes the control look up its default style under the C1ToolStrip type key instead
			// of the ItemsControl one.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(C1ToolStrip), new FrameworkPropertyMetadata(typeof(C1ToolStrip)));
		}

		#region Theme

		[C1DependencyProperty]
		private ResourceDictionary _theme;

		#endregion

		#region Overflow

		/// <summary>
		/// Re-measures because MeasureOverride reads Overflow to show or collapse the drop-down and
		/// to decide NeedsOverflow.
		/// </summary>
		private void OnOverflowChanged()
		{
			InvalidateMeasure();
		}

		/// <summary>
		/// Defaults to Menu, so the overflow drop-down is active unless it is set to None.
		/// </summary>
		[C1DependencyProperty]
		private ToolStripOverflow _overflow = ToolStripOverflow.Menu;

		#endregion Overflow

		#region Orientation

		[C1DependencyProperty]
		private Orientation _orientation;

		private void OnOrientationChanged()
		{
			InvalidateMeasure();
		}
		#endregion Orientation

		#region ToolIconSize

		private void OnToolIconSizeChanged()
		{
			InvalidateMeasure();
		}

		/// <summary>
		/// Defaults to 24; each tool's IconSize is bound to it when its container is prepared.
		/// </summary>
		[C1DependencyProperty]
		private double _toolIconSize = 24.0;

		#endregion ToolIconSize

		#region OverflowDropDownStyle

		[C1DependencyProperty]
		private Style _overflowDropDownStyle;

		#endregion OverflowDropDownStyle

		#region ToolStyle

		[C1DependencyProperty]
		private Style _toolStyle;

		private void OnToolStyleChanged()
		{
		}

		#endregion ToolStyle

		#region GroupCornerRadius

		/// <summary>
		/// The default all-zero radius makes TrySetToolsBorders return without touching any tool.
		/// </summary>
		[C1DependencyProperty]
		private CornerRadius _groupCornerRadius;

		private void OnGroupCornerRadiusChanged()
		{
			InvalidateMeasure();
		}
		#endregion GroupCornerRadius

		#region EditableToolStyle

		[C1DependencyProperty]
		private Style _editableToolStyle;

		private void OnEditableToolStyleChanged()
		{
		}

		#endregion EditableToolStyle

		#region ToolOrientation

		[C1DependencyProperty]
		private Orientation _toolOrientation;

		private void OnToolOrientationChanged()
		{
		}

		#endregion ToolOrientation

		#region ToolLabelVisibility

		/// <summary>
		/// Defaults to Collapsed and is pushed once into each tool during container preparation,
		/// not bound.
		/// </summary>
		[C1DependencyProperty]
		private Visibility _toolLabelVisibility = Visibility.Collapsed;

		#endregion ToolLabelVisibility

		#region PopupStyle

		[C1DependencyProperty]
		private Style _popupStyle;

		private void OnPopupStyleChanged()
		{
		}


		#endregion PopupStyle

		#endregion dependency properties

		#region ctor/dtor

		/// <summary>
		/// Initializes a new instance of C1ToolStrip class.
		/// </summary>
		public C1ToolStrip()
		{
			LicenseHelper.Validate(typeof(C1ToolStrip), this);

			// Must run before the template is applied, because InitializeUI hands
			// _overflowMenuItems to the menu.
			InitializeModel();
		}

		/// <summary>
		/// Finalization passes false, so only IsDisposed is set and no managed objects are touched.
		/// </summary>
		~C1ToolStrip()
		{
			Dispose(false);
		}

		#endregion ctor/dtor

		#region model initialization/finalization
		private void InitializeModel()
		{
			// Slice gets int.MaxValue as its start here. ArrangeOverride later slices from the
			// panel's shown-item count, so until the first arrange the span starts beyond every
			// item.
			_overflowItems = new C1SpanDataCollection<object>(new C1CollectionViewDataCollection(Items, true));
			_overflowItems.Slice(int.MaxValue);

			_overflowMenuItems = new C1FilterDataCollection<object>(_overflowItems);
			// Makes the filter below take effect in place rather than completing later.
			_overflowMenuItems.RunSynchronously = true;

			// Only these tool kinds reach the overflow menu. Other overflowed items still appear
			// in OverflowItems.
			_overflowMenuItems.FilterAsync(new FilterPredicateExpression(o => o is C1ToolSeparator || o is C1ButtonTool || o is C1ToggleButtonTool || o is C1DropDownTool || o is C1SelectTool));

			this.OverflowItems = new ToolStripOverflowItemsCollection(_overflowItems);

			this.ItemContainerStyleSelector = new ToolStripToolStyleSelector(this);
		}

		private void FinalizeModel()
		{
			// Released in reverse order of creation: the filter first, then the list wrapper, then
			// the span they read from.
			_overflowMenuItems.Dispose();
			((IDisposable)this.OverflowItems).Dispose();
			_overflowItems.Dispose();
		}
		#endregion model initialization/finalization

		#region UI initialization/finalization

		#region template parts

		private C1DropDownButton _elementOverflowDropDown;
		private ToolMenuList _elementOverflowMenu;

		#endregion template parts


		/// <summary>
		/// Is called when the template has been applied to the control.
		/// </summary>
		public override void OnApplyTemplate()
		{
			// A template that is applied again first tears down the UI built for the previous one.
			if (IsUIInitialized)
			{
				FinalizeUI();
			}

			base.OnApplyTemplate();

			IsUIInitialized = true;

			// The template must supply both parts with these types, because InitializeUI and
			// MeasureOverride use them without null checks.
			_elementOverflowDropDown = this.GetTemplateChild("OverflowDropDown") as C1DropDownButton;
			 _elementOverflowMenu = this.GetTemplateChild("OverflowMenu") as ToolMenuList;

			InitializeUI();
		}

		private void InitializeUI()
		{
			// Clears the cached panel so ToolsPanel fetches the items host of the new template.
			_toolsPanel = null;

			_elementOverflowDropDown.AutoClose = true;
			_elementOverflowDropDown.IsDropDownOpenChanged += (s, e) =>
			{
				// The menu only gets its source when it opens, and only in Menu mode.
				if (e.NewValue && Overflow == ToolStripOverflow.Menu)
				{
					this._elementOverflowMenu.ItemsSource = _overflowMenuItems;
					this._elementOverflowMenu.ItemClick += OnMenuItemClick;
				}
			};
			Loaded += (c, e) =>
			{
				// A locally set Theme wins. Otherwise the theme resources of the nearest
				// IThemeProvider ancestor are applied when the strip loads.
				if (ReadLocalValue(ThemeProperty) == DependencyProperty.UnsetValue)
				{ 
					var themeProvider = VTreeHelper.GetParentOfType(this, typeof(IThemeProvider)) as IThemeProvider;
					if (themeProvider != null)
					{
						this.SetValue(ThemeProperty, themeProvider.ThemeResources);
					}
				}
			};
		}

		private void FinalizeUI()
		{
		}
		#endregion UI initialization/finalization

		#region IsDisposed
		/// <summary>
		/// Indicates whether this instance was disposed.
		/// </summary>
		public bool IsDisposed { get; private set; }


		/// <summary>
		/// Releases all resources used by this <see cref="C1ToolStrip"/> instance.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// The finalizer is skipped after explicit disposal, since everything has already been
			// released.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases the unmanaged resources used by this <see cref="C1ToolStrip"/> and optionally release the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected virtual void Dispose(bool disposing)
		{
			// Makes repeated calls do nothing.
			if (!IsDisposed)
			{
				if (disposing)
				{
					if (IsUIInitialized)
					{
						FinalizeUI();
						IsUIInitialized = false;
					}

					FinalizeModel();

					this._elementOverflowDropDown?.Dispose();
					this._elementOverflowMenu?.Dispose();
					_elementOverflowDropDown = null;
					_elementOverflowMenu = null;
				}

				IsDisposed = true;
			}
		}

		#endregion IsDisposed
	}
}
