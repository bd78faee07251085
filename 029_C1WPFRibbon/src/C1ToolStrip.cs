/*
 * Lays out tools in a ToolStripPanel and moves those that do not fit into an overflow drop-down.
 * Measure asks the panel whether items overflow and, if not, takes back the space reserved for the
 * drop-down. Arrange then slices the overflow collection at the panel's shown count. After
 * measuring, adjacent mergeable tools get rounded outer corners only. Container preparation wraps
 * non-tool items in C1ContentControlTool and binds strip properties onto each tool. A nested
 * StyleSelector layers ToolStyle or EditableToolStyle over each tool's own style.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using C1.CodeGeneration;
using C1.WPF.Core;
using System.Windows.Controls;
using System.Windows.Data;
using C1.WPF.Input;
using C1.DataCollection;
using C1.WPF.DataCollection;
using System.Windows.Markup;
using C1.WPF.Menu;
using SA3;

namespace C1.WPF.Ribbon
{
	/// <summary>
	/// Represents a Strip that consists of tools.
	/// </summary>
	[C1Control]
	[C1TemplatePart(Name = "OverflowDropDown", Type = typeof(C1DropDownButton))]
	[C1TemplatePart(Name = "OverflowMenu", Type = typeof(ToolMenuList))]
	[StyleTypedProperty(Property ="ToolStyle", StyleTargetType = typeof(C1Tool))]
	[StyleTypedProperty(Property = "EditableToolStyle", StyleTargetType = typeof(C1Tool))]
	[StyleTypedProperty(Property = "PopupStyle", StyleTargetType = typeof(C1PopupBorder))]
	[LicenseProvider(typeof(SA3LicenseProvider))]
	public partial class C1ToolStrip : ItemsControl, IDisposable
	{
		#region ToolsPanel

		private ToolStripPanel _toolsPanel;
		/// <summary>
		/// Caches the items host on first use. If the host is not a ToolStripPanel, the value is
		/// null and the lookup is retried on the next access.
		/// </summary>
		private ToolStripPanel ToolsPanel
		{
			get
			{
				if(_toolsPanel == null)
				{
					_toolsPanel = this.GetItemsHost(true) as ToolStripPanel;
				}
				return _toolsPanel;
			}
		}

		#endregion ToolsPanel

		#region OverflowItems

		/// <summary>
		/// Gets an <see cref="ToolStripOverflowItemsCollection"/> containing groups that have items overflowed.
		/// </summary>
		public ToolStripOverflowItemsCollection OverflowItems { get; private set; }

		#endregion OverflowItems

		/// <summary>
		/// Items from the first one the panel could not show onward.
		/// </summary>
		private C1SpanDataCollection<object> _overflowItems;
		/// <summary>
		/// The menu-eligible subset of _overflowItems, used as the menu's ItemsSource.
		/// </summary>
		private C1FilterDataCollection<object> _overflowMenuItems;

		#region needsOverflow

		/// <summary>
		/// Set in MeasureOverride and read in the following ArrangeOverride.
		/// </summary>
		private bool NeedsOverflow { get; set; }

		#endregion  NeedsOverflow

		#region item measure/arrange
		/// <summary>Measures the child elements of a <see cref="C1ToolStrip" /> in anticipation of arranging them during the <see cref="ArrangeOverride(Size)" />  
		/// pass.</summary>
		/// <param name="constraint"> An upper limit <see cref="T:System.Windows.Size" /> that should not be exceeded.</param>
		/// <returns>The <see cref="T:System.Windows.Size" /> that represents the desired size of the element.</returns>
		protected override Size MeasureOverride(Size constraint)
		{
			// The drop-down is made visible before the base measure, so its size is included in
			// res whenever overflow is allowed.
			_elementOverflowDropDown.Visibility = this.Overflow == ToolStripOverflow.None ? Visibility.Collapsed : Visibility.Visible;
			var res = base.MeasureOverride(constraint);
			NeedsOverflow = Overflow != ToolStripOverflow.None && ToolsPanel.NeedsOverflow;

			TrySetToolsBorders();

			if (!NeedsOverflow)
			{
				// Removes the reserved drop-down extent along the strip. For example, a horizontal
				// result 300 wide with a 24-wide drop-down returns width 276, and the height is
				// unchanged.
				return new Size(res.Width - (Orientation == Orientation.Horizontal ? _elementOverflowDropDown.DesiredSize.Width : 0), res.Height - (Orientation == Orientation.Vertical ? _elementOverflowDropDown.DesiredSize.Height : 0));
			}

			return res;
		}


		/// <summary>
		/// Arranges content
		/// </summary>
		/// <param name="arrangeBounds"> The <see cref="T:System.Windows.Size" /> that this object should use to arrange its child elements.</param>
		/// <returns>The <see cref="T:System.Windows.Size" /> that represents the arranged size of this <see cref="C1ToolStrip" /> element
		/// and its child elements.</returns>
		protected override Size ArrangeOverride(Size arrangeBounds)
		{
			_elementOverflowDropDown.Visibility = NeedsOverflow.ToVisibility();

			// Updates the overflow span to begin at the first item the panel did not show.
			_overflowItems.Slice(ToolsPanel.ShownItemsCount, null);

			return base.ArrangeOverride(arrangeBounds);
		}
		#endregion item measure/arrange

		#region item merging

		/// <summary>
		/// Rounds only the outer corners of each run of mergeable tools. Children are indexed by i,
		/// while neighbours are read from Items at i±1, so the two must line up. A neighbour that
		/// is not a C1Tool counts as mergeable. An item next to a separator, or at either end,
		/// starts or ends a run. A tool that is first but whose next tool refuses merging, and is
		/// not last, keeps its current radius.
		/// </summary>
		private bool TrySetToolsBorders()
		{
			if (GroupCornerRadius == default(CornerRadius))
			{
				return false;
			}

			if (ToolsPanel == null)
			{
				return false;
			}

			var children = ToolsPanel.Children;
			var last = ToolsPanel.Children.Count - 1;
			for (int i = 0; i <= last; i++)
			{
				C1Tool e = children[i] as C1Tool;
				if (e != null && e != null && e.AllowMerging)
				{
					// A null result, from an edge or a non-tool neighbour, compares as not false
					// and so counts as true.
					var prev = (i != 0 ? base.Items[i - 1] as C1Tool : null)?.AllowMerging != false;
					var next = (i != last ? base.Items[i + 1] as C1Tool : null)?.AllowMerging != false;

					var isFirst = i == 0 || (i > 0 && !IsToolStripControl(base.Items[i - 1]));
					var isLast = i == last || (i < last && !IsToolStripControl(base.Items[i + 1]));

					if (isFirst && isLast)
					{
						e.CornerRadius = this.GroupCornerRadius;
					}
					else if (isFirst && next)
					{
						// With a radius of 4 on every corner, a horizontal strip gives the run's
						// first tool 4,0,0,4, rounding its left side. A vertical strip rounds its
						// top side instead.
						e.CornerRadius = Orientation == Orientation.Horizontal
							? new CornerRadius(this.GroupCornerRadius.TopLeft, 0, 0, this.GroupCornerRadius.BottomLeft)
							: new CornerRadius(this.GroupCornerRadius.TopLeft, this.GroupCornerRadius.TopRight, 0, 0);
					}
					else if (isLast && prev)
					{
						e.CornerRadius = Orientation == Orientation.Horizontal
							? new CornerRadius(0, this.GroupCornerRadius.TopRight, this.GroupCornerRadius.BottomRight, 0)
							: new CornerRadius(0, 0, this.GroupCornerRadius.BottomRight, this.GroupCornerRadius.BottomLeft);
					}
					else if (prev && next)
					{
						e.CornerRadius = default(CornerRadius);
					}
				}
			}

			return true;
		}
		#endregion item merging

		#region container generation/prepare
		/// <summary>
		/// Items that are not tools are hosted in a zero-padding C1ContentControlTool. It takes an
		/// application-level style keyed by its type if one exists.
		/// </summary>
		protected override DependencyObject GetContainerForItemOverride()
		{
			var result = new C1ContentControlTool();

			result.Padding = new Thickness(0);

			var cc = Application.Current.TryFindResource(typeof(C1ContentControlTool)) as Style;
			if(cc != null)
			{
				result.Style = cc;
			}

			return result;
		}
		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return item is C1Tool || item is C1ToolSeparator;
		}
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
		{
			var tool = element as C1Tool;
			var cctool = tool as C1ContentControlTool;
      
			// Content is set only on wrappers, never on an item that is its own container.
			if(cctool != null && cctool != item)
			{
				cctool.Content = item;
			}

			if(tool != null)
			{
				// The tool's visibility follows the item's Visibility property.
				tool.SetBinding(VisibilityProperty, item, "Visibility", BindingMode.Default);
				tool.SetBinding(C1Tool.OrientationProperty, this, nameof(ToolOrientation), BindingMode.Default, null, true);
				// Set once rather than bound, so later changes to ToolLabelVisibility reach only
				// containers prepared afterwards.
				tool.SetInheritedLabelVisibility(ToolLabelVisibility);
				tool.SetBinding(C1Tool.IconSizeProperty, this, nameof(ToolIconSize), BindingMode.Default);
				tool.SetBinding(ForegroundProperty, this, nameof(Foreground), BindingMode.Default);
				tool.SetBinding(FontSizeProperty, this, nameof(FontSize), BindingMode.Default);
				tool.SetBinding(FontFamilyProperty, this, nameof(FontFamily), BindingMode.Default);
				tool.SetBinding(FontStretchProperty, this, nameof(FontStretch), BindingMode.Default);
				tool.SetBinding(FontStyleProperty, this, nameof(FontStyle), BindingMode.Default);
				tool.SetBinding(FontWeightProperty, this, nameof(FontWeight), BindingMode.Default);

				// Unsubscribed in ClearContainerForItemOverride, so reused containers do not stack
				// handlers.
				tool.GotFocus += OnToolFocusChanged;
				var ddTool = tool as C1DropDownTool;
				if(ddTool != null)
				{
					ddTool.SetBinding(C1DropDownTool.PopupStyleProperty, this, nameof(PopupStyle), BindingMode.Default);
				}
				else
				{
					var selectTool = tool as C1SelectTool;
					if(selectTool != null)
					{
						selectTool.SetBinding(C1SelectTool.PopupStyleProperty, this, nameof(PopupStyle), BindingMode.Default);
					}
				}
			}

			var sep = element as C1ToolSeparator;
			if(sep != null)
			{
				// Separators run across the strip: a horizontal strip gets vertical separators,
				// and a vertical strip gets horizontal ones.
				sep.SetBinding(
					 C1ToolSeparator.OrientationProperty,
					 BindingEx.From<C1ToolStrip>(new Binding()
					 {
						 Converter = DelegateConverter.Create((value, type, parameter, culture) => (Orientation)value == Orientation.Horizontal ? Orientation.Vertical : Orientation.Horizontal)
					 }, this, x => x.Orientation));

				sep.SetBinding(BackgroundProperty, this, nameof(Background), BindingMode.Default);
				sep.SetBinding(ForegroundProperty, this, nameof(Foreground), BindingMode.Default);
			}
		}


		protected override void ClearContainerForItemOverride(DependencyObject element, object item)
		{
			if(element is C1Tool c1Tool)
			{
				c1Tool.GotFocus -= OnToolFocusChanged;

				// Only styles assigned by the selector are cleared. A style set on the tool
				// directly is kept.
				if (c1Tool.IsStyleSetFromStyleSelector)
				{
					c1Tool.ClearValue(StyleProperty);
					c1Tool.IsStyleSetFromStyleSelector = false;
				}
			}

			base.ClearContainerForItemOverride(element, item);
		}
		#endregion container generation/prepare

		#region event handlers

		/// <summary>
		/// Marks each tool container as styled by the selector so that clearing can undo it later.
		/// </summary>
		private class ToolStripToolStyleSelector : StyleSelector
		{
			private C1ToolStrip ToolStrip;
			public ToolStripToolStyleSelector(C1ToolStrip c1ToolStrip)
			{
				this.ToolStrip = c1ToolStrip;
			}

			public override Style SelectStyle(object item, DependencyObject container)
			{
				var tool = container as C1Tool;
				if (tool == null)
				{
					return base.SelectStyle(item, container);
				}
				tool.IsStyleSetFromStyleSelector = true;

				// Tools whose IsEditable is false get ToolStyle. Any other value gets
				// EditableToolStyle, falling back to ToolStyle when it is null.
				var st = (tool.IsEditable == false)
					? ToolStrip.ToolStyle
					: (ToolStrip.EditableToolStyle ?? ToolStrip.ToolStyle);

				if (st == null)
				{
					// With neither strip style set, the tool keeps its own style.
					return tool.Style;
				}

				return st.Cascade(tool.Style);
			}
		}

		/// <summary>
		/// Raises the tool that holds keyboard focus to z-index 1 and resets all others to 0, so
		/// the focused tool draws above its neighbours.
		/// </summary>
		private void OnToolFocusChanged(object sender, RoutedEventArgs e)
		{
			foreach (var child in ToolsPanel.Children)
			{
				if (child is C1Tool tool)
				{
					Panel.SetZIndex(tool, tool.IsKeyboardFocusWithin ? 1 : 0);
				}
			}
		}

		private void OnMenuItemClick(object sender, SourcedEventArgs e)
		{
			var menuItem = e.Source as C1MenuItem;
			// Clicks on items that are not C1MenuItem, or whose HasContent is false, close the
			// drop-down. Other clicks leave it open.
			if(menuItem == null || menuItem.HasContent == false)
			{
				_elementOverflowDropDown.IsDropDownOpen = false;
			}
		}

		private bool IsToolStripControl(object obj)
		{
			// Everything except a separator counts, so separators break merge runs.
			return !(obj is C1ToolSeparator);
		}

		#endregion event handlers

		#region IsUIInitialized
		private bool IsUIInitialized { get; set; }
		#endregion IsUIInitialized
	}

	/// <summary>
	/// OverflowItemsCollection.
	/// </summary>
	public class ToolStripOverflowItemsCollection : C1DataCollectionList<object>
	{
		/// <summary>
		/// Internal, so instances come only from the strip, which wraps its overflow span.
		/// </summary>
		internal ToolStripOverflowItemsCollection(IDataCollection<object> source)
			: base(source)
		{
		}
	}
}
