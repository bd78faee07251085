/*
 * Acts as the main window's view model: it pulls every collaborator from the container locator
 * when an instance is built and routes UI actions to them. The constructor builds Setting from the
 * stored settings as a working copy, loads call history, creates the history and receiver editors
 * with this object as their owner, and reads the startup registration. SaveSetting later writes
 * that copy back. Most other methods are thin commands: connect or toggle the TCP server and
 * client through _ctiMain, open folders in Explorer, back up data files, toggle the Run-key
 * startup entry, start the elevated firewall helper, and fire test notifications through each
 * channel using sample data from _notifyDataUtils. Some commands catch exceptions and show an
 * error dialog, while others let them propagate to the caller.
 */
using Prisarix.CTI.Interface;
using Prisarix.CTI.Remote;
using Prisarix.CTI.Models;
using Prisarix.CTIComunication;
using Prisarix.CTI.Utils;
using Prisarix.CTI.Core;
using Prisarix.InterfaceLibrary;
using Prisarix.Core;
using Prisarix.Utilities;
using Prisarix.Core.Service;
using Prisarix.License;

using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using DryIoc;

namespace Prisarix.CTI.Main
{
    /// <summary>
    /// メイン画面のViewModelクラス
    /// </summary>
    public class MainViewManager : NotifyBase
    {
        /// <summary>
        /// ログメッセージとスタックトレース情報を出力するロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// ダイアログ画面の表示を行うサービス。
        /// </summary>
        public IDialogService DialogService { get; private set; } = ContainerLocator.Container.Resolve<IDialogService>();

        /// <summary>
        /// 設定管理クラスのインスタンス
        /// </summary>
        private readonly ISettingManager _settingManager = ContainerLocator.Container.Resolve<ISettingManager>();

        /// <summary>
        /// 共通変数のインスタンス
        /// </summary>
        private readonly CommonVariables _commonVariables = ContainerLocator.Container.Resolve<CommonVariables>();

        /// <summary>
        /// ライセンス管理クラスのインスタンス。
        /// </summary>
        private readonly ICTILicenseManager _licenseManager = ContainerLocator.Container.Resolve<ICTILicenseManager>();

        /// <summary>
        /// 外部参照管理クラスのインスタンス。
        /// </summary>
        private readonly IExternalDataFactory _externalData = ContainerLocator.Container.Resolve<IExternalDataFactory>();

        /// <summary>
        /// 履歴画面のマネージャのインスタンス
        /// </summary>
        private readonly ICTIItemEditFactory _ctiItemEdit = ContainerLocator.Container.Resolve<ICTIItemEditFactory>();

        /// <summary>
        /// 受信側電話帳画面のマネージャのインスタンス
        /// </summary>
        private readonly IReceiverEditFactory _receiverEdit = ContainerLocator.Container.Resolve<IReceiverEditFactory>();

        /// <summary>
        /// 着信管理クラスのインスタンス。
        /// </summary>
        private readonly IIncomingCallManager _incomingCallManager = ContainerLocator.Container.Resolve<IIncomingCallManager>();

        /// <summary>
        /// 迷惑電話管理クラスのインスタンス。
        /// </summary>
        private readonly INuisanceManager _nuisanceManager = ContainerLocator.Container.Resolve<INuisanceManager>();

        /// <summary>
        /// メール送信マネージャクラスのインスタンス。
        /// </summary>
        private readonly IMailManagerFactory _mailManager = ContainerLocator.Container.Resolve<IMailManagerFactory>();

        /// <summary>
        /// URL起動のインスタンス。
        /// </summary>
        private readonly IURLManagerFactory _urlManager = ContainerLocator.Container.Resolve<IURLManagerFactory>();

        /// <summary>
        /// 外部プロセス起動のインスタンス。
        /// </summary>
        private readonly IOpenProcessManagerFactory _openProcessManager = ContainerLocator.Container.Resolve<IOpenProcessManagerFactory>();

        /// <summary>
        /// LINEメッセージングのインスタンス。
        /// </summary>
        private readonly ILINEMessagingManagerFactory _lineMessagingManager = ContainerLocator.Container.Resolve<ILINEMessagingManagerFactory>();

