/*
 * MainViewManager is a single shared view model (Current) that WPF binds to. It mirrors the state
 * of the static CTIMain in properties that notify on change, and turns UI commands into CTIMain
 * calls, file operations or trial sends for each notification channel. The constructor loads
 * CTIMain's settings first and then wraps them in an editable CTISettings copy, whose lists go to
 * the item and receiver edit helpers. SaveSetting later writes that copy back into CTIMain. Status
 * flags are snapshots, not live links: after connect, disconnect and the server and client
 * toggles, the method re-reads the matching CTIMain flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using System.IO;
using PropertyChangeHandlerExtension;
using Prisarix.CTI.License;
using Microsoft.Win32;
using Prisarix.CTI.Models.Notify;
using Prisarix.CTI.ListenNotify;
using System.Diagnostics;
using System.Windows.Media.Effects;
using Prisarix.CTI.API;
using Prisarix.Validation;
using Prisarix.Utility;
using System.Windows.Interop;
using System.Timers;
using Prisarix.CTI.Utility;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.Common;
using System.Dynamic;
using log4net;

namespace Prisarix.CTI.Models
{
    /// <summary>
    /// UIの資源に結合するためのクラスです。
    /// </summary>
    public class MainViewManager : INotifyPropertyChanged
    {
        #region フィールド
        private int _countReceived;
        private bool _isLicensed;
        private int _licensedCount;
        private int _usedLicensedCount;
        private bool _isCTIConnected;
        private bool _isCTIServerOn;
        private bool _isCTIClientOn;
        private string _ctiServerClient;
        private int _ctiServerClientIndex;
        private int navigationTabSelectedIndex;
        private bool _isOpendFromPrisarix;
        private bool isOnStartup;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Order matters here: CTIMain.LoadCTISettings must run before the CTISettings copy is
        /// built from CTIMain.Setting, or the copy would wrap whatever CTIMain.Setting held before
        /// loading.
        /// </summary>
        public MainViewManager()
        {
            LicenseMain = LicenseMain.Instance;

            CTIMain.LoadCTISettings();
            Setting = new CTISettings(CTIMain.Setting);
            CTIItemEditClass = new CTIItemEdit();
            CTIItemEditClass.CTIItemList = Setting.CTIItemList;
            // The count is taken once, at construction; nothing in this class refreshes
            // CTIItemListCount when items are added or removed later.
            CTIItemEditClass.CTIItemListCount = CTIItemEditClass.CTIItemList.Count();
            ReceiverEditClass = new ReceiverEdit();
            ReceiverEditClass.ReceiverTelList = Setting.ReceiverTelList;

            IncomingCallManagerClass = CTIMain.IncomingCallManagerClass;
            // The incoming-call and nuisance managers receive a back-reference to this instance
            // before history is loaded, so from here on they can reach the view state.
            IncomingCallManagerClass.MainViewManagerClass = this;
            IncomingCallManagerClass.LoadHistory();

            NuisanceManagerClass = CTIMain.NuisanceManagerClass;
            NuisanceManagerClass.MainViewManagerClass = this;

            IsCTIConnected = CTIMain.IsCTIConnected;
            IsCTIServerOn = CTIMain.IsCTIServerOn;
            IsCTIClientOn = CTIMain.IsCTIClientOn;
            // The flag is true exactly when CTIMain.CtiHelperClass is non-null at construction
            // time, and it is not recomputed afterwards.
            IsOpendFromPrisarix = CTIMain.CtiHelperClass != null;
            CountReceived = CTIMain.CountReceived;
            IsLicensed = CTIMain.IsLicensed;

            // Passing false only reads the Run registry value to set IsOnStartup; nothing is
            // written at startup.
            CheckOrRegistStartup(false);
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// The static initializer builds the instance before the type is first used, so the first
        /// touch of MainViewManager triggers the settings load, history load and registry read in
        /// the constructor.
        /// </summary>
        public static MainViewManager Current { get; } = new MainViewManager();

        public CTISettings Setting { get; }

        public CTIItemEdit CTIItemEditClass { get; }

        public ReceiverEdit ReceiverEditClass { get; }

        public IncomingCallManager IncomingCallManagerClass { get; }

        public NuisanceManager NuisanceManagerClass { get; }


        /// <summary>
        /// Like every property setter in this class, this stores the value and raises
        /// PropertyChanged unconditionally, even when the value is unchanged.
        /// </summary>
        public int CountReceived
        {
            get { return _countReceived; }
            set
            {
                _countReceived = value;
                OnPropertyChanged(nameof(CountReceived));
            }
        }

        public bool IsLicensed
        {
            get { return _isLicensed; }
            set
            {
                _isLicensed = value;
                OnPropertyChanged(nameof(IsLicensed));
            }
        }

        public int LicensedCount
        {
            get { return _licensedCount; }
            set
            {
                _licensedCount = value;
                OnPropertyChanged(nameof(LicensedCount));
            }
        }

        public int UsedLicensedCount
        {
            get { return _usedLicensedCount; }
            set
            {
                _usedLicensedCount = value;
                OnPropertyChanged(nameof(UsedLicensedCount));
            }
        }

        public bool IsCTIConnected
        {
            get { return _isCTIConnected; }
            set
            {
                _isCTIConnected = value;
                OnPropertyChanged(nameof(IsCTIConnected));
            }
        }

        public bool IsCTIServerOn
        {
            get { return _isCTIServerOn; }
            set
            {
                _isCTIServerOn = value;
                OnPropertyChanged(nameof(IsCTIServerOn));
            }
        }

        public bool IsCTIClientOn
        {
            get { return _isCTIClientOn; }
            set
            {
                _isCTIClientOn = value;
                OnPropertyChanged(nameof(IsCTIClientOn));
            }
        }

        public string CTIServerClient
        {
            get { return _ctiServerClient; }
            set
            {
                _ctiServerClient = value;
                OnPropertyChanged(nameof(CTIServerClient));
            }
        }

        public int CTIServerClientIndex
        {
            get => _ctiServerClientIndex;
            set
            {
                _ctiServerClientIndex = value;
                OnPropertyChanged(nameof(CTIServerClientIndex));
            }
        }


        public int NavigationTabSelectedIndex
        {
            get => navigationTabSelectedIndex;
            set
            {
                navigationTabSelectedIndex = value;
                OnPropertyChanged(nameof(NavigationTabSelectedIndex));
            }
        }

        public bool IsOpendFromPrisarix
        {
            get => _isOpendFromPrisarix;
            set
            {
                _isOpendFromPrisarix = value;
                OnPropertyChanged(nameof(IsOpendFromPrisarix));
            }
        }

        public bool IsOnStartup
        {
            get => isOnStartup;
            set
            {
                isOnStartup = value;
                OnPropertyChanged(nameof(IsOnStartup));
            }
        }

        public LicenseMain LicenseMain { get; set; }
        #endregion

        #region メソッド
        /// <summary>
        /// 現在の設定のバックアップを作成します。
        /// </summary>
        public void Backup()
        {
            // Only Setting.xml is required: its absence aborts the backup with an exception before
            // any folder is created, while the two CSV files are optional and CopyFile skips them
            // silently.
            if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Prisarix\CTI\Setting.xml"))
            {
                throw new Exception("設定ファイルがありませんでした。");
            }

            var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // The backup folder is named by local time to the second, in the yyyyMMdd HHmmss
            // pattern. Two backups in the same second therefore target the same folder, and
            // File.Copy without overwrite throws when a file is already there.
            var timestamp = DateTime.Now.ToString("yyyyMMdd HHmmss");
            var r = Path.Combine(folder, "Prisarix", "CTI", "Backup", timestamp);

            DirectoryUtils.SafeCreateDirectory(r);

            CopyFile(r, "Setting.xml");
            CopyFile(r, "IncomingCalls.csv");
            CopyFile(r, "NuisanceTelList.csv");

            MessageBox.Show("バックアップしました。");
        }

        /// <summary>
        /// 指定したフォルダに、ファイルをコピーします。
        /// </summary>
        /// <param name="foloderPath">フォルダパス</param>
        /// <param name="fileName">ファイル名</param>
        private static void CopyFile(string foloderPath, string fileName)
        {
            // Files are read from the CTI folder under the user's Documents (Personal) folder and
            // keep their file names in the backup folder.
            var originalFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Prisarix", "CTI", fileName);
            var destFilePath = Path.Combine(foloderPath, fileName);
            if (File.Exists(originalFilePath))
                File.Copy(originalFilePath, destFilePath);
        }

        public void SaveSetting()
        {
            // 設定を保存。シリアル番号は引き継ぐ。
            var temp = CTIMain.Setting.SerialNumber;

            CTIMain.Setting = new CTISettings(Setting);  // 設定を現在の設定で上書きする。
            CTIMain.Setting.SerialNumber = temp;

            CTIMain.SaveCTISettings(CTIMain.Setting, false);

            // This runs after the save so the notification listener is switched on or off
            // according to the newly saved settings.
            CTIMain.ListenNotifyOnOff();
        }

        /// <summary>
        /// CTIへの接続処理をします。
        /// </summary>
        public void Connect()
        {
            CTIMain.全て接続();
            // The connection flag is read right after CTIMain.全て接続 and before the WCF helper
            // starts, so it shows the CTI connection only.
            IsCTIConnected = CTIMain.IsCTIConnected;

            CTIMain.StartWCFofCTIHelper();
        }

        public void Disconnect()
        {
            CTIMain.DisconnectCTI();
            IsCTIConnected = CTIMain.IsCTIConnected;

            CTIMain.CloseWCFofCTIHelper();
        }

        /// <summary>
        /// デバッグ用設定にします。。
        /// </summary>
        public void DebugSetting()
        {
            Setting.Debug用CTISettingsにする();

            var message = "設定を反映するには、保存してください。";
            // CTIMain.IsOnlyLogging follows the CTI server state (see OpenStopCTIServer), so while
            // the server runs the reminder is logged as an error instead of being shown in a
            // dialog.
            if (CTIMain.IsOnlyLogging)
            {
                logger.Error(message);
                return;
            }
            MessageBox.Show("設定を反映するには、保存してください。");
        }


        /// <summary>
        /// 外部データを読み込みます。
        /// </summary>
        public void ReadExternalData()
        {
            CTIMain.ExternalDataClass.LoadExternalData(true);
        }

        /// <summary>
        /// 自動起動の登録を行います。
        /// </summary>
        /// <param name="isRegist">登録するか</param>
        public void CheckOrRegistStartup(bool isRegist)
        {
            // Any exception, including a missing Run key (OpenSubKey then returns null), is
            // swallowed by the empty catch and leaves IsOnStartup unchanged.
            try
            {
                // The key is opened writable because the toggle branch may delete or set the
                // value; the entry lives under the current user's Run key, named by appName.
                var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);

                var ass = Assembly.GetExecutingAssembly();
                var appName = "Prisarix.CTIController";
                var path = Path.Combine(Path.GetDirectoryName(ass.Location), "Prisarix.CTIController.exe");

                var value = key.GetValue(appName);
                if (!isRegist)
                {
                    IsOnStartup = value != null;
                }
                else
                {
                    // With isRegist true this is a toggle. An existing entry is removed; otherwise
                    // one pointing at Prisarix.CTIController.exe beside this assembly is added.
                    if (value != null)
                    {
                        key.DeleteValue(appName);
                        IsOnStartup = false;
                    }
                    else
                    {
                        key.SetValue(appName, path);
                        IsOnStartup = true;
                    }
                }

            }
            catch { }
        }

        public void OpenCTIFolder()
        {
            // Unlike the other open-folder methods this has no try/catch, so a failure to start
            // Explorer reaches the caller.
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Prisarix\CTI\";
            Process.Start("EXPLORER.EXE", folder);
        }

        public void OpenLogFolder()
        {
            try
            {
                // Logs are opened from the roaming ApplicationData folder, not the Documents
                // folder that holds settings and backups.
                var folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Prisarix\Customer\Logs\";

                Process.Start("EXPLORER.EXE", folder);
            }
            catch (Exception e)
            {
                MessageBox.Show($"フォルダを開けませんでした。\r\n{e.Message}");
            }
        }

        public void OpenExternalFileFolder()
        {
            try
            {
                // The folder comes from the edit copy's ExternalFilePath, so an unsaved path
                // change is already used here; any failure is shown in a message box.
                var folder = Path.GetDirectoryName(Setting.ExternalFilePath);
                Process.Start("EXPLORER.EXE", folder);
            }
            catch (Exception e)
            {
                MessageBox.Show($"フォルダを開けませんでした。\r\n{e.Message}");
            }
        }

        /// <summary>
        /// ファイアウォールの設定をします。
        /// </summary>
        public void RegisterFirewallRule()
        {
            // All CTI connections are closed first and are not reopened here. The helper exe
            // beside this assembly is started with the register argument, and nothing waits for it
            // to finish.
            CTIMain.全て切断();

            var exeFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var path = Path.Combine(exeFolder, "PrisarixFirewall.exe");

            try
            {
                var process = new Process();
                process.StartInfo.FileName = path;
                // パラメーターでregisterを渡す。
                process.StartInfo.Arguments = "register";
                // アプリの実行を管理者権限にする。
                process.StartInfo.Verb = "RunAs";

                process.Start();
            }
            catch (Exception e)
            {
                MessageBox.Show($"ファイアウォールを設定するアプリを開始しようとしましたが、エラーが発生しました。\r\n{e.Message}");
            }
        }

        /// <summary>
        /// ファイアウォールの設定を解除をします。
        /// </summary>
        public void RemoveFirewallRule()
        {
            // Mirrors RegisterFirewallRule: connections are closed first, then the same helper is
            // started elevated with the remove argument, without waiting for it.
            CTIMain.全て切断();

            var exeFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var path = Path.Combine(exeFolder, "PrisarixFirewall.exe");

            try
            {
                var process = new Process();
                process.StartInfo.FileName = path;
                // パラメーターでremoveを渡す。
                process.StartInfo.Arguments = "remove";
                // アプリの実行を管理者権限にする。
                process.StartInfo.Verb = "RunAs";

                process.Start();
            }
            catch (Exception e)
            {
                MessageBox.Show($"ファイアウォールを設定するアプリを実行しようとしましたが、エラーが発生しました。\r\n{e.Message}");
            }

        }

        public void TryCTIPS_Notify()
        {
            // ListenNotifyClassがnullだったら、テスト表示用にインスタンスのみ生成
            if (CTIMain.ListenNotifyClass == null)
            {
                // The singleton assigned for the trial stays in CTIMain.ListenNotifyClass
                // afterwards.
                CTIMain.ListenNotifyClass = ListenNotifyMain.Instance;
            }

            CTIMain.ListenNotifyClass.TryNotify();
        }


        /// <summary>
        /// Works as a toggle keyed on whether the listener object exists: if it exists the server
        /// is stopped, otherwise it is opened.
        /// </summary>
        public void OpenStopCTIServer()
        {
            if (CTIMain.AsyncTcpListenerServer != null)
            {
                CTIMain.StopCTIServer();
            }
            else
            {
                CTIMain.OpenCTIServerAsync();
            }

            IsCTIServerOn = CTIMain.IsCTIServerOn;
            // Logging-only mode is tied to the server state, so it turns on exactly when the
            // server is running after the toggle.
            CTIMain.IsOnlyLogging = CTIMain.IsCTIServerOn;
        }

        /// <summary>
        /// Works as a toggle keyed on whether any wrapped TCP clients exist: all of them are
        /// stopped if there is at least one, otherwise a client connection is opened.
        /// </summary>
        public void OpenStopCTIClient()
        {
            if (CTIMain.WrappedTcpClientList.Count > 0)
            {
                CTIMain.StopCTIClient(false);
            }
            else
            {
                CTIMain.OpenCTIClientAsync();
            }

            IsCTIClientOn = CTIMain.IsCTIClientOn;
        }

        public void TryCTIServerSend()
        {
            CTIMain.TryCTIServerSend();
        }

        /// <summary>
        /// 連携のデバッグ用
        /// </summary>
        /// <param name="CallerNumber"></param>
        /// <param name="ReceiverNumber"></param>
        public void TryShowPopup(string CallerNumber, string ReceiverNumber)
        {
            ShowPopup_ForTrying(CallerNumber, ReceiverNumber);
        }

        public void TryShowPopupLong(string CallerNumber, string ReceiverNumber)
        {
            ShowPopupLong_DebugOnly(CallerNumber, ReceiverNumber);
        }

        /// <summary>
        /// This and the following Try methods send CTIMain.GetTryingNotifyData with a fixed sample
        /// caller number and line label, so each channel can be tested without a real call.
        /// </summary>
        public void TryOpenURL()
        {
            var manager = new URLManager();
            manager.OpenURL("999-999-9999", "回線1受信", CTIMain.GetTryingNotifyData());

        }

        public void TryOpenProcess()
        {
            var manager = new OpenProcessManager();
            manager.OpenProcess("999-999-9999", "回線1受信", CTIMain.GetTryingNotifyData());
        }

        public void TrySendEmail()
        {
            try
            {
                var manager = new MailManager();
                manager.SendMail("999-999-9999", "回線1受信", CTIMain.GetTryingNotifyData(), "");
            }
            catch (Exception e)
            {
                MessageBox.Show("メール送信でエラーが発生しました。\r\n\r\n" + e.ToString());
            }
        }

        /// <summary>
        /// Both LINE paths are tried in order; if the messaging call throws, the notify call is
        /// skipped and the error text is shown.
        /// </summary>
        public void TrySendLINE()
        {
            try
            {
                var lineMessagingManager = new LINEMessagingManager();
                lineMessagingManager.LINEMessagingAsync("077-999-9999", "回線1受信", CTIMain.GetTryingNotifyData());

                var lineNotifyManager = new LINEManager();
                lineNotifyManager.LINENotify("077-999-9999", "回線1受信", CTIMain.GetTryingNotifyData());
            }
            catch (Exception e)
            {
                MessageBox.Show("LINE通知でエラーが発生しました。\r\n\r\n" + e.ToString());
            }
        }
        public void TrySendChatwork()
        {
            try
            {
                var manager = new ChatworkManager();
                manager.SendChatwork("077-999-9999", "回線1受信", CTIMain.GetTryingNotifyData());
            }
            catch (Exception e)
            {
                MessageBox.Show("チャットワークメッセージ送信でエラーが発生しました。\r\n\r\n" + e.ToString());
            }
        }

        /// <summary>
        /// Errors are shown with the full exception text, stack included, rather than only the
        /// message.
        /// </summary>
        public void TrySendEvmeto(string evmetoID)
        {
            try
            {
                var notifyData = CTIMain.GetTryingNotifyData();
                // The trial data is turned into a Evmeto notice. Ex1 carries the given ID, and Type
                // selects OpenEvmeto.
                notifyData.Ex1 = evmetoID;
                notifyData.Type = TitleClickMethods.OpenEvmeto;

                var evmetoManager = new EvmetoManager();
                evmetoManager.SendEvmeto("077-999-9999", "回線1受信", notifyData);
            }
            catch (Exception e)
            {
                MessageBox.Show($"お寺あのご縁帳通知でエラーが発生しました。\r\n\r\n{e.ToString()}");
            }

        }

        public void TryExportFile()
        {
            try
            {
                var manager = new ExportFileManger();
                manager.PushExportFile("999-999-9999", "回線1受信", CTIMain.GetTryingNotifyData());
            }
            catch (Exception e)
            {
                MessageBox.Show("ファイル保存でエラーが発生しました。\r\n\r\n" + e.ToString());
            }
        }

        /// <summary>
        /// The method returns without any message when the WCF host is not up. Errors from either
        /// send are written to the console only, never to a dialog.
        /// </summary>
        public void TrySendLibrary()
        {
            if (WcfOnCTI.serviceHostB == null || WcfOnCTI.HostB == null) return;

            var notifyData = CTIMain.GetTryingNotifyData();
            try
            {
                // The summary is sent first; if it throws, the method returns and the detail list
                // is not sent.
                WcfOnCTI.HostB.SendCTIInfoFromHost("1", DateTime.Now, notifyData.発信者電話番号, notifyData.FormedTel, "0123456789");
            }
            catch (Exception e)
            {
                Console.WriteLine("TrySendLibrary　SendCTIInfoFromHost Error:" + e.ToString());
                return;
            }

            // The host is checked again because the first send may have left it unavailable.
            if (WcfOnCTI.serviceHostB == null || WcfOnCTI.HostB == null) return;

            // The detail record is built from the trial data with serial "1" and a fixed receiver
            // number; Type is sent as the enum's numeric value in text form.
            var invokeData = new NotifyInvokeData()
            {
                SerialNumber = "1",
                No = notifyData.No,
                Category = notifyData.団体分類,
                Group = notifyData.団体名,
                Name = notifyData.名前,
                Address = notifyData.表示住所,
                Type = ((int)notifyData.Type).ToString(),
                Ex1 = notifyData.Ex1,
                dt = DateTime.Now,
                Tel = notifyData.発信者電話番号,
                FormedTel = notifyData.FormedTel,
                ReceiverTel = "0123456789"
            };

            // The host takes a JSON list, so the single record is wrapped in a one-element list
            // before Utils.Serialize.
            List<NotifyInvokeData> detailInvokeDataList = new List<NotifyInvokeData>() { invokeData };

            string invokeJson = Utils.Serialize(detailInvokeDataList);

            try
            {
                WcfOnCTI.HostB.SendCTIDetailListFromHost(invokeJson);
            }
            catch (Exception e)
            {
                Console.WriteLine("TrySendLibrary　SendCTIInfoFromHost Error:" + e.ToString());
            }

        }


        #region 指定された情報でポップアップを発動をします。
        /// <summary>
        /// 指定された情報でポップアップを発動をします。
        /// </summary>
        /// <param name="入力発信電話番号"></param>
        /// <param name="入力受信側電話番号"></param>
        private void ShowPopup_ForTrying(string 入力発信電話番号, string 入力受信側電話番号)
        {
            // An empty caller number becomes "Anonymous"; null is not equal to "" and so passes
            // through unchanged. The second receiver number is always empty.
            var 発信者電話番号 = (入力発信電話番号 == "") ? "Anonymous" : 入力発信電話番号;
            var 受信側電話番号1 = 入力受信側電話番号;
            var 受信側電話番号2 = "";

            NotifyManager n = new NotifyManager();
            // The popup settings come from the saved CTIMain.Setting, not from the edit copy, so
            // unsaved edits do not affect a trial popup. The receiver list is copied with ToList
            // at call time.
            n.ReceiverTelList = CTIMain.Setting.ReceiverTelList.ToList();
            n.NotifyItemList = CTIMain.NotifyItemList;
            n.PopupTime = CTIMain.Setting.PopupTime;
            n.IsPlaySound = CTIMain.Setting.IsPlaySound;
            n.電話番号 = 発信者電話番号;
            n.受信側電話番号1 = 受信側電話番号1;
            n.受信側電話番号2 = 受信側電話番号2;

            n.ProcessReceivedTel();
        }

        #region デバッグ用
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 長文のポップアップをテストするメソッド。
        /// </summary>
        /// <param name="入力発信電話番号"></param>
        /// <param name="入力受信側電話番号"></param>
        private void ShowPopupLong_DebugOnly(string 入力発信電話番号, string 入力受信側電話番号)
        {
            // Same setup as ShowPopup_ForTrying, but one NotifyData with very long, multi-line
            // text is built and passed in, instead of using the parameterless ProcessReceivedTel.
            var 発信者電話番号 = (入力発信電話番号 == "") ? "Anonymous" : 入力発信電話番号;
            var 受信側電話番号1 = 入力受信側電話番号;
            var 受信側電話番号2 = "";


            List<NotifyData> dataList = new List<NotifyData>();
            NotifyData data = new NotifyData();
            data.No = "1234567890あかさたなはまやらわん";
            data.個人分類 = "お得意様□□□□□□□□□□□□□";
            data.名前 = "寿限無、寿限無、五劫の擦り切れ、海砂利水魚の、水行末・雲来末・風来末";

            data.団体分類 = "喰う寝る処に住む処、藪ら柑子の藪柑子、パイポ・パイポ・パイポのシューリンガン";
            data.団体名 = "シューリンガンのグーリンダイ、グーリンダイのポンポコピーのポンポコナーの、長久命の長助";

            data.家団体個人 = "個人個人個人個人個人";
            data.表示住所 = "福井県あわら市○○○○○○○○○○○○○○○○○○○○\r\n△△△△△△△△△△△\r\n□□□□□□□□□□";
            data.発信者電話番号 = 発信者電話番号;

            dataList.Add(data);

            NotifyManager n = new NotifyManager();
            n.ReceiverTelList = CTIMain.Setting.ReceiverTelList.ToList();
            n.NotifyItemList = CTIMain.NotifyItemList;
            n.PopupTime = CTIMain.Setting.PopupTime;
            n.IsPlaySound = CTIMain.Setting.IsPlaySound;
            n.電話番号 = 発信者電話番号;
            n.受信側電話番号1 = 受信側電話番号1;
            n.受信側電話番号2 = 受信側電話番号2;

            n.ProcessReceivedTel(dataList);
        }
        #endregion

        #endregion

        public void RegisterLicenseKey(string keyText)
        {
            // Null or empty input does nothing. After trimming and removing CR and LF,
            // whitespace-only input also becomes empty and is skipped, and a key pasted over
            // several lines is joined into one string.
            if (string.IsNullOrEmpty(keyText)) return;

            string keyStr = keyText.Trim() ?? "";
            keyStr = keyStr.Replace("\r", "").Replace("\n", "");

            // 有効なライセンスキーが入力された時
            if (!string.IsNullOrEmpty(keyStr))
            {
                LicenseConfirm lc = new LicenseConfirm();

                var d = lc.LicenseDecrypt(keyStr);

                // A key that LicenseDecrypt cannot turn into data is rejected with a message, and
                // nothing is saved.
                if (d == null)
                {
                    MessageBox.Show("ライセンスキーが、変換できませんでした。");
                    return;
                }

                // The raw key string, not the decrypted data, is saved, and CTIMain.CheckLicense
                // then re-evaluates the license from what was stored.
                lc.SaveLicense(keyStr);

                CTIMain.CheckLicense();

            }
        }
        #endregion

        #region INotifyPropertyChanged 実装
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills the name only when no argument is given; every caller in this
        /// class passes nameof explicitly.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyname = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
        #endregion
    }
}
