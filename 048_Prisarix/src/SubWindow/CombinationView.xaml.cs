/*
 * Builds a record window at run time, with a detail editor, action bar, tabs of related info
 * grids, an add-child panel and a history panel, arranged in a grid by the layout type of the
 * table's combination display set. The constructor binds the view model's callbacks, builds the
 * layout, applies window properties and the optional size and position options. The window stays
 * collapsed until Loaded, which places it on its screen and shows it. Reload and Dispose share
 * DisposeResource, which tears down every built control so ShowLayout can rebuild them. Closing
 * and Save first move focus, then ask the view model.
 */
using Prisarix.Utility;
using Prisarix.Calendar;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.ControlProperties;
using Prisarix.Core.Entity;
using Prisarix.Core.Others;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.History;
using Prisarix.InfoGrid;
using Prisarix.Utilities;
using Prisarix.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using DryIoc;
using MessageBox = Prisarix.Utilities.MessageEx;

namespace Prisarix.SubWindow
{
    /// <summary>
    /// CombinationView.xaml の相互作用ロジック
    /// </summary>
    public partial class CombinationView : Window, IDisposable
    {

        /// <summary>
        /// Supplies the model whose display sets, module lists and callbacks drive every layout
        /// step; it is disposed together with this window.
        /// </summary>
        private readonly CombinationViewModel vm;
        private Grid rootGrid = null!;
        /// <summary>
        /// Chosen in ShowLayout; it decides which rows, columns and panels
        /// SetGridAndShowDetailAndHisotry, ShowRelatedInfo and ShowHistory build.
        /// </summary>
        private Core.BaseTerm.CombLayoutTypes layoutType;
        private CombinationGridProperty gridProperty = null!;
        private DetailActionView actionView = null!;
        private readonly Core.Entity.Table table;
        /// <summary>
        /// Set only in the constructor, when no startup position was chosen; it tells Window_Loaded
        /// to place the window itself.
        /// </summary>
        private readonly bool isSetLocation;
        private HistoryView historyView = null!;
        /// <summary>
        /// Holds at most one control, because the building loop stops after the first detail
        /// module; DisposeResource disposes the DataContext of each entry.
        /// </summary>
        private readonly List<UserControl> detailViewControlList = [];
        private TabControl tabControl = null!;
        private DockPanel dockPanel = null!;
        /// <summary>
        /// Never reset, so each registered tab name stays unique across reloads: two custom tabs
        /// give InfoGridView1 and InfoGridView2, and after a reload the next two become
        /// InfoGridView3 and InfoGridView4.
        /// </summary>
        private int infoGridViewCount = 0;
        private HistoryMain historyMain = null!;
        private AddChildView addChildView = null!;
        /// <summary>
        /// Resolved from the container when the window object is created; the tab root setting it
        /// exposes decides whether custom tab headers and styles are used.
        /// </summary>
        private readonly TabViewMain _tabViewMain = ContainerLocator.Container.Resolve<TabViewMain>();
        private readonly TabViewUtils _tabViewUtils = ContainerLocator.Container.Resolve<TabViewUtils>();
        private readonly List<InfoGridView> InfoGridViewList = [];

        /// <summary>
        /// Collects every name passed to RegisterName so Dispose can unregister them;
        /// DisposeResource leaves this list alone, so names from earlier loads stay registered
        /// until Dispose.
        /// </summary>
        private readonly List<string> registeredNames = [];

