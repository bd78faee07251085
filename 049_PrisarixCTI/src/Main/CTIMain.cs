/*
 * Runs the CTI side of the program. StartCTI reads the settings, loads the nuisance and external
 * data, checks the license and opens the inter-process servers. It then connects every configured
 * line and starts the TCP server or the TCP client and the listen/notify connections. SIP-type
 * lines become SoftPhone objects and アロハND5_6 lines become factory-made Aloha clients; both sit in
 * two lists that 全て切断 empties and 全て接続 refills. The server broadcasts JSON notifications as UTF-8
 * to every connected TCP client, while the client side holds one WrappedTcpClient guarded by a
 * generation counter. Observable flags report state to bound views, and Report turns errors into
 * dialogs or, in logging-only mode, into log entries.
 */
using log4net;
using Prisarix.Core;
using Prisarix.CTI.Core;
using Prisarix.CTI.Interface;
using Prisarix.CTI.Models;
using Prisarix.CTI.Notify;
using Prisarix.CTI.Remote;
using Prisarix.CTI.Utils;
using Prisarix.CTIComunication;
using SIPSorcery.SoftPhone;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using Unclassified.Net;

namespace Prisarix.CTI.Main
{
    /// <summary>
    /// CTIの本体：回線（SIP、アロハ）への接続と切断、CTIサーバー・クライアント（TCP）、
    /// PhoneSCOPE連携、エラーログの監視。状態は画面と通知アイコンから監視されます。
    /// </summary>
    internal class CTIMain : NotifyBase, ICTIMain
    {
        /// <summary>
        /// The logger is named after the declaring type, found through reflection, so entries from
        /// this class are grouped under CTIMain.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// These are injected collaborators. The *Factory fields hand out instances through
        /// Instance(), and the stop paths here check IsExsitsInstance before calling Instance().
        /// </summary>
        private readonly ISettingManager _settingManager;
        private readonly CommonVariables _commonVariables;
        private readonly ICTILicenseManager _licenseManager;
        private readonly INuisanceManager _nuisanceManager;
        private readonly IExternalDataFactory _externalData;
        private readonly IAlohaClientFactory _alohaClient;
        private readonly IListenNotifyMainFactory _listenNotifyMain;
        private readonly ILogWatcherFactory _logWatcher;
        private readonly NotifyDataUtils _notifyDataUtils;

        /// <summary>
        /// Only lines whose Start or StartAlohaClient returned true are kept here, so 全て切断 closes
        /// exactly the lines that connected.
        /// </summary>
        private readonly List<SoftPhone> _softPhones = new List<SoftPhone>();
        private readonly List<IAlohaClient> _alohaClients = new List<IAlohaClient>();

        /// <summary>
        /// These are backing fields for the observable properties below; each property writes
        /// through SetField so bound views are told of changes.
        /// </summary>
        private bool _isCTIConnected;
        private bool _isCTIServerOn;
        private bool _isCTIClientOn;
        private int _usedLicensedCount;
        private bool _isPrisarixOpend;
        private bool _isOnStartup;

        /// <summary>
        /// This is the same list object as settingManager.NotifyItemList, and 全て接続 hands it by
        /// reference to every SoftPhone and Aloha client.
        /// </summary>
        public List<NotifyItem> NotifyItemList { get; set; }
        public bool IsCTIConnected { get => _isCTIConnected; set => SetField(ref _isCTIConnected, value); }
        public bool IsCTIServerOn { get => _isCTIServerOn; set => SetField(ref _isCTIServerOn, value); }
        public bool IsCTIClientOn { get => _isCTIClientOn; set => SetField(ref _isCTIClientOn, value); }
        public int UsedLicensedCount { get => _usedLicensedCount; set => SetField(ref _usedLicensedCount, value); }
        public bool IsPrisarixOpend { get => _isPrisarixOpend; set => SetField(ref _isPrisarixOpend, value); }
        public bool IsOnStartup { get => _isOnStartup; set => SetField(ref _isOnStartup, value); }

