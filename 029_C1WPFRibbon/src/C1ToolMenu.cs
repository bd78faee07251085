using C1.WPF.Core;
using C1.WPF.Menu;
using System;
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Ribbon
{
    /// <summary>
    /// <see cref="C1MenuList"/> derived class that can hold <see cref="ToolMenuItem"/> and create <see cref="ToolMenuItem"/> as its container items.
    /// </summary>
    public class ToolMenuList : C1MenuList
    {
        private bool isSeparator;
        private bool isDropDown;
        private bool isToggleButton;

        /// <summary>
        /// Determines whether the specified item is (or is eligible to be) its own container.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // These flags carry the item's kind over to GetContainerForItemOverride, which takes
            // no item, so they rely on WPF calling it right after this method for the same item.
            isSeparator = item is C1ToolSeparator;
            // An exact type match, so C1MenuTool and other subclasses of C1DropDownTool get a
            // plain ToolMenuItem and not a DropDownToolMenuItem.
            isDropDown = item.GetType() == typeof(C1DropDownTool);
            isToggleButton = item is C1ToggleButtonTool;
            // A separator is never its own container, so it is always wrapped in a
            // C1MenuSeparator.
            if (isSeparator)
                return false;
            else
                return base.IsItemItsOwnContainerOverride(item);
        }

        /// <summary>
        /// Creates the container.
        /// </summary>
        /// <returns></returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // The order of the checks matters only when several flags are set; a separator wins
            // over everything.
            if (isSeparator)
                return new C1MenuSeparator();
            else if (isDropDown)
                return new DropDownToolMenuItem();
            else if (isToggleButton)
                return new C1ToggleButtonToolMenuItem();
            else
                return new ToolMenuItem();
        }

        /// <summary>
        /// Performs menu item specific preparation from its options.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="item"></param>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            ToolMenuItem menuItem = element as ToolMenuItem;
            C1Tool tool = item as C1Tool;
            if (menuItem != null && tool != null)
            {
                // The tool is adopted as a logical child only when nothing else owns it, so a tool
                // already placed elsewhere keeps its parent.
                if (tool.Parent == null)
                {
                    AddLogicalChild(tool);
                }
                SetMenuItemTool(menuItem, tool);
            }
        }

        /// <summary>
        /// Undoes the effects of the PrepareContainerForItemOverride(DependancyObject,object) method.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="item"></param>
        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            base.ClearContainerForItemOverride(element, item);
            var tool = item as C1Tool;
            // Only a tool this list adopted is released, which mirrors the parent check in
            // PrepareContainerForItemOverride.
            if (tool?.Parent == this)
            {
                RemoveLogicalChild(tool);
            }
        }

        /// <summary>
        /// Fire Click event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnItemClick(SourcedEventArgs e)
        {
            base.OnItemClick(e);

            var item = e.Source as ToolMenuItem;
            if (item != null)
            {
                // An entry without a tool is taken to be a generated row of a select tool's list,
                // and its header is passed to that tool as the previous value.
                if (item.Tool != null)
                {
                    item.Tool?.Execute();
                }
                else
                {
                    ToolMenuItem pitem = item.ParentItem as ToolMenuItem;
                    C1SelectTool selectTool = pitem?.Tool as C1SelectTool;

                    if (selectTool != null)
                    {
                        selectTool.Execute(item.Header);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the template, data, command and other properities specific to the <see cref="C1Tool"/> on to the <see cref="ToolMenuItem"/>.
        /// </summary>
        /// <param name="menuItem"><see cref="ToolMenuItem"/> to set the <see cref="C1Tool"/> data</param>
        /// <param name="tool"><see cref="C1Tool"/> object to be set on the menu item</param>
        internal static void SetMenuItemTool(ToolMenuItem menuItem, C1Tool tool)
        {
            menuItem.Tool = tool;
            var button = tool as C1ButtonTool;
            if (button != null)
            {
                menuItem.Command = button.Command;
                menuItem.CommandParameter = button.CommandParameter;
            }
            // A non-toggle tool can reuse a container that was checkable before, so the check
            // state is reset explicitly.
            if (!(tool is C1ToggleButtonTool))
            {
                menuItem.IsCheckable = false;
                menuItem.IsChecked = false;
            }
            // An empty or whitespace label falls back to the description, which may itself be
            // null.
            menuItem.Header = string.IsNullOrWhiteSpace(tool.Label) ? tool.Description : tool.Label;
            menuItem.HotKey = tool.HotKey;
            menuItem.Icon = tool.IconTemplate?.CreateIcon();
            // When the tool has neither a label nor a description and CreateIcon gave nothing, the
            // template content is shown in an 18 by 18 box as the header instead.
            if (menuItem.Header == null && menuItem.Icon == null && tool.IconTemplate != null)
            {
                ContentControl w = new ContentControl();
                w.Height = w.Width = 18;

                w.Content = tool.IconTemplate.LoadContent() as UIElement;
                menuItem.Header = w;
            }

            menuItem.Tag = tool;

            // A menu tool exposes its child tools as sub-items, and each of them gets a container
            // from this same list type.
            if (tool is C1MenuTool menu)
            {
                menuItem.ItemsSource = menu.Tools;
            }
            else if (tool is C1DropDownTool drop)
            {
                // Only a DropDownToolMenuItem can carry drop-down content; a C1MenuTool falls into
                // the first branch and never reaches here.
                if (menuItem is DropDownToolMenuItem dropItem)
                {
                    dropItem.ContentTemplate = drop.ContentTemplate;
                    BindingEx.SetBinding(dropItem, C1MenuItem.PopupStyleProperty, drop, "PopupStyle");
                }
            }
            else if (tool is C1SelectTool select)
            {
                BindingEx.SetBinding(menuItem, C1MenuItem.PopupStyleProperty, select, "PopupStyle");
            }

            // This is kept separate from the chain above so a select tool gets both the popup
            // style binding and its item list.
            if (tool is C1SelectTool selectTool)
            {
                menuItem.ItemsSource = selectTool.ItemsSource;
                menuItem.ItemConverter = selectTool.ItemConverter;
                menuItem.ItemTemplate = selectTool.ItemTemplate;
            }
        }
    }

    /// <summary>
    /// ToolMenuItem derived control from <see cref="C1MenuItem"/>
    /// </summary>
    public class ToolMenuItem : C1MenuItem
    {
        static ToolMenuItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ToolMenuItem), new FrameworkPropertyMetadata(typeof(ToolMenuItem)));
        }

        // _tool: The source data object
        private C1Tool _tool;
        /// <summary>
        /// Property of type <see cref="C1Tool"/> containing the source data object of the ToolMenuItem
        /// </summary>
        public virtual C1Tool Tool
        {
            get
            {
                return _tool;
            }
            internal set
            {
                _tool = value;
            }
        }

        /// <summary>
        /// Disposes the current instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Tool = null;
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// <see cref="ToolMenuItem"/> derived class to display <see cref="C1ToggleButtonTool"/>
    /// </summary>
    public class C1ToggleButtonToolMenuItem : ToolMenuItem
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="C1ToggleButtonToolMenuItem"/> class.
        /// </summary>
        public C1ToggleButtonToolMenuItem()
        {
            // A toggle item is checkable from the start, before any tool is assigned;
            // SetMenuItemTool leaves it checkable because it is a toggle tool.
            IsCheckable = true;
        }

        /// <summary>
        /// Sets the template, data, command and other properities specific to the <see cref="C1ToggleButtonTool"/> on to the <see cref="ToolMenuItem"/>.
        /// </summary>
        public override C1Tool Tool
        {
            get
            {
                return base.Tool;
            }

            internal set
            {
                // The handlers are detached from the previous tool before the swap, so an old tool
                // cannot keep driving this item's check state.
                var toggle1 = Tool as C1ToggleButtonTool;
                if (toggle1 != null)
                {
                    toggle1.Checked -= OnToolChecked;
                    toggle1.Unchecked -= OnToolUnchecked;
                }

                base.Tool = value;
                var toggle = Tool as C1ToggleButtonTool;
                if (toggle != null)
                {
                    Command = toggle.Command;
                    CommandParameter = toggle.CommandParameter;
                    // A null, or indeterminate, IsChecked is shown as unchecked.
                    IsChecked = toggle.IsChecked.HasValue && toggle.IsChecked.Value;

                    toggle.Checked += OnToolChecked;
                    toggle.Unchecked += OnToolUnchecked;
                }
            }
        }

        private void OnToolUnchecked(object sender, EventArgs e)
        {
            IsChecked = false;
        }

        private void OnToolChecked(object sender, EventArgs e)
        {
            IsChecked = true;
        }
    }

    /// <summary>
    /// <see cref="ToolMenuItem"/> derived class to display <see cref="C1DropDownTool"/>
    /// </summary>
    public class DropDownToolMenuItem : ToolMenuItem
    {
        static DropDownToolMenuItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DropDownToolMenuItem), new FrameworkPropertyMetadata(typeof(DropDownToolMenuItem)));
        }

        /// <summary>
        /// Gets or sets the Content which will be applied to  <see cref="C1DropDownTool.Content"/> Property.
        /// </summary>
        public object Content { get; set; }

        /// <summary>
        /// Gets or sets the ContentTemplate which will be applied to <see cref="C1DropDownTool.ContentTemplate"/> Property.
        /// </summary>
        public DataTemplate ContentTemplate { get; set; }

        /// <summary>
        /// Overrides to determine if <see cref="C1DropDownTool.ContentTemplate"/> is provided.
        /// </summary>
        public override bool HasContent => ContentTemplate != null;
    }
}