        /// <summary>
        /// Order matters here: the callbacks are wired before the layout exists, ShowLayout applies
        /// the display set's window properties, SetWindowSize then sets width and height again, and
        /// the option's width and height come last so they win.
        /// </summary>
        public CombinationView(CombinationViewModel viewModel, CombinationViewOption? combinationViewConfig = null)
        {
            InitializeComponent();
            vm = viewModel;
            // Tags the window with the dialog service's window id.
            this.Tag = vm.Model.DialogService.WindowGuid;
            if (vm.Model.InfoAZ == null)
            {
                throw new Exception("CombinationViewの初期化時に、InfoAZがnullでした。");
            }
            this.DataContext = vm;
            SetActions();
            table = vm.Model.Table;
            rootGrid = new Grid(){ Name = "RootGrid"};
            this.Content = rootGrid;
            // Kept collapsed while the layout is built; Window_Loaded makes it visible after it
            // has been positioned.
            Visibility = Visibility.Collapsed;
            ShowLayout();
            SetWindowSize();
            if (combinationViewConfig != null)
            {
                if (combinationViewConfig.CenterPosition)
                {
                    this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }
                if (!double.IsNaN(combinationViewConfig.Width))
                {
                    this.Width = combinationViewConfig.Width;
                    // The option width also becomes the minimum, so the user cannot shrink the
                    // window below it; height is treated the same way.
                    this.MinWidth = combinationViewConfig.Width;
                }
                if (!double.IsNaN(combinationViewConfig.Height))
                {
                    this.Height = combinationViewConfig.Height;
                    this.MinHeight = combinationViewConfig.Height;
                }
            }
            // Manual here means neither the display set's WindowStartupLocation nor the
            // CenterPosition option picked a position, so WPF is told to center on screen and
            // Window_Loaded places the window explicitly.
            if (this.WindowStartupLocation == WindowStartupLocation.Manual)
            {
                this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                isSetLocation = true;
            }
        }

        /// <summary>
        /// Puts each info grid directly into the root grid, side by side: with three models the
        /// left margins are 0, 500 and 1000, each grid 500 wide.
        /// </summary>
        private void DebugShowLayout()
        {
            var infoGridWidth = 500;
            var marginLeft = 0;
            foreach (var module in vm.Model.InfoGridModelList)
            {
                var viewModel = new InfoGridViewModel(module);
                var view = new InfoGridView(viewModel)
                {
                    Width = infoGridWidth
                    ,
                    Margin = new Thickness(marginLeft, 0, 0, 0)
                    ,
                    HorizontalAlignment = HorizontalAlignment.Left
                };
                rootGrid.Children.Add(view);
                InfoGridViewList.Add(view);
                marginLeft += infoGridWidth;
            }
        }

        /// <summary>
        /// The ??= operators only fill callbacks that are still null, so a callback the model
        /// already holds is kept; Reload calls this again after vm.Reload.
        /// </summary>
        private void SetActions()
        {
            vm.Model.ReloadHistory ??= ReloadHistory;
            vm.Model.CloseAction ??= ExeClose;
            vm.Model.ReloadAction ??= Reload;
        }

        private void ShowLayout()
        {
            if (vm.Model.InfoAZ == null)
            {
                throw new Exception("CombinationViewの、ShowLayoutで、null例外が発生しました。");
            }
            var infoType = vm.Model.InfoAZ.Type;
            // Indexes the display set dictionary directly, so the table's CombDisplaySetId must
            // exist there.
            layoutType = TermMain.Instance.DisplaySetDict[table.CombDisplaySetId].CombLayoutType;
            if (vm.Model.IsAddChild)
            {
                // A window opened to add a child always shows only the detail view, whatever the
                // display set asks for.
                layoutType = Core.BaseTerm.CombLayoutTypes.OnlyDetail;
            }
            gridProperty = TermMain.Instance.DisplaySetDict[table.CombDisplaySetId].UIEx.DetailGridProperty!;

            // The detail part must be built first: it creates the row and column definitions and
            // the action view, which ShowRelatedInfo and ShowHistory then place their panels into.
            SetGridAndShowDetailAndHisotry();
            ShowRelatedInfo();
            SetWindowProperty(infoType);
        }