        /// <summary>
        /// チャットワーク通知のインスタンス。
        /// </summary>
        private readonly IChatworkManagerFactory _chatworkManager = ContainerLocator.Container.Resolve<IChatworkManagerFactory>();

        /// <summary>
        /// ファイル保存のインスタンス。
        /// </summary>
        private readonly IExportFileMangerFactory _exportFileManger = ContainerLocator.Container.Resolve<IExportFileMangerFactory>();

        /// <summary>
        /// リスナ通知のインスタンス。
        /// </summary>
        private readonly IListenNotifyMainFactory _listenNotifyMain = ContainerLocator.Container.Resolve<IListenNotifyMainFactory>();

        /// <summary>
        /// Goen通知のインスタンス。
        /// </summary>
        private readonly IEvmetoManagerFactory _evmetoManager = ContainerLocator.Container.Resolve<IEvmetoManagerFactory>();

        /// <summary>
        /// 通知Manager
        /// </summary>
        private readonly INotifyManagerFactory _notifyManager = ContainerLocator.Container.Resolve<INotifyManagerFactory>();

        /// <summary>
        /// 通知情報作成ユーティリティ
        /// </summary>
        private readonly NotifyDataUtils _notifyDataUtils = ContainerLocator.Container.Resolve<NotifyDataUtils>();

        /// <summary>
        /// 外部プロセス実行のインスタンス。
        /// </summary>
        private readonly IProcessNotifyManagerFactory _processNotifyManager = ContainerLocator.Container.Resolve<IProcessNotifyManagerFactory>();

        /// <summary>
        /// 電話番号に関するロジックを実装したクラスのインスタンス。
        /// </summary>
        private readonly PhoneUtils _phoneUtils = ContainerLocator.Container.Resolve<PhoneUtils>();

        /// <summary>
        /// CTIのメインクラスのインスタンス。
        /// </summary>
        private readonly ICTIMain _ctiMain = ContainerLocator.Container.Resolve<ICTIMain>();

        /// <summary>
        /// 現在設定値のインスタンス。
        /// </summary>
        public CTISettings Setting { get; }

        /// <summary>
        /// 着信管理クラスの公開プロパティ
        /// </summary>
        internal IIncomingCallManager IncomingCallManagerClass { get; }

        /// <summary>
        /// 迷惑電話管理クラスの公開プロパティ
        /// </summary>
        internal INuisanceManager NuisanceManagerClass { get; }

        /// <summary>
        /// 履歴情報の編集を行うクラスのインスタンス。
        /// </summary>
        public CTIItemEdit CTIItemEditModel { get; set; }

        /// <summary>
        /// 受信側電話帳の編集を行うクラスのインスタンス。
        /// </summary>
        public ReceiverEdit ReceiverEditClass { get; }

        /// <summary>
        /// 現在表示しているタブのインデックス
        /// </summary>
        private int _navigationTabSelectedIndex;