        /// <summary>
        /// Null whenever no server object exists. OpenCTIServerAsync sets it, StopCTIServer clears
        /// it, and CTIServerSendtoClients returns early on null.
        /// </summary>
        public AsyncTcpListener<WrappedTcpServerClient> AsyncTcpListenerServer { get; private set; }
        /// <summary>
        /// Used as a one-slot holder: OpenCTIClientAsync empties it before adding its client, and
        /// StopCTIClient removes only the first entry.
        /// </summary>
        public List<WrappedTcpClient> WrappedTcpClientList { get; } = new List<WrappedTcpClient>();

        public CTIMain(
            ISettingManager settingManager,
            CommonVariables commonVariables,
            ICTILicenseManager licenseManager,
            INuisanceManager nuisanceManager,
            IExternalDataFactory externalData,
            IAlohaClientFactory alohaClient,
            IListenNotifyMainFactory listenNotifyMain,
            ILogWatcherFactory logWatcher,
            NotifyDataUtils notifyDataUtils)
        {
            _settingManager = settingManager;
            _commonVariables = commonVariables;
            _licenseManager = licenseManager;
            _nuisanceManager = nuisanceManager;
            _externalData = externalData;
            _alohaClient = alohaClient;
            _listenNotifyMain = listenNotifyMain;
            _logWatcher = logWatcher;
            _notifyDataUtils = notifyDataUtils;
            NotifyItemList = settingManager.NotifyItemList;
        }

        /// <summary>
        /// Read through the setting manager on every access, so if its Setting object is replaced,
        /// the next read here sees the new one.
        /// </summary>
        private CTISettings Setting => _settingManager.Setting;

        /// <summary>
        /// Shows a message, or only logs it while this PC runs as the logging-only CTI server.
        /// </summary>
        private void Report(string message)
        {
            // StartCTI sets IsOnlyLogging when this PC runs as the CTI server (type 1 with
            // IsStartCTIServer). From then on, every error passed here goes to the log instead of
            // a dialog.
            if (_commonVariables.IsOnlyLogging) logger.Error(message);
            else _settingManager.DialogService.ShowErrorDialog(message);
        }

        /// <summary>
        /// CTIの開始：迷惑電話リスト、外部参照、ライセンスを読み込み、メインプログラムとの
        /// パイプを開き、設定に従ってライブラリ連携・回線・サーバー・クライアント・PhoneSCOPE・ログ監視を始めます。
        /// </summary>
        public void StartCTI()
        {
            try
            {
                // Type 1 with the server switch on puts the process into logging-only mode before
                // any step can report, so later failures in this method are only logged.
                if (Setting.CTIServerClientType == 1 && Setting.IsStartCTIServer)
                {
                    _commonVariables.IsOnlyLogging = true;
                }
                // The setting manager keeps its own flag, so the value is mirrored there right
                // after it is decided.
                _settingManager.IsOnlyLogging = _commonVariables.IsOnlyLogging;
                logger.Debug("CTIを開始しました。");

                // The nuisance list, the external data and the license are handled before any line
                // connects. An exception from any of them skips every later step through the catch
                // below.
                _nuisanceManager.Load();

                if (Setting.IsAvailableExternalList || Setting.IsAvailableExternalFile)
                {
                    _externalData.Instance().LoadExternalData(false);
                }

                _licenseManager.CheckLicense();

                if (Setting.IsAvailablePrisarix)
                {
                    ProcessComunication.Instance.StartServerA();
                }

                // 起動時にライブラリ連携（パイプB）を開始する
                if (Setting.IsWCFStartup)
                {
                    ProcessComunication.Instance.StartServerB();
                }

                // IsStartup decides whether lines connect now or wait for a call to Connect.
                if (Setting.IsStartup)
                {
                    全て接続();
                }

                // CTIServerClientType selects the role: 1 runs the TCP server, 2 the TCP client,
                // and any other value, including the default 0, runs neither. Both calls are async
                // void and return to this method at their first await.
                if (Setting.CTIServerClientType == 1 && Setting.IsStartCTIServer) { OpenCTIServerAsync(); }
                if (Setting.CTIServerClientType == 2 && Setting.IsStartCTIClient) { OpenCTIClientAsync(); }

                ListenNotifyOnOff();

                // The watcher is initialised and started only after the lines and the server or
                // client. Afterwards, 全て切断 and 全て接続 stop and restart it, but only when
                // IsExsitsInstance is true.
                if (Setting.IsAvailableAutoConnectOnError)
                {
                    var logWatcher = _logWatcher.Instance();
                    logWatcher.Initilize();
                    logWatcher.Start();
                }
            }
            catch (Exception e)
            {
                // One catch covers the whole sequence, so a failure ends every remaining step. For
                // example, an exception from CheckLicense leaves the lines unconnected and no
                // server or client started.
                Report("CTIの開始に失敗しました。\r\n" + e.Message);
            }
        }