        /// <summary>
        /// Leaves WPF's default size when the display set has no window property.
        /// </summary>
        private void SetWindowSize()
        {
            var prop = TermMain.Instance.DisplaySetDict[table.CombDisplaySetId].UIEx.WindowProperty;
            if (prop == null)
            {
                return;
            }
            Width = prop.Width;
            Height = prop.Height;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // WindowStartupLocation is switched back to Manual so the explicit left and top take
            // effect; NaN is passed for both when the display set has no window property.
            if (isSetLocation)
            {
                this.WindowStartupLocation = WindowStartupLocation.Manual;
                var w = WindowsUtils.GetScreenOfWindow(this);
                var prop = TermMain.Instance.DisplaySetDict[table.CombDisplaySetId].UIEx.WindowProperty;
                double left = double.NaN;
                double top = double.NaN;
                if (prop != null)
                {
                    left = prop.Left;
                    top = prop.Top;
                }

                WindowsUtils.SetWindowLocationAndSizeOnLoopCount(this, w.WorkingArea, left, top);
            }

            Visibility = Visibility.Visible;
            // Puts keyboard focus on the first focusable element inside the detail control.
            detailViewControlList[0]?.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
        }

        private void Window_ContentRendered(object? sender, EventArgs e)
        {
            // Clears any cursor override, so a busy cursor set while the window was opening goes
            // away once its content has been drawn.
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Builds the single detail view and the action bar, defines grid rows and columns from the
        /// grid property, and places both according to layoutType.
        /// </summary>
        private void SetGridAndShowDetailAndHisotry()
        {
            detailViewControlList.Clear();
            UserControl detailViewControl = null!;
            foreach (var module in vm.Model.DetailMainList)
            {
                // Gives the detail module a link back to the combination model before its view
                // model is built.
                module.CombinationMain = vm.Model;
                var dispSet = module.DisplaySet;
                var viewModel = new DetailViewModel(module);
                var gen = new DetailGenerate(viewModel, dispSet);
                foreach (var item in dispSet.DisplayTerms)
                {
                    if (item.TermType == Core.BaseTerm.TermTypes.Category)
                    {
                        // Each category term has its item source rebound to the name with
                        // "Category" removed; for instance "StatusCategory" becomes "Status".
                        // Replace removes every occurrence, not just a trailing one.
                        EntityUtils.GetInfoInterfaceOnDisplayTerm(viewModel.Info, item)?
                            .ChangeItemSourceBinding(item.TermName.ToString().Replace("Category", ""), module.Context!);
                    }
                }
                detailViewControlList.Add(gen.DetailViewControl);
                detailViewControl = gen.DetailViewControl;
                break; //２個以上詳細はあり得ない。
            }
            var viewModelAction = new DetailActionViewModel(new DetailActionMain(vm.Model));
            actionView = new DetailActionView(viewModelAction) { Margin = new Thickness(10, 5, 10, 5) };

            // A missing grid property or size gives a default star definition, so the space is
            // shared equally.
            ColumnDefinition col0 = gridProperty?.Column0Width == null ? new ColumnDefinition() : new ColumnDefinition() { Width = gridProperty.Column0Width };
            ColumnDefinition col1 = gridProperty?.Column1Width == null ? new ColumnDefinition() : new ColumnDefinition() { Width = gridProperty.Column1Width };
            RowDefinition row0 = gridProperty?.Row0Height == null ? new RowDefinition() : new RowDefinition() { Height = gridProperty.Row0Height };
            RowDefinition row1 = gridProperty?.Row1Height == null ? new RowDefinition() : new RowDefinition() { Height = gridProperty.Row1Height };
            RowDefinition row2 = gridProperty?.Row2Height == null ? new RowDefinition() : new RowDefinition() { Height = gridProperty.Row2Height };
            // Cleared so a rebuild after Reload does not add definitions on top of the old ones.
            rootGrid.ColumnDefinitions.Clear();
            rootGrid.RowDefinitions.Clear();

            switch (layoutType)
            {
                // The action view is added first and docked to the bottom, so the scrolling detail
                // view, as the DockPanel's last child, fills the rest.
                case Core.BaseTerm.CombLayoutTypes.OnlyDetail:
                    {
                        var dockPanel = new DockPanel
                        {
                            Children = { actionView, new ScrollViewer { Content = detailViewControl, VerticalScrollBarVisibility = ScrollBarVisibility.Auto! } }

                        };
                        DockPanel.SetDock(actionView, Dock.Bottom);
                        rootGrid.Children.Add(dockPanel);

                    }
                    break;
                case Core.BaseTerm.CombLayoutTypes.RightList:
                    // The detail panel takes the default column 0; ShowRelatedInfo later places
                    // the info tabs to its right.
                    rootGrid.ColumnDefinitions.Add(col0);
                    rootGrid.ColumnDefinitions.Add(col1);
                    SetGridCellBackground(rootGrid);
                    {
                        var dockPanel = new DockPanel
                        {
                            Children = { actionView, new ScrollViewer { Content = detailViewControl, VerticalScrollBarVisibility = ScrollBarVisibility.Auto! } }

                        };
                        DockPanel.SetDock(actionView, Dock.Bottom);

                        rootGrid.Children.Add(dockPanel);
                    }


                    break;
                case Core.BaseTerm.CombLayoutTypes.TopRightListBottomRightHistory:
                    rootGrid.ColumnDefinitions.Add(col0);
                    rootGrid.ColumnDefinitions.Add(col1);
                    rootGrid.RowDefinitions.Add(row0);
                    rootGrid.RowDefinitions.Add(row1);
                    SetGridCellBackground(rootGrid);
                    {
                        var dockPanel = new DockPanel
                        {
                            Children = { actionView, new ScrollViewer { Content = detailViewControl, VerticalScrollBarVisibility = ScrollBarVisibility.Auto! } }

                        };
                        DockPanel.SetDock(actionView, Dock.Bottom);
                        // Spans both rows, because the right side is split between the info tabs
                        // and the history panel.
                        Grid.SetRowSpan(dockPanel, 2);

                        rootGrid.Children.Add(dockPanel);
                    }


                    break;
                case Core.BaseTerm.CombLayoutTypes.BottomList:
                    rootGrid.RowDefinitions.Add(row0);
                    rootGrid.RowDefinitions.Add(row1);
                    rootGrid.RowDefinitions.Add(row2);
                    SetGridCellBackground(rootGrid);
                    // The detail view goes in row 0 and the action bar in row 2; ShowRelatedInfo
                    // puts the info tabs in row 1 between them.
                    rootGrid.Children.Add(new ScrollViewer { Content = detailViewControl, VerticalScrollBarVisibility = ScrollBarVisibility.Auto! });
                    rootGrid.Children.Add(actionView);
                    Grid.SetRow(actionView, 2);
                    break;
                case Core.BaseTerm.CombLayoutTypes.BottomLeftListRightHistory:
                    rootGrid.ColumnDefinitions.Add(col0);
                    rootGrid.ColumnDefinitions.Add(col1);
                    rootGrid.RowDefinitions.Add(row0);
                    rootGrid.RowDefinitions.Add(row1);
                    rootGrid.RowDefinitions.Add(row2);
                    SetGridCellBackground(rootGrid);
                    // Same rows as BottomList in column 0; ShowHistory puts the history view on
                    // the right across all three rows.
                    rootGrid.Children.Add(new ScrollViewer { Content = detailViewControl, VerticalScrollBarVisibility = ScrollBarVisibility.Auto! });
                    rootGrid.Children.Add(actionView);
                    Grid.SetRow(actionView, 2);
                    break;
            }
        }
        /// <summary>
        /// Paints up to nine background cells, row by column, from 00 to 22; empty colour strings
        /// leave a cell unpainted.
        /// </summary>
        private void SetGridCellBackground(Grid grid)
        {
            if (this.gridProperty == null)
            {
                return;
            }
            FillRectangle(0, 0, gridProperty.Color00S, grid);
            FillRectangle(0, 1, gridProperty.Color01S, grid);
            FillRectangle(0, 2, gridProperty.Color02S, grid);
            FillRectangle(1, 0, gridProperty.Color10S, grid);
            FillRectangle(1, 1, gridProperty.Color11S, grid);
            FillRectangle(1, 2, gridProperty.Color12S, grid);
            FillRectangle(2, 0, gridProperty.Color20S, grid);
            FillRectangle(2, 1, gridProperty.Color21S, grid);
            FillRectangle(2, 2, gridProperty.Color22S, grid);
        }

        private static void FillRectangle(int rowNumber, int columnNumber, string color, Grid grid)
        {
            if (string.IsNullOrEmpty(color))
            {
                return;
            }

            var rect = new System.Windows.Shapes.Rectangle();
            Grid.SetRow(rect, rowNumber);
            Grid.SetColumn(rect, columnNumber);
            rect.Fill = Globals.GetSolidColorBrush(color);
            // Inserting at index 0 puts the rectangle first in the children collection, so it is
            // drawn beneath content added earlier or later.
            grid.Children.Insert(0, rect);
        }

        /// <summary>
        /// Builds the add-child panel and a tab per related info grid model, places them by
        /// layoutType, then adds history if the layout has it; nothing of this is built in
        /// OnlyDetail.
        /// </summary>
        private void ShowRelatedInfo()
        {
            InfoGridViewList.Clear();
            if (layoutType == Core.BaseTerm.CombLayoutTypes.OnlyDetail)
            {
                return;
            }

            //infomation group
            tabControl = new TabControl() { Padding = new Thickness(2) };
            InitializeTabControl(tabControl);
            foreach (var item in vm.Model.InfoGridModelList)
            {
                var viewModel = new InfoGridViewModel(item);
                var view = new InfoGridView(viewModel);
                InfoGridViewList.Add(view);
                AddTabItem(item.Table.Id, view, tabControl);
            }
            if (vm.Model.AddChildMainModel == null)
            {
                // Every layout other than OnlyDetail needs the add-child model, so a missing one
                // stops the build with an exception.
                throw new Exception("addChildModelがnullでした。");
            }
            var viewModelAdd = new AddChildViewModel(vm.Model.AddChildMainModel);
            addChildView = new AddChildView(viewModelAdd);
            // Docked at the top; tabControl, added after it, fills the remaining space as the
            // DockPanel's last child.
            DockPanel.SetDock(addChildView, Dock.Top);
            dockPanel = new DockPanel
            {
                Margin = layoutType == Core.BaseTerm.CombLayoutTypes.TopRightListBottomRightHistory ? new Thickness(5, 0, 5, 5) : new Thickness(5, 5, 5, 5)
            };
            dockPanel.Children.Add(addChildView);
            dockPanel.Children.Add(tabControl);
            rootGrid.Children.Add(dockPanel);

            switch (layoutType)
            {
                case Core.BaseTerm.CombLayoutTypes.RightList:
                    Grid.SetColumn(dockPanel, 2);
                    Grid.SetRowSpan(dockPanel, 2);
                    break;
                case Core.BaseTerm.CombLayoutTypes.TopRightListBottomRightHistory:
                    Grid.SetColumn(dockPanel, 2);
                    break;
                case Core.BaseTerm.CombLayoutTypes.BottomList:
                    Grid.SetRow(dockPanel, 1);
                    break;
                case Core.BaseTerm.CombLayoutTypes.BottomLeftListRightHistory:
                    Grid.SetRow(dockPanel, 1);
                    break;
                case Core.BaseTerm.CombLayoutTypes.OnlyDetail:
                    break;
                default:
                    break;
            }

            //infomation group
            ShowHistory();
        }

        private void InitializeTabControl(TabControl tabControl)
        {
            var root = _tabViewMain.TabViewRootSetting;
            if (root.IsEnabledTabCombination)
            {
                // FindResource throws if the named style is not among the application's resources.
                if (!string.IsNullOrEmpty(root.TabItemCommonCombination.ItemContainerStyle))
                {
                    tabControl.ItemContainerStyle = Application.Current.FindResource(root.TabItemCommonCombination.ItemContainerStyle) as System.Windows.Style;
                }
            }
        }

        /// <summary>
        /// Uses a custom header when combination tabs are enabled and a config matches this table
        /// id; otherwise the header is bound to the tab's own content.
        /// </summary>
        private void AddTabItem(int tabTypeId, InfoGridView view, TabControl tabControl)
        {
            var tabItem = new TabItem();
            var successTabCateogry = false;
            if (_tabViewMain.TabViewRootSetting.IsEnabledTabCombination)
            {
                //カスタムヘッダ
                var tabTypeConfig = _tabViewMain.TabViewRootSetting.TabItemConfigList.Find(x => x.TabTypeId == tabTypeId);
                if (tabTypeConfig?.TabItemPropertyCombination != null)
                {
                    successTabCateogry = true;
                    // Any one custom tab sets the whole tab control's padding to zero.
                    tabControl.Padding = new Thickness(0);
                    infoGridViewCount++;

                    var name = "InfoGridView" + infoGridViewCount;
                    // The view is registered by name so the ElementName binding below can find it;
                    // the header then shows the view model's TabTitle.
                    RegisterName(name, view);
                    registeredNames.Add(name);
                    //タブ個別の全体の見た目
                    var tabItemProperty = tabTypeConfig.TabItemPropertyCombination;
                    tabItem.Background = string.IsNullOrEmpty(tabItemProperty.BackgroundS) ?
                                            Brushes.Transparent : Globals.GetSolidColorBrush(tabItemProperty.BackgroundS);

                    var cc = _tabViewUtils.ConvertTabItemProperty(tabTypeConfig.TabItemPropertyCombination!);
                    var binding = new Binding("DataContext.Model.TabTitle") { ElementName = name };
                    cc.SetBinding(ContentControl.ContentProperty, binding);
                    // The view is wrapped in a border with its own background and 2 units of
                    // padding, instead of being set as the tab content directly.
                    var border = new Border() { Background = string.IsNullOrEmpty(tabItemProperty.ContentBackgroundS) ? Brushes.Transparent : Globals.GetSolidColorBrush(tabItemProperty.ContentBackgroundS), Child = view, Padding = new Thickness(2) };
                    tabItem.Header = cc;
                    tabItem.Content = border;
                }
            }
            if (!successTabCateogry)
            {
                // RelativeSource Self makes the path start at the TabItem, so it reads the
                // TabTitle of the view set as Content on the next lines.
                var itemBinding = new Binding("Content.DataContext.Model.TabTitle")
                {
                    RelativeSource = RelativeSource.Self
                };
                tabItem.SetBinding(TabItem.HeaderProperty, itemBinding);
                tabItem.Content = view;
            }
            tabControl.Items.Add(tabItem);
        }


        /// <summary>
        /// Builds history only for the two layouts that have a history area; in either one it is
        /// placed in column 2.
        /// </summary>
        private void ShowHistory()
        {
            if (layoutType != Core.BaseTerm.CombLayoutTypes.TopRightListBottomRightHistory && layoutType != Core.BaseTerm.CombLayoutTypes.BottomLeftListRightHistory)
            {
                return;
            }
            // Built from the same model, table and window id; ReloadHistory later calls GoFirst on
            // this instance.
            historyMain = new HistoryMain(vm.Model.InfoAZ, vm.Model.Table, ViewController.Instance, vm.Model, vm.Model.DialogService.WindowGuid);
            var historyViewModel = new HistoryViewModel(historyMain);
            historyView = new HistoryView(historyViewModel);
            rootGrid.Children.Add(historyView);
            Grid.SetColumn(historyView, 2);
            if (layoutType == Core.BaseTerm.CombLayoutTypes.BottomLeftListRightHistory)
            {
                // The bottom-left layout gives history the whole right side across all three rows;
                // the top-right layout puts it in row 2.
                Grid.SetRowSpan(historyView, 3);
            }
            else
            {
                Grid.SetRow(historyView, 2);
            }
        }


        /// <summary>
        /// Copies the display set's window property onto this window; colour, font family, font
        /// size, title and tooltip are applied only when set, while the other values are always
        /// copied.
        /// </summary>
        private void SetWindowProperty(Core.InfoTypes infoType)
        {
            var prop = TermMain.Instance.DisplaySetDict[table.CombDisplaySetId].UIEx.WindowProperty;
            if (prop == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(prop.BackgroundS))
            {
                this.Background = Globals.GetSolidColorBrush(prop.BackgroundS);
            }
            if (!string.IsNullOrEmpty(prop.BorderBrushS))
            {
                this.BorderBrush = Globals.GetSolidColorBrush(prop.BorderBrushS);
            }
            // Values without a guard are copied as they are, so the display set must hold sensible
            // defaults for them.
            this.BorderThickness = prop.BorderThickness;
            if (!string.IsNullOrEmpty(prop.FontFamily))
            {
                this.FontFamily = new FontFamily(prop.FontFamily);
            }
            if (!double.IsNaN(prop.FontSize))
            {
                this.FontSize = prop.FontSize;
            }
            this.FontStretch = CoreUtil.ConvertExFontStretch(prop.FontStretch);
            this.FontStyle = CoreUtil.ConvertExFontStyle(prop.FontStyle);
            this.FontWeight = CoreUtil.ConvertExFontWeight(prop.FontWeight);
            if (!string.IsNullOrEmpty(prop.ForegroundS))
            {
                this.Foreground = Globals.GetSolidColorBrush(prop.ForegroundS);
            }
            this.HorizontalAlignment = prop.HorizontalAlignment;
            this.HorizontalContentAlignment = prop.HorizontalAlignment;
            this.Left = prop.Left;
            this.Margin = prop.Margin;
            this.MaxHeight = prop.MaxHeight;
            this.MaxWidth = prop.MaxWidth;
            this.MinHeight = prop.MinHeight;
            this.MinWidth = prop.MinWidth;
            this.Name = prop.Name;
            this.Opacity = prop.Opacity;
            if (!string.IsNullOrEmpty(prop.OpacityMaskS))
            {
                this.OpacityMask = Globals.GetSolidColorBrush(prop.OpacityMaskS);
            }
            this.ResizeMode = prop.ResizeMode;
            this.ShowInTaskbar = prop.ShowInTaskbar;
            this.SizeToContent = prop.SizeToContent;
            // The display set's own title goes over the one bound to the record's notation.
            if (!string.IsNullOrEmpty(prop.Title))
            {
                this.Title = prop.Title;
            }
            if (!string.IsNullOrEmpty(prop.ToolTip))
            {
                this.ToolTip = prop.ToolTip;
            }
            this.Top = prop.Top;
            this.Topmost = prop.Topmost;
            this.VerticalAlignment = prop.VerticalAlignment;
            this.VerticalContentAlignment = prop.VerticalAlignment;
            // This value is what the constructor checks afterwards: Manual makes it center on
            // screen and place the window again in Window_Loaded.
            this.WindowStartupLocation = prop.WindowStartupLocation;
            this.WindowStyle = prop.WindowStyle;
            // The window's padding setting is applied as the root grid's margin.
            rootGrid.Margin = prop.Padding;
        }

        /// <summary>
        /// Rebuilds the whole layout from a reloaded view model and restores the selected tab
        /// index; the window size is not set again.
        /// </summary>
        private void Reload()
        {
            // Null when no tab control was built, as in OnlyDetail.
            var tabIdx = tabControl?.SelectedIndex;
            DisposeResource();
            vm.Reload();
            SetActions();
            ShowLayout();
            if (tabControl != null)
            {
                if (tabIdx == null)
                {
                    // Throws when tabs exist after the reload but none existed before.
                    throw new Exception("Reloadで、tabIdxがnullでした。");
                }
                tabControl.SelectedIndex = tabIdx.Value;
            }
        }

        private void ReloadHistory()
        {
            // Does nothing until a history layout has created historyMain.
            historyMain?.GoFirst();
        }

        private void SaveCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Moving focus makes a control whose binding updates on losing focus write its value
            // before Save runs; Window_Closing does the same before Closing.
            MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            vm.Save();
        }

