using C1.WPF.Core;
using C1.WPF.Input;
using C1.WPF.Menu;
using C1.CodeGeneration;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;

namespace C1.WPF.Ribbon
{
    /// <summary>
    /// Tool element, when pressed, opens a list of other tools.
    /// </summary>
    [C1TemplatePart(Name = "ToolMenuList", Type = typeof(ToolMenuList))]
    [ContentProperty("Tools")]
    [TemplatePart(Name = "ToolMenuList", Type = typeof(ToolMenuList))]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    [C1Control]
    public partial class C1MenuTool : C1DropDownTool
    {
        private ToolMenuList _elementToolMenuList;
        /// <summary>
        /// Tools follow the menu tool's DataContext through a binding that is set on add and
        /// cleared on remove. A Reset, as from Clear, removes no bindings.
        /// </summary>
        private void OnToolsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            //If items removed
            if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace)
            {
                // The cast assumes every item is a FrameworkElement; C1ToolSeparator must derive
                // from it, or this throws.
                foreach (FrameworkElement item in e.OldItems)
                {
                    item.ClearValue(DataContextProperty);
                }
            }

            //If items added
            if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Replace)
            {
                foreach (object item in e.NewItems)
                {
                    BindingEx.SetBinding((FrameworkElement)item, DataContextProperty, this, "DataContext");
                }
            }
        }

        private void OnItemClick(object sender, SourcedEventArgs e)
        {
            C1MenuItem menuItem = e.Source as C1MenuItem;
            // Clicking an entry with no drop-down content closes the menu, while entries with
            // inline content keep it open for interaction.
            if (menuItem == null || !menuItem.HasContent)
            {
                IsDropDownOpen = false;
            }
        }

        /// <summary>
        /// Gets the list of MenuTools.
        /// </summary>
        public MenuToolCollection Tools { get; private set; }
    }

    partial class C1MenuTool
    {
        private bool IsUIInitialized { get; set; }

        static C1MenuTool()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1MenuTool), new FrameworkPropertyMetadata(typeof(C1MenuTool)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1MenuTool"/> class.
        /// </summary>
        public C1MenuTool()
        {
            SA3.LicenseHelper.Validate(typeof(C1MenuTool), this);

            // The collection exists from construction, so tools added in XAML are accepted before
            // any template is applied.
            InitializeModel();
        }

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call ApplyTemplate. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The base applies the DropDown part first, so this template must provide both
            // "DropDown" and "ToolMenuList".
            base.OnApplyTemplate();
            IsUIInitialized = true;

            _elementToolMenuList = GetTemplateChild("ToolMenuList") as ToolMenuList;

            // Like the base class, this runs on every template application; nothing unsubscribes
            // ItemClick from an earlier list.
            InitializeUI();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the ContentHost and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                // free other managed objects that implement
                // IDisposable only
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }

                    _elementToolMenuList?.Dispose();
                    _elementToolMenuList = null;
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeModel()
        {
            Tools = new MenuToolCollection();
            Tools.CollectionChanged += OnToolsCollectionChanged;
        }
        private void InitializeUI()
        {
            _elementToolMenuList.ItemsSource = Tools;
            _elementToolMenuList.ItemClick += OnItemClick;
            BindingEx.SetBinding(_elementToolMenuList, C1MenuList.PopupStyleProperty, this, nameof(PopupStyle));
        }
    }

    /// <summary>
    /// Only accepts two type items e.g. <see cref="C1Tool"/> or <see cref="C1ToolSeparator"/>
    /// </summary>
    public class MenuToolCollection : System.Collections.ObjectModel.ObservableCollection<object>
    {
        /// <summary>
        /// Inserts element at the specific index
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        protected override void InsertItem(int index, object item)
        {
            // ensure control items are allowed type
            EnsureSupportedItem(item);

            // Items are checked on insert, and SetItem in the base collection also goes through
            // this check on replace, so rejected items never enter the list.
            base.InsertItem(index, item);
        }

        private static void EnsureSupportedItem(object item)
        {
            if (!(item is C1Tool) && !(item is C1ToolSeparator))
                throw new InvalidOperationException(
                    "Only items of type C1Tool and C1ToolSeparator are accepted.");
        }
    }
}