        /// <summary>
        /// Same as 全て接続: closes all lines, then reconnects them from the current settings.
        /// </summary>
        public void Connect()
        {
            全て接続();
        }

        /// <summary>
        /// 通し番号を保存して、回線を切断します。
        /// </summary>
        public void Disconnect()
        {
            // The settings are saved before the lines close, so SaveCTISettings writes the current
            // Setting object, SerialNumber included.
            _settingManager.SaveCTISettings(Setting);
            全て切断();
        }

        /// <summary>
        /// 設定の回線すべてに接続します。アロハND5/6はシリアルポート、ほかはSIPです。
        /// </summary>
        public void 全て接続()
        {
            logger.Debug("■全て接続を開始します。一端、接続を切断します。");
            // Closing everything first keeps repeated calls from duplicating lines: calling 全て接続
            // twice leaves one SoftPhone per SIP entry, not two.
            全て切断();

            foreach (var item in Setting.CTIItemList)
            {
                bool isConnected;
                // アロハND5_6 entries use COMPort through a factory-made client; every other CTIType
                // goes to the SoftPhone branch.
                if (item.Type == CTIType.アロハND5_6)
                {
                    var alohaClient = _alohaClient.Create();
                    // ToList gives each line its own copy of the receiver list, and the sound,
                    // popup time and notify list are copied in the same way. Later edits to
                    // Setting therefore reach a running line only at the next reconnect.
                    alohaClient.ReceiverTelList = Setting.ReceiverTelList.ToList();
                    alohaClient.IsPlaySound = Setting.IsPlaySound;
                    alohaClient.PopupTime = Setting.PopupTime;
                    alohaClient.NotifyItemList = NotifyItemList;
                    alohaClient.CTIType = item.Type;
                    alohaClient.COMPort = item.COMPort;
                    isConnected = alohaClient.StartAlohaClient();
                    if (isConnected) _alohaClients.Add(alohaClient);
                }
                else
                {
                    var softPhone = new SoftPhone
                    {
                        m_sipUsername = item.User,
                        m_sipPassword = item.Password,
                        m_sipServer = item.Host,
                        ExtensionUsername = (item.Type == CTIType.ひかり電話) ? item.ExtensionNumber : item.User,
                        ReceiverTelList = Setting.ReceiverTelList.ToList(),
                        IsPlaySound = Setting.IsPlaySound,
                        PopupTime = Setting.PopupTime,
                        NotifyItemList = NotifyItemList,
                    };
                    isConnected = softPhone.Start();
                    if (isConnected) _softPhones.Add(softPhone);
                }

                // IsCTIConnected becomes true as soon as one line starts; a failed line is
                // reported and the loop goes on. With three entries where only the second fails,
                // one message appears and IsCTIConnected is true. With no entries, or all failing,
                // it stays false from 全て切断.
                if (isConnected)
                {
                    IsCTIConnected = true;
                }
                else
                {
                    Report(item.Name + "は、接続できませんでした。");
                }
            }

            logger.Debug("■全て接続を終了しました。");

            // Restarts the log watcher that 全て切断 stopped at the top of this method.
            if (_logWatcher.IsExsitsInstance) _logWatcher.Instance().Start();
        }