        /// <summary>
        /// 現在表示しているタブのインデックスアクセサ
        /// </summary>
        public int NavigationTabSelectedIndex
        {
            get => _navigationTabSelectedIndex;
            // Assignments go through SetField, including the one in the constructor, so the
            // initial tab takes the same path as later changes.
            set => SetField(ref _navigationTabSelectedIndex, value);
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="ctiNaviIndex">メイン画面上のタブのインデックス</param>
        public MainViewManager(CTINaviIndex ctiNaviIndex = CTINaviIndex.Main)
        {
            // Builds a new CTISettings from the stored one. SaveSetting later builds another from
            // this one and assigns it back, so the stored object is replaced rather than edited in
            // place.
            Setting = new (_settingManager.Setting);

            IncomingCallManagerClass = _incomingCallManager;
            // IncomingCallManagerClass holds the same resolved instance as _incomingCallManager,
            // so the history loaded here is visible through both.
            IncomingCallManagerClass.LoadHistory();

            NuisanceManagerClass = _nuisanceManager;

            // Both editors receive this object. Setting and the two manager properties are already
            // assigned at this point, so they are available while the editors are created.
            CTIItemEditModel = _ctiItemEdit.Create(this);

            ReceiverEditClass = _receiverEdit.Create(this);

            // Passing false only reads the Run key and sets _ctiMain.IsOnStartup; nothing is
            // registered or removed here.
            CheckOrRegistStartup(false);
            
            // The enum value is cast to int to serve as the tab index; without an argument,
            // CTINaviIndex.Main is selected.
            NavigationTabSelectedIndex = (int)(ctiNaviIndex);
        }

        /// <summary>
        /// 設定を保存します。
        /// </summary>
        public void SaveSetting()
        {
            // The serial number is read from the currently stored settings before they are
            // replaced, then written onto the new instance, so the stored value survives whatever
            // the working copy holds.
            var SerialNumber = _settingManager.Setting.SerialNumber;
            _settingManager.Setting = new CTISettings(Setting);
            _settingManager.Setting.SerialNumber = SerialNumber;

            // Saves the object that was just assigned, then calls ListenNotifyOnOff, so that call
            // comes only after the stored settings have been replaced and saved.
            _settingManager.SaveCTISettings(_settingManager.Setting, false);
            _ctiMain.ListenNotifyOnOff();
        }

        /// <summary>
        /// CTICHサーバーへ接続します。
        /// </summary>
        public void Connect()
        {
            // Connect and Disconnect delegate straight to _ctiMain and keep no state here.
            _ctiMain.Connect();
        }

        /// <summary>
        /// CTICHサーバーから切断します。
        /// </summary>
        public void Disconnect()
        {
            _ctiMain.Disconnect();
        }

        /// <summary>
        /// CTIの保存先フォルダを開きます。
        /// </summary>
        public void OpenCTIFolder()
        {
            // Built by string concatenation with a trailing separator; Backup and CopyFile reach
            // the same folder under My Documents through Path.Combine.
            var dirPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\Prisarix\\CTI\\";
            System.Diagnostics.Process.Start("EXPLORER.EXE", dirPath);
        }

        /// <summary>
        /// CTIの設定ファイルをバックアップします。
        /// </summary>
        /// <exception cref="Exception">設定ファイルがなければ</exception>
        public void Backup()
        {
            // Only Setting2.xml is required; the two CSV files are copied only if present. The
            // check runs before any backup folder is created, so a missing settings file leaves
            // nothing behind.
            if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\Prisarix\\CTI\\Setting2.xml"))
            {
                throw new Exception("設定ファイルがありませんでした。");
            }

            // Each backup folder is named from local time as year, month and day, a space, then
            // hour, minute and second, so two backups within the same second share one folder.
            var dirPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                "Prisarix",
                "CTI",
                "Backup",
                DateTime.Now.ToString("yyyyMMdd HHmmss")
                );

            //ディレクトリを安全に作成するメソッド
            DirectoryUtils.SafeCreateDirectory(dirPath);

            // Files are copied in this order; an exception from any copy stops the rest and skips
            // the confirmation dialog.
            CopyFile(dirPath, "Setting2.xml");
            CopyFile(dirPath, "IncomingCalls2.csv");
            CopyFile(dirPath, "NuisanceTelList.csv");
            DialogService.ShowInformationDialogOnWindow("設定ファイルをバックアップしました。");
        }

        /// <summary>
        /// Copies one file from the CTI folder under My Documents into the given folder under the
        /// same name, and does nothing if the source is missing. File.Copy is called without
        /// overwrite, so a file already at the target makes it throw.
        /// </summary>
        private static void CopyFile(string foloderPath, string fileName)
        {
            var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Prisarix", "CTI", fileName);
            var filePathB = Path.Combine(foloderPath, fileName);
            if (File.Exists(filePath))
            {
                File.Copy(filePath, filePathB);
            }
        }

        /// <summary>
        /// デバッグ情報を設定します。
        /// </summary>
        public void DebugSetting()
        {
            //デバッグ用の設定にします
            Setting.Debug用CTISettingsにする();

            // Setting is only the working copy, so the debug values take effect only once
            // SaveSetting copies them into the stored settings.
            string message = "設定を反映するには、保存してください。";

            //常時ロギング状態ならダイアログを表示すると邪魔なのでダイアログは表示しない
            if (_commonVariables.IsOnlyLogging)
            {
                // IsOnlyLogging is set by OpenStopCTIServer from the server state, so while the
                // server is on the reminder goes to the log at error level.
                logger.Error(message);
            }
            else
            {
                // MessageBox.Show blocks until the user closes it.
                MessageBox.Show(message);
            }
        }

