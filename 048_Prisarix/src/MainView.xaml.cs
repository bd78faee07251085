/*
 * Hosts the main window, whose Dragablz tab control shows a blank view, a calendar view and one
 * tab per enabled table, with a single menu control that follows the selected tab. The constructor
 * restores the saved size, position and state, styles the tab control from the tab settings, adds
 * the tabs through ViewController and then places the menu. On the first load in the process it
 * checks the license and may run a startup backup and start the CTI pipe. Each load may then offer
 * a backup prompt, at most once per process. Closing saves placement and user settings, and Closed
 * disposes each TabItemEx's content and menu view model, as closing a single tab does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Dragablz;
using Prisarix.Config.AccountConfig;
using Prisarix.Config.Utils;
using Prisarix.ControlLibrary.Menu;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using Prisarix.Import;
using Prisarix.Menu;
using Prisarix.Utils;
using DryIoc;
using System.ComponentModel;
using Prisarix.Core.Service;
using Prisarix.InterfaceLibrary;
using Prisarix.Validation;
using NLog;
using Prisarix.Remote;
using Prisarix.Utilities;

namespace Prisarix
{
    /// <summary>
    /// MainView.xaml の相互作用ロジック
    /// </summary>
    public partial class MainView : Window, IDisposable
    {
        /// <summary>
        /// The view model is either passed in or created by the parameterless constructor; its
        /// Model's DialogService supplies the window GUID used as Tag and for the tabs.
        /// </summary>
        private readonly MainViewModel vm;

        /// <summary>
        /// MenuGridに配置する、メニューのControl
        /// </summary>
        private MenuView? menuViewControl;

        /// <summary>
        /// These services are resolved from the global container during field initialization,
        /// before either constructor body runs, so the container must already be set up when the
        /// window is created.
        /// </summary>
        private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();
        private readonly UserSettingMain _userSettingMain = ContainerLocator.Container.Resolve<UserSettingMain>();
        private readonly TabViewMain _tabViewMain = ContainerLocator.Container.Resolve<TabViewMain>();
        private readonly TabViewUtils _tabViewUtils = ContainerLocator.Container.Resolve<TabViewUtils>();
        private readonly GeneralMain _generalMain = ContainerLocator.Container.Resolve<GeneralMain>();
        private readonly IValidationMain _validationService = ContainerLocator.Container.Resolve<IValidationMain>();
        private readonly UserSettingUtils _userSettingUtils = ContainerLocator.Container.Resolve<UserSettingUtils>();
        private readonly IAccountMain _account = ContainerLocator.Container.Resolve<IAccountMain>();
        private readonly ILogger _logger = ContainerLocator.Container.Resolve<ILogger>();
        private readonly IServerManagerFactory _serverManagerFactory = ContainerLocator.Container.Resolve<IServerManagerFactory>();


        /// <summary>
        /// Order matters here: InitializeComponent creates MainViewTabablzControl and MenuGrid,
        /// which must exist before the tab control is configured, the tabs are added and the menu
        /// is placed.
        /// </summary>
        public MainView(MainViewModel viewModel)
        {
            _logger.Info("Start MainView");

            InitializeComponent();

            vm = viewModel;

            // Tag carries the window GUID; selection changes read it back as a string and hand it
            // to the menu and to the selected tab's view model.
            Tag = vm.Model.DialogService.WindowGuid;

            DataContext = vm;

            // Restores the last saved placement; any saved state other than Maximized, including
            // Minimized, opens the window as Normal.
            var positionUtils = new WindowPositionUtils();
            this.Height = positionUtils.WindowHeight;
            this.Width = positionUtils.WindowWidth;
            this.Top = positionUtils.WindowTop;
            this.Left = positionUtils.WindowLeft;
            if (positionUtils.WindowState == WindowState.Maximized)
            {
                this.WindowState = WindowState.Maximized;
            }
            else
            {
                this.WindowState = WindowState.Normal;
            }

            Title = Globals.ApplicationTitle;

            InitializeTabControl();

            AddTabs();

            Initialize();

            _logger.Info("End MainView");

        }

        /// <summary>
        /// This constructor builds its own view model and skips the placement restore, the title
        /// and AddTabs, leaving only the tab control setup and the menu.
        /// </summary>
        public MainView()
        {
            InitializeComponent();

            vm = new MainViewModel(new MainManager());

            Tag = vm.Model.DialogService.WindowGuid;

            DataContext = vm;

            InitializeTabControl();

            Initialize();
        }

        private void Initialize()
        {
            // The menu starts with a null view model; selecting a TabItemEx later swaps in that
            // tab's MenuViewModel.
            menuViewControl = new MenuView(null);
            MenuGrid.Children.Add(menuViewControl);
        }

        private void InitializeTabControl()
        {
            var tabViewRootSetting = _tabViewMain.TabViewRootSetting;
            // A custom item container style is applied only when main tabs are enabled and a style
            // key is set; FindResource throws if the key is not among the application resources.
            if (tabViewRootSetting.IsEnabledTabMain && !string.IsNullOrEmpty(tabViewRootSetting.TabItemCommonMain.ItemContainerStyle))
            {
                MainViewTabablzControl.ItemContainerStyle =
                    Application.Current.FindResource(tabViewRootSetting.TabItemCommonMain.ItemContainerStyle) as
                    System.Windows.Style;
            }

            MainViewTabablzControl.ShowDefaultCloseButton = _generalMain.GeneralSetting.TabItemProperty.IsEnabledCloseButton;
            MainViewTabablzControl.FixedHeaderCount = _generalMain.GeneralSetting.TabItemProperty.FixedHeaderCount;
            // Closing a tab with the Dragablz close button runs MainViewTabablzControlClosing, so
            // the tab's content and menu view model are disposed.
            MainViewTabablzControl.ClosingItemCallback = MainViewTabablzControlClosing;
        }


        /// <summary>
        /// テーブル等をタブに表示します
        /// </summary>
        private void AddTabs()
        {
            ViewController.Instance.ShowBlankView(this);

            ViewController.Instance.ShowCalendarView(this);

            // Tabs follow the order of TableOrderedList; a table whose display set id is missing
            // stops window construction with a KeyNotFoundException, while a table whose display
            // set is not enabled for the main view is skipped.
            foreach (var table in _tableMain.TableOrderedList)
            {
                var displaySetId = table.GridDisplaySetId;

                if (!TermMain.Instance.DisplaySetDict.ContainsKey(displaySetId))
                {
                    throw new KeyNotFoundException($"テーブル「{table.Title}」の表示セットの設定が不正です。表示セットで、「利用する」にチェックが入っているか確認して下さい。キーに無い表示セットId：{displaySetId}");
                }

                if (TermMain.Instance.DisplaySetDict[displaySetId].Ex.IsEnabledMain)
                {
                    ViewController.Instance.ShowInfoGridTable(table, this, vm.Model.DialogService.WindowGuid);
                }
            }
        }


        /// <summary>
        /// ユーザーインターフェースにTabItemを追加する
        /// </summary>
        public void AddTabItem(int tabTypeId, string tabHeader, Control content, MenuViewModel menuViewModel, object? tag, bool isFocus = false)
        {
            // MenuViewModel and Tag are needed later: selection casts Tag to TabItemExData to get
            // the title, and removal disposes MenuViewModel.
            var tabItemEx = new TabItemEx
            {
                MenuViewModel = menuViewModel,
                Tag = tag
            };

            bool isApplyTabSetting = false;

            // With a matching config that has TabItemPropertyMain, the header becomes a styled
            // label and the content is wrapped in a Border; RemoveTabItemEx relies on that Border
            // to find the control to dispose.
            if (_tabViewMain.TabViewRootSetting.IsEnabledTabMain)
            {
                // 固定のTab設定を取得
                var tabItemConfig = _tabViewMain.TabViewRootSetting.TabItemConfigList.Find(x => x.TabTypeId == tabTypeId);

                // 設定が見つかったら適用
                if (tabItemConfig?.TabItemPropertyMain != null)
                {
                    isApplyTabSetting = true;
                    var tab = tabItemConfig.TabItemPropertyMain;

                    var userControlLabel = _tabViewUtils.ConvertTabItemProperty(tabItemConfig.TabItemPropertyMain);
                    userControlLabel.Content = tabHeader;

                    var border = new Border
                    {
                        Background = String.IsNullOrEmpty(tab.ContentBackgroundS) ? Brushes.Transparent : Globals.GetSolidColorBrush(tab.ContentBackgroundS),
                        Child = content
                    };

                    tabItemEx.Header = userControlLabel;
                    tabItemEx.Content = border;
                }
            }

            // When main tab settings are off or no config matches, the header is the plain string
            // and the content is added without a wrapper.
            if (!isApplyTabSetting)
            {
                tabItemEx.Header = tabHeader;
                tabItemEx.Content = content;
            }

            // With isFocus true, the new tab is marked as selected so it becomes the current tab.
            if (isFocus)
            {
                tabItemEx.Focus();

                tabItemEx.IsSelected = true;
            }


            MainViewTabablzControl.Items.Add(tabItemEx);
        }



        /// <summary>
        /// Saves the current size, position and state so the next constructor call can restore
        /// them, then writes the user settings.
        /// </summary>
        private void TabWindow_Closing(object sender, CancelEventArgs e)
        {
            // ユーザー設定を保存する
            new WindowPositionUtils
            {
                WindowHeight = Height,
                WindowWidth = Width,
                WindowTop = Top,
                WindowLeft = Left,
                WindowState = WindowState
            }.Save();

            // ユーザー設定を保存する
            _userSettingUtils.SaveSettings();
        }

        /// <summary>
        /// The block below runs only on the first load in the process, because
        /// Globals.IsFirstTimeWindowLoad is cleared as soon as it is entered.
        /// </summary>
        private void TabWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // ログインしてからグローバル変数に値を設定できるので、ここに移動
            if (Globals.IsFirstTimeWindowLoad)
            {
                Globals.IsFirstTimeWindowLoad = false;

                // A failed license check returns before the backup, the CTI start and the backup
                // prompt; in that case CheckLicense has already asked the application to shut
                // down.
                var isCheckLicense = CheckLicense();
                if (!isCheckLicense) { return; }

                // 起動時にバックアップを行う
                if (_userSettingMain.UserSetting.IsBackupOnStart)
                {
                    // The startup backup uses a server manager bound to this window's GUID and
                    // calls PreBackup with isBackupAs false.
                    var serverManager = _serverManagerFactory.Create(vm.Model.DialogService.WindowGuid);

                    serverManager.PreBackup(isBackupAs: false);
                }

                // CTIに関する処理
                if (_userSettingMain.UserSetting.IsEnabledCTI)
                {
                    ProcessComunication.Instance.StartClientPipeA();
                }
            }

            // バックアップメッセージを表示
            if (!Globals.IsDisplayedBackupMessage &&
                _userSettingMain.UserSetting.IsEnabledBackupMessageShow
                && _userSettingMain.UserSetting.BackupStatus != ""
                && !Globals.IsMainViewHidden)
            {
                Globals.IsDisplayedBackupMessage = true;

                var messageBoxResult = Utilities.MessageEx.ShowQuestionYesNoDialog
                    (_userSettingMain.UserSetting.BackupStatus + "\r\nバックアップを行いますか？", "", "https://vendor.example/customer/help2/backup-config/", this);
                if (messageBoxResult == MessageBoxResult.Yes)
                {
                    var serverManager = _serverManagerFactory.Create(vm.Model.DialogService.WindowGuid);
                    serverManager.PreBackup(isBackupAs: false);
                }
            }
        }

        /// <summary>
        ///ライセンスに関する制御
        /// </summary>
        /// <exception cref="Exception"></exception>
        private bool CheckLicense()
        {
            // LicenseItem is read only after LoadLicense; a null item is treated as fatal and
            // thrown.
            _validationService.LoadLicense();

            if (_validationService.LicenseItem == null)
            {
                throw new Exception("CheckLicenseで、LicenseItemがnullでした。");
            }

            // ライセンスの台数オーバーは、ここで強制閉じ
            if (_validationService.LicenseItem.IsGreaterThanToQuantity)
            {
                Utilities.MessageEx.ShowWarningDialog("利用可能なPCの台数を超えています。ライセンス画面を表示します。", this);
                ViewController.Instance.ShowLicenseView();
                if (_validationService.LicenseItem.IsGreaterThanToQuantity)
                {
                    Application.Current?.Shutdown();
                    return false;
                }
            }

            // The remaining branches only show warnings and each returns true, so view-only states
            // still let the load continue.
            if (_validationService.LicenseItem.IsOverMaximumNumber)
            {
                Utilities.MessageEx.ShowWarningDialog("未ライセンスで、最大レコード数を超えているため、閲覧のみできます。", this);
                return true;
            }

            if (_account.IsViewOnly)
            {
                Utilities.MessageEx.ShowWarningDialog("ライセンスの有効期限が切れているため、閲覧のみできます。", this);
                return true;
            }

            return true;
        }

        /// <summary>
        /// 自動ログイン
        /// ※現在ログイン機能はオミットしたので、未実行
        /// </summary>
        private bool AutoLogin()
        {
            // 自動ログインが設定されている場合
            if (!string.IsNullOrEmpty(_userSettingMain.UserSetting.AutoLoginUserName))
            {
                // If an account matches the saved auto-login name, the user is switched directly;
                // otherwise the login dialog decides, and its ShowDialog result is unwrapped with
                // the null-forgiving operator.
                using (var db = new PrisarixEntities())
                {
                    // 設定されたアカウントがあるか確認
                    if (db.Accounts.Any(x => x.Name == _userSettingMain.UserSetting.AutoLoginUserName))
                    {
                        return _account.ChangeUser("", _userSettingMain.UserSetting.AutoLoginUserName);
                    }
                }
            }

            // 有効なアカウントが無い場合

            var window = new LoginView(new LoginViewModel(new LoginMain()))
            {
                Topmost = true
            };

            var result = window.ShowDialog();
            return result!.Value;
        }

        #region IDisposable Support
        /// <summary>
        /// This flag makes repeated Dispose calls do nothing, for example a Closed event after an
        /// explicit Dispose.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// 各コントロールはIDisposableを実装しているようだが、どのみちVisualも何かのオブジェクトにぶら下がっていると参照がのこり破棄されないので、自分でnullを代入する
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Walks the items backwards so RemoveAt does not shift indexes that are still
                    // to be visited; only items of exact type TabItemEx are disposed and removed.
                    for (var t = MainViewTabablzControl.Items.Count - 1; t >= 0; t--)
                    {
                        if (MainViewTabablzControl.Items[t].GetType() == typeof(TabItemEx))
                        {
                            RemoveTabItemEx((TabItemEx)MainViewTabablzControl.Items[t]);

                            MainViewTabablzControl.Items.RemoveAt(t);
                        }
                    }

                    // Disposes the menu and clears the reference so the window no longer holds the
                    // menu view.
                    menuViewControl?.Dispose();
                    menuViewControl = null;

                    DataContext = null; // これが有ると、うまくコントロールが破棄されない
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // ここでTRUEを渡さないと、Disposeのなかでアンマネージ系が破棄されない
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Closed disposes the window, which releases the tab contents and the menu.
        /// </summary>
        private void TabWindow_Closed(object sender, EventArgs e)
        {
            Dispose();
        }

        private void MainViewTabablzControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from selectors inside tab content; events whose source
            // is not a TabControl are ignored.
            if (e.Source is not TabControl)
            {
                return;
            }

            if (MainViewTabablzControl.SelectedItem == null)
            {
                return;
            }

            if (menuViewControl == null)
            {
                return;
            }

            // For a TabItemEx, the menu switches to that tab's view model and the title comes from
            // its Tag, which must be a TabItemExData or the cast throws.
            if (MainViewTabablzControl.SelectedItem.GetType() == typeof(TabItemEx))
            {
                var tabContent = (TabItemEx)MainViewTabablzControl.SelectedItem;

                menuViewControl.ChangeViewModel(tabContent.MenuViewModel);
                Title = ((TabItemExData)tabContent.Tag).WindowTitle;

                // Every tab receives the same GUID, taken from the window's Tag, not a value of
                // its own.
                var windowGuid = (string)Tag;

                //IDialobServiceに今操作しているタブのWindowGuidを渡す
                menuViewControl.ChangeDialogServiceWindowGuid(windowGuid);

                tabContent.MenuViewModel.ChangeInfoGirdModelWindowGuid(windowGuid);
            }
        }

        private void MainViewTabablzControlClosing(ItemActionCallbackArgs<TabablzControl> args)
        {
            // Dragablz passes the item container, whose DataContext holds the item being closed;
            // only TabItemEx items are cleaned up.
            if (((FrameworkElement)args.DragablzItem).DataContext.GetType() == typeof(TabItemEx))
            {
                RemoveTabItemEx((TabItemEx)((FrameworkElement)args.DragablzItem).DataContext);
            }
        }

        /// <summary>
        /// TabControlから、TabItemを消去する
        /// </summary>
        /// <param name="tabItemEx"></param>
        private static void RemoveTabItemEx(TabItemEx tabItemEx)
        {
            // Content is either the Border built by AddTabItem or the control itself; the control
            // found this way must implement IDisposable, or the cast throws.
            if (tabItemEx.Content.GetType() == typeof(Border))
            {
                ((IDisposable)((Border)tabItemEx.Content).Child).Dispose();
            }
            else
            {
                ((IDisposable)tabItemEx.Content).Dispose();
            }

            // After disposal the menu view model reference is cleared so the tab no longer holds
            // it.
            tabItemEx.MenuViewModel.Dispose();
            tabItemEx.MenuViewModel = null;
        }

        private void OnTabClosing(ItemActionCallbackArgs<TabablzControl> args)
        {
        }
    }
}
