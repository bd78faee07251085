/*
 * Runs the CTI program from static state. StartCTI works through a fixed order: it loads or
 * recreates the XML settings, then loads the area-code list, nuisance data and licence counter,
 * then starts the optional WCF, phone-line, TCP server or client, listen/notify and log-watch
 * services. Settings, connection flags and client lists live in static fields that the connect,
 * disconnect and TCP methods set and reset. Once a main window exists, UpdateMainManagerProperty
 * copies those fields into the window's model. Each incoming call passes through CheckCount, which
 * enforces the monthly unlicensed limit, and the notify helpers build NotifyData and expand
 * template placeholders. While IsOnlyLogging is true, user messages go to the log instead of
 * message boxes.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Xml.Serialization;
using System.Management;
using System.Text;
using System.Threading.Tasks;
using System.Configuration;
using System.Collections.Generic;
using Prisarix.Utility;

using Newtonsoft.Json;

using Unclassified.Net;
using Prisarix.CTI.ViewModels;
using Prisarix.CTI.Views;
using Prisarix.CTI.Models;
using MimeKit;
using MailKit.Net.Smtp;
using log4net;
using System.Reflection;
using System.ServiceModel;
using Prisarix.CTI.ListenNotify;
using Prisarix.CTI.License;
using System.IO;
using Prisarix.Validation;
using Prisarix.CTI.Log;

namespace Prisarix.CTI
{
    public static class CTIMain
    {
        //--------------保存変数------------------------------------
        public static Prisarix.CTI.Models.CTISettings Setting { get; set; } = new Prisarix.CTI.Models.CTISettings();//設定情報
        /// <summary>
        /// Holds only the clients whose StartCTIClient returned true in 全て接続; 全て切断 closes each one
        /// and then empties the list.
        /// </summary>
        private static List<CTIClient> CTIClients = new List<CTIClient>();                  //CTIクライアントクラス
        /// <summary>
        /// Same rule as CTIClients, but for AlohaClient: the list is filled on a successful
        /// StartAlohaClient and emptied by 全て切断.
        /// </summary>
        private static List<AlohaClient> AlohaClients = new List<AlohaClient>();       //Alohaクライアントクラス
        /// <summary>
        /// The settings file lives under the user's Personal (Documents) folder, so each Windows
        /// user has a separate Setting.xml. StartCTI creates its parent directory before any load
        /// or save.
        /// </summary>
        private static string CTISettingPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Prisarix\CTI\Setting.xml";
        /// <summary>
        /// StartCTI replaces this with a fresh instance only when the external list or external
        /// file is enabled; GetListFromExternalList reads its ExternalTelList.
        /// </summary>
        public static ExternalData ExternalDataClass { get; set; } = new ExternalData();

        //-------------static変数----------------------------------
        public static bool IsStartup;
        /// <summary>
        /// Set by LoadCTISettings on success and cleared on failure. SaveCTISettings refuses to
        /// write while it is false, except for the first-run save from StartCTI, so a file that
        /// could not be read is not overwritten by defaults.
        /// </summary>
        private static bool IsLoadedSettingXML;
        private const String SemaphoreName = "07DB2E72-87EA-4278-9E03-F578C1BE1139 Prisarix CTI";              //注意：変更しないように！
        /// <summary>
        /// Receives from the Semaphore constructor whether this process created the named semaphore
        /// (true) or opened one that already existed.
        /// </summary>
        private static bool IsNewSemaphoreCTI;
        /// <summary>
        /// A named OS semaphore with one slot. Every process that passes the same name shares this
        /// one counter.
        /// </summary>
        public static Semaphore SemaphoreInstance { get; set; } = new Semaphore(1, 1, SemaphoreName, out IsNewSemaphoreCTI);
        /// <summary>
        /// Null until a main window has been shown. Every method that touches it checks for null
        /// first, so state changes made before a window exists are pushed later by
        /// UpdateMainManagerProperty.
        /// </summary>
        public static Prisarix.CTI.Models.MainViewManager _mainViewManager;

        //Log
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        //TCP/IP Swwings
        public static AsyncTcpListener<WrappedTcpServerClient> AsyncTcpListenerServer;     //ServerCTIのインスタンス
        /// <summary>
        /// Filled by RunClientAsync with the running client. StopCTIClient removes and disposes
        /// only the first entry on each call.
        /// </summary>
        public static List<WrappedTcpClient> WrappedTcpClientList = new List<WrappedTcpClient>();          //ClientCTIのインスタンス

        //Xml
        private static readonly XmlSerializer ctiSettingSerializer = new XmlSerializer(typeof(Prisarix.CTI.Models.CTISettings));

        //DLL関係
        public static Object CtiHelperClass { get; set; }
        public static Object CtiManagerClass { get; set; }

        //Wind状態関係
        public static bool IsCTIConnected { get; set; } = false;
        /// <summary>
        /// Raised for the lifetime of RunServerAsync and lowered in OpenCTIServerAsync's finally
        /// block or by StopCTIServer.
        /// </summary>
        public static bool IsCTIServerOn { get; set; } = false;
        /// <summary>
        /// Raised by OpenCTIClientAsync. It is lowered by StopCTIClient, by the client's
        /// ClosedProcess handler, or by the finally block of the newest client run.
        /// </summary>
        public static bool IsCTIClientOn { get; set; } = false;

        //表示用項目
        public static List<NotifyItem> NotifyItemList { get; set; }

        //受電カウント
        public static int CountReceived { get; set; } = 0;
        /// <summary>
        /// The date part of the stored Validation setting. CheckCount writes it back together with
        /// the running count on every call.
        /// </summary>
        public static string ValidationDateString { get; set; }
        /// <summary>
        /// Monthly limit on counted calls when unlicensed. CheckCount blocks once the count exceeds
        /// this, so the 101st call of the month is the first refused.
        /// </summary>
        private static readonly int unLicensedMaxCount = 100;
        /// <summary>
        /// Set by LoadValidation: true only for a saved licence that has not expired and is not
        /// registered to 未登録.
        /// </summary>
        public static bool IsLicensed { get; set; }
        /// <summary>
        /// Filled from the licence's 利用可能数 when licensed, otherwise fixed at 2 by LoadValidation.
        /// </summary>
        public static int LicensedCount { get; set; } = 0;
        public static bool IsDLLMode { get; set; } = false;

        //市外局番リスト
        public static List<string> 市外局番List = new List<string>();

        //ログメッセージオンリーかどうか
        public static bool IsOnlyLogging { get; set; } = false;

        /// <summary>
        /// Null until ListenNotifyOnOff enables listen or notify; it then points at the
        /// ListenNotifyMain singleton, which the off paths use to stop connections.
        /// </summary>
        public static ListenNotifyMain ListenNotifyClass { get; set; } = null;
        public static bool IsListenNotifyListenOn { get; set; } = false;
        public static bool IsListenNotifyNotifyOn { get; set; } = false;

        /// <summary>
        /// Created only when StartCTI finds IsAvailableAutoConnectOnError set. 全て切断 stops it and
        /// 全て接続 restarts it, so it does not run while clients are being replaced.
        /// </summary>
        public static Prisarix.CTI.Log.LogWatcher LogWatcherCls { get; set; } = null;
                
        //--------------CTI全般処理--------------

        //CTIの開始
        public static void StartCTI(bool Is接続開始 = false)
        {
            // Any failure in the steps below stops the remaining steps, and the single message is
            // shown or logged according to IsOnlyLogging.
            try
            {
                // A started CTI server reports problems only through the log; this flag is set
                // before anything else so that every later message respects it.
                if (Setting.CTIServerClientType == 1 && Setting.IsStartCTIServer)
                {
                    IsOnlyLogging = true;
                }

                logger.Debug("CTIを開始しました。");

                // Carries user-scoped settings, including the Validation counter string, over from
                // an earlier install once. The flag is then cleared and saved so the upgrade does
                // not run again.
                if (Properties.Settings.Default.UpgradeRequired)
                {
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.UpgradeRequired = false;
                    Properties.Settings.Default.Save();
                }

                //ディレクトリ作る          
                DirectoryUtils.SafeCreateDirectory(System.IO.Directory.GetParent(CTISettingPath).ToString());

                //1.設定ファイルを読み込む
                bool TFSetting = LoadCTISettings();
                // The file exists but could not be read, so it is copied aside untouched and no
                // defaults are written over it. SaveCTISettings would also refuse to write here,
                // because the file exists.
                if (!TFSetting && System.IO.File.Exists(CTISettingPath))
                {
                    //修復不能でファイルは居たので、新しい設定をする前にバックアップを取る
                    String 設定バックアップ = System.IO.Path.Combine(System.IO.Directory.GetParent(CTISettingPath).ToString(), @"CTIBackup");
                    DirectoryUtils.SafeCreateDirectory(設定バックアップ);
                    // The timestamp format ends in a space, so the backup name is the timestamp, a
                    // space, then Setting.xml. A second backup within the same second makes
                    // File.Copy throw, and the outer catch reports it.
                    String 設定バックアップファイル = System.IO.Path.Combine(設定バックアップ, DateTime.Now.ToString("yyyyMMdd_HHmmss ") + "Setting.xml");
                    System.IO.File.Copy(CTISettingPath, 設定バックアップファイル);
                } 
                else if (!TFSetting)
                {
                    //何もない場合は、新しく設定ファイルを作る
                    Prisarix.CTI.Models.CTISettings cs = new Prisarix.CTI.Models.CTISettings();
                    // No file exists, so defaults are written with isTimingStartCTI true. That
                    // bypasses the not-loaded guard in SaveCTISettings, and the file is then
                    // reloaded so that Setting, NotifyItemList and the log level are set up as on
                    // a normal load.
                    cs.SetDefaultCTISettings();
                    SaveCTISettings(cs, true);
                    TFSetting = LoadCTISettings();
                }

                //ちゃんと設定を作成し直しても上手く行かなかった場合
                if (!TFSetting) { logger.Debug("起動時に、設定を読み込めませんでした。"); }
                else { logger.Debug("設定を読み込み、CTIを開始しました。"); }

                //今回はシリアルナンバーをすべて読み込み
                Console.WriteLine("シリアルナンバー:" + Setting.SerialNumber.ToString() + "を読み込みました。");

                //2.市外局番の取得
                if (市外局番List == null || 市外局番List.Count == 0)
                {
                    // The area-code list is built only once per process and is reused by
                    // GetFormedTel on later StartCTI calls.
                    GetFormedTel gft = new GetFormedTel();
                    市外局番List = gft.Get市外局番List();
                }

                //3.通知拒否情報の読み込み
                NuisanceManagerClass.Load();

                //4.外部情報リストの読み込み
                if (Setting.IsAvailableExternalList || Setting.IsAvailableExternalFile) { ExternalDataClass = new ExternalData(); }

                //5.ライセンスを読み込む
                CheckLicense();

                //2.WCFを開始する
                if (Setting.IsWCFStartup)
                {
                    WcfOnCTI.StartWCPServiceHostB();
                    WcfOnCTI.StartWCFAsClientOnHost();
                }

                //3.もし、起動時の接続にチェックが入っていたら、CTIに接続を試みる。
                if (Setting.IsStartup || Is接続開始)
                {
                    // 全て接続 first disconnects every existing client, so calling StartCTI again does
                    // not duplicate line clients.
                    全て接続();
                }

                //4.もし、サーバーも求められていれば、サーバ開始
                if (Setting.CTIServerClientType == 1 && Setting.IsStartCTIServer) { OpenCTIServerAsync(); }

                //5.もし、クライアントも求められていれば、クライアント開始
                if (Setting.CTIServerClientType == 2 && Setting.IsStartCTIClient) { OpenCTIClientAsync(); }

                //6.PhoneSCOPE接続
                ListenNotifyOnOff();

                //7.エラーログの自動接続
                if (Setting.IsAvailableAutoConnectOnError)
                {
                    // The log watcher is created and started here; 全て接続 also calls Start on it
                    // after connecting, and 全て切断 stops it.
                    LogWatcherCls = new LogWatcher();
                    LogWatcherCls.Initilize();
                    LogWatcherCls.Start();
                }
            }
            catch (Exception e)
            {
                // The catch covers every start step, so a failure such as a backup copy error
                // aborts the remaining services.
                String Message = "CTIの開始に失敗しました。\r\n" + e.Message;
                if (IsOnlyLogging) { logger.Error(Message); } else System.Windows.MessageBox.Show(Message);
            }
        }

        /// <summary>
        /// A parameterless wrapper so that callers needing an Action can start CTI with the
        /// connect-now flag set.
        /// </summary>
        public static void StartCTIwithTrue()
        {
            StartCTI(true);
        }

        //CTIメイン画面の表示
        public static void ShowMainWindow()
        {
            // Opens a new main window and selects its first tab.
            ShowMainWindowCommon();
            _mainViewManager.NavigationTabSelectedIndex = 0;
        }
        private static void ShowMainWindowCommon()
        {
            // Each call builds a new MainView. The shared model reference is taken from the new
            // window's MainViewModel, so only the most recently opened window receives state
            // updates.
            _mainViewManager = null;

            Prisarix.CTI.Views.MainView mw = new Prisarix.CTI.Views.MainView();
            mw.Show();
            _mainViewManager = ((Prisarix.CTI.ViewModels.MainViewModel)mw.DataContext).Model; //接続設定を取得
        }
        //CTI履歴の表示
        public static void ShowHistoryFromContextMenu()
        {
            ShowMainWindowCommon();
            // Same window as ShowMainWindow, but it opens on the second (history) tab.
            _mainViewManager.NavigationTabSelectedIndex = 1;
        }
        //Test
        public static void ShowMainWindowTest()
        {
            //UI Windowsを作るときは、Appクラスが必要という情報。このためだけにアプリケーションクラスを作成して、新しいスレッドを建てている。
            Thread thread = new Thread(new ThreadStart(() =>
            {
                //WPFのウィンドウ表示
                Prisarix.CTI.Views.MainView mw = new Prisarix.CTI.Views.MainView();
                // The window is created on its own thread, and _mainViewManager points at a model
                // owned by that thread's dispatcher.
                mw.Show();
                _mainViewManager = ((Prisarix.CTI.ViewModels.MainViewModel)mw.DataContext).Model; //接続設定を取得
                // Runs this thread's message loop; without it the window would not process input
                // and the thread would end at once.
                Dispatcher.Run();
            }));
            // WPF windows must be created on an STA thread. The thread is marked as background so
            // it does not keep the process alive after the main thread exits.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }
        //CTIの終了
        public static void DisconnectCTI()
        {
            // Saves the current settings and then closes only the line clients; the TCP server,
            // TCP client and listen/notify connections stay up.
            Console.WriteLine("シリアルナンバー:" + Setting.SerialNumber.ToString() + "を保存しました。");
            SaveCTISettings(Setting);

            全て切断();
        }
        /// <summary>
        /// Full shutdown: saves settings, closes line clients, stops the TCP client (without a box
        /// when IsNoMessage), stops the server and turns listen/notify off.
        /// </summary>
        public static void DisconnectAllCTI(bool IsNoMessage = false)
        {
            SaveCTISettings(Setting);
            
            全て切断();
            StopCTIClient(IsNoMessage);
            StopCTIServer();
            ListenNotifyAllOff();
        }

        ///--------------------------------
        /// 通知用
        ///--------------------------------
        public static string ReplaceOpenString(string str, NotifyData data)
        {
            // One timestamp is taken up front, so every date placeholder in a single string shows
            // the same instant.
            DateTime now = DateTime.Now;
            int Serial = Setting.SerialNumber;
            str = str.Replace("{Tel}", data.発信者電話番号);
            str = str.Replace("{FormedTel}", data.FormedTel);
            str = str.Replace("{No}", data.No);
            str = str.Replace("{Name}", data.名前);
            str = str.Replace("{Group}", data.団体名);
            str = str.Replace("{Category}", data.団体分類);
            // Line breaks in the address become spaces; the URL form on the next line is then
            // percent-escaped so it can sit inside a link.
            str = str.Replace("{Address}", data.表示住所.Replace("\r\n", " "));
            str = str.Replace("{AddressURL}", Uri.EscapeDataString(data.表示住所.Replace("\r\n", " ")));
            str = str.Replace("{Ex1}", data.Ex1);
            str = str.Replace("{Date}", now.ToString("yyyyMMdd"));
            str = str.Replace("{DateTime}", now.ToString("yyyyMMdd_HHmmss"));
            str = str.Replace("{DateTime:d}", now.ToString("d"));
            str = str.Replace("{DateTime:D}", now.ToString("D"));
            str = str.Replace("{DateTime:f}", now.ToString("f"));
            str = str.Replace("{DateTime:F}", now.ToString("F"));
            str = str.Replace("{DateTime:g}", now.ToString("g"));
            str = str.Replace("{DateTime:M}", now.ToString("M"));
            str = str.Replace("{DateTime:O}", now.ToString("O"));
            str = str.Replace("{DateTime:R}", now.ToString("R"));
            str = str.Replace("{DateTime:s}", now.ToString("s"));
            str = str.Replace("{DateTime:t}", now.ToString("t"));
            str = str.Replace("{DateTime:T}", now.ToString("T"));
            str = str.Replace("{DateTime:u}", now.ToString("u"));
            str = str.Replace("{DateTime:U}", now.ToString("U"));
            // Both the upper-case Y placeholder and the .NET "y" format produce the year-month
            // pattern.
            str = str.Replace("{DateTime:Y}", now.ToString("y"));
            str = str.Replace("{Time}", now.ToString("HHmmss"));
            str = str.Replace("{Serial}", Serial.ToString());
            //データベースから来た時だけの処理
            if (data.GrpID == null && data.PersonID == null)
            {
                // When both ids are null the record came from outside the database, so the marker
                // carries no ids. When either id is set, both are written, e.g. GrpID 5 and
                // PersonID 12 give <OpenPrisarix:G5P12>, while GrpID null and PersonID 12 give
                // <OpenPrisarix:GP12>.
                str = str.Replace("{OpenPrisarix}", "<OpenPrisarix>");
            }
            else
            {
                str = str.Replace("{OpenPrisarix}", $"<OpenPrisarix:G{data.GrpID}P{data.PersonID}>");
            }

            //改行記号を正規化
            str = new System.Text.RegularExpressions.Regex("\r\n|\r").Replace(str, "\n");

            return str;
        }
        //市外局番をもとに、フォーマットして返します。
        public static string GetFormedTel(string tel)
        {

            // Only all-digit input is formatted. Any other character makes the digit-only copy
            // differ, so a number already containing hyphens, such as 090-1234-5678, comes back
            // unchanged.
            string number = Utils.GetdigitFromString(tel);
            if (tel != number) { return tel; };
            try
            {
                // Four-digit service prefixes are checked before the three-digit mobile and
                // IP-phone prefixes, and both are checked before the area-code list.
                if (tel.StartsWith("0120") || tel.StartsWith("0800") || tel.StartsWith("0570") || tel.StartsWith("0990"))
                {
                    return tel.Left(4) + "-" + tel.Mid(5, 3) + "-" + tel.Mid(8);
                }
                else if (tel.StartsWith("090") || tel.StartsWith("080") || tel.StartsWith("070") || tel.StartsWith("050") || tel.StartsWith("020") || tel.StartsWith("060"))
                {
                    return tel.Left(3) + "-" + tel.Mid(4, 4) + "-" + tel.Mid(8);
                }
                else
                {
                    // The first area code in the list that matches as a prefix wins, so the list
                    // order decides between codes where one is a prefix of another.
                    foreach (var item in 市外局番List)
                    {
                        if (tel.StartsWith(item))
                        {
                            // The area code and local exchange together take six digits, so the
                            // middle group is 6 minus the code length. For example, item 0776 has
                            // length 4, giving a two-digit middle group, and the last group starts
                            // at position 7.
                            int shigai = 6 - item.Length;
                            return item + "-" + tel.Mid(item.Length + 1, shigai) + "-" + tel.Mid(7);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from the substring helpers, for example on a number too short for
                // its prefix, returns the input unformatted.
                return tel;
            }
            return tel;
        }
        //--------------クライアントサーバー処理--------------
        //CTIをサーバーとして起動
        public static async void OpenCTIServerAsync()
        {
            // An existing listener is stopped first, so only one server runs at a time.
            if (AsyncTcpListenerServer != null) { StopCTIServer(); }
            try
            {
                IsCTIServerOn = true;
                if (_mainViewManager != null) _mainViewManager.IsCTIServerOn = true;
                // Completes only when the listener stops, so the finally block below clears the
                // server flags exactly when the server is no longer running.
                await RunServerAsync();
            }
            catch (Exception e)
            {
                logger.Error("CTIサーバーを起動できませんでした。\r\n" + e.Message);
            }
            finally
            {
                IsCTIServerOn = false;
                if (_mainViewManager != null) _mainViewManager.IsCTIServerOn = false;
            }

        }
        //CTIをクライアントとして起動
        private static int clientGeneration = 0;
        public static async void OpenCTIClientAsync()
        {
            // Each start takes a new generation number. A later start stops the earlier client,
            // and when the earlier run's finally block sees a newer generation it skips its
            // teardown. For example, run 1 finishing after run 2 started sees 1 ≠ 2 and leaves run
            // 2's client alone.
            int generation = ++clientGeneration;
            try
            {
                //すでに接続されている場合は一端切断
                if (WrappedTcpClientList.Count > 0)
                {
                    // Passing false for IsNoMessage means that, unless logging-only mode is on,
                    // the user sees the disconnect box even when the disconnect is part of a
                    // restart.
                    StopCTIClient(false);
                }

                IsCTIClientOn = true;
                if (_mainViewManager != null) _mainViewManager.IsCTIClientOn = true;
                await RunClientAsync();
            }
            catch (Exception e)
            {
                String Message = "CTIクライアントを起動できませんでした。\r\n\r\n" + e.Message;
                if (IsOnlyLogging) { logger.Info(Message); } else System.Windows.MessageBox.Show(Message);
            }
            finally
            {
                if (generation == clientGeneration)
                {
                    IsCTIClientOn = false;
                    if (_mainViewManager != null) _mainViewManager.IsCTIClientOn = false;

                    // Runs after the client task ends, or after an invalid address returns early.
                    // StopCTIClient returns at once if the list is already empty.
                    StopCTIClient(false);
                }
            }
        }
        //CTIサーバーを起動する。
        private static async Task RunServerAsync()
        {
            // The server listens on every IPv6 address at the configured port. RunAsync below
            // keeps accepting clients until Stop is called.
            int port = Setting.CTIServerPort;

            AsyncTcpListenerServer = new AsyncTcpListener<WrappedTcpServerClient>();
            AsyncTcpListenerServer.IPAddress = System.Net.IPAddress.IPv6Any; 
            AsyncTcpListenerServer.Port = port;

            //AsyncClientに来たメッセージをコンソールに表示
            AsyncTcpListenerServer.Message += (s, a) =>
            {
                Console.WriteLine("Server: " + a.Message);
            };

            //ClientからのTCP/IPの接続を待ち受ける、ブロック関数
            await AsyncTcpListenerServer.RunAsync();
        }
        //CTIサーバーに接続する。  
        private static async Task RunClientAsync()
        {
            int port = Setting.CTIServerPort;
            System.Net.IPAddress address;
            // An address that fails to parse ends the client run silently; OpenCTIClientAsync's
            // finally block then lowers the client flags.
            if (!System.Net.IPAddress.TryParse(Setting.CTIServerIPAddress, out address)) return;

            WrappedTcpClient client = new WrappedTcpClient();
            client.IPAddress = address; //本番時はサーバーのIPAddress
            client.Port = port;

            client.Message += (s, a) =>
            {
                Console.WriteLine("Client: " + a.Message);
            };

            // Raised when the connection to the server closes. It lowers the client flags and
            // tells the user or the log, while the client stays in WrappedTcpClientList until
            // StopCTIClient removes it.
            client.ClosedProcess += (s, a) =>
            {
                IsCTIClientOn = false;
                if (_mainViewManager != null) _mainViewManager.IsCTIClientOn = false;
                if (IsOnlyLogging) { logger.Info("CTIサーバーから切断されました。"); }
                else System.Windows.MessageBox.Show("CTIサーバーから切断されました。\r\n\r\nCTIサーバーが起動しているかどうか、利用可能PC台数が範囲内かをご確認下さい。");
            };

            //サーバーからのTCP/IPの接続を受けるブロック関数
            Task clientTask = client.RunAsync();
            Console.WriteLine("■Client: clinet.RunAsync後");

            // The client is added only after RunAsync has started, so the client object can be
            // reached for StopCTIClient while the client task is still being awaited.
            WrappedTcpClientList.Add(client);
            await clientTask;
            Console.WriteLine("■Client: await clientTask;後");
        }
        //ServerからClientに送信
        public static async void TryCTIServerSend()
        {
            // Sends one sample record, serialized as indented JSON, to every connected client, and
            // only while the server flag is up.
            if (IsCTIServerOn)
            {
                List<NotifyData> item = new List<NotifyData>();
                item.Add(GetTryingNotifyData());

                NotifySendData nsd = new NotifySendData()
                {
                    電話番号 = "09012345678",
                    NofityDataList = item,
                    受信側電話番号 = "999-999-9999",
                    受信側電話番号名称 = "回線1受信"
                };

                //Json形式に変換
                string data = Newtonsoft.Json.JsonConvert.SerializeObject(nsd, Newtonsoft.Json.Formatting.Indented);

                await CTIServerSendtoClientsAsync(data);
            }
        }
        /// <summary>
        /// An async void wrapper for callers that cannot await. Exceptions from sending are not
        /// returned to the caller.
        /// </summary>
        public static async void CTIServerSendtoClients(String data)
        {
            await CTIServerSendtoClientsAsync(data);
        }
        public static async Task CTIServerSendtoClientsAsync(String data)
        {
            //サーバーが起動していなければ何もしない
            if (AsyncTcpListenerServer == null) return;

            // Sends the same UTF-8 JSON to each connected client in turn, waiting for each send
            // before starting the next.
            foreach (var item in AsyncTcpListenerServer.AsyncTcpClientListOnServer)
            {
                var bytes = System.Text.Encoding.UTF8.GetBytes(data);

                await item.Value.Send(new ArraySegment<byte>(bytes, 0, bytes.Length));
            }
        }
        private static void クライアントから切断Button_Click(object sender, RoutedEventArgs e)
        {
            StopCTIClient();
        }
        //Clientの停止
        public static void StopCTIClient(bool IsNoMessage = false)
        {
            //1つ以上無いとおかしい
            if (WrappedTcpClientList.Count == 0) { return; }
            //1回目のなのでUI表示したほうが良い
            WrappedTcpClient client = WrappedTcpClientList.First();
            //切断
            WrappedTcpClientList.Remove(client);
            // Disposing the client ends its connection; the flags are lowered right after so the
            // UI does not wait for ClosedProcess.
            client.Dispose();
            IsCTIClientOn = false;
            if (_mainViewManager != null) _mainViewManager.IsCTIClientOn = false;

            if (IsOnlyLogging || IsNoMessage) { logger.Info("CTIサーバーとの接続が切断されました。"); }
            else System.Windows.MessageBox.Show("CTIサーバーとの接続が切断されました。\r\n\r\nこれが、意図しない切断の場合は、ネットワークの設定、CTIサーバーが起動しているかどうか、利用可能PC台数が範囲内かをご確認下さい。");
        }
        //Serverの停止
        private static void サーバー停止Button_Click(object sender, RoutedEventArgs e)
        {
            StopCTIServer();
        }
        //Serverの停止
        public static void StopCTIServer()
        {
            // A null listener means no server is running or one was already stopped, so repeated
            // calls are harmless.
            if (AsyncTcpListenerServer == null) { return; }

            try
            {
                // The listener is stopped with true; the finally block runs even if Stop throws,
                // so the flags and the listener field are always reset.
                AsyncTcpListenerServer.Stop(true);
            }
            catch (Exception)
            {
                logger.Error("サーバー停止でエラー");
            }
            finally
            {
                IsCTIServerOn = false;
                if (_mainViewManager != null) _mainViewManager.IsCTIServerOn = false;
                // The client list is cleared before it is counted, so the window's used-licence
                // count is set to 0.
                AsyncTcpListenerServer.AsyncTcpClientListOnServer.Clear();
                if (_mainViewManager != null) _mainViewManager.UsedLicensedCount = CTIMain.AsyncTcpListenerServer.AsyncTcpClientListOnServer.Count;
                // Clearing the field makes OpenCTIServerAsync skip its stop step next time and
                // makes CTIServerSendtoClientsAsync return without sending.
                AsyncTcpListenerServer = null;
            }

        }
   
        //--------------Notifyウィンドウ表示--------------
        //通知ウィンドウを表示する実用。         
        public static void ShowNotify(NotifyData item, string 対象電話番号, String color, int PopupShowTime, bool IsPlaySound, List<NotifyItem> notifyItemList)
        {
            //ここでないといけないので、動的に呼び出す
            CtiHelperClass.GetType().GetMethod("ShowNotifyFromCTIHelperString").Invoke(CtiHelperClass, new Object[] { "090-1234-5678" });

        }

        //通知ウィンドウを表示する。用
        public static void ShowNotifyTest()
        {
            // Builds a sample record with overlong text and a two-line address, to check how the
            // popup wraps and sizes.
            List<NotifyData> list = new List<NotifyData>();
            NotifyData item = new NotifyData()
            {
                No = "1000",
                個人分類 = "夫",
                名前 = "テスト太郎ああああああああああああああああああああああああ",
                団体分類 = "御門徒ああああああああああああああああああああああああ",
                団体名 = "無しあああああああああああああああああああああいいいいいいいいいいいいいいいいいいいいいい",
                家団体個人 = "個人あああああああああああああああああああああああ",
                表示住所 = "見本県見本市中央1-2-3\r\n見本方",
                発信者電話番号 = "09012345678"
            };
            list.Add(item);

            String tel = "0776-01-0000";
            String tel_ = "";
            String 対象電話番号 = String.IsNullOrEmpty(tel) ? tel_ : tel;

            var color = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFFFFFE2");
            int PopupTime = 10;
            bool IsPlaySound = true;

            //UI Windowsを作るときは、Appクラスが必要という情報。このためだけにアプリケーションクラスを作成して、新しいスレッドを建てている。
            Thread thread = new Thread(new ThreadStart(() =>
            {
                //通知ウィンドウの表示

                NotifyWindow nw = new NotifyWindow()
                {
                    NoftifyDataShow = item,
                    発信者電話番号 = item.発信者電話番号,
                    受信側電話番号 = 対象電話番号,
                    Color = color,
                    PopupShowTime = PopupTime,
                    IsPlaySound = IsPlaySound,
                    NotifyItemList = null
                };
                // The popup gets its own STA thread and dispatcher loop, as in ShowMainWindowTest,
                // so it can be shown from any calling thread.
                nw.Show();

                Dispatcher.Run();
            }));
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        //通知ウィンドウを表示する。用
        public static void ShowNotifyWindows(Object ctiHelperClass)
        {
            // Calls the helper object's GetData method through reflection; a helper without that
            // method makes GetMethod return null and the Invoke call throw.
            List<NotifyData> data = (List<NotifyData>)ctiHelperClass.GetType().GetMethod("GetData").Invoke(ctiHelperClass, new Object[] { "090-1234-5678" });
        }

        public static void test(Object ctiHelperClass)
        {
            List<NotifyData> data = (List<NotifyData>)ctiHelperClass.GetType().GetMethod("GetData").Invoke(ctiHelperClass, new Object[] { "090-1234-5678" });
        }

        //--------------XML設定処理--------------
        //CTISettings.xmlを読み込み
        public static bool LoadCTISettings()
        {
            try
            {
                // A missing file returns false without a message, which StartCTI treats as a first
                // run.
                if (!System.IO.File.Exists(CTISettingPath)) return false;
                Models.CTISettings w = new Models.CTISettings();

                // The reader uses UTF-8 with a BOM, matching the encoding SaveCTISettings writes.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(CTISettingPath, new UTF8Encoding(true)))
                {
                    w = (Models.CTISettings)ctiSettingSerializer.Deserialize(sr);
                }
                // The loaded object is passed through the CTISettings constructor into a new
                // instance, and Setting is replaced as a whole.
                Setting = new Models.CTISettings(w);

                //とりあえずハードコードで
                NotifyItemList = new List<NotifyItem> {
                    new NotifyItem(){ Name="No", Order = 1, Color="#000000", FontSize= 16.0,  IsBold= true,  IsEnabled=true,  ShowName="No", Width=100},
                    new NotifyItem(){ Name="分類", Order = 2, Color="#000000", FontSize= 16.0,  IsBold= false,  IsEnabled=true,  ShowName="分類", Width=100},
                };
                //更新した情報を保持する
                IsLoadedSettingXML = true;

                // The log level follows the newly loaded setting, so a reload applies a changed
                // detail-log option at once.
                SetLogLevel();
                return true;
            }
            catch (Exception)
            {
                // Clearing the flag blocks ordinary saves until a load succeeds, so a damaged file
                // is not overwritten.
                IsLoadedSettingXML = false;
                String Message = "CTIの、XML設定ファイルを読み込めませんでした。";
                if (IsOnlyLogging) { logger.Error(Message); } else System.Windows.MessageBox.Show(Message);
                return false;
            }
        }
        public static void SetLogLevel()
        {
            // Detail logging lets every level through; otherwise only Error and above reach the
            // appenders.
            if (Setting.IsAvailableDetailLog)
            {
                var hierarchy = (log4net.Repository.Hierarchy.Hierarchy)LogManager.GetRepository();
                hierarchy.Root.Level = log4net.Core.Level.All;
            }
            else
            {
                var hierarchy = (log4net.Repository.Hierarchy.Hierarchy)LogManager.GetRepository();
                hierarchy.Root.Level = log4net.Core.Level.Error;
            }
            // Notifies log4net that the repository changed, so the new root level takes effect.
            LogManager.GetRepository().RaiseConfigurationChanged(EventArgs.Empty);
        }
        //CTISettings.XMLを保存
        public static bool SaveCTISettings(Prisarix.CTI.Models.CTISettings newCTISttings, bool isTimingStartCTI = false)
        {
            //まず、ファイルを読み込んでおらず、CTI起動時でもないなら、読み込まれてないよ,と出力
            if (!IsLoadedSettingXML && !isTimingStartCTI)
            {
                // A failed or missing load blocks ordinary saves; only the first-run call from
                // StartCTI may write without one.
                String Message = "CTIのXML設定ファイルを読み込めなかったため、設定ファイルの保存を行いませんでした。";
                if (IsOnlyLogging) logger.Error(Message); else System.Windows.MessageBox.Show(Message);
                return false;
            }

            // もし、CTIスタート時なのに、Settingファイルがすでにあったら、何もしない
            if (System.IO.File.Exists(CTISettingPath) & isTimingStartCTI)
            {
                // A first-run save never overwrites an existing file, even one that failed to
                // load. StartCTI backs such a file up instead.
                String Message = "CTI起動時に設定ファイルを読み込めませんでしたが、XMLファイルが既にあるため、新しい設定ファイルを作成しませんでした。";
                if (IsOnlyLogging) logger.Error(Message); else System.Windows.MessageBox.Show(Message);

                return false;
            }

            // ファイル保存

            Models.CTISettings xmlCTISettings = newCTISttings;
            //保存自体はこちらに任せて
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(CTISettingPath, false, new UTF8Encoding(true)))
            {
                // The file is written in full, replacing the old content, in UTF-8 with a BOM.
                ctiSettingSerializer.Serialize(sw, xmlCTISettings);
            }
            //以下省略
            Setting.PopupTime = xmlCTISettings.PopupTime;
            // Only PopupTime and IsPlaySound are copied into the in-memory Setting. Other changed
            // fields reach Setting only through a later LoadCTISettings, and when Setting itself
            // is passed in this copy changes nothing.
            Setting.IsPlaySound = xmlCTISettings.IsPlaySound;

            return true;
        }
        //--------------ライセンス処理--------------
        //バリデーションの読み込み（名前が変わったけど、TrialUserPeriodの略）
        private static void LoadValidation()
        {
            //まず有料ライセンスか無料ライセンスかを見る
            LicenseInfo li = new LicenseConfirm().GetLicenseInfoOnSavedLicenseKey();

            //これ後ほどUIのために保持しておきます。
            LicenseMain.Instance.LicenseUserName = li.UserName;
            // The name and expiry date are kept on the LicenseMain singleton for display, whether
            // or not the licence is valid.
            LicenseMain.Instance.LicenseMaxDate = li.MaxDate;

            // A licence that has expired, or one registered to 未登録, counts as unlicensed.
            if (li == null || li.MaxDate < DateTime.Now || li.UserName == "未登録")
            {
                IsLicensed = false;
                // Unlicensed installs get a fixed usage count of 2.
                LicensedCount = 2; //インターネット回線２、とのことなので、無料のライセンスは大体２
            }
            else
            {
                IsLicensed = true;
                LicensedCount = li.利用可能数;
            }

            // The monthly call counter is kept only for unlicensed use; a licensed run leaves
            // CountReceived at its current value.
            if (!IsLicensed)
            {
                //有料ライセンスで無い場合は
                //復号化
                MyBase64str b64 = new MyBase64str("UTF-8");

                // Mid is 1-based, so start 4 drops the three-character prefix that every writer
                // adds before the encoded text. The remainder splits on a comma into the date and
                // the count.
                string szB64Str = Mid(Properties.Settings.Default.Validation, 4);
                string szPlanString = b64.Decode(szB64Str);
                String[] szPlanStrSplit = szPlanString.Split(',');

                //取得したほうで年月を分割
                ValidationDateString = szPlanStrSplit[0];
                // Throws if the stored text has no valid date or count; CheckLicense catches that
                // and falls back to the limit.
                DateTime dt = DateTime.Parse(ValidationDateString);
                int カウント = int.Parse(szPlanStrSplit[1]); //受電数を今はここから取る

                //カウンタ用
                DateTime dt2 = DateTime.Now;
                //月が変わったか(わざとここで月だけを取り出して比較する不思議な方法を取っています）
                if (new DateTime(dt.Year, dt.Month, 1) < new DateTime(dt2.Year, dt2.Month, 1))
                {
                    //月が変わったので、ここで０で新しく書き込む
                    ValidationDateString = dt2.ToShortDateString();

                    // The reset stores today's date with a count of 0 and saves it at once, so the
                    // new month is kept even if no call arrives.
                    string szPlanString2 = ValidationDateString + "," + "0";

                    string szB64Str2 = b64.Encode(szPlanString2);
                    Properties.Settings.Default.Validation = "~Am" + szB64Str2;
                    Properties.Settings.Default.Save();

                    カウント = 0;
                }

                //ここからやっと受電数を取る
                CountReceived = カウント;
            }

            // Updates the window model with the licence state and counter whether or not the month
            // changed.
            UpdateMainManagerProperty();

        }
        //バリデーションの保存
        private static void SaveValidation()
        {
            // Rewrites the stored counter with the current count, keeping the stored date;
            // licensed installs store nothing.
            if (!IsLicensed)
            {

                //復号化
                MyBase64str b64 = new MyBase64str("UTF-8");

                string szB64Str = Mid(Properties.Settings.Default.Validation, 4);
                string szPlanString = b64.Decode(szB64Str);
                String[] szPlanStrSplit = szPlanString.Split(',');

                string szPlanString2 = szPlanStrSplit[0] + "," + CountReceived.ToString();

                string szB64Str2 = b64.Encode(szPlanString2);
                Properties.Settings.Default.Validation = "~Am" + szB64Str2;
                Properties.Settings.Default.Save();
            }
        }
        //サブストリングです
        public static String Mid(string str, int start, int len)
        {
            // Start is 1-based. A start beyond the end, or a null string, returns an empty string;
            // a length running past the end returns the rest of the string. For example, a
            // six-character string with start 4 and length 6 returns its last three characters.
            if (start <= 0)
            {
                throw new ArgumentException("引数'start'は1以上でなければなりません。");
            }
            if (len < 0)
            {
                throw new ArgumentException("引数'len'は0以上でなければなりません。");
            }
            if (str == null || str.Length < start)
            {
                return "";
            }
            if (str.Length < start + len)
            {
                return str.Substring(start - 1);
            }
            return str.Substring(start - 1, len);
        }
        public static String Mid(string str, int start)
        {
            // Passing the full length as the count always runs past the end, so this returns
            // everything from start on; a null str throws here before the null check in the
            // overload is reached.
            return Mid(str, start, str.Length);
        }

        //受電数をチェックする。
        public static bool CheckCount()
        {
            // The count rises on every call, even after the limit is reached, and the window model
            // shows the raw number.
            CountReceived++;
            if (_mainViewManager != null) _mainViewManager.CountReceived = CountReceived;

            //受電数カウンク
            if (!IsLicensed && CountReceived > unLicensedMaxCount)
            {
                // The over-limit message is shown once per process; later refused calls return
                // false silently.
                if (!hasShowCheckCountOver)
                {
                    String Message = "今月のCTI利用数を超えました。\r\n利用するには、ライセンスをお求め下さい。";
                    if (IsOnlyLogging) { logger.Error(Message); } else System.Windows.MessageBox.Show(Message, "ガンジスCTIのお知らせ", MessageBoxButton.OK);
                    hasShowCheckCountOver = true;
                }
                return false;
            }

            //ここにカウントを保存
            MyBase64str b64 = new MyBase64str("UTF-8");
            // Each counted call saves the date and new count, so a restart carries on from the
            // same number within the month.
            Properties.Settings.Default.Validation = ("~Am" + b64.Encode(ValidationDateString + "," + CountReceived.ToString()));
            Properties.Settings.Default.Save();

            return true;
        }
        /// <summary>
        /// Set after the over-limit message has been shown once; it is never reset in this class.
        /// </summary>
        private static bool hasShowCheckCountOver = false;
        //--------------CTIのメイン コネクト、ディスコネクト--------------

        //全部のCTIに接続する。
        public static void 全て接続()
        {
            logger.Debug("■全て接続を開始します。一端、接続を切断します。");
            
            // The WCF client is started before the lines are reconnected.
            WCFMain.WCFStartAsClient();
            
            //一端全て切断する
            全て切断();

            //設定のCTIのリストを回して
            foreach (var item in Setting.CTIItemList)
            {
                if (item.Type != CTIType.アロハND5_6)
                {
                    // For ひかり電話 lines the extension number is used as the extension user name;
                    // other SIP types reuse the SIP user. ReceiverTelList is copied, so each
                    // client has its own list.
                    CTIClient ctiClient = new CTIClient
                    {
                        m_sipUsername = item.User,
                        m_sipPassword = item.Password,
                        m_sipServer = item.Host,
                        ExtensionUsername = (item.Type == CTIType.ひかり電話) ? item.ExtensionNumber : item.User,
                        ReceiverTelList = Setting.ReceiverTelList.ToList(),
                        IsPlaySound = Setting.IsPlaySound,
                        PopupTime = Setting.PopupTime,
                        NotifyItemList = CTIMain.NotifyItemList,
                    };

                    //本番

                    if (ctiClient.StartCTIClient())
                    {
                        CTIClients.Add(ctiClient);
                        // IsCTIConnected becomes true when any one line starts, even if others
                        // fail.
                        IsCTIConnected = true;
                    }
                    else
                    {
                        String Message = item.Name + "は、接続できませんでした。";
                        if (IsOnlyLogging) logger.Error(Message); else System.Windows.MessageBox.Show(Message);
                    }

                }
                else if (item.Type == CTIType.アロハND5_6)
                {
                    AlohaClient alohaClient = new AlohaClient()
                    {
                        ReceiverTelList = Setting.ReceiverTelList.ToList(),
                        IsPlaySound = Setting.IsPlaySound,
                        PopupTime = Setting.PopupTime,
                        NotifyItemList = CTIMain.NotifyItemList,
                        CTIType = item.Type,
                        COMPort = item.COMPort,
                    };

                    if (alohaClient.StartAlohaClient())
                    {
                        AlohaClients.Add(alohaClient);
                        IsCTIConnected = true;
                    }
                    else
                    {
                        String Message = item.Name + "は、接続できませんでした。";
                        if (IsOnlyLogging) logger.Error(Message); else System.Windows.MessageBox.Show(Message);
                    }
                }
            }

            // Pushes the connected flag and licence state to the window after all lines have been
            // tried.
            UpdateMainManagerProperty();

            logger.Debug("■全て接続を終了しました。");

            //ログ監視の開始
            if (LogWatcherCls != null) LogWatcherCls.Start();
        }
        //全部のCTIを切断する。
        public static void 全て切断()
        {
            //ログの自動接続を止める
            if (LogWatcherCls != null) LogWatcherCls.Stop();

            // The watcher is stopped before the clients close, so their disconnects are not taken
            // as errors to reconnect.
            logger.Debug("■全て切断を開始します。");
            
            // Every client is closed and then the list is cleared; IsCTIConnected goes false even
            // when there was nothing to close.
            foreach (var item in CTIClients)
            {
                item.CloseCTIClient();
            }
            CTIClients.Clear();

            foreach (var item in AlohaClients)
            {
                item.CloseAlohaClient();
            }
            AlohaClients.Clear();

            IsCTIConnected = false;

            UpdateMainManagerProperty();

            logger.Debug("■全て切断を終了しました。");
        }   

        //--------------CTIのDLL用--------------
        public static void StartWCFofCTIHelper()
        {
            // CtiHelperClass is only set when another assembly supplies a helper; without one this
            // does nothing. With one, StartWCF is called through reflection with no arguments.
            if (CtiHelperClass == null) return;
            CtiHelperClass.GetType().GetMethod("StartWCF").Invoke(CtiHelperClass, new object[0]);
        }

        public static void CloseWCFofCTIHelper()
        {
            if (CtiHelperClass == null) return;
            CtiHelperClass.GetType().GetMethod("CloseWCF").Invoke(CtiHelperClass, new object[0]);
        }

        //--------------リスニングノーティ用--------------
        public static void ListenNotifyOnOff()
        {
            //Listen
            if (Setting.IsAvailablePSListen == true)
            {
                // Listen and notify are switched independently but share the ListenNotifyMain
                // singleton; parameters are reloaded before each start so changed settings apply.
                ListenNotifyMain.Instance.LoadParameters();
                ListenNotifyClass = ListenNotifyMain.Instance;
                ListenNotifyClass.StartListen();
                IsListenNotifyListenOn = true;

                //WCFをONにする
                WCFMain.WCFStartAsClient();
            }
            else if (ListenNotifyClass != null)
            {
                // Turning listen off is possible only after the singleton was taken once; before
                // that there is nothing to stop.
                ListenNotifyClass.StopListenConnection();
                IsListenNotifyListenOn = false;
            }

            //Notify
            if (Setting.IsAvailablePSNotify == true)
            {
                ListenNotifyMain.Instance.LoadParameters();
                ListenNotifyClass = ListenNotifyMain.Instance;
                ListenNotifyClass.OpenNotifyConnection();
                IsListenNotifyNotifyOn = true;
            }
            else if (ListenNotifyClass != null)
            {
                ListenNotifyClass.StopNotifyConnection();
                IsListenNotifyNotifyOn = false;
            }
        }
        public static void ListenNotifyAllOff()
        {
            // Both connections are stopped through the same shared instance, and each flag is
            // lowered only when that instance exists.
            if (ListenNotifyClass != null)
            {
                ListenNotifyClass.StopListenConnection();
                IsListenNotifyListenOn = false;
            }

            if (ListenNotifyClass != null)
            {
                ListenNotifyClass.StopNotifyConnection();
                IsListenNotifyNotifyOn = false;
            }
        }

        //メイン画面の状態を更新する
        public static void UpdateMainManagerProperty()
        {
            // Does nothing before a main window exists; ShowMainWindowCommon supplies the model
            // this writes to.
            if (_mainViewManager == null) return;
            _mainViewManager.IsCTIConnected = IsCTIConnected;
            _mainViewManager.IsLicensed = IsLicensed;
            // A non-null helper object marks the window as opened from the host program.
            _mainViewManager.IsOpendFromPrisarix = CtiHelperClass != null;
            _mainViewManager.CountReceived = CountReceived;
        }


        //--------------その他--------------

        //Notifyからサンプルで来た際に起動
        public static NotifyData GetUnRegisteredTelNotifyData(String 電話番号)
        {
            String 名前 = "";
            String 発信者電話番号 = "";

            // Anonymous and numbers starting with Coin get fixed display text for name and number;
            // any other input is shown as an unregistered number, with the raw number kept.
            if (電話番号 == "Anonymous")
            {
                名前 = "非通知";
                発信者電話番号 = "非通知";
            }
            else if (電話番号.StartsWith("Coin"))
            {
                名前 = "公衆電話";
                発信者電話番号 = "公衆電話";
            }
            else
            {
                名前 = "未登録";
                発信者電話番号 = 電話番号;
            }

            NotifyData nd = new NotifyData()
            {
                家団体個人 = "",
                No = "",
                名前 = 名前,
                個人分類 = "",
                団体分類 = "",
                団体名 = "",
                表示住所 = "",
                Type = Setting.UnRegisteredTel,
                発信者電話番号 = 発信者電話番号
            };

            return nd;
        }

        public static List<NotifyData> GetListFromExternalList(String 発信者電話番号)
        {
            List<NotifyData> list = new List<NotifyData>();

            //その他登録1 ここでは発信者の電話番号のみにして、着信側の判定はしないことにした。

            String telNumber = Utils.GetdigitFromString(発信者電話番号);
            // The number is reduced to its digits first. Empty results, Anonymous and Coin callers
            // return an empty list without searching.
            if (telNumber == "" || 発信者電話番号 == "Anonymous" || 発信者電話番号.StartsWith("Coin"))
            {
                return list;
            }

            // A row matches when any of its five phone fields equals the digit-only number
            // exactly, so stored numbers with hyphens never match.
            List<ExternalTel> item = ExternalDataClass.ExternalTelList
                .Where(x => x.Tel1 == telNumber || x.Tel2 == telNumber|| x.Tel3 ==telNumber || x.Tel4 == telNumber || x.Tel5 == telNumber).ToList();

            //ひっかからなければ
            if (item.Count == 0)
            {
                return list;
            }

            //固定電話のほう
            String status1 = 1.ToString();
            // Rows with an empty Type, or Type "1", get NoProcess as their click action.
            GetExternalNotifyData(item, list, status1, もし値が空だったら: Prisarix.CTI.Models.TitleClickMethods.NoProcess);

            return list;

            void GetExternalNotifyData(List<ExternalTel> items, List<NotifyData> results, String status, TitleClickMethods もし値が空だったら)
            {
                foreach (var リストの１行 in items)
                {
                    NotifyData nd = new NotifyData()
           
                    {                        
                        GrpID = null,
                        PersonID = null,
                        家団体個人 = "",
                        No = リストの１行.No,
                        名前 = リストの１行.Group == "" ? リストの１行.Name : リストの１行.Name + "（" + リストの１行.Group + "）",
                        個人分類 = "",
                        団体分類 = リストの１行.Category,
                        団体名 = リストの１行.Group,
                        表示住所 = リストの１行.Address,
                        Ex1 = リストの１行.Ex1,
                        発信者電話番号 = 発信者電話番号
                    };

                    //空白だったら
                    if (リストの１行.Type == "" || リストの１行.Type == status)
                    {
                        nd.Type = もし値が空だったら;
                    }
                    else
                    {
                        // Any other Type text is parsed as an int and turned into the enum value;
                        // non-numeric text throws out of GetListFromExternalList.
                        nd.Type = (Prisarix.CTI.Models.TitleClickMethods)Enum.ToObject(typeof(TitleClickMethods),int.Parse(リストの１行.Type));
                    }
                    results.Add(nd);    
                }
            }
        }

        //NotifyDataの試験用の値の取得
        public static NotifyData GetTryingNotifyData()
        {
            // A fixed sample record used by TryCTIServerSend.
            NotifyData nd = new NotifyData()
            {
                家団体個人 = "個人",
                No = "1000",
                名前 = "ガンジス 太郎",
                個人分類 = "夫",
                団体分類 = "お得意様",
                団体名 = "テスト団体",
                表示住所 = "東京都千代田区永田町1-7-1 ○○ビル101",
                Type = Models.TitleClickMethods.OpenURL,
                発信者電話番号 = "09012345678",
            };
            return nd;
        }

        //ライセンス認証
        public static void CheckLicense()
        {

            logger.Debug("ライセンス認証を開始しました。");
            try
            {
                // Any exception while reading or decoding the stored counter is caught below.
                LoadValidation();
            }
            catch (Exception e)
            {
                // On failure the counter is set to 100. With the limit at 100, the next CheckCount
                // raises it to 101 and refuses the call.
                CountReceived = 100;
                IsLicensed = false;
                logger.Error("ライセンス認証に失敗しました。\r\n" + e.Message);
                return;
            }

        }

        /// <summary>
        /// Created once per process; StartCTI calls its Load before the licence check.
        /// </summary>
        public static NuisanceManager NuisanceManagerClass { get; set; } = new NuisanceManager();
        public static IncomingCallManager IncomingCallManagerClass { get; set; } = new IncomingCallManager();
    }

}