        /// <summary>
        /// スタートアップのチェック・登録を行います。
        /// </summary>
        /// <param name="isRegist">true:登録 false:チェック</param>
        /// <exception cref="Exception">レジストリを開くのに失敗したら。</exception>
        public void CheckOrRegistStartup(bool isRegist)
        {
            // Every exception, including the one raised for a missing Run key, falls into the
            // empty catch, so on failure the method returns silently and IsOnStartup keeps its
            // previous value.
            try
            {
                // The key is opened writable because the same handle is used for SetValue and
                // DeleteValue in register mode.
                var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                if (key == null)
                {
                    throw new Exception("レジストリを開くのに失敗しました。");
                }

                var assembly = Assembly.GetExecutingAssembly();
                var keyName = "PrisarixCTI";

                var assemblyDirPath = Path.GetDirectoryName(assembly.Location);
                // The quote is prepended to the directory and appended to the file name, so for
                // directory C:\My App the stored value becomes "C:\My App\Prisarix.CTI.exe" with
                // the quotes included, which keeps a path with spaces intact.
                var programPath = Path.Combine("\"" + assemblyDirPath, "Prisarix.CTI.exe\"");

                // GetValue returns null when the entry does not exist. Only its presence is
                // checked, not whether the stored path points at this executable.
                var value = key.GetValue(keyName);

                if (!isRegist)
                {
                    // In check mode, IsOnStartup simply mirrors whether the entry exists.
                    _ctiMain.IsOnStartup = (value != null);
                    return;
                }

                //スタートアップ登録済み
                if (value != null)
                {
                    // Register mode toggles: an existing entry is removed, otherwise the quoted
                    // path is written, and IsOnStartup follows the new state.
                    key.DeleteValue(keyName);
                    _ctiMain.IsOnStartup = false;
                }
                else
                {
                    key.SetValue(keyName, programPath);
                    _ctiMain.IsOnStartup = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 外部参照データを取り込みます。
        /// </summary>
        public void ReadExternalData()
        {
            _externalData.Instance().LoadExternalData(true);
        }

        /// <summary>
        /// 外部参照ファイル格納フォルダを開きます
        /// </summary>
        public void OpenExternalFileFolder()
        {
            try
            {
                // Opens the folder containing the configured file, not the file itself. A null
                // directory, as for a null or root path, becomes an empty string before Explorer
                // is started.
                var dir = Path.GetDirectoryName(Setting.ExternalFilePath) ?? "";
                System.Diagnostics.Process.Start("EXPLORER.EXE", dir);
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialog("フォルダを開けませんでした。", ex.ToString());
            }
        }

        /// <summary>
        /// The register and remove commands differ only in the argument passed to the firewall
        /// helper.
        /// </summary>
        public void RegisterFirewallRule()
        {
            StartPrisarixFirewall("register");
        }

        public void RemoveFirewallRule()
        {
            StartPrisarixFirewall("remove");
        }

        /// <summary>
        /// Starts the helper executable found beside this assembly with elevation. Any failure,
        /// including the user declining the elevation prompt, is shown as an error dialog.
        /// </summary>
        private void StartPrisarixFirewall(string args)
        {
            try
            {
                //FWツールの対象となるのは、現状CTITCPサーバだけですが、
                //ここではそんなことがわからないので、接続しているTCPは一旦全部切ります。
                _ctiMain.全て切断();

                // Connections are cut before the helper path is even resolved, so they stay cut
                // even when starting the helper fails.
                var exeDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? "";

                var exePath = Path.Combine(exeDir, "Prisarix.Firewall.exe");

                var process = new System.Diagnostics.Process
                {
                    StartInfo =
                    {
                        FileName = exePath,
                        Arguments = args,
                        Verb = "RunAs", //runas で管理者権限で起動
                        UseShellExecute = true
                    }
                };
                // The RunAs verb takes effect only with UseShellExecute set to true. The method
                // returns once the helper starts, without waiting for it or reconnecting.
                process.Start();
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("ファイアウォールを設定するアプリを開始しようとしましたが、エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// PrisarixCTIPSのNotification機能の試験用の関数
        /// </summary>
        public void TryCTIPS_Notify()
        {
            _listenNotifyMain.Instance().TryNotify();
        }

        /// <summary>
        /// CTI鯖を開いたり閉じたりする
        /// </summary>
        public void OpenStopCTIServer()
        {
            // The toggle depends on whether a listener object exists, not on IsCTIServerOn.
            if (_ctiMain.AsyncTcpListenerServer != null)
            {
                _ctiMain.StopCTIServer();
            }
            else
            {
                _ctiMain.OpenCTIServerAsync();
            }

            // IsOnlyLogging is copied from IsCTIServerOn right after the toggle, and DebugSetting
            // reads this flag to choose logging over a message box.
            _commonVariables.IsOnlyLogging = _ctiMain.IsCTIServerOn;
        }

        /// <summary>
        /// CTIクライアントを開いたり閉じたりする
        /// </summary>
        public void OpenStopCTIClient()
        {
            // Any entry in WrappedTcpClientList counts as running, so a single open client sends
            // this call to StopCTIClient.
            if (_ctiMain.WrappedTcpClientList.Count > 0)
            {
                _ctiMain.StopCTIClient(false);
            }
            else
            {
                _ctiMain.OpenCTIClientAsync();
            }
        }

        /// <summary>
        /// CTICHへ送る通信テスト用のTCPデータを作る処理と送る処理をKickしクライアントへ送ります
        /// </summary>
        public void TryCTIServerSend()
        {
            _ctiMain.TryCTIServerSend();
        }

        /// <summary>
        /// 入力された発信者番号・公開用の受信側電話番号で通知を試験します。
        /// </summary>
        /// <param name="CallerNumber">発信者番号（未入力も許容）</param>
        /// <param name="ReceiverNumber">公開用の受信側電話番号</param>
        public void TryShowPopup(string CallerNumber, string ReceiverNumber)
        {
            ShowPopup_ForTrying(CallerNumber, ReceiverNumber);
        }

        /// <summary>
        /// 入力された発信者番号・公開用の受信側電話番号で通知を試験します。
        /// </summary>
        /// <param name="入力発信電話番号">発信者番号（未入力も許容）</param>
        /// <param name="入力受信側電話番号">公開用の受信側電話番号</param>
        private void ShowPopup_ForTrying(string 入力発信電話番号, string 入力受信側電話番号)
        {
            // Only an empty string is replaced with "Anonymous"; null or whitespace pass through
            // unchanged, so "" becomes "Anonymous" while " " stays " ".
            var inputCallerNumber = (入力発信電話番号 == "") ? "Anonymous" : 入力発信電話番号;
            var inputReceiverNumber = 入力受信側電話番号;

            var processNotifyManager = _processNotifyManager.Create();
            // A new processor is created for each test, and its return value is discarded, so the
            // method returns right after the call.
            var _ = processNotifyManager.ProcessReceivedTel(inputCallerNumber, inputReceiverNumber);
        }

        /// <summary>
        /// 入力された発信者番号・公開用の受信側電話番号で通知を試験します。
        /// ※現在編集不可
        /// </summary>
        /// <param name="CallerNumber">発信者番号（未入力も許容）</param>
        /// <param name="ReceiverNumber">公開用の受信側電話番号</param>
        public void TryShowPopupLong(string CallerNumber, string ReceiverNumber)
        {
            ShowPopupLong_DebugOnly(CallerNumber, ReceiverNumber);
        }

        /// <summary>
        /// NotifyのTopMost確認用
        /// 長いデータを投げるのでポップアップが画面?からはみ出すかどうかを確認
        /// 入力された発信者番号・公開用の受信側電話番号で通知を試験します。
        /// </summary>
        /// <param name="入力発信電話番号">発信者番号（未入力も許容）</param>
        /// <param name="入力受信側電話番号">公開用の受信側電話番号</param>
        private void ShowPopupLong_DebugOnly(string 入力発信電話番号, string 入力受信側電話番号)
        {
            // Applies the same empty-string rule as ShowPopup_ForTrying.
            var inputCallerNumber = (入力発信電話番号 == "") ? "Anonymous" : 入力発信電話番号;
            var inputReceiverNumber = 入力受信側電話番号;

            var NotifyDataList = new List<NotifyData>();
            // A single record with long and multi-line sample text fills the popup so the layout
            // can be checked with overflowing content; only Tel and FormedTel come from the input.
            var dummy1 =
                new NotifyData
                {
                    Value1 = "○○○○○○○○○○○○○○○○○○○○○○○○○○○○○○○○",
                    Value2 = "○○○○○○○○○○○○○○○○○○○○○○○○○○○○○○○○",
                    Value3 = "1234567890あかさたなはまやらわん",
                    Value4 = "△△△△△△△△△△△△△△△△△△△△△△△△△△△△△△△△",
                    Value5 = "架空県見本市○○○○○○○○○○○○○○○○○○○○\r\n△△△△△△△△△△△\r\n□□□□□□□□□□",
                    Value6 = "お得意様□□□□□□□□□□□□□",
                    Tel = inputCallerNumber,
                    FormedTel = _phoneUtils.GetFormedTelForUserFriendly(inputCallerNumber)
                };
            NotifyDataList.Add(dummy1);

                var notifyManager = _notifyManager.Create();
                // Configuration is read from _settingManager.Setting, the stored settings, so
                // unsaved edits in Setting have no effect on this test. ToList gives the manager
                // its own list instance.
                notifyManager.ReceiverTelList = _settingManager.Setting.ReceiverTelList.ToList();
                notifyManager.NotifyItemList = _ctiMain.NotifyItemList;
                notifyManager.PopupTime = _settingManager.Setting.PopupTime;
                notifyManager.IsPlaySound = _settingManager.Setting.IsPlaySound;
                // The caller and receiver numbers are set directly from the input rather than
                // looked up.
                notifyManager.電話番号 = inputCallerNumber;
                notifyManager.受信側電話番号1 = inputReceiverNumber;
                notifyManager.ProcessReceivedTelAsync(NotifyDataList);
        }

        /// <summary>
        /// URLを開く通知先設定を試験します。
        /// </summary>
        public void TryOpenURL()
        {
            // These tests pass fixed caller and line strings together with sample data from
            // GetTryingNotifyData; the LINE, Chatwork and Evmeto tests use a different fixed
            // number.
            _urlManager.Instance().OpenURL("999-999-9999", "回線1受信", _notifyDataUtils.GetTryingNotifyData());
        }

        /// <summary>
        /// 外部プロセス起動通知先設定を試験します。
        /// </summary>
        public void TryOpenProcess()
        {
            _openProcessManager.Instance().OpenProcess("999-999-9999", "回線1受信", _notifyDataUtils.GetTryingNotifyData());
        }

        /// <summary>
        /// メール通知先設定を試験します。
        /// </summary>
        public void TrySendEmail()
        {
            try
            {
                _mailManager.Instance().SendMail("999-999-9999", "回線1受信", _notifyDataUtils.GetTryingNotifyData(), "");
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("メール送信でエラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// LINE通知先設定を試験します。
        /// </summary>
        public async void TrySendLINEAsync()
        {
            // Because this is async void, callers cannot await it, so this catch is the only place
            // an error from the await is handled.
            try
            {
                await _lineMessagingManager.Instance().LINEMessagingAsync("077-999-9999", "回線1受信", _notifyDataUtils.GetTryingNotifyData());
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("LINE通知でエラーが発生しました。", ex.ToString());
            }
        }


        /// <summary>
        /// チャットワーク送信先設定を試験します。
        /// </summary>
        public async void TrySendChatworkAsync()
        {
            try
            {
                // Follows the same async void pattern as TrySendLINEAsync, with its own error
                // dialog.
                await _chatworkManager.Instance().SendChatworkAsync("077-999-9999", "回線1受信", _notifyDataUtils.GetTryingNotifyData());
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("チャットワークメッセージ送信でエラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// ご縁帳送信先設定を試験します。
        /// </summary>
        public void TrySendEvmeto(string evmetoID)
        {
            try
            {
                // The Evmeto ID and click type are set on the test data just before it is sent.
                var testData = _notifyDataUtils.GetTryingNotifyData();

                testData.Ex1 = evmetoID;
                testData.ClickType = Prisarix.CTIComunication.TitleClickMethods.EvmetoOpenURL;

                // Only this test sets Ex1 and ClickType before sending; the other tests send the
                // sample data unchanged.
                _evmetoManager.Instance().SendEvmeto("077-999-9999", "回線1受信", testData);
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("お寺のご縁帳通知でエラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// ファイルを保存します。
        /// </summary>
        public void TryExportFile()
        {
            try
            {
                _exportFileManger.Instance().PushExportFileAsync("999-999-9999", "回線1受信", _notifyDataUtils.GetTryingNotifyData());

            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("ファイル保存でエラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// ヘッドレスCTIクライアントへ試験通知します。
        /// 通知を送る前に通知先がヘッドレスCTIクライアントになっていることが条件です。
        /// </summary>
        public void TrySendLibrary()
        {
            // Starts server B on the shared ProcessComunication instance before either message is
            // pushed.
            ProcessComunication.Instance.StartServerB();

            var testData = _notifyDataUtils.GetTryingNotifyData();

            // The first message carries only serial number, time and phone fields. The second,
            // nin4, adds Name, Group, No, Category and Address, mapped from Value1, Value2,
            // Value3, Value4 and Value5, plus Ex1.
            var nin1 = new NotifyInvokeData() { SerialNumber = "1", dt = DateTime.Now, Tel = testData.Tel, FormedTel = testData.FormedTel, ReceiverTel = "0123456789" };

            var ninBigList = new List<NotifyInvokeData>() { nin1 };

            try
            {
                ProcessComunication.Instance.PushMessageFromServerB(ninBigList);
            }
            catch (Exception ex)
            {
                Console.WriteLine("TrySendLibrary　SendCTIInfoFromHost Error:" + ex.ToString());
                // If the first push throws, the error goes to the console and the second message
                // is never sent.
                return;
            }

            var nin4 = new NotifyInvokeData()
            {
                SerialNumber = "1",
                No = testData.Value3,
                Category = testData.Value4,
                Group = testData.Value2,
                Name = testData.Value1,
                Address = testData.Value5,
                Ex1 = testData.Ex1,
                dt = DateTime.Now,
                Tel = testData.Tel,
                FormedTel = testData.FormedTel,
                ReceiverTel = "0123456789"
            };

            var ninBigList2 = new List<NotifyInvokeData>() { nin4 };
            try
            {
                ProcessComunication.Instance.PushMessageFromServerB(ninBigList2);
            }
            catch (Exception ex)
            {
                Console.WriteLine("TrySendLibrary　SendCTIInfoFromHost Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// 認証処理を実行します。
        /// 認証後、_licenseManagerへ結果を入れます。
        /// </summary>
        public void ShowLicenseView()
        {
            // The view model is given licenseMain, and the result is read back from that same
            // object after the dialog closes.
            var licenseMain = new LicenseMain(true);

            var licenseManager = new LicenseView(new LicenseViewModel(licenseMain));

            // ShowDialog is modal, so the next line runs only after the license window closes.
            licenseManager.ShowDialog();

            // A null LicenseItem throws instead of being assigned, so _licenseManager keeps its
            // previous item in that case.
            _licenseManager.LicenseItem = licenseMain.LicenseItem ?? throw new Exception("ライセンスを読み込めませんでした。");

        }

        /// <summary>
        /// ログファイル保存フォルダを開きます。
        /// </summary>
        public void OpenLogFolder()
        {
            try
            {
                // Logs live under Application Data, not under My Documents like the CTI data
                // folder.
                var directory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Prisarix\\CtiPro\\Logs\\";
                System.Diagnostics.Process.Start("EXPLORER.EXE", directory);
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("フォルダを開けませんでした。", ex.ToString());
            }
        }
    }
}