        /// <summary>
        /// Closes every line held since the last 全て接続 and clears IsCTIConnected; Disconnect and the
        /// start of 全て接続 both call it.
        /// </summary>
        public void 全て切断()
        {
            // The watcher is stopped before any line closes. After Disconnect it stays stopped,
            // and only 全て接続 restarts it.
            if (_logWatcher.IsExsitsInstance) _logWatcher.Instance().Stop();

            logger.Debug("■全て切断を開始します。");
            // Each list is cleared after closing its entries, so a second call finds nothing left
            // to close.
            foreach (var softPhone in _softPhones) softPhone.CloseSoftphone();
            _softPhones.Clear();
            foreach (var alohaClient in _alohaClients) alohaClient.CloseAlohaClient();
            _alohaClients.Clear();
            IsCTIConnected = false;
            logger.Debug("■全て切断を終了しました。");
        }

        /// <summary>
        /// CTIサーバーを開始します（ほかのPCのCTIクライアントへ着信を配ります）。
        /// </summary>
        public async void OpenCTIServerAsync()
        {
            // Any previous listener is stopped and dropped before a new one binds to the port.
            if (AsyncTcpListenerServer != null) { StopCTIServer(); }
            try
            {
                // The flag is raised before RunAsync and lowered in finally, so it stays true
                // while the awaited listener runs.
                IsCTIServerOn = true;
                AsyncTcpListenerServer = new AsyncTcpListener<WrappedTcpServerClient>
                {
                    IPAddress = System.Net.IPAddress.IPv6Any,
                    Port = Setting.CTIServerPort,
                };
                AsyncTcpListenerServer.Message += (s, a) => Console.WriteLine("Server: " + a.Message);
                // Completes when the listener stops, for example after StopCTIServer. Errors while
                // starting or running land in the catch and are only logged.
                await AsyncTcpListenerServer.RunAsync();
            }
            catch (Exception e)
            {
                logger.Error("CTIサーバーを起動できませんでした。\r\n" + e.Message);
            }
            finally
            {
                IsCTIServerOn = false;
            }
        }

        /// <summary>
        /// Counts client starts so that only the newest OpenCTIClientAsync run cleans up in its
        /// finally.
        /// </summary>
        private int clientGeneration = 0;
        /// <summary>
        /// CTIサーバーに、クライアントとして接続します。
        /// </summary>
        public async void OpenCTIClientAsync()
        {
            // Example: run 1 takes generation 1, then a second call takes 2 and disposes run 1's
            // client. When run 1's await ends, its finally sees 1 ≠ 2 and leaves run 2's client
            // alone.
            int generation = ++clientGeneration;
            try
            {
                if (WrappedTcpClientList.Count > 0)
                {
                    StopCTIClient(false);
                }
                // A value that is not an IP literal, such as a host name, starts no client and
                // shows nothing. The finally still runs, and StopCTIClient(true) then finds an
                // empty list.
                if (!System.Net.IPAddress.TryParse(Setting.CTIServerIPAddress, out var address)) return;

                IsCTIClientOn = true;
                var client = new WrappedTcpClient { IPAddress = address, Port = Setting.CTIServerPort };
                client.Message += (s, a) => Console.WriteLine("Client: " + a.Message);
                // Runs when the connection to the server closes; it warns the user unless the
                // process is logging-only.
                client.ClosedProcess += (s, a) =>
                {
                    IsCTIClientOn = false;
                    if (_commonVariables.IsOnlyLogging) logger.Info("CTIサーバーから切断されました。");
                    else _settingManager.DialogService.ShowWarningDialog("CTIサーバーから切断されました。\r\n\r\nCTIサーバーが起動しているかどうか、利用可能PC台数が範囲内かをご確認下さい。");
                };
                // The task is taken first, then the client is registered, then the task is
                // awaited, so StopCTIClient can find and dispose this client for the whole run.
                var clientTask = client.RunAsync();
                WrappedTcpClientList.Add(client);
                await clientTask;
            }
            catch (Exception e)
            {
                Report("CTIクライアントを起動できませんでした。\r\n\r\n" + e.Message);
            }
            finally
            {
                // Only the latest run resets state. It passes true so this final cleanup logs
                // instead of opening another dialog.
                if (generation == clientGeneration)
                {
                    IsCTIClientOn = false;
                    StopCTIClient(true);
                }
            }
        }