        private void Window_Closed(object? sender, EventArgs e)
        {
            try
            {
                // Any exception from closing the view model or disposing is shown in an error
                // dialog owned by this window.
                vm.Closed();
                Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.ShowErrorDialog("ウインドウを閉じる際にエラーが発生しました。", ex.Message, this);
            }
        }

        private void ExeClose()
        {
            Close();
        }

        private void CloseCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object? sender, CancelEventArgs e)
        {
            MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            // A false result from the view model cancels the close and keeps the window open.
            if (!vm.Closing())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Tears down every control built by ShowLayout so a later ShowLayout starts from an empty
        /// root grid; Reload and Dispose both call it.
        /// </summary>
        private void DisposeResource()
        {
            for (int i = 0; i < detailViewControlList.Count; i++)
            {
                if (detailViewControlList[i] != null)
                {
                    (detailViewControlList[i].DataContext as DetailViewModel)?.Dispose();
                    // The DataContext is cleared after disposal so the control no longer holds the
                    // detail view model.
                    detailViewControlList[i].DataContext = null;
                }
            }
            detailViewControlList.Clear();

            historyView?.Dispose();
            historyView = null!;
            actionView?.Dispose();
            actionView = null!;
            addChildView?.Dispose();
            addChildView = null!;
            var num = InfoGridViewList.Count;
            for (int i = 0; i < num; i++)
            {
                // Each info grid view is disposed, then removed from the root grid, where
                // DebugShowLayout places them; views inside tabs are released through the tab loop
                // below.
                InfoGridViewList[i].Dispose();
                if (InfoGridViewList[i] != null)
                {
                    var infoGridView = InfoGridViewList[i];
                    rootGrid.Children.Remove(infoGridView);
                }
            }
            InfoGridViewList.Clear();

            if (tabControl != null)
            {
                // Walking from the end keeps each remaining index valid as items are removed.
                for (var index = tabControl.Items.Count - 1; index >= 0; index--)
                {
                    BindingOperations.ClearBinding((TabItem)tabControl.Items[index], TabItem.HeaderProperty);
                    ((TabItem)tabControl.Items[index]).Content = null;
                    tabControl.Items.Remove(tabControl.Items[index]);
                }
                dockPanel?.Children.Remove(tabControl);
            }
            tabControl = null!;
            rootGrid?.Children.Remove(dockPanel);
            // Clearing the root grid also drops the background rectangles and the detail, action
            // and history panels.
            rootGrid?.Children.Clear();
            rootGrid?.ColumnDefinitions.Clear();
            rootGrid?.RowDefinitions.Clear();
            // ShowLayout reads it again on the next build.
            gridProperty = null!;
        }

        private void Window_GotFocus(object sender, RoutedEventArgs e)
        {
            vm.GotFocus();
        }

        #region " IDisposable Support "
        private bool disposedValue = false;
        /// <summary>
        /// disposedValue makes every call after the first do nothing; Window_Closed and outside
        /// callers can both reach it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    DisposeResource();
                    vm.Dispose();
                    this.DataContext = null;
                    foreach (var name in registeredNames)
                    {
                        // Names registered by AddTabItem in every load are unregistered here,
                        // since DisposeResource keeps them.
                        UnregisterName(name);
                    }
                    // Detaching the content drops the root grid, so the view tree is released with
                    // the window.
                    this.Content = null;
                }

                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // Tells the garbage collector this object needs no finalizer run after disposal.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
