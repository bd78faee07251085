/*
 * Hosts the main window: it starts the app, switches between the home, group, person and info A/B
 * views, and sends menu and toolbar commands to whichever page is showing. Each view switch does
 * the same steps: it saves the shared search text, sets which content frames and grid columns are
 * visible, and navigates the frames. It then records the page in 表示中Page, refreshes the menu
 * states, and writes export flags into application resources. Most later handlers read 表示中Page to
 * decide which frame's page to cast and call, so that field must always match the frames. Startup
 * runs in order: constructor, Window_Loaded, then Window_ContentRendered. A Win32 message hook
 * freezes the root grid's size while the user drags to resize.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using Prisarix.Utilities;
using Reactive.Bindings;
using Prisarix.Addin;
using System.Windows.Media;
using System.ComponentModel;
using Prisarix.Setting;
using System.IO;
using System.ServiceModel;
using System.Net.NetworkInformation;
using Prisarix.Server;
using Prisarix.CTI;
using System.Data;
using Npgsql;
using Prisarix.Navi;
using Prisarix.ReportExport;
using System.Runtime.InteropServices;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Text.RegularExpressions;
using System.Linq.Dynamic.Core;
using Prisarix.Category;
using Prisarix.Utility;
using Prisarix.Search;
using Prisarix.DefaultList;
using System.Printing;
using Prisarix.Splash;
using System.Media;
using System.Windows.Interop;
using System.Windows.Documents;
using Microsoft.WindowsAPICodePack.Dialogs;
[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "Prisarix")]
namespace Prisarix
{
    /// <summary>
    /// ガンジスのメイン(起動時の)ウィンドウ
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the connection result copied from the second initialization stage in
        /// Window_Loaded. Both Window_Loaded and Window_ContentRendered check it before touching
        /// the database or loading history.
        /// </summary>
        public bool IsServerConnected;

        /// <summary>
        /// Second startup stage, after the constructor's first stage. If the server is not
        /// connected it returns early, so the home page, lock state and the message hook below are
        /// only set up after a successful connection.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // If StartInitializeSecond throws, the next line is skipped and IsServerConnected
                // keeps its prior value, which is false unless set elsewhere. Shutdown only queues
                // the application exit, so the check below is what actually ends this method.
                InitializeMain initializeMain = new InitializeMain();
                initializeMain.StartInitializeSecond();
                IsServerConnected = initializeMain.IsServerConnected;
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("エラーが発生したため、終了します。\r\n初めて起動した時に、接続できなかった場合、データベースの初期化に失敗した可能性があります。その時は、ガンジスにお問合せ下さい。",
                    ex.Message, MessageBoxButton.OK, MessageBoxImage.Error);
                App.Current.Shutdown();
            }
            if (IsServerConnected == false)
            {
                return;
            }
            // Replaces the entities context created by the field initializer, so queries made
            // after startup use a context opened after the second initialization stage.
            context = PrisarixEntities.Create();

            if (IsServerConnected)
            {
                // Shows or hides the info A and info B navigation buttons according to the loaded
                // settings.
                btnInfoA.Visibility = SettingInfo.GetInstance.情報A名称Visibility;
                btnInfoB.Visibility = SettingInfo.GetInstance.情報B名称Visibility;

                ShowHome();
            }

            // LockOnAccountType must run after login data is known: it sets the starting lock
            // state (locked for read-only accounts, unlocked for others) and rebuilds the lock
            // button style.
            LockOnAccountType();

            SetIsEnableDisplayTermView();

            // Hooks WndProc into this window's Win32 message stream so the resize handling in the
            // region at the end of the class can react to size and move messages. The window must
            // already have a handle, which it does by the time Loaded fires.
            HwndSource hs = PresentationSource.FromVisual(this) as HwndSource;
            hs.AddHook(new HwndSourceHook(WndProc));
        }



        /// <summary>
        /// Runs after the first render. It closes the splash screen, restores the saved window
        /// size, position and state, and loads the home history.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            Splasher.CloseSplash();
                          
            LocationSet(nameof(Window_ContentRendered) + " Start");

            WindowPositionUtils windowPositionUtils = new WindowPositionUtils();

            // The constructor minimized the window. Here the saved geometry from
            // WindowPositionUtils is applied, and the saved maximized or normal state is restored.
            Height = windowPositionUtils.WindowHeight;
            Width = windowPositionUtils.WindowWidth;

            Top = windowPositionUtils.WindowTop;
            Left = windowPositionUtils.WindowLeft;


            if (windowPositionUtils.WindowState == WindowState.Maximized)
            {
                WindowState = WindowState.Maximized;
            }
            else
            {
                WindowState = WindowState.Normal;
            }

            if (IsServerConnected)
            {
                try
                {
                    LoadHist();
                }
                catch (Exception ex)
                {
                    MessageEx.ShowDialog("履歴の表示でエラーが発生しました。", ex.Message, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            // If frame 3 is not holding a Home page, the method returns here. In that case RSS,
            // CTI start-up, title, menu enabling, setting reflection and start-up backup are all
            // skipped, so any step added below this point only runs when the home page is showing.
            if (!(contentFrame3.Content is Home home))
            {
                return;
            }
            try
            {
                home.LoadRss();
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("RSSの読み込みでエラーが発生しました。", ex.Message, MessageBoxButton.OK, MessageBoxImage.Error);
            }

            CTIonWindowLoaded();

            CommonInitilizeOnWindowLoadAndServerSetting();

            ChangeMenuItemEnable();

            ReflectSetting();

            LocationSet(nameof(Window_ContentRendered) + " End");

            // Automatic backups are only attempted for PostgreSQL major versions up to 10. If
            // PostgresqlMajorVersion is never assigned it stays at the int default of 0, which
            // also passes this check.
            if (PostgresqlMajorVersion <= 10 && SettingInfo.GetInstance.IsBackupOnStart == true)
            {
                BackupManager backupManager = new BackupManager();
                backupManager.PreBackup();
            }

            // A BackupIntervalHours of zero turns off the status check. Otherwise the backup
            // status text shown through the BackupStatus binding is refreshed from BackupManager.
            if (SettingInfo.GetInstance.BackupIntervalHours != 0 && PostgresqlMajorVersion <= 10)
            {
                BackupManager backupManager = new BackupManager();
                BackupStatus.Value = backupManager.GetBackupStatus();
            }
        }

        /// <summary>
        /// One-shot flag: when true, the next switch to the group list or group detail page reloads
        /// the group record. ReloadGroupRecordIfNeeded then clears the flag.
        /// </summary>
        public bool IsNeedReloadGroupRecord { get; set; } = false;

        /// <summary>
        /// Keeps two menu states opposite to each other. An administrator with the grid display
        /// setting turned on gets the term view and not the order-list config menu; every other
        /// user gets the reverse.
        /// </summary>
        public void SetIsEnableDisplayTermView()
        {
            if (SettingInfo.GetInstance.IsAvailableDisplayGridSetting && LoginUser.Type == AccountType.管理者)
            {
                IsEnableDisplayTermView = true;
                IsEnableConfigOrderListMenu.Value = false;
                return;
            }

            IsEnableDisplayTermView = false;
            IsEnableConfigOrderListMenu.Value = true;
        }

        /// <summary>
        /// Context used here only to probe the server with a count query before document output.
        /// Window_Loaded replaces it and RenewContext disposes and replaces it.
        /// </summary>
        private PrisarixEntities context = PrisarixEntities.Create();

        /// <summary>
        /// Context for group (family) data that is saved in ToggleLock_Click when the user switches
        /// back to locked while changes are pending.
        /// </summary>
        public PrisarixEntities contextFamily = PrisarixEntities.Create();

        /// <summary>
        /// コンボボックス共通機能の履歴を保持しておくためのもの
        /// </summary>
        public ObservableCollection<string> SearchTextListHome { get; set; } = new ObservableCollection<string>();
        /// <summary>
        /// Separate history lists per page type, so each page's search combo box keeps its own past
        /// entries.
        /// </summary>
        public ObservableCollection<string> SearchTextListGroup { get; set; } = new ObservableCollection<string>();
        public ObservableCollection<string> SearchTextListPerson { get; set; } = new ObservableCollection<string>();
        public ObservableCollection<string> SearchTextListInfoA { get; set; } = new ObservableCollection<string>();
        public ObservableCollection<string> SearchTextListInfoB { get; set; } = new ObservableCollection<string>();

        /// <summary>
        /// The ReactiveProperty values below are bound from XAML through DataContext = this.
        /// Setting .Value updates the bound controls without raising this class's own
        /// PropertyChanged.
        /// </summary>
        public ReactiveProperty<Visibility> CTIOpenPrisarixVisibility { get; set; } = new ReactiveProperty<Visibility>(Visibility.Collapsed);

        public ReactiveProperty<Visibility> AddinNavigationVisibility { get; set; } = new ReactiveProperty<Visibility>(Visibility.Collapsed);
        /// <summary>
        /// The page switch methods write these visibilities as one group; each list page sets
        /// exactly one of Group/Person/InfoA/InfoB to Visible, while ShowHome collapses all five
        /// including ExceptHomeVisibility.
        /// </summary>
        public ReactiveProperty<Visibility> ExceptHomeVisibility { get; set; } = new ReactiveProperty<Visibility>(Visibility.Collapsed);
        public ReactiveProperty<Visibility> GroupVisibility { get; set; } = new ReactiveProperty<Visibility>(Visibility.Collapsed);
        public ReactiveProperty<Visibility> PersonVisibility { get; set; } = new ReactiveProperty<Visibility>(Visibility.Collapsed);
        public ReactiveProperty<Visibility> InfoAVisibility { get; set; } = new ReactiveProperty<Visibility>(Visibility.Collapsed);
        public ReactiveProperty<Visibility> InfoBVisibility { get; set; } = new ReactiveProperty<Visibility>(Visibility.Collapsed);

        public ReactiveProperty<string> BackupStatus { get; set; } = new ReactiveProperty<string>("");
        public ReactivePropertySlim<bool> IsEnableCheckShowInfoAList { get; set; } = new ReactivePropertySlim<bool>(false);
        public ReactivePropertySlim<bool> IsEnableCheckShowInfoBList { get; set; } = new ReactivePropertySlim<bool>(false);

        public ReactivePropertySlim<bool> IsEnableConfigOrderListMenu { get; set; } = new ReactivePropertySlim<bool>(false);
        public ReactivePropertySlim<bool> IsEnableMoveMenu { get; set; } = new ReactivePropertySlim<bool>(false);

        public ReactivePropertySlim<bool> IsEnableHomeImageCopy { get; set; } = new ReactivePropertySlim<bool>(false);
        public ReactivePropertySlim<bool> IsEnableGroupDetailImageCopy { get; set; } = new ReactivePropertySlim<bool>(false);


        /// <summary>
        /// Set in the constructor so other classes can reach the single main window; CTI code and
        /// pages use these statics without holding a reference.
        /// </summary>
        public static MainWindow StaticMainWindow { get; set; }
        public static CTIHelper StaticCTIHelper { get; set; }

        /// <summary>
        /// PostgreSQL major version of the connected server, assigned outside this file. Values up
        /// to 10 enable the backup and restore menus and the automatic backups.
        /// </summary>
        public int PostgresqlMajorVersion { get; set; }

        /// <summary>
        /// Lazily created tool-window controllers. Each Set...Current method builds one only when
        /// the field is null, so the same instance is reused until the server setting change closes
        /// and clears them.
        /// </summary>
        public static ConditionMain CoditionMainCurrent { get; set; }
        public static Import.TextParseMain TextParseMainCurrent { get; set; }
        public static Export.DesignedExportMain DesignedExportMainCurrent { get; set; }
        public static Import.AllocationMain AllocationMainCurrent { get; set; }
        public static Addin.AddinMain AddinMainCurrent { get; set; }

        /// <summary>
        /// Search text carried from one page to the next when the common search box setting is on.
        /// SaveSearchBoxCommonText fills it before a page switch and LoadSearchBoxCommonText copies
        /// it into the new page.
        /// </summary>
        public static string SearchBoxCommonText { get; set; }

        /// <summary>
        /// First startup stage. StaticMainWindow is set before initialization so code run by
        /// StartInitialize can already reach this window. The window starts minimized until
        /// ContentRendered restores the saved geometry.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            StaticMainWindow = this;

            InitializeMain initializeMain = new InitializeMain();
            initializeMain.StartInitialize();


            WindowState = WindowState.Minimized;

            // Makes this window the binding source, so the XAML bindings to the reactive
            // properties and to the count and flag properties below resolve against this instance.
            DataContext = this;            

        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The CallerMemberName default fills in the caller's name when no argument is given. The
        /// setters below pass nameof explicitly, which gives the same result.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyname = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        private int _selectedItemsGroup;
        /// <summary>
        /// Selected-row counts for each list type, bound in the UI; each setter raises
        /// PropertyChanged so the displayed count updates when a page assigns a new value.
        /// </summary>
        public int SelectedItemsCountGroup
        {
            get
            {
                return _selectedItemsGroup;
            }
            set
            {
                _selectedItemsGroup = value;
                OnPropertyChanged(nameof(SelectedItemsCountGroup));
            }
        }

        private int _selectedItemsPerson;
        public int SelectedItemsCountPerson
        {
            get
            {
                return _selectedItemsPerson;
            }
            set
            {
                _selectedItemsPerson = value;
                OnPropertyChanged(nameof(SelectedItemsCountPerson));
            }
        }
        private int _selectedItemsInfoA;
        public int SelectedItemsCountInfoA
        {
            get
            {
                return _selectedItemsInfoA;
            }
            set
            {
                _selectedItemsInfoA = value;
                OnPropertyChanged(nameof(SelectedItemsCountInfoA));
            }
        }

        private int _selectedItemsInfoB;
        public int SelectedItemsCountInfoB
        {
            get
            {
                return _selectedItemsInfoB;
            }
            set
            {
                _selectedItemsInfoB = value;
                OnPropertyChanged(nameof(SelectedItemsCountInfoB));
            }
        }

        private bool isSendEmail;
        /// <summary>
        /// Bound flag for whether email delivery applies to the current page. It is true on group
        /// and person pages and false on home and info A/B pages.
        /// </summary>
        public bool IsSendEmail
        {
            get
            {
                return isSendEmail;
            }
            set
            {
                isSendEmail = value;
                OnPropertyChanged(nameof(IsSendEmail));
            }
        }

        private bool _isEnableDisplayTermView;

        /// <summary>
        /// Set only through SetIsEnableDisplayTermView; raises PropertyChanged so bound menu items
        /// follow the administrator and setting check.
        /// </summary>
        public bool IsEnableDisplayTermView
        {
            get
            {
                return _isEnableDisplayTermView;
            }
            set
            {
                _isEnableDisplayTermView = value;
                OnPropertyChanged(nameof(IsEnableDisplayTermView));
            }
        }

        /// <summary>
        /// The page currently shown. It is the single switch that the menu, print, output, paging
        /// and search-text handlers read, so every Show...Page method sets it before calling
        /// ChangeCheckMenuItemEnable.
        /// </summary>
        public 表示するPage 表示中Page { get; set; }
        
        public bool IsHomePageShow { get; set; }
        public bool IsFamilyPageShow { get; set; }

        /// <summary>
        /// Set to true in Window_Closing after the close is confirmed, before the other windows are
        /// closed; readers elsewhere can use it to tell that shutdown is under way.
        /// </summary>
        public bool IsClosing { get; private set; } = false;

        /// <summary>
        /// True only if this process created the named CTI semaphore. When another process already
        /// owns the name, CTI stays off and its menu items are disabled.
        /// </summary>
        private bool IsNewSemaphoreCTI = false;
        /// <summary>
        /// System-wide name of the semaphore, so every process opening this name shares one kernel
        /// object. It acts as a cross-process marker that only one CTI user runs at a time.
        /// </summary>
        private const string SemaphoreName = "07DB2E72-87EA-4278-9E03-F578C1BE1139 Prisarix CTI";

        /// <summary>
        /// Keeps the named semaphore handle open for the lifetime of the window.
        /// </summary>
        private Semaphore semaphoreCTI;

        /// <summary>
        /// Opens or creates the named semaphore and starts CTI only when CTI is enabled and this
        /// process created the semaphore. Otherwise it shows an error if CTI is enabled. Either way
        /// it ends by updating the CTI menu items.
        /// </summary>
        private void CTIonWindowLoaded()
        {
            // The out argument reports whether this call created the kernel object. If a CTI
            // program already holds the name, the value comes back false and the first branch
            // shows the conflict message.
            semaphoreCTI = new System.Threading.Semaphore(1, 1, SemaphoreName, out IsNewSemaphoreCTI);

            if (SettingInfo.GetInstance.IsAvailableCTI == true && IsNewSemaphoreCTI == false)
            {
                MessageEx.ShowDialog(
                    "既にCTIのプログラムが起動しています。\r\nガンジス顧客管理からCTIを利用するには、ガンジスCTIを終了し、ガンジス顧客管理を再起動してください。"
                    , MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else if(SettingInfo.GetInstance.IsAvailableCTI == true)            
                {
                // The stopwatch is started but its elapsed time is not read in this method.
                var sw = new Stopwatch();
                sw.Start();
                try
                {
                    // The helper gets a back reference to this window before Start, and it is
                    // stored in the static StaticCTIHelper. Window_Closed and the CTI menu items
                    // check that static for null to know whether CTI was ever started.
                    StaticCTIHelper = new CTIHelper();
                    StaticCTIHelper.mainWindow = this;
                    StaticCTIHelper.Start(false);
                }
                catch (Exception ex)
                {
                    MessageEx.ShowDialog("CTI機能の開始でエラーが発生しました。", ex.Message, MessageBoxButton.OK, MessageBoxImage.Error);                    
                }
            }

            CTIMenuItem変更();
        }


        /// <summary>
        /// Flips the global lock flag and publishes it to three application resources: IsLock,
        /// IsLockCombo (always its opposite) and IsLockBtn, a Button style showing the current
        /// state. A read-only (閲覧) account cannot unlock, so calls while locked return without
        /// change.
        /// </summary>
        public static void ToggleLock()
        {
            if (LoginUser.Type == AccountType.閲覧 && Locking.IsLock == true)
            {
                return;
            }

            Locking.IsLock = !Locking.IsLock;
            // Controls bound to these resource keys pick up the new lock state, and IsLockCombo
            // gives combo boxes the inverted flag.
            Application.Current.Resources["IsLock"] = Locking.IsLock;
            Application.Current.Resources["IsLockCombo"] = !Locking.IsLock;

            Style style = new Style(typeof(Button));

            if (Locking.IsLock == true)
            {
                // Locked state: the button reads ロック with a white background and black text; the
                // unlocked branch uses 解除 on orange-red with white text.
                style.Setters.Add(new Setter(ContentProperty, "ロック"));
                style.Setters.Add(new Setter(BackgroundProperty, new SolidColorBrush(Color.FromRgb(255, 255, 255))));
                style.Setters.Add(new Setter(ForegroundProperty, Brushes.Black));
            }
            else
            {
                style.Setters.Add(new Setter(ContentProperty, "解除"));
                style.Setters.Add(new Setter(BackgroundProperty, Brushes.OrangeRed));
                style.Setters.Add(new Setter(ForegroundProperty, Brushes.White));
            }

            // A new Style object is created on every toggle and replaces the resource, so elements
            // that take their style from the IsLockBtn key re-evaluate it.
            Application.Current.Resources["IsLockBtn"] = style;

        }

        private void LocationSet(string s = "")
        {
        }

        /// <summary>
        /// Runs before the window closes. It asks for confirmation when that setting is on, then
        /// saves the window geometry, closes all other windows, and runs the close-time backup when
        /// enabled and the version allows it.
        /// </summary>
        protected virtual void Window_Closing(object sender, CancelEventArgs e)
        {
            // 終了確認
            if (SettingInfo.GetInstance.IsAvaialbleClosingCheck)
            {
                var result = MessageEx.ShowDialog("ガンジスを終了しますか？", "", MessageBoxButton.OKCancel, MessageBoxImage.Question, this, WindowStartupLocation.CenterOwner);
                if (result != MessageBoxResult.OK)
                {
                    // Setting Cancel and returning keeps the window open and skips all saving and
                    // child-window closing below.
                    e.Cancel = true;
                    return;
                }
            }

            LocationSet();

            // Captures the geometry at close time so the next start's ContentRendered can restore
            // it, including whether the window was maximized.
            WindowPositionUtils windowPositionUtils = new WindowPositionUtils()
            {
                WindowHeight = this.Height,
                WindowWidth = Width,
                WindowTop = Top,
                WindowLeft = Left,
                WindowState = WindowState
            };
            windowPositionUtils.Save();

            IsClosing = true;

            // 他に開いている「ほかのウインドウ」を閉じる
            foreach (Window window in App.Current.Windows.Cast<Window>())
            {
                // Every open window whose exact type is not MainWindow is closed, including tool
                // windows owned by the static controllers, before the backup step runs.
                if (window.GetType() != typeof(MainWindow))
                {
                    window.Close();
                }
            }

            if (PostgresqlMajorVersion <= 10 && SettingInfo.GetInstance.IsBackupOnClose == true)
            {
                BackupManager backupManager = new BackupManager();
                backupManager.PreBackup();
            }
        }

        /// <summary>
        /// After close, saves the app configuration and, if CTI was started, shuts it down and
        /// closes the WCF service host so those resources are released with the window.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            LocationSet();

            AppConfigInfo.AppConfigSave();

            if (StaticCTIHelper != null)
            {
                Console.WriteLine("GangesからCloseCTIの処理を呼び出します。");
                StaticCTIHelper.CloseCTI();
                WCFHelper.CloseServiceHost();
            }
            LocationSet();
        }

        /// <summary>
        /// The handlers below with a Btn_Click suffix are thin toolbar entry points; each forwards
        /// to the matching Show...Page method so menus and external callers share the same
        /// switching logic.
        /// </summary>
        private void ホームBtn_Click(object sender, RoutedEventArgs e)
        {
            ShowHomePage();
        }



        /// <summary>
        /// 外から呼び出すインターフェイス
        /// </summary>
        public void ShowHomePage()
        {
            // Order matters here: the search text must be read while 表示中Page still names the old
            // page, because SaveSearchBoxCommonText picks which frame to read from that value.
            SaveSearchBoxCommonText();

            ShowHome();
            LoadSearchBoxCommonText();
            // Reloads the home history after switching, so returning to home always shows current
            // data rather than the list from the last visit.
            LoadHist();
        }

        /// <summary>
        /// Records the pixel widths of all content grid columns, but only when leaving the group
        /// detail layout, so Show団体詳細Page can bring back the user's splitter position later.
        /// </summary>
        private void SaveGridSplitterLocation()
        {
            if (表示中Page != 表示するPage.GroupDetail)
            {
                return;
            }

            StoreWidths = contentGrid.ColumnDefinitions.Select(x => x.ActualWidth).ToArray();
        }

        /// <summary>
        /// Column widths saved from the group detail layout; it stays null until the first time the
        /// user leaves that page, which is why Show団体詳細Page checks for null before restoring.
        /// </summary>
        private double[] StoreWidths { get; set; }

        /// <summary>
        /// Puts the saved widths back: column 0 as fixed pixels, column 2 left as set by the layout
        /// method, and the rest as star weights. For saved widths 200, 190, 40 and 800, column 0
        /// becomes 200px while columns 1 and 3 share the remaining space in a 190:800 ratio.
        /// </summary>
        private void ResotreGridSplitterLocation()
        {
            for (int i = 0; i < StoreWidths.Length; i++)
            {
                if (i == 0)
                {
                    contentGrid.ColumnDefinitions[i].Width = new GridLength(StoreWidths[i], GridUnitType.Pixel);
                }
                else if (i == 2)
                {
                    continue;
                }
                else
                {
                    contentGrid.ColumnDefinitions[i].Width = new GridLength(StoreWidths[i], GridUnitType.Star);
                }
            }
        }

        private void 団体リストBtn_Click(object sender, RoutedEventArgs e)
        {
            Show団体リストPage();
        }



        /// <summary>
        /// Shows the group list alone. It uses the two-frame layout but then gives column 1 the
        /// full star width and shrinks columns 2 and 3 to zero, so the detail frame is loaded but
        /// takes no space.
        /// </summary>
        public void Show団体リストPage()
        {
            SaveSearchBoxCommonText();

            SaveGridSplitterLocation();

            SetContentFrame1を左2を右();

            contentGrid.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Star);
            contentGrid.ColumnDefinitions[2].Width = new GridLength(0, GridUnitType.Star);
            contentGrid.ColumnDefinitions[3].Width = new GridLength(0, GridUnitType.Star);

            Navigate1(new Uri("Views/GroupList.xaml", UriKind.Relative));
            // Frame 2 is still navigated to the group detail so a later switch to the detail page,
            // and handlers that cast frame 2's content, find a GroupDetail there.
            Navigate2(new Uri("Views/GroupDetail.xaml", UriKind.Relative));

            表示中Page = 表示するPage.GroupList;
            ChangeCheckMenuItemEnable();

            IsHomePageShow = false;
            IsFamilyPageShow = true;

            ExceptHomeVisibility.Value = Visibility.Visible;
            GroupVisibility.Value = Visibility.Visible;
            PersonVisibility.Value = Visibility.Collapsed;
            InfoAVisibility.Value = Visibility.Collapsed;
            InfoBVisibility.Value = Visibility.Collapsed;

            Groupの履歴数字を表示();

            // These application resource flags enable or disable the output menu entries. On the
            // group pages, group output, linked output and Excel output are enabled while person
            // and info outputs are off.
            Application.Current.Resources["IsEnable団体データ出力"] = true;
            Application.Current.Resources["IsEnable個人データ出力"] = false;
            Application.Current.Resources["IsEnable情報Aデータ出力"] = false;
            Application.Current.Resources["IsEnable情報Bデータ出力"] = false;
            Application.Current.Resources["IsEnable筆まめ連携"] = true;
            Application.Current.Resources["IsEnableExcel出力"] = true;
            IsSendEmail = true;

            // The pending reload runs after the page state is set, so GroupList.ReloadGroupRecord
            // sees the new layout. The search text is restored last.
            ReloadGroupRecordIfNeeded();

            LoadSearchBoxCommonText();
        }

        private void 家詳細Btn_Click(object sender, RoutedEventArgs e)
        {
            Show団体詳細Page();
        }

        /// <summary>
        /// Shows the group list and the group detail side by side. Unlike the list page it does not
        /// save splitter widths first; instead it restores the widths saved when the user last left
        /// this layout.
        /// </summary>
        public void Show団体詳細Page()
        {
            SaveSearchBoxCommonText();

            SetContentFrame1を左2を右();

            Navigate1(new Uri("Views/GroupList.xaml", UriKind.Relative));
            Navigate2(new Uri("Views/GroupDetail.xaml", UriKind.Relative));

            if (StoreWidths != null)
            {
                ResotreGridSplitterLocation();
            }

            表示中Page = 表示するPage.GroupDetail;
            ChangeCheckMenuItemEnable();

            IsHomePageShow = false;
            IsFamilyPageShow = true;

            ExceptHomeVisibility.Value = Visibility.Visible;            
            GroupVisibility.Value = Visibility.Visible;            
            PersonVisibility.Value = Visibility.Collapsed;            
            InfoAVisibility.Value = Visibility.Collapsed;            
            InfoBVisibility.Value = Visibility.Collapsed;

            // Frame navigation may not have produced the page yet. One DoEvents pass lets pending
            // dispatcher work run before the cast is tried again. The detail is then filled from
            // the first row or the selected row.
            var cls = contentFrame1.Content as GroupList;
            if (cls == null)
            {
                Utils.DoEvents();
                cls = contentFrame1.Content as GroupList;
            }
            
            cls.ShowGroupDetail_onFirstRow_or_onSelectedRow();

            Groupの履歴数字を表示();

            Application.Current.Resources["IsEnable団体データ出力"] = true;
            Application.Current.Resources["IsEnable個人データ出力"] = false;
            Application.Current.Resources["IsEnable情報Aデータ出力"] = false;
            Application.Current.Resources["IsEnable情報Bデータ出力"] = false;
            Application.Current.Resources["IsEnable筆まめ連携"] = true;
            Application.Current.Resources["IsEnableExcel出力"] = true;
            IsSendEmail = true;

            ReloadGroupRecordIfNeeded();

            LoadSearchBoxCommonText();
        }

        /// <summary>
        /// Clears the flag before reloading, so a reload that starts another page switch does not
        /// trigger a second reload.
        /// </summary>
        private void ReloadGroupRecordIfNeeded()
        {
            if (IsNeedReloadGroupRecord == false)
            {
                return;
            }

            IsNeedReloadGroupRecord = false;

            ReloadGroupRecord();

        }

        /// <summary>
        /// Does nothing when frame 1 is not holding a GroupList, for example before the group pages
        /// have ever been opened.
        /// </summary>
        private void ReloadGroupRecord()
        {
            GroupList cls = contentFrame1.Content as GroupList;

            if (cls == null)
            {
                return;
            }

            cls.ReloadGroupRecord();
        }



        private void 個人リストBtn_Click(object sender, RoutedEventArgs e)
        {
            Show個人リストPage();
        }

        /// <summary>
        /// Person, info A and info B lists share one layout: the splitter and frame 1 are hidden,
        /// and only frame 3 shows the list.
        /// </summary>
        public void Show個人リストPage()
        {
            SaveSearchBoxCommonText();

            SaveGridSplitterLocation();

            contentSplitter.Visibility = Visibility.Collapsed;
            contentFrame1.Visibility = Visibility.Collapsed;

            ShowContentFrame3のみ();

            Navigate3(new Uri("Views/PersonList.xaml", UriKind.Relative));

            表示中Page = 表示するPage.PersonList;
            ChangeCheckMenuItemEnable();

            IsHomePageShow = false;
            IsFamilyPageShow = false;

            ExceptHomeVisibility.Value = Visibility.Visible;            
            GroupVisibility.Value = Visibility.Collapsed;            
            PersonVisibility.Value = Visibility.Visible;
            InfoAVisibility.Value = Visibility.Collapsed;            
            InfoBVisibility.Value = Visibility.Collapsed;

            // Vertical scrolling of the outer scroll viewer is turned off on list pages; ShowHome
            // switches it back to Auto.
            scroll3.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;

            Application.Current.Resources["IsEnable団体データ出力"] = false;
            Application.Current.Resources["IsEnable個人データ出力"] = true;
            Application.Current.Resources["IsEnable情報Aデータ出力"] = false;
            Application.Current.Resources["IsEnable情報Bデータ出力"] = false;
            Application.Current.Resources["IsEnable筆まめ連携"] = false;
            Application.Current.Resources["IsEnableExcel出力"] = true;

            IsSendEmail = true;

            LoadSearchBoxCommonText();
        }

        private void 情報AリストBtn_Click(object sender, RoutedEventArgs e)
        {
            Show情報AリストPage();
        }

        /// <summary>
        /// Unlike the group and person pages, the info A and info B pages never call
        /// LoadSearchBoxCommonText. SaveSearchBoxCommonText has no case for them either, so the
        /// common search text passes through these pages unchanged.
        /// </summary>
        public void Show情報AリストPage()
        {
            SaveSearchBoxCommonText();

            SaveGridSplitterLocation();

            contentSplitter.Visibility = Visibility.Collapsed;
            contentFrame1.Visibility = Visibility.Collapsed;

            ShowContentFrame3のみ();

            Navigate3(new Uri("Views/InfoAList.xaml", UriKind.Relative));

            表示中Page = 表示するPage.InfoA;
            ChangeCheckMenuItemEnable();

            IsHomePageShow = false;
            IsFamilyPageShow = false;

            ExceptHomeVisibility.Value = Visibility.Visible;            
            GroupVisibility.Value = Visibility.Collapsed;            
            PersonVisibility.Value = Visibility.Collapsed;            
            InfoAVisibility.Value = Visibility.Visible;            
            InfoBVisibility.Value = Visibility.Collapsed;

            scroll3.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;

            Application.Current.Resources["IsEnable団体データ出力"] = false;
            Application.Current.Resources["IsEnable個人データ出力"] = false;
            Application.Current.Resources["IsEnable情報Aデータ出力"] = true;
            Application.Current.Resources["IsEnable情報Bデータ出力"] = false;
            Application.Current.Resources["IsEnable筆まめ連携"] = false;
            Application.Current.Resources["IsEnableExcel出力"] = true;
            // Email delivery is not offered for info lists, so the bound flag is cleared.
            IsSendEmail = false;
        }

        private void 情報BリストBtn_Click(object sender, RoutedEventArgs e)
        {
            Show情報BリストPage();
        }

        public void Show情報BリストPage()
        {
            SaveSearchBoxCommonText();
            SaveGridSplitterLocation();

            contentSplitter.Visibility = Visibility.Collapsed;
            contentFrame1.Visibility = Visibility.Collapsed;

            ShowContentFrame3のみ();

            Navigate3(new Uri("Views/InfoBList.xaml", UriKind.Relative));

            表示中Page = 表示するPage.InfoB;
            ChangeCheckMenuItemEnable();

            IsHomePageShow = false;
            IsFamilyPageShow = false;

            ExceptHomeVisibility.Value = Visibility.Visible;            
            GroupVisibility.Value = Visibility.Collapsed;
            PersonVisibility.Value = Visibility.Collapsed;
            InfoAVisibility.Value = Visibility.Collapsed;
            InfoBVisibility.Value = Visibility.Visible;

            scroll3.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;

            Application.Current.Resources["IsEnable団体データ出力"] = false;
            Application.Current.Resources["IsEnable個人データ出力"] = false;
            Application.Current.Resources["IsEnable情報Aデータ出力"] = false;
            Application.Current.Resources["IsEnable情報Bデータ出力"] = true;
            Application.Current.Resources["IsEnable筆まめ連携"] = false;
            Application.Current.Resources["IsEnableExcel出力"] = true;
            IsSendEmail = false;
        }



        /// <summary>
        /// 外部から画面を切り替える時に使う
        /// </summary>
        private void Navigate1(Uri targetUri)
        {
            try
            {
                // Any exception thrown by starting the navigation is caught and dropped, so a
                // failed navigation leaves the frame showing its previous content with no message.
                contentFrame1.Navigate(targetUri);
            }
            catch (Exception)
            {
            }
        }

        private void Navigate2(Uri targetUri)
        {
            try
            {
                contentFrame2.Navigate(targetUri);
            }
            catch (Exception)
            {
            }
        }

        private void Navigate3(Uri targetUri)
        {
            try
            {
                contentFrame3.Navigate(targetUri);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Shows the home page in frame 3 alone. All page-group visibilities and every export flag
        /// are turned off, vertical scrolling is enabled, and the home paging labels are shown.
        /// </summary>
        private void ShowHome()
        {
            // Saves the splitter widths first, in case the user is leaving the group detail page.
            SaveGridSplitterLocation();

            ShowContentFrame3のみ();
            Navigate3(new Uri("Views/Home.xaml", UriKind.Relative));

            表示中Page = 表示するPage.Home;
            ChangeCheckMenuItemEnable();

            IsHomePageShow = true;
            IsFamilyPageShow = false;

            ExceptHomeVisibility.Value = Visibility.Collapsed;            
            GroupVisibility.Value = Visibility.Collapsed;            
            PersonVisibility.Value = Visibility.Collapsed;            
            InfoAVisibility.Value = Visibility.Collapsed;            
            InfoBVisibility.Value = Visibility.Collapsed;

            scroll3.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;

            Homeの履歴数字を表示();

            Application.Current.Resources["IsEnable団体データ出力"] = false;
            Application.Current.Resources["IsEnable個人データ出力"] = false;
            Application.Current.Resources["IsEnable情報Aデータ出力"] = false;
            Application.Current.Resources["IsEnable情報Bデータ出力"] = false;
            Application.Current.Resources["IsEnable筆まめ連携"] = false;
            Application.Current.Resources["IsEnableExcel出力"] = false;
            IsSendEmail = false;

        }


        /// <summary>
        /// Two-frame layout: list on the left in frame 1, detail on the right in frame 2. Columns
        /// are set to 190px, a 40px splitter column and 1010*, while column 0 keeps its current
        /// width.
        /// </summary>
        private void SetContentFrame1を左2を右()
        {
            contentFrame1.Visibility = Visibility.Visible;
            contentFrame2.Visibility = Visibility.Visible;
            contentFrame3.Visibility = Visibility.Collapsed;
            contentSplitter.Visibility = Visibility.Visible;

            scroll2.Visibility = Visibility.Visible;
            scroll3.Visibility = Visibility.Collapsed;

            contentGrid.ColumnDefinitions[1].Width = new GridLength(190, GridUnitType.Pixel);
            contentGrid.ColumnDefinitions[2].Width = new GridLength(40, GridUnitType.Pixel);
            contentGrid.ColumnDefinitions[3].Width = new GridLength(1010, GridUnitType.Star);


        }


        private void SetContentFrame2全体()
        {
            contentFrame1.Visibility = Visibility.Visible;
            contentFrame2.Visibility = Visibility.Visible;
            contentFrame3.Visibility = Visibility.Collapsed;
            contentSplitter.Visibility = Visibility.Visible;

            scroll2.Visibility = Visibility.Visible;
            scroll3.Visibility = Visibility.Collapsed;

            contentGrid.ColumnDefinitions[0].Width = new GridLength(90, GridUnitType.Star);
            contentGrid.ColumnDefinitions[2].Width = new GridLength(5, GridUnitType.Star);
        }

        /// <summary>
        /// Single-frame layout used by home, person and info pages: only frame 3 and its scroll
        /// viewer are visible.
        /// </summary>
        private void ShowContentFrame3のみ()
        {
            contentFrame1.Visibility = Visibility.Collapsed;
            contentFrame2.Visibility = Visibility.Collapsed;
            contentFrame3.Visibility = Visibility.Visible;
            contentSplitter.Visibility = Visibility.Collapsed;

            scroll2.Visibility = Visibility.Collapsed;
            scroll3.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// 表示の状態で、メニューバーを変更する
        /// </summary>
        private void ChangeCheckMenuItemEnable()
        {
            // Each branch sets the full set of menu states for one page, so the previous page's
            // states never carry over. Record removal is enabled only for administrators on every
            // list page.
            if (表示中Page == 表示するPage.Home)
            {
                homeHistNavi.Visibility = Visibility.Visible;

                書類出力Button.Visibility = Visibility.Collapsed;

                実際のサイズで印刷MenuItem.IsEnabled = false;
                ページに印刷MenuItem.IsEnabled = false;

                CheckSetAll_MenuItem.IsEnabled = false;
                CheckClear_MenuItem.IsEnabled = false;
                CheckShowCheckedItems_MenuItem.IsEnabled = false;
                CheckRemove_MenuItem.IsEnabled = false;
                CheckShowPersonList_MenuItem.IsEnabled = false;
                CheckShowGrpList_MenuItem.IsEnabled = false;

                CheckOverlappingMenuItem.IsEnabled = false;
                個人姓更新MenuItem.IsEnabled = false;

                IsEnableMoveMenu.Value = false;

                IsEnableCheckShowInfoAList.Value = false;
                IsEnableCheckShowInfoBList.Value = false;

                IsEnableHomeImageCopy.Value = true;
                IsEnableGroupDetailImageCopy.Value = false;
            }
            else if (表示中Page == 表示するPage.GroupList)
            {
                homeHistNavi.Visibility = Visibility.Collapsed;

                書類出力Button.Visibility = Visibility.Visible;

                実際のサイズで印刷MenuItem.IsEnabled = true;
                ページに印刷MenuItem.IsEnabled = true;

                CheckSetAll_MenuItem.IsEnabled = true;
                CheckClear_MenuItem.IsEnabled = true;
                CheckShowCheckedItems_MenuItem.IsEnabled = true;

                if (LoginUser.Type == AccountType.管理者)
                {
                    CheckRemove_MenuItem.IsEnabled = true;
                }
                else
                {
                    CheckRemove_MenuItem.IsEnabled = false;
                }
                CheckShowPersonList_MenuItem.IsEnabled = true;
                CheckShowGrpList_MenuItem.IsEnabled = false;

                CheckOverlappingMenuItem.IsEnabled = true;
                個人姓更新MenuItem.IsEnabled = false;

                IsEnableMoveMenu.Value = false;

                IsEnableCheckShowInfoAList.Value = true;
                IsEnableCheckShowInfoBList.Value = true;

                IsEnableHomeImageCopy.Value = false;
                IsEnableGroupDetailImageCopy.Value = false;
            }
            else if (表示中Page == 表示するPage.GroupDetail)
            {
                // Group detail shows the paging navigation like home does, but turns off the
                // print-to-size menu items that the list pages enable.
                homeHistNavi.Visibility = Visibility.Visible;

                書類出力Button.Visibility = Visibility.Visible;

                実際のサイズで印刷MenuItem.IsEnabled = false;
                ページに印刷MenuItem.IsEnabled = false;


                CheckSetAll_MenuItem.IsEnabled = true;
                CheckClear_MenuItem.IsEnabled = true;
                CheckShowCheckedItems_MenuItem.IsEnabled = true;

                if (LoginUser.Type == AccountType.管理者)
                {
                    CheckRemove_MenuItem.IsEnabled = true;
                }
                else
                {
                    CheckRemove_MenuItem.IsEnabled = false;
                }

                CheckShowPersonList_MenuItem.IsEnabled = true;
                CheckShowGrpList_MenuItem.IsEnabled = false;

                CheckOverlappingMenuItem.IsEnabled = true;
                個人姓更新MenuItem.IsEnabled = false;

                IsEnableMoveMenu.Value = false;

                IsEnableCheckShowInfoAList.Value = true;
                IsEnableCheckShowInfoBList.Value = true;

                IsEnableHomeImageCopy.Value = false;
                IsEnableGroupDetailImageCopy.Value = true;
            }
            else if (表示中Page == 表示するPage.PersonList)
            {
                homeHistNavi.Visibility = Visibility.Collapsed;

                書類出力Button.Visibility = Visibility.Visible;

                実際のサイズで印刷MenuItem.IsEnabled = true;
                ページに印刷MenuItem.IsEnabled = true;

                CheckSetAll_MenuItem.IsEnabled = true;
                CheckClear_MenuItem.IsEnabled = true;
                CheckShowCheckedItems_MenuItem.IsEnabled = true;

                if (LoginUser.Type == AccountType.管理者)
                {
                    CheckRemove_MenuItem.IsEnabled = true;
                }
                else
                {
                    CheckRemove_MenuItem.IsEnabled = false;
                }

                CheckShowPersonList_MenuItem.IsEnabled = false;
                CheckShowGrpList_MenuItem.IsEnabled = true;

                CheckOverlappingMenuItem.IsEnabled = true;
                個人姓更新MenuItem.IsEnabled = true;

                IsEnableMoveMenu.Value = false;

                IsEnableCheckShowInfoAList.Value = false;
                IsEnableCheckShowInfoBList.Value = false;

                IsEnableHomeImageCopy.Value = false;
                IsEnableGroupDetailImageCopy.Value = false;
            }
            else if (表示中Page == 表示するPage.InfoA)
            {
                homeHistNavi.Visibility = Visibility.Collapsed;

                書類出力Button.Visibility = Visibility.Visible;

                実際のサイズで印刷MenuItem.IsEnabled = true;
                ページに印刷MenuItem.IsEnabled = true;

                CheckSetAll_MenuItem.IsEnabled = true;
                CheckClear_MenuItem.IsEnabled = true;
                CheckShowCheckedItems_MenuItem.IsEnabled = true;

                if (LoginUser.Type == AccountType.管理者)
                {
                    CheckRemove_MenuItem.IsEnabled = true;
                }
                else
                {
                    CheckRemove_MenuItem.IsEnabled = false;
                }
                CheckShowPersonList_MenuItem.IsEnabled = false;
                CheckShowGrpList_MenuItem.IsEnabled = true;

                CheckOverlappingMenuItem.IsEnabled = false;
                個人姓更新MenuItem.IsEnabled = false;

                // Moving records is only offered on info A and info B pages, and the closing check
                // below takes it away again for read-only accounts.
                IsEnableMoveMenu.Value = true;

                IsEnableCheckShowInfoAList.Value = false;
                IsEnableCheckShowInfoBList.Value = false;

                IsEnableHomeImageCopy.Value = false;
                IsEnableGroupDetailImageCopy.Value = false;
            }
            else if (表示中Page == 表示するPage.InfoB)
            {
                homeHistNavi.Visibility = Visibility.Collapsed;

                書類出力Button.Visibility = Visibility.Visible;

                実際のサイズで印刷MenuItem.IsEnabled = true;
                ページに印刷MenuItem.IsEnabled = true;

                CheckSetAll_MenuItem.IsEnabled = true;
                CheckClear_MenuItem.IsEnabled = true;
                CheckShowCheckedItems_MenuItem.IsEnabled = true;

                if (LoginUser.Type == AccountType.管理者)
                {
                    CheckRemove_MenuItem.IsEnabled = true;
                }
                else
                {
                    CheckRemove_MenuItem.IsEnabled = false;
                }
                CheckShowPersonList_MenuItem.IsEnabled = false;
                CheckShowGrpList_MenuItem.IsEnabled = true;

                CheckOverlappingMenuItem.IsEnabled = false;
                個人姓更新MenuItem.IsEnabled = false;

                IsEnableMoveMenu.Value = true;

                IsEnableCheckShowInfoAList.Value = false;
                IsEnableCheckShowInfoBList.Value = false;

                IsEnableHomeImageCopy.Value = false;
                IsEnableGroupDetailImageCopy.Value = false;
            }

            // Applied after the page branches so read-only (閲覧) users never get surname update or
            // record moving, whatever page they are on.
            if (LoginUser.Type == AccountType.閲覧)
            {
                個人姓更新MenuItem.IsEnabled = false;

                IsEnableMoveMenu.Value = false;
            }
        }

        /// <summary>
        /// Reads the current page's search combo text into the static common text when the shared
        /// search box setting is on. Info A and B pages have no case, so leaving them keeps the
        /// previously saved value.
        /// </summary>
        private void SaveSearchBoxCommonText()
        {
            if (SettingInfo.GetInstance.IsSearchBoxCommon == false)
            {
                return;
            }

            switch (表示中Page)
            {
                case 表示するPage.Home:
                    {
                        // The null-conditional stores an empty string when the frame has no
                        // content yet. Home and person lists are read from frame 3, and both group
                        // pages from the GroupList in frame 1.
                        SearchBoxCommonText =
                            ((Home)contentFrame3.Content)?.SearchComboBox.Text ??
                            "";
                        break;
                    }
                case 表示するPage.GroupList:
                    {
                        SearchBoxCommonText =
                            ((GroupList)contentFrame1.Content)?.SearchComboBox.Text ??
                            "";
                        break;
                    }
                case 表示するPage.GroupDetail:
                    {
                        SearchBoxCommonText =
                            ((GroupList)contentFrame1.Content)?.SearchComboBox.Text ??
                            "";
                        break;
                    }
                case 表示するPage.PersonList:
                    {
                        SearchBoxCommonText =
                             ((PersonList)contentFrame3.Content)?.SearchComboBox.Text ??
                            "";
                        break;
                    }
            }
        }
    
        /// <summary>
        /// Writes the saved common text into the new page's search combo box. DoEvents runs before,
        /// so a freshly navigated page has loaded, and again after, so the new text is processed
        /// before the caller goes on.
        /// </summary>
        private void LoadSearchBoxCommonText()
        {
            if (SettingInfo.GetInstance.IsSearchBoxCommon == false)
            {
                return;
            }

            Utils.DoEvents();

            switch (表示中Page)
            {
                case 表示するPage.Home:
                    {
                        ((Home)contentFrame3.Content).SearchComboBox.Text = SearchBoxCommonText;
                        break;
                    }
                case 表示するPage.GroupList:
                    {
                        ((GroupList)contentFrame1.Content).SearchComboBox.Text = SearchBoxCommonText;
                        break;
                    }
                case 表示するPage.GroupDetail:
                    {
                        ((GroupList)contentFrame1.Content).SearchComboBox.Text = SearchBoxCommonText;
                        break;
                    }
                case 表示するPage.PersonList:
                    {
                        ((PersonList)contentFrame3.Content).SearchComboBox.Text = SearchBoxCommonText;
                        break;
                    }
            }
          
            Utils.DoEvents();
        }


        /// <summary>
        /// Runs a count query as a connection probe before any output, so a lost server shows one
        /// clear message instead of failing inside the page's output code.
        /// </summary>
        private void 書類出力Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var cnt = context.Accounts.Count();
            }
            catch (Exception ex)
            {
                MessageBoxEx messageBoxEx = new MessageBoxEx("エラーが発生しました。サーバーに接続されていない可能性があります。", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                messageBoxEx.ShowDialog();
                return;
            }

            // Both group pages use the GroupList in frame 1, while person and info lists live in
            // frame 3.
            if (表示中Page == 表示するPage.GroupList || 表示中Page == 表示するPage.GroupDetail)
            {
                (contentFrame1.Content as GroupList).書類出力();
            }
            else if (表示中Page == 表示するPage.PersonList)
            {
                (contentFrame3.Content as PersonList).書類出力();
            }
            else if (表示中Page == 表示するPage.InfoA)
            {
                (contentFrame3.Content as InfoAList).書類出力();
            }
            else if (表示中Page == 表示するPage.InfoB)
            {
                (contentFrame3.Content as InfoBList).書類出力();
            }
        }

        private void SearchMenuItem_Click(object sender, RoutedEventArgs e)
        {
            ShowConditionMainView();
        }

        private void ShowSearchButton_Click(object sender, RoutedEventArgs e)
        {
            ShowConditionMainView();
        }

        /// <summary>
        /// Creates the search condition controller on first use, then opens it with the default
        /// condition type for the current page. Home and both group pages open the group condition.
        /// </summary>
        private void ShowConditionMainView()
        {
            SetCoditionMainCurrent();


            switch (表示中Page)
            {
                case 表示するPage.Home:
                    {
                        CoditionMainCurrent.ShowView(SystemDefalutCondition.Group);
                        break;
                    }
                case 表示するPage.GroupList:
                    {
                        CoditionMainCurrent.ShowView(SystemDefalutCondition.Group);
                        break;
                    }
                case 表示するPage.GroupDetail:
                    {
                        CoditionMainCurrent.ShowView(SystemDefalutCondition.Group);
                        break;
                    }
                case 表示するPage.PersonList:
                    {
                        CoditionMainCurrent.ShowView(SystemDefalutCondition.Person);
                        break;
                    }
                case 表示するPage.InfoA:
                    {
                        CoditionMainCurrent.ShowView(SystemDefalutCondition.InfoA);
                        break;
                    }
                case 表示するPage.InfoB:
                    {
                        CoditionMainCurrent.ShowView(SystemDefalutCondition.InfoB);
                        break;
                    }

            }

        }
        /// <summary>
        /// Same page-to-target mapping as ShowConditionMainView, but it opens the bulk update view
        /// with the matching table type.
        /// </summary>
        private void ShowBulkUpdateView()
        {
            SetCoditionMainCurrent();


            switch (表示中Page)
            {
                case 表示するPage.Home:
                    {
                        CoditionMainCurrent.ShowBulkUpdateView(TargetTableType.Group);
                        break;
                    }
                case 表示するPage.GroupList:
                    {
                        CoditionMainCurrent.ShowBulkUpdateView(TargetTableType.Group);
                        break;
                    }
                case 表示するPage.GroupDetail:
                    {
                        CoditionMainCurrent.ShowBulkUpdateView(TargetTableType.Group);
                        break;
                    }
                case 表示するPage.PersonList:
                    {
                        CoditionMainCurrent.ShowBulkUpdateView(TargetTableType.Person);
                        break;
                    }
                case 表示するPage.InfoA:
                    {
                        CoditionMainCurrent.ShowBulkUpdateView(TargetTableType.InfoA);
                        break;
                    }
                case 表示するPage.InfoB:
                    {
                        CoditionMainCurrent.ShowBulkUpdateView(TargetTableType.InfoB);
                        break;
                    }

            }

        }

        /// <summary>
        /// Lazy creation: an existing instance is reused, so repeated menu clicks show the same
        /// window controller instead of creating new ones.
        /// </summary>
        public static void SetCoditionMainCurrent()
        {
            if (CoditionMainCurrent == null)
            {
                CoditionMainCurrent = new ConditionMain();                
            }
        }

        public static void SetTextParseMainCurrent()
        {
            if (TextParseMainCurrent == null)
            {
                TextParseMainCurrent = new Import.TextParseMain();
            }
        }

        public static void SetAllocationMainCurrent()
        {
            if (AllocationMainCurrent == null)
            {
                AllocationMainCurrent = new Import.AllocationMain();
            }
        }

        public static void SetAddinMainCurrent()
        {
            if (AddinMainCurrent == null)
            {
                AddinMainCurrent = new Addin.AddinMain();
            }
        }

        public static void SetDesignedExportMainCurrent()
        {
            if (DesignedExportMainCurrent == null)
            {
                DesignedExportMainCurrent = new Export.DesignedExportMain();
            }
        }


        /// <summary>
        /// Always replaces the current condition controller with a new instance, even if one
        /// exists.
        /// </summary>
        public static void ReSetCoditionMainCurrent()
        {
            CoditionMainCurrent = null;
            CoditionMainCurrent = new ConditionMain();
        }

        /// <summary>
        /// After the account dialog closes, the login user may have changed type, so the lock state
        /// and the administrator-only term view are re-applied.
        /// </summary>
        private void Buttonユーザ変更_Click(object sender, RoutedEventArgs e)
        {
            AccountView accountView = new AccountView();
            accountView.Owner = this;
            accountView.ShowDialog();

            LockOnAccountType();
            SetIsEnableDisplayTermView();
        }


        /// <summary>
        /// Switches to the page and pumps the dispatcher once, then returns the frame content. The
        /// cast returns null if the frame does not yet hold a page of that type.
        /// </summary>
        public GroupList GetGroupListPage()
        {
            Show団体リストPage();

            Utils.DoEvents();

            return contentFrame1.Content as GroupList;
        }

        public PersonList GetPersonListPage()
        {
            Show個人リストPage();

            Utils.DoEvents();

            return contentFrame3.Content as PersonList;
        }

        public InfoAList GetInfoAList()
        {
            Show情報AリストPage();

            Utils.DoEvents();

            return contentFrame3.Content as InfoAList;
        }

        public InfoBList GetInfoBList()
        {
            Show情報BリストPage();

            Utils.DoEvents();

            return contentFrame3.Content as InfoBList;
        }


        /// <summary>
        /// Loads home history into the Home page in frame 3, giving navigation one DoEvents pass to
        /// finish, then recomputes the home page-number resources from the current count.
        /// </summary>
        public void LoadHist()
        {
            var home = contentFrame3.Content as Home;
            if (home == null)
            {
                Utils.DoEvents();
                home = contentFrame3.Content as Home;
            }

            home.LoadHist();
            ページ番号更新Home();
        }

        public void LoadHist非同期()
        {
            var home = contentFrame3.Content as Home;
            if (home == null)
            {
                Utils.DoEvents();
                home = contentFrame3.Content as Home;
            }

            home.LoadHistAsync();
            ページ番号更新Home();
        }        


        /// <summary>
        /// Total number of home history rows used for paging; it is read by ページ番号更新Home and by the
        /// next and last button handlers, and assigned outside this file.
        /// </summary>
        public int 履歴HistCount_Home { get; set; }


        /// <summary>
        /// Computes the last page as ceil(count / GlobalFetchRows) and the current page as
        /// ceil(start row / GlobalFetchRows), or 0 when there are no rows. Example: 95 rows, 20 per
        /// page, start row 41 gives last page 5 and current page 3.
        /// </summary>
        public void ページ番号更新Home()
        {
            int count = 履歴HistCount_Home;

            SettingInfo.GetInstance.最終ページ番号_home =
                (int)Math.Ceiling((double)count / (double)UtilInfo.GlobalFetchRows);

            if (count == 0)
            {
                SettingInfo.GetInstance.現在ページ番号_home = 0;
            }
            else
            {
                SettingInfo.GetInstance.現在ページ番号_home = (int)Math.Ceiling((double)UtilInfo.GlobalStartRow_Home / (double)UtilInfo.GlobalFetchRows);
            }

            // Publishes both page numbers and the row count to application resources, where the
            // home paging labels read them.
            Application.Current.Resources["現在ページ番号_home"] = SettingInfo.GetInstance.現在ページ番号_home;
            Application.Current.Resources["最終ページ番号_home"] = SettingInfo.GetInstance.最終ページ番号_home;

            Application.Current.Resources["表示履歴数_home"] = 履歴HistCount_Home;
        }


        /// <summary>
        /// The paging buttons act on home history when home is showing and otherwise on the
        /// GroupDetail in frame 2, each with its own global start row.
        /// </summary>
        private void firstBtn_Click(object sender, RoutedEventArgs e)
        {
            if (表示中Page == 表示するPage.Home)
            {
                UtilInfo.GlobalStartRow_Home = 1;
                LoadHist();
            }
            else
            {
                var cls = contentFrame2.Content as GroupDetail;
                UtilInfo.GlobalStartRow_Family = 1;
                cls.LoadHist();
            }
        }

        private void previousBtn_Click(object sender, RoutedEventArgs e)
        {
            if (表示中Page == 表示するPage.Home)
            {
                UtilInfo.GlobalStartRow_Home = previousHist(UtilInfo.GlobalStartRow_Home);
                LoadHist();
            }
            else
            {
                var cls = contentFrame2.Content as GroupDetail;
                UtilInfo.GlobalStartRow_Family = previousHist(UtilInfo.GlobalStartRow_Family);
                cls.LoadHist();
            }
        }

        /// <summary>
        /// 操作する仕様にしているので、DBが変化しても気にしない。
        /// </summary>
        public static int previousHist(int gStartRow)
        {
            // Moves the 1-based start row back one page and clamps at 1. With 20 rows per page,
            // start 41 becomes 21, and start 11 becomes -9 and is clamped to 1.
            var result = gStartRow - UtilInfo.GlobalFetchRows;
 
            if (result < 1)
            {
                return 1;
            }
            else
            {
                return result;
            }
        }

        private void nextBtn_Click(object sender, RoutedEventArgs e)
        {
            if (表示中Page == 表示するPage.Home)
            {
                UtilInfo.GlobalStartRow_Home = nextHist(履歴HistCount_Home, UtilInfo.GlobalStartRow_Home);
                LoadHist();
            }
            else
            {
                var cls = contentFrame2.Content as GroupDetail;
                UtilInfo.GlobalStartRow_Family = nextHist(cls.履歴HistCount_Family, UtilInfo.GlobalStartRow_Family);
                cls.LoadHist();
            }
        }

        /// <summary>
        /// Returns the next page's 1-based start row, or the last page's start if that would pass
        /// the end. With 20 per page: count 45, start 21 gives 41. Count 95, start 81 gives 101,
        /// which is past the end, so the result is 95 - 15 + 1 = 81. Zero rows gives 1.
        /// </summary>
        public static int nextHist(int countHist, int gStartRow)
        {
            if (countHist == 0)
            {
                return 1;
            }

            var result = gStartRow + UtilInfo.GlobalFetchRows;

            if (result <= countHist)
            {
                return result;
            }
            else
            {
                // The remainder tells how many rows are on the last page. When it is 0, the last
                // page is full and starts GlobalFetchRows - 1 rows before the end. For example,
                // count 100 with 20 per page gives 81.
                var modCount = countHist % UtilInfo.GlobalFetchRows;

                if (modCount == 0)
                {
                    return countHist - UtilInfo.GlobalFetchRows + 1;
                }
                else
                {
                    return countHist - modCount + 1;
                }
            }

        }

        private void lastBtn_Click(object sender, RoutedEventArgs e)
        {
            if (表示中Page == 表示するPage.Home)
            {
                UtilInfo.GlobalStartRow_Home = lastHist(履歴HistCount_Home);
                LoadHist();
            }
            else
            {
                var cls = contentFrame2.Content as GroupDetail;
                UtilInfo.GlobalStartRow_Family = lastHist(cls.履歴HistCount_Family);
                cls.LoadHist();
            }
        }

        /// <summary>
        /// Start row of the final page: count 95 with 20 per page gives 81, count 100 gives 81,
        /// count 20 gives 1, and zero rows gives 1. GlobalFetchRows must be nonzero or the modulo
        /// throws.
        /// </summary>
        public static int lastHist(int countHist)
        {
            if (countHist == 0)
            {
                return 1;
            }
            
            var modCount = countHist % UtilInfo.GlobalFetchRows;

            if (modCount == 0)
            {
                return countHist - UtilInfo.GlobalFetchRows + 1;
            }
            else
            {
                return countHist - modCount + 1;
            }

        }

        private void 履歴表示設定Btn_Click(object sender, RoutedEventArgs e)
        {
            履歴表示設定();
        }

        /// <summary>
        /// After the history display options dialog returns true, paging restarts at row 1. History
        /// is reloaded for home, or for the group detail page if frame 2 holds one.
        /// </summary>
        private void 履歴表示設定()
        {
            var selectShowHist = new SelectShowHist();
            selectShowHist.Owner = this;

            if (selectShowHist.ShowDialog().GetValueOrDefault())
            {
                if (表示中Page == 表示するPage.Home)
                {
                    UtilInfo.GlobalStartRow_Home = 1;
                    LoadHist();
                }
                else
                {
                    UtilInfo.GlobalStartRow_Family = 1;
                    var gjl = contentFrame2.Content as GroupDetail;
                    if (gjl != null)
                    {
                        gjl.LoadHist();

                    }
                }
            }
        }

        /// <summary>
        /// Switches the paging labels between the home and group sets. Hidden rather than Collapsed
        /// keeps each label's layout space, so the toolbar does not shift.
        /// </summary>
        private void Homeの履歴数字を表示()
        {
            現在ページ番号_home_label.Visibility = Visibility.Visible;
            現在ページ番号_family_label.Visibility = Visibility.Hidden;

            最終ページ番号_home_label.Visibility = Visibility.Visible;
            最終ページ番号_family_label.Visibility = Visibility.Hidden;

            表示履歴数_home_label.Visibility = Visibility.Visible;
            表示履歴数_family_label.Visibility = Visibility.Hidden;
        }
        private void Groupの履歴数字を表示()
        {
            現在ページ番号_home_label.Visibility = Visibility.Hidden;
            現在ページ番号_family_label.Visibility = Visibility.Visible;

            最終ページ番号_home_label.Visibility = Visibility.Hidden;
            最終ページ番号_family_label.Visibility = Visibility.Visible;

            表示履歴数_home_label.Visibility = Visibility.Hidden;
            表示履歴数_family_label.Visibility = Visibility.Visible;
        }


        /// <summary>
        /// Shows one group by ID through the GroupList in frame 1 and returns the GroupDetail from
        /// frame 2 through the ref parameter. That result is null if frame 2 holds a different
        /// page.
        /// </summary>
        public void FamilyDetailを1つ表示(int 移動先のGroupID, ref System.Windows.Controls.Page pageCls)
        {
            var gjl = contentFrame1.Content as GroupList;
            if (gjl == null)
            {
                Utils.DoEvents();
                gjl = contentFrame1.Content as GroupList;
            }
                

            gjl.ShowOneGrpRecord(移動先のGroupID);

            pageCls = contentFrame2.Content as GroupDetail;

        }

        /// <summary>
        /// 呼び出されたページに、検索ボックスに貼ってあるテキストを渡す
        /// </summary>
        public void SetSearchBoxCommon(string searchText)
        {
            // Writes the text into every loaded page that has a search box. A page type that is
            // not in its frame is skipped because its cast yields null.
            if (SettingInfo.GetInstance.IsSearchBoxCommon == false)
            {
                return;
            }

            var cls = contentFrame3.Content as Home;
            if (cls != null)
            {
                cls.SearchBox.Text = searchText;
            }

            var cls1 = contentFrame1.Content as GroupList;
            if (cls1 != null)
            {
                cls1.SearchBox.Text = searchText;
            }

            var cls2 = contentFrame3.Content as PersonList;
            if (cls2 != null)
            {
                cls2.SearchBox.Text = searchText;
            }
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // e.Source is the menu item that raised the routed click, so one handler serves
            // several items and chooses the action by the item's Name.
            var name = (e.Source as MenuItem).Name;

            switch (name)
            {
                case "各種設定MenuItem":
                    {
                        ShowSettingWindow();
                        break;
                    }
                case "用語設定MenuItem":
                    {
                        ShowTermWindow();
                        break;
                    }
                case "分類設定MenuItem":
                    {
                        ShowCategoryWindow();
                        break;
                    }
                case "リスト表示設定MenuItem":
                    {
                        // Home has no grid of its own, so it falls back to the group list grid
                        // settings, and group detail edits the person grid inside the detail page.
                        DisplayDataGridTypes gridTypes = DisplayDataGridTypes.GroupList;
                        switch (表示中Page)
                        {
                            case 表示するPage.Home:
                                gridTypes = DisplayDataGridTypes.GroupList;
                                break;
                            case 表示するPage.GroupList:
                                gridTypes = DisplayDataGridTypes.GroupList;
                                break;
                            case 表示するPage.GroupDetail:
                                gridTypes = DisplayDataGridTypes.PersonListInGroupDetail;
                                break;
                            case 表示するPage.PersonList:
                                gridTypes = DisplayDataGridTypes.PersonList;
                                break;
                            case 表示するPage.InfoA:
                                gridTypes = DisplayDataGridTypes.InfoAList;
                                break;
                            case 表示するPage.InfoB:
                                gridTypes = DisplayDataGridTypes.InfoBList;
                                break;
                        }
                        try
                        {
                            DisplayTermMain displayTermMain = new DisplayTermMain(gridTypes);
                            // A failed load of the display settings is turned into an exception so
                            // the catch below shows the error instead of opening the editor.
                            if (DisplaySetting.Instance.IsLoadSuccess == false)
                            {
                                throw new Exception();
                            }
                            DisplayTermView displayTermView = new DisplayTermView(new DisplayTermViewModel(displayTermMain));
                            displayTermView.Show();
                        }
                        catch (Exception ex)
                        {
                            MessageEx.ShowDialog("エラーが発生しました。", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                        }

                        break;
                    }
                case "CTI設定MenuItem":
                    {
                        if (StaticCTIHelper == null)
                        {
                            return;
                        }
                        StaticCTIHelper.ShowMainWindow();
                        CTIMenuItem変更();
                        break;
                    }
                case "CTI開始停止MenuItem":
                    {
                        if (StaticCTIHelper == null)
                        {
                            return;
                        }

                        // CTI counts as running if any one of the five connection or listener
                        // flags is set. In that case it is stopped, otherwise it is started, and
                        // then the menu header is updated to match.
                        if (CTIMain.IsCTIConnected == true || CTIMain.IsCTIClientOn == true || CTIMain.IsCTIServerOn == true || CTIMain.IsListenNotifyListenOn == true || CTIMain.IsListenNotifyNotifyOn == true)
                        {
                            StaticCTIHelper.CloseCTI();
                        }
                        else
                        {
                            StaticCTIHelper.Start(true);
                        }
                        CTIMenuItem変更();
                        break;
                    }
                case "サーバー設定MenuItem":
                    {
                        // Only administrators may change the server. After a successful change the
                        // categories are reloaded, the group list is shown if frame 1 is not
                        // holding one, and the import, search and text-parse tool windows are
                        // closed and cleared.
                        if (LoginUser.Type == AccountType.管理者)
                        {
                            var psServerSetting = new PsServerSetting();
                            psServerSetting.Owner = this;
                            var result = psServerSetting.ShowDialog();

                            if (result == true)
                            {
                                ReloadCategoryTermSetting();
                                if (!(contentFrame1.Content is GroupList))
                                {
                                    Show団体リストPage();
                                }
                                if (AllocationMainCurrent != null)
                                {
                                    AllocationMainCurrent.CloseWindow();
                                }
                                // Clearing the statics lets the next Set...Current call create
                                // controllers bound to the new server instead of reusing ones
                                // opened against the old connection.
                                AllocationMainCurrent = null;
                                if (CoditionMainCurrent != null)
                                {
                                    CoditionMainCurrent.CloseWindow();
                                }
                                CoditionMainCurrent = null;
                                if (TextParseMainCurrent != null)
                                {
                                    TextParseMainCurrent.CloseWindow();
                                }
                                TextParseMainCurrent = null;
                                ChangeMenuItemEnable();
                                CommonInitilizeOnWindowLoadAndServerSetting();

                                // Reloads frame 2's page so the detail view re-reads its data
                                // after the server change.
                                contentFrame2.NavigationService.Refresh();
                            }
                        }
                        break;
                    }
            }
        }

        private void CommonInitilizeOnWindowLoadAndServerSetting()
        {
            // The window title combines a fixed prefix with the PS_Title setting; it is refreshed
            // at startup and after a server change.
            this.Title = "顧客マネジメントソフト tormera - " + Prisarix.Properties.Settings.Default.PS_Title;
        }

        private void ChangeMenuItemEnable()
        {
            // Backup and restore are only offered for PostgreSQL major versions up to 10, the same
            // limit used for automatic backups.
            bool enable = (PostgresqlMajorVersion <= 10);
            バックアップMenuItem.IsEnabled = enable;
            復元MenuItem.IsEnabled = enable;
        }

        /// <summary>
        /// Reloads categories, terms and settings with the wait cursor shown. It then updates the
        /// info buttons, returns to home and reloads the group record; the finally block restores
        /// the cursor even when loading fails.
        /// </summary>
        private void ReloadCategoryTermSetting()
        {
            Mouse.OverrideCursor = Cursors.Wait;

            try
            {

                InitializeMain initializeMain = new InitializeMain();
                initializeMain.Load_Category_Term_Setting();

                btnInfoA.Visibility = SettingInfo.GetInstance.情報A名称Visibility;
                btnInfoB.Visibility = SettingInfo.GetInstance.情報B名称Visibility;

                ShowHomePage();

                ReloadGroupRecord();

            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("カテゴリー・用語・設定の読み込みでエラーが発生しました。", ex.Message, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Enables the CTI menu items only when CTI is turned on and this process owns the named
        /// semaphore. When enabled, the start or stop label follows the same five running flags
        /// used by the toggle.
        /// </summary>
        private void CTIMenuItem変更()
        {
            if (SettingInfo.GetInstance.IsAvailableCTI == false || IsNewSemaphoreCTI == false)
            {
                CTI設定MenuItem.IsEnabled = false;
                CTI開始停止MenuItem.IsEnabled = false;
            }
            else
            {
                CTI設定MenuItem.IsEnabled = true;
                CTI開始停止MenuItem.IsEnabled = true;

                if (CTIMain.IsCTIConnected == true || CTIMain.IsCTIClientOn == true || CTIMain.IsCTIServerOn == true || CTIMain.IsListenNotifyListenOn == true || CTIMain.IsListenNotifyNotifyOn == true)
                {
                    CTI開始停止MenuItem.Header = "CTIを停止する(_S)";
                }
                else
                {
                    CTI開始停止MenuItem.Header = "CTIを開始する(_S)";
                }
            }
        }

        /// <summary>
        /// Switches to the detail page first so frame 2 holds a GroupDetail before the add and
        /// duplicate calls cast it.
        /// </summary>
        private void AddGrpMenuItem_Click(object sender, RoutedEventArgs e)
        {
            Show団体詳細Page();
            (contentFrame2.Content as GroupDetail).PreAddGroup();
        }

        private void DuplicateGrpMenuItem_Click(object sender, RoutedEventArgs e)
        {
            Show団体詳細Page();
            (contentFrame2.Content as GroupDetail).DuplicateGroup();
        }

        private void 表示MenuItem_Click(object sender, RoutedEventArgs e)
        {
            var name = (e.Source as MenuItem).Name;

            switch (name)
            {
                case "ホームMenuItem":
                    {
                        ShowHomePage();
                        break;
                    }
                case "団体リストMenuItem":
                    {
                        Show団体リストPage();
                        break;
                    }
                case "団体詳細MenuItem":
                    {
                        Show団体詳細Page();
                        break;
                    }
                case "個人リストMenuItem":
                    {
                        Show個人リストPage();
                        break;
                    }
                case "情報AリストMenuItem":
                    {
                        Show情報AリストPage();
                        break;
                    }
                case "情報BリストMenuItem":
                    {
                        Show情報BリストPage();
                        break;
                    }
            }
        }

        /// <summary>
        /// For grid printing, the clicked item's Tag string is passed as the print mode. Home
        /// prints its history, and group detail prints the detail history.
        /// </summary>
        private void 印刷MenuItem_Click(object sender, RoutedEventArgs e)
        {
            if(表示中Page == 表示するPage.Home)
            {
                (contentFrame3.Content as Home).PrintHomeHist();
            }
            else if (表示中Page == 表示するPage.GroupList)
            {
                (contentFrame1.Content as GroupList).PrintDataGrid((sender as MenuItem).Tag.ToString());
            }
            else if (表示中Page == 表示するPage.GroupDetail)
            {
                (contentFrame2.Content as GroupDetail).PrintGroupDetailHist();
            }
            else if (表示中Page == 表示するPage.PersonList)
            {
                (contentFrame3.Content as PersonList).PrintDataGrid((sender as MenuItem).Tag.ToString());
            }
            else if(表示中Page == 表示するPage.InfoA)
            {
                (contentFrame3.Content as InfoAList).PrintDataGrid((sender as MenuItem).Tag.ToString());
            }
            else if (表示中Page == 表示するPage.InfoB)
            {
                (contentFrame3.Content as InfoBList).PrintDataGrid((sender as MenuItem).Tag.ToString());
            }
        }

        private void リスト表示MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Group detail is handled by this separate if. Because the page value cannot match
            // both this and the chain below, at most one call runs.
            if (表示中Page == 表示するPage.GroupDetail)
            {
                (contentFrame2.Content as GroupDetail).PreChangeDataGridView((sender as MenuItem).Tag.ToString());
            }

            if (表示中Page == 表示するPage.GroupList)
            {
                (contentFrame1.Content as GroupList).PreChangeDataGridView((sender as MenuItem).Tag.ToString());
            }
            else if (表示中Page == 表示するPage.PersonList)
            {
                (contentFrame3.Content as PersonList).PreChangeDataGridView((sender as MenuItem).Tag.ToString());
            }
            else if (表示中Page == 表示するPage.InfoA)
            {
                (contentFrame3.Content as InfoAList).PreChangeDataGridView((sender as MenuItem).Tag.ToString());
            }
            else if (表示中Page == 表示するPage.InfoB)
            {
                (contentFrame3.Content as InfoBList).PreChangeDataGridView((sender as MenuItem).Tag.ToString());
            }
        }

        private void Help_Executed(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://support.example/customer/help/") { UseShellExecute = true });
        }

        private void Close_Executed(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs a manual backup and then clears the status text shown from BackupStatus.
        /// </summary>
        private void BackupMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var backupManager = new BackupManager();
            backupManager.PreBackup();

            BackupStatus.Value = "";

        }

        private void RestoreMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The restorer receives the connection and credential settings, with the tool path
            // built from the install folder plus the bundled PostgreSQL bin folder. After a
            // successful restore, categories and settings are reloaded from the restored database.
            var restore = new Prisarix.Setting.PsBackupRestore();

            restore.strDatabaseName = Prisarix.Properties.Settings.Default.PS_Database;
            restore.strPort = Prisarix.Properties.Settings.Default.PS_Port.ToString();
            restore.strServer = Prisarix.Properties.Settings.Default.PS_Host;
            restore.postgresPassword = Prisarix.Properties.Settings.Default.PS_postgresPassword;
            restore.append = Prisarix.Properties.Settings.Default.PS_AppendConnectionString;
            restore.dumpPath = Prisarix.Properties.Settings.Default.PS_FolderPath + @"\App\PgSQL\bin\";
            restore.password = Prisarix.Properties.Settings.Default.PS_Password;
            restore.username = Prisarix.Properties.Settings.Default.PS_Username;

            var result = restore.PreRestoreDatabase("");

            if (result == false)
            {
                return;
            }

            ReloadCategoryTermSetting();
        }

        private void ライセンスMenuItem_Click(object sender, RoutedEventArgs e)
        {
            ShowLicenseWindow();
        }

        private void ShowLicenseWindow()
        {
            var dvw = new LicenseWindow();
            dvw.Owner = this;
            dvw.ShowDialog();
        }

        private void サポートMenuItem_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://support.example/customer/help/about_support/") { UseShellExecute = true });

        }
        
        private void AboutMenuItem_Click(object sender, RoutedEventArgs e)
        {
            AboutWindow dvw = new AboutWindow();
            dvw.Owner = this;
            dvw.ShowDialog();
        }

        private void 固定客MenuItem_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://support.example/customer/method/") { UseShellExecute = true });
        }

        private void 要望MenuItem_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://support.example/customer/contact/") { UseShellExecute = true });

        }

        private void 書類MenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same server probe as the output button, so every output path below starts only
                // after the database answers.
                var cnt = context.Accounts.Count();
            }
            catch (Exception ex)
            {
                MessageBoxEx messageBoxEx = new MessageBoxEx("エラーが発生しました。サーバーに接続されていない可能性があります。", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                messageBoxEx.ShowDialog();
                return;
            }

            var senderMenu = e.Source as MenuItem;

            // The custom field export window opens for any page, before the page-specific switch,
            // which has no case for this name.
            if (senderMenu.Name == "項目指定出力")
            {
                SetDesignedExportMainCurrent();
                DesignedExportMainCurrent.ShowWindow();
            }



            if (表示中Page == 表示するPage.GroupList || 表示中Page == 表示するPage.GroupDetail)
            {
                switch (senderMenu.Name)
                {
                    case "団体データ出力List":
                        {
                            // List outputs clear focus and run the pre-move registration check
                            // first, so pending edits in the grid are settled before the data is
                            // read.
                            var cls = contentFrame1.Content as GroupList;
                            cls.ClearFocus();

                            cls.移動前登録確認();
                            cls.書類出力();
                            break;
                        }
                    case "PDFデータ出力List":
                        {
                            var cls = contentFrame1.Content as GroupList;
                            cls.ClearFocus();

                            cls.移動前登録確認();
                            cls.PDF出力();
                            break;
                        }
                    case "筆まめ連携List":
                        {
                            var cls = contentFrame1.Content as GroupList;
                            cls.ClearFocus();

                            cls.移動前登録確認();
                            cls.筆まめ用出力();
                            break;
                        }
                    // The single-record outputs come from the GroupDetail in frame 2, while list
                    // outputs use the GroupList in frame 1.
                    case "団体データ出力1件":
                        {
                            (contentFrame2.Content as GroupDetail).団体データ出力();
                            break;
                        }
                    case "個人データ出力1件":
                        {
                            (contentFrame2.Content as GroupDetail).個人データ出力();
                            break;
                        }
                    case "InfoAデータ出力1件":
                        {
                            (contentFrame2.Content as GroupDetail).InfoAデータ出力();
                            break;
                        }
                    case "InfoBデータ出力1件":
                        {
                            (contentFrame2.Content as GroupDetail).InfoBデータ出力();
                            break;
                        }
                    case "PDFデータ出力1件":
                        {
                            (contentFrame2.Content as GroupDetail).PDF出力();
                            break;
                        }
                    case "筆まめ連携1件":
                        {
                            (contentFrame2.Content as GroupDetail).筆まめ用出力();
                            break;
                        }
                    case "Excel出力List":
                        {

                            var cls = contentFrame1.Content as GroupList;
                            cls.ClearFocus();

                            cls.移動前登録確認();

                            // The Excel export is told which list it came from and is handed that
                            // page's data grid directly.
                            ExportFile exportFile = new ExportFile()
                            {
                                開いた時の書類出力元 = 書類出力元.GroupList,
                            };

                            exportFile.PreExportExcel(cls.groupListDataGrid);

                            break;
                        }
                }
            }
            else if (表示中Page == 表示するPage.PersonList)
            {
                switch (senderMenu.Name)
                {
                    case "個人データ出力List":
                        {
                            (contentFrame3.Content as PersonList).書類出力();
                            break;
                        }
                    case "Excel出力List":
                        {
                            var cls = contentFrame3.Content as PersonList;



                            ExportFile exportFile = new ExportFile()
                            {
                                開いた時の書類出力元 = 書類出力元.PersonList,
                            };

                            exportFile.PreExportExcel(cls.personDataGrid);


                            break;
                        }
                }
            }
            else if (表示中Page == 表示するPage.InfoA)
            {
                switch (senderMenu.Name)
                {
                    case "InfoAデータ出力List":
                        {
                            (contentFrame3.Content as InfoAList).書類出力();
                            break;
                        }
                    case "Excel出力List":
                        {
                            var cls = contentFrame3.Content as InfoAList;


                            ExportFile exportFile = new ExportFile()
                            {
                                開いた時の書類出力元 = 書類出力元.InfoAList,
                            };

                            exportFile.PreExportExcel(cls.infoADataGrid);



                            break;
                        }
                }
            }
            else if (表示中Page == 表示するPage.InfoB)
            {
                switch (senderMenu.Name)
                {
                    case "InfoBデータ出力List":
                        {
                            (contentFrame3.Content as InfoBList).書類出力();
                            break;
                        }
                    case "Excel出力List":
                        {
                            var cls = contentFrame3.Content as InfoBList;

                            ExportFile exportFile = new ExportFile()
                            {
                                開いた時の書類出力元 = 書類出力元.InfoBList,
                            };

                            exportFile.PreExportExcel(cls.infoBDataGrid);


                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Email delivery is only wired for group and person pages, which matches IsSendEmail being
        /// true only there.
        /// </summary>
        private void email配信MenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (表示中Page == 表示するPage.GroupList || 表示中Page == 表示するPage.GroupDetail)
            {
                (contentFrame1.Content as GroupList).Email配信();
            }
            else if (表示中Page == 表示するPage.PersonList)
            {
                (contentFrame3.Content as PersonList).SendPersonEmails();
            }
        }

        private void 履歴表示選択Btn_Click(object sender, RoutedEventArgs e)
        {
            履歴表示設定();
        }

        /// <summary>
        /// The allocation import uses the shared lazily created controller, while the second import
        /// item opens a new modal ImportWindow each time.
        /// </summary>
        private void インポートMenuItem_Click(object sender, RoutedEventArgs e)
        {
            SetAllocationMainCurrent();
            AllocationMainCurrent.ShowWindow();
        }
        private void インポートMenuItem2_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new Import.ImportWindow();
            dlg.ShowDialog();
        }

        /// <summary>
        /// Read-only accounts are stopped here as well as through the menu state. On info pages the
        /// records are moved and any error is shown as a message.
        /// </summary>
        private void MoveRecordsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (LoginUser.Type == AccountType.閲覧)
            {
                return;
            }

            try
            {
                switch (表示中Page)
                {
                    case 表示するPage.InfoA:
                        {
                            (contentFrame3.Content as InfoAList).MoveRecords();
                            break;
                        }
                    case 表示するPage.InfoB:
                        {
                            (contentFrame3.Content as InfoBList).MoveRecords();
                            break;
                        }
                }

            }

            catch (Exception ex)
            {
                Setting.MessageEx.ShowDialog("エラーが発生しました。", ex.Message, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

        }
        private void OpenAddinButton_Click(object sender, RoutedEventArgs e)
        {          
            SetAddinMainCurrent();
            AddinMainCurrent.ShowWindow(); 
        }

        /// <summary>
        /// These handlers only act on the pages where the matching menu item is enabled, and
        /// otherwise do nothing.
        /// </summary>
        private void CheckShowPersonList_Click(object sender, RoutedEventArgs e)
        {
            if (表示中Page == 表示するPage.GroupList || 表示中Page == 表示するPage.GroupDetail)
            {
                (contentFrame1.Content as GroupList).ShowPersonList();
            }
        }

        private void CheckShowInfoAList_Click(object sender, RoutedEventArgs e)
        {
            if (表示中Page == 表示するPage.GroupList || 表示中Page == 表示するPage.GroupDetail)
            {
                (contentFrame1.Content as GroupList).ShowInfoAList();
            }
        }

        private void CheckShowInfoBList_Click(object sender, RoutedEventArgs e)
        {
            if (表示中Page == 表示するPage.GroupList || 表示中Page == 表示するPage.GroupDetail)
            {
                (contentFrame1.Content as GroupList).ShowInfoBList();
            }
        }

        private void CheckShowGrpList_Click(object sender, RoutedEventArgs e)
        {
            if (表示中Page == 表示するPage.PersonList)
            {
                (contentFrame3.Content as PersonList).ShowGrpList();
            }
            else if (表示中Page == 表示するPage.InfoA)
            {
                (contentFrame3.Content as InfoAList).ShowGrpList();
            }
            else if (表示中Page == 表示するPage.InfoB)
            {
                (contentFrame3.Content as InfoBList).ShowGrpList();
            }
        }

        /// <summary>
        /// The check-menu commands are routed by item name to the current page. Group pages remove
        /// records through RemoveSelectedRecords and other lists through 選択レコード削除; info pages have
        /// no overlap check.
        /// </summary>
        private void CheckMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var menu = e.Source as MenuItem;

            if (表示中Page == 表示するPage.GroupList || 表示中Page == 表示するPage.GroupDetail)
            {
                var cls = contentFrame1.Content as GroupList;

                switch (menu.Name)
                {
                    case "CheckSetAll_MenuItem":
                        {
                            cls.CheckSetAll();
                            break;
                        }
                    case "CheckClear_MenuItem":
                        {
                            cls.ClearCheck();
                            break;
                        }
                    case "CheckShowCheckedItems_MenuItem":
                        {
                            cls.ShowCheckedItems();
                            break;
                        }
                    case "CheckRemove_MenuItem":
                        {
                            cls.RemoveSelectedRecords();
                            break;
                        }
                    case "CheckOverlappingMenuItem":
                        {
                            cls.CheckOverlapping();
                            break;
                        }
                }
            }
            else if (表示中Page == 表示するPage.PersonList)
            {
                var cls = contentFrame3.Content as PersonList;

                switch (menu.Name)
                {
                    case "CheckSetAll_MenuItem":
                        {
                            cls.CheckSetAll();
                            break;
                        }
                    case "CheckClear_MenuItem":
                        {
                            cls.ClearCheck();
                            break;
                        }
                    case "CheckShowCheckedItems_MenuItem":
                        {
                            cls.ShowCheckedItems();
                            break;
                        }
                    case "CheckRemove_MenuItem":
                        {
                            cls.選択レコード削除();
                            break;
                        }
                    case "CheckOverlappingMenuItem":
                        {
                            cls.CheckOverlapping();
                            break;
                        }
                }
            }
            else if (表示中Page == 表示するPage.InfoA)
            {
                var cls = contentFrame3.Content as InfoAList;

                switch (menu.Name)
                {
                    case "CheckSetAll_MenuItem":
                        {
                            cls.CheckSetAll();
                            break;
                        }
                    case "CheckClear_MenuItem":
                        {
                            cls.ClearCheck();
                            break;
                        }
                    case "CheckShowCheckedItems_MenuItem":
                        {
                            cls.ShowCheckedItems();
                            break;
                        }
                    case "CheckRemove_MenuItem":
                        {
                            cls.選択レコード削除();
                            break;
                        }
                }
            }
            else if (表示中Page == 表示するPage.InfoB)
            {
                var cls = contentFrame3.Content as InfoBList;

                switch (menu.Name)
                {
                    case "CheckSetAll_MenuItem":
                        {
                            cls.CheckSetAll();
                            break;
                        }
                    case "CheckClear_MenuItem":
                        {
                            cls.ClearCheck();
                            break;
                        }
                    case "CheckShowCheckedItems_MenuItem":
                        {
                            cls.ShowCheckedItems();
                            break;
                        }
                    case "CheckRemove_MenuItem":
                        {
                            cls.選択レコード削除();
                            break;
                        }
                }
            }
        }

        private void ExportFilesForPrisarixProMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ExportFile exportFile = new ExportFile();
                exportFile.ExportFilesForPrisarixPro();
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("エラーが発生しました。",
                    ex.Message, MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return;
            }

        }

        /// <summary>
        /// Re-locking commits the family context's pending changes. Unlocking does not save.
        /// </summary>
        private void ToggleLock_Click(object sender, RoutedEventArgs e)
        {
            ToggleLock();

            if (Locking.IsLock == true && contextFamily.ChangeTracker.HasChanges())
            {
                contextFamily.SaveChanges();
            }
        }

        /// <summary>
        /// Sets the flag to the opposite of the target and lets ToggleLock flip it. For a read-only
        /// user, false flips to true, which is locked. For other users, true flips to false, which
        /// is unlocked. Either way the lock resources and button style are rebuilt.
        /// </summary>
        private static void LockOnAccountType()
        {
            if (LoginUser.Type == AccountType.閲覧)
            {
                Locking.IsLock = false;
                ToggleLock();
            }
            else
            {
                Locking.IsLock = true;
                ToggleLock();
            }
        }

        /// <summary>
        /// Administrator-only settings dialog. Afterwards the window's visibilities and the group
        /// detail page, if loaded, re-apply the new settings and tab titles.
        /// </summary>
        private void ShowSettingWindow()
        {
            if (LoginUser.Type != AccountType.管理者)
            {
                return;
            }

            var dvw = new Prisarix.Setting.SettingView();
            dvw.Owner = this;
            dvw.ShowDialog();
            ReflectSetting();

            var gd = contentFrame2.Content as GroupDetail;
            if (gd != null)
            {
                gd.ReflectSetting();
                gd.ResetTabItemTitle();
            }

        }

        /// <summary>
        /// Pushes settings into the bound visibilities for the CTI open button and the add-in
        /// navigation, then re-applies the term view rule.
        /// </summary>
        private void ReflectSetting()
        {
            CTIOpenPrisarixVisibility.Value = SettingInfo.GetInstance.IsAvailableCTIOpenPrisarix ? Visibility.Visible : Visibility.Collapsed;

            AddinNavigationVisibility.Value = SettingInfo.GetInstance.IsAvailableAddin ? Visibility.Visible : Visibility.Collapsed;

            SetIsEnableDisplayTermView();
        }

        /// <summary>
        /// Administrator-only. The page is recorded before the term window opens, so after it
        /// closes the grid columns for that page are regenerated with the new terms. Errors from
        /// the window are dropped.
        /// </summary>
        private void ShowTermWindow()
        {
            if (LoginUser.Type != AccountType.管理者)
            {
                return;
            }

            var beforePage = 表示中Page;


            var termMain = new TermMain()
            {
                Owner = this
            };

            try
            {
                termMain.ShowView();
            }
            catch (Exception)
            {
            }

            ReloadDataGrid(beforePage);

            var whenOkGroupList = this.contentFrame1.Content as GroupList;
            if (whenOkGroupList == null)
            {
                return;
            }
            whenOkGroupList.ShowGroupDetail_onFirstRow_or_onSelectedRow();

        }

        /// <summary>
        /// Rebuilds grid columns for the given page type. For group pages it also redraws the
        /// detail grid, and it stops early when the expected page is not in its frame.
        /// </summary>
        public void ReloadDataGrid(表示するPage TgtShowPage)
        {
            if (TgtShowPage == 表示するPage.GroupDetail || TgtShowPage == 表示するPage.GroupList)
            {
                var groupList = contentFrame1.Content as GroupList;

                if (groupList == null)
                {
                    return;
                }

                groupList.ReGenerateGridColumn();

                var gd = contentFrame2.Content as GroupDetail;
                if (gd == null)
                {
                    return;
                }

                gd.ShowDataGrid();
            }
            else if (TgtShowPage == 表示するPage.PersonList)
            {
                var personList = contentFrame3.Content as PersonList;
                if (personList == null)
                {
                    return;
                }

                personList.ReGenerateGridColumn();
            }
            else if (TgtShowPage == 表示するPage.InfoA)
            {
                var infoAList = contentFrame3.Content as InfoAList;
                if (infoAList == null)
                {
                    return;
                }

                infoAList.ReGenerateGridColumn();
            }
            else if (TgtShowPage == 表示するPage.InfoB)
            {
                var infoBList = contentFrame3.Content as InfoBList;
                if (infoBList == null)
                {
                    return;
                }

                infoBList?.ReGenerateGridColumn();
            }

        }


        /// <summary>
        /// Administrator-only category editor. After it closes, the detail is refreshed from the
        /// group list's selected or first row so new category names show.
        /// </summary>
        private void ShowCategoryWindow()
        {
            if (LoginUser.Type != AccountType.管理者)
            {
                return;
            }

            var categoryView = new Prisarix.Category.CategoryView();
         
            categoryView.Owner = this;

            try
            {
                categoryView.ShowDialog();
            }
            catch (Exception)
            {
            }

            var whenOkGroupList = this.contentFrame1.Content as GroupList;
            if (whenOkGroupList == null)
            {
                return;
            }
            whenOkGroupList.ShowGroupDetail_onFirstRow_or_onSelectedRow();
        }


        #region ウィンドウズのサイズを変える時だけ軽くする処理
        //コントロールを包括するGridRootで行う。これを発動対象としてすべてのコントロールのサイズを取得する

        //以下でサイズ調整をする
        [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Unicode)]
        public static extern bool PostMessage
            (IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Standard Win32 message identifiers for size change, and for the start and end of an
        /// interactive size or move.
        /// </summary>
        private const int WM_SIZE = 0x0005;
        private const int WM_ENTERSIZEMOVE = 0x0231;
        private const int WM_EXITSIZEMOVE = 0x0232;

        private bool IsSizing = false;
        /// <summary>
        /// Parameters of the most recent WM_SIZE, kept so that the end of a drag can re-post them
        /// as one final size message.
        /// </summary>
        private IntPtr lastLParam;
        private IntPtr lastWParam;

        /// <summary>
        /// Freezes the root grid at its current size while the user drags, so its children are not
        /// laid out again on every size step. It then releases the grid and posts one size message
        /// at the end. Returning zero without setting handled lets normal processing continue.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case WM_ENTERSIZEMOVE: // 拡大縮小窓移動が開始された
                    // Fixed width and height with top-left alignment keep the grid's layout
                    // constant while the window frame changes.
                    GridRoot.HorizontalAlignment = HorizontalAlignment.Left;
                    GridRoot.VerticalAlignment = VerticalAlignment.Top;
                    GridRoot.Width = GridRoot.ActualWidth;
                    GridRoot.Height = GridRoot.ActualHeight;
                    IsSizing = true;
                    break;

                case WM_EXITSIZEMOVE: // 拡大縮小窓移動が終了された
                    GridRoot.HorizontalAlignment = HorizontalAlignment.Stretch;
                    GridRoot.VerticalAlignment = VerticalAlignment.Stretch;
                    // The posted WM_SIZE comes back through this hook and re-records the same
                    // parameters before the window handles it.
                    GridRoot.Width = double.NaN; // NaN適応で制約解除
                    GridRoot.Height = double.NaN;
                    IsSizing = false;
                    // ココがポイントで、WndProc内ではGrid.ActualHeightとGrid.ActualWidthの値が更新されないが、
                    // WndProcが終了した後ならば値が更新されている。
                    // だから、PostMessageでGridのサイズを指定したIDを送信し、WndProcの終了を待ってから他コントロールのサイズを変更している。
                    PostMessage(hwnd, WM_SIZE, lastWParam, lastLParam);
                    break;

                case WM_SIZE: // サイズを変更された
                    lastLParam = lParam;
                    lastWParam = wParam;

                    break;
            }

            return IntPtr.Zero;
        }

        #endregion

        /// <summary>
        /// Read-only accounts cannot create records. On a group page it asks for confirmation using
        /// the 団体名称 resource as the record name, adds the group in the detail page, and then
        /// unlocks for editing; on home it does nothing.
        /// </summary>
        private void Button新規_Click(object sender, RoutedEventArgs e)
        {
            if (LoginUser.Type == AccountType.閲覧)
            {
                return;
            }

            if (contentFrame2 == null || contentFrame2.Source == null)
            {
                return;
            }

            var page = contentFrame2.Source.OriginalString;

            if (page == "Views/GroupList.xaml" || page == "Views/GroupDetail.xaml")
            {
                var dmr =
                    new MessageBoxEx()
                    {
                        Message = (Application.Current.Resources["団体名称"]?.ToString() + "を新規に作成しますか？"),
                        Button = MessageBoxButton.OKCancel,
                        Image = MessageBoxImage.Question,
                        Owner = this,
                        WindowStartupLocation = WindowStartupLocation.CenterOwner
                    };
                dmr.ShowDialog();

                if (MessageBoxResult.Cancel == dmr.Result)
                {
                    return;
                }


                (contentFrame2.Content as GroupDetail).AddGroup("新規作成", false);

                LockChange.Setロック解除();
            }
            else if (page == "Views/Home.xaml")
            {
                //ホームのときはできません
            }
        }

        /// <summary>
        /// Deletes the current group only when frame 2 was navigated to the group detail view, and
        /// not for read-only accounts.
        /// </summary>
        private void Button削除_Click(object sender, RoutedEventArgs e)
        {
            if (LoginUser.Type == AccountType.閲覧)
            {
                return;
            }

            if (contentFrame2 == null || contentFrame2.Source == null)
            {
                return;
            }

            if (contentFrame2.Source.OriginalString != "Views/GroupDetail.xaml")
            {
                return;
            }

            (contentFrame2.Content as GroupDetail).RemoveGroupRecord();
        }

        /// <summary>
        /// Writes default category and info labels into application resources, where bound labels
        /// read them by key.
        /// </summary>
        public void LoadVocaburaly()
        {
            Application.Current.Resources["Category000Content"] = "寺院";
            Application.Current.Resources["Category010Content"] = "分類";
            Application.Current.Resources["Category020Content"] = "地区";
            Application.Current.Resources["Category030Content"] = "敬称";
            Application.Current.Resources["Category040Content"] = "墓地分類";
            
            Application.Current.Resources["Category200Content"] = "会費種類";
            Application.Current.Resources["Category210Content"] = "入金状況";
            Application.Current.Resources["Category220Content"] = "入金方法";
            Application.Current.Resources["Category230Content"] = "予備分類";

            Application.Current.Resources["Category300Content"] = "布施種類";

            Application.Current.Resources["情報Aテキスト1"] = "内容";

            Application.Current.Resources["該当年"] = "該当年度";

            Application.Current.Resources["infoA名称"] = "会費";
            Application.Current.Resources["infoB名称"] = "布施";

            Application.Current.Resources["infoAの履歴表示"] = "会費の履歴を表示";
            Application.Current.Resources["履歴表示除外"] = "履歴表示除外も表示";

            Application.Current.Resources["infoBの履歴表示"] = "御布施の履歴を表示";

        }


        /// <summary>
        /// Builds one sample notification and shows it in a NotifyWindow. The window runs on its
        /// own STA thread with its own dispatcher loop, so it works apart from the main UI thread.
        /// </summary>
        private void CTITest()
        {
            var myList = new List<NotifyData>()
            {
                new NotifyData
                {
                    No="1000",
                    個人分類="夫",
                    名前 = "テスト太郎ああああああああああああああああああああああああ",
                    団体分類="御門徒ああああああああああああああああああああああああ",
                    団体名="無しあああああああああああああああああああああいいいいいいいいいいいいいいいいいいいいいい",
                    家団体個人="個人あああああああああああああああああああああああ",
                    表示住所="○○県○○市×××\r\n○○○方",
                    発信者電話番号 = "012-3456-7890",

                }
            };

            string tmp1 = ("000-00-0000" ?? "");
            string tmp2 = ("" ?? "");
            // The first number is used unless it is empty, in which case the second is used.
            var 対象電話番号 = (string.IsNullOrEmpty(tmp1) ? tmp2 : tmp1);
            var colorx = (Color)ColorConverter.ConvertFromString("#FFFFFFE2");

            NotifyData nd = myList[0];

            //新規で開く
            var thread = new Thread(() =>
            {
                new NotifyWindow()
                {
                    NoftifyDataShow = nd,


                    発信者電話番号 = nd.発信者電話番号, 受信側電話番号 = 対象電話番号,

                    Color = colorx,
                    PopupShowTime = 10,
                    IsPlaySound = true,
                    NotifyItemList = null,

                }.Show();
                System.Windows.Threading.Dispatcher.Run();
            }
                    );
            // WPF windows need an STA thread. Marking the thread as background means it does not
            // keep the process alive after the main window closes.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();

        }

        /// <summary>
        /// Disposes the current context and opens a new one, so later queries do not return
        /// entities tracked by the old context.
        /// </summary>
        public void RenewContext()
        {
            context.Dispose();
            context = PrisarixEntities.Create();
        }

        private void BulkUpdateMenuItem_Click(object sender, RoutedEventArgs e)
        {
            ShowBulkUpdateView();
        }

        private void 個人姓更新MenuItem_Click(object sender, RoutedEventArgs e)
        {
            (contentFrame3.Content as PersonList).UpdatePersonName();
        }

        private void テキスト変換MenuItem_Click(object sender, RoutedEventArgs e)
        {
            SetTextParseMainCurrent();
            TextParseMainCurrent.ShowWindow();
        }

        private void CTIOpenPrisarixButton_Click(object sender, RoutedEventArgs e)
        {
            // The button only acts when the feature is turned on in settings. The clipboard text
            // is handed to the navigation helper.
            if(CTIOpenPrisarixVisibility.Value != Visibility.Visible)
            {
                return;
            }
            NaviHelper.CTIOpenPrisarix(Clipboard.GetText());
        }


        /// <param name="sender">ホーム履歴イメージコピー, 家団体詳細イメージコピー, 家団体画面イメージコピー</param>
        private void イメージコピーMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Image copy only applies to the home page and the group detail page.
                if (表示中Page != 表示するPage.Home && 表示中Page != 表示するPage.GroupDetail)
                {
                    //画面が違う場合は何もしない
                    return;
                }

                FrameworkElement tgtUI = null;

                switch ((e.Source as MenuItem).Name)
                {
                    case nameof(ホーム履歴イメージコピーMenuItem):
                        tgtUI = (contentFrame3.Content as Home).flowDoc;
                        break;
                    case nameof(家団体詳細イメージコピーMenuItem):
                        // The detail image is the first child of the detail page's gridGroup
                        // panel; the screen copy uses the whole GroupDetail page.
                        tgtUI = (UserControl)(contentFrame2.Content as GroupDetail).gridGroup.Children[0];
                        break;
                    case nameof(家団体画面イメージコピーMenuItem):
                        tgtUI = (contentFrame2.Content as GroupDetail);
                        break;
                    default:
                        break;
                }

                Utils2.CopyGridImage(tgtUI);//tgtUI = 対象の要素
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("イメージをコピーする際に、エラーが発生しました。", ex.Message, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
        }

    }
}