        /// <summary>
        /// 見本の着信をクライアントへ送ります。
        /// </summary>
        public void TryCTIServerSend()
        {
            // The sample goes out only while the server flag is up. The payload is NotifySendData
            // serialized as JSON, the same shape CTIServerSendtoClients broadcasts for calls.
            if (!IsCTIServerOn) return;
            var sendData = new NotifySendData
            {
                電話番号 = "09012345678",
                受信側電話番号 = "999-999-9999",
                受信側電話番号名称 = "回線1受信",
                NofityDataList = new List<NotifyData> { _notifyDataUtils.GetTryingNotifyData() },
            };
            CTIServerSendtoClients(JsonSerializer.Serialize(sendData));
        }

        /// <summary>
        /// Broadcasts one text payload to every client connected to the listener; it returns at
        /// once when no listener object exists.
        /// </summary>
        public async void CTIServerSendtoClients(string data)
        {
            if (AsyncTcpListenerServer == null) return;
            // The payload is encoded once as UTF-8, and the same bytes go to every client.
            var bytes = System.Text.Encoding.UTF8.GetBytes(data);
            AsyncTcpClient[] clients;
            // The client map is copied under its own lock, so clients joining or leaving during
            // the awaited sends do not disturb the loop. Sends run one after another.
            lock (AsyncTcpListenerServer.AsyncTcpClientListOnServer) clients = AsyncTcpListenerServer.AsyncTcpClientListOnServer.Values.ToArray();
            foreach (var client in clients)
            {
                await client.Send(new ArraySegment<byte>(bytes, 0, bytes.Length));
            }
        }

        public void StopCTIClient(bool IsNoMessage = false)
        {
            // Does nothing when no client is held; otherwise it disposes the single held client
            // and lowers IsCTIClientOn.
            if (WrappedTcpClientList.Count == 0) return;
            var client = WrappedTcpClientList.First();
            WrappedTcpClientList.Remove(client);
            client.Dispose();
            IsCTIClientOn = false;

            // Passing IsNoMessage, or running in logging-only mode, logs the disconnect; otherwise
            // the user gets a warning dialog.
            if (_commonVariables.IsOnlyLogging || IsNoMessage) logger.Info("CTIサーバーとの接続が切断されました。");
            else _settingManager.DialogService.ShowWarningDialog("CTIサーバーとの接続が切断されました。\r\n\r\nこれが、意図しない切断の場合は、ネットワークの設定、CTIサーバーが起動しているかどうか、利用可能PC台数が範囲内かをご確認下さい。");
        }

        public void StopCTIServer()
        {
            if (AsyncTcpListenerServer == null) return;
            try
            {
                // Errors while stopping are only logged. The finally clears the listener, the
                // server flag and UsedLicensedCount (to 0) in every case, so a new server can be
                // opened afterwards.
                AsyncTcpListenerServer.Stop(true);
            }
            catch (Exception)
            {
                logger.Error("サーバー停止でエラー");
            }
            finally
            {
                IsCTIServerOn = false;
                AsyncTcpListenerServer = null;
                UsedLicensedCount = 0;
            }
        }

        /// <summary>
        /// 設定に従って、PhoneSCOPEとの受信（Listen）と通知（Notify）を開始・停止します。
        /// </summary>
        public void ListenNotifyOnOff()
        {
            // Listen and notify are switched independently. An enabled side calls LoadParameters
            // before starting, so it picks up the current settings. A disabled side calls
            // Instance() only when IsExsitsInstance is true.
            if (Setting.IsAvailablePSListen)
            {
                var listenNotify = _listenNotifyMain.Instance();
                listenNotify.LoadParameters();
                listenNotify.StartListen();
            }
            else if (_listenNotifyMain.IsExsitsInstance)
            {
                _listenNotifyMain.Instance().StopListenConnection();
            }

            if (Setting.IsAvailablePSNotify)
            {
                var listenNotify = _listenNotifyMain.Instance();
                listenNotify.LoadParameters();
                listenNotify.OpenNotifyConnection();
            }
            else if (_listenNotifyMain.IsExsitsInstance)
            {
                _listenNotifyMain.Instance().StopNotifyConnection();
            }
        }
    }
}
