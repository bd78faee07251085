/*
 * Holds every setting of the CTI program as observable properties whose initializers are the
 * first-run defaults. CTIMain reads them at start and at each connect: the line and receiver
 * lists, the TCP server/client role, the pipe and listen/notify switches, and per-line values such
 * as PopupTime. The copy constructor builds a deep copy with new CTIItem, ReceiverTel and
 * MailSetting objects, so a screen can change the copy while the live object stays as it was.
 * CTIItem describes one line and MailSetting the mail sender; both use the same field-by-field
 * copy pattern.
 */
using Prisarix.Core;
using System.Collections.ObjectModel;
using System.Linq;

namespace Prisarix.CTI.Models
{
    /// <summary>
    /// The CTI program's settings, saved as XML (Setting2.xml) by SettingManager. The screen edits
    /// a copy (the copy constructor) and saves a fresh copy.
    /// </summary>
    public class CTISettings : NotifyBase
    {
        /// <summary>
        /// When true, StartCTI connects all lines at once; otherwise the lines wait for Connect. It
        /// defaults to false, and SetDefaultCTISettings leaves it unchanged.
        /// </summary>
        private bool _isStartup;
        public bool IsStartup { get => _isStartup; set => SetField(ref _isStartup, value); }
        /// <summary>
        /// Defaults to 10. 全て接続 copies it into every SoftPhone and Aloha client, so a change
        /// reaches running lines only at the next reconnect.
        /// </summary>
        private int _popupTime = 10;
        public int PopupTime { get => _popupTime; set => SetField(ref _popupTime, value); }
        /// <summary>
        /// Defaults to true and is copied into each line the same way as PopupTime.
        /// </summary>
        private bool _isPlaySound = true;
        public bool IsPlaySound { get => _isPlaySound; set => SetField(ref _isPlaySound, value); }
        /// <summary>
        /// Defaults to true; SetDefaultCTISettings writes true again.
        /// </summary>
        private bool _isPopupTopMost = true;
        public bool IsPopupTopMost { get => _isPopupTopMost; set => SetField(ref _isPopupTopMost, value); }
        /// <summary>
        /// The four anonymous-call and nuisance-call switches default to false, and
        /// SetDefaultCTISettings does not reset them.
        /// </summary>
        private bool _isHideAnonymousCall;
        public bool IsHideAnonymousCall { get => _isHideAnonymousCall; set => SetField(ref _isHideAnonymousCall, value); }
        private bool _isHideNuisanceCall;
        public bool IsHideNuisanceCall { get => _isHideNuisanceCall; set => SetField(ref _isHideNuisanceCall, value); }
        private bool _isUnavailableProcessAnoymousCall;
        public bool IsUnavailableProcessAnoymousCall { get => _isUnavailableProcessAnoymousCall; set => SetField(ref _isUnavailableProcessAnoymousCall, value); }
        private bool _isUnavailableProcessNuisanceCall;
        public bool IsUnavailableProcessNuisanceCall { get => _isUnavailableProcessNuisanceCall; set => SetField(ref _isUnavailableProcessNuisanceCall, value); }
        /// <summary>
        /// Defaults to true. When set, StartCTI starts ProcessComunication server A before any line
        /// connects.
        /// </summary>
        private bool _isAvailablePrisarix = true;
        public bool IsAvailablePrisarix { get => _isAvailablePrisarix; set => SetField(ref _isAvailablePrisarix, value); }
        /// <summary>
        /// StartCTI loads the external data when this or IsAvailableExternalFile is true.
        /// </summary>
        private bool _isAvailableExternalList;
        public bool IsAvailableExternalList { get => _isAvailableExternalList; set => SetField(ref _isAvailableExternalList, value); }
        private bool _isSendMailOnError;
        public bool IsSendMailOnError { get => _isSendMailOnError; set => SetField(ref _isSendMailOnError, value); }
        /// <summary>
        /// Kept across runs: Disconnect saves the whole settings object, this value included,
        /// before closing the lines.
        /// </summary>
        private int _serialNumber;
        public int SerialNumber { get => _serialNumber; set => SetField(ref _serialNumber, value); }
        /// <summary>
        /// Defaults to TitleClickMethods.NoProcess, the same value SetDefaultCTISettings writes.
        /// </summary>
        private Prisarix.CTIComunication.TitleClickMethods _unRegisteredTel = Prisarix.CTIComunication.TitleClickMethods.NoProcess;
        public Prisarix.CTIComunication.TitleClickMethods UnRegisteredTel { get => _unRegisteredTel; set => SetField(ref _unRegisteredTel, value); }
        /// <summary>
        /// Role switch read by StartCTI: 1 means server, 2 means client, and any other value means
        /// neither. The default is 0, so a fresh object starts neither.
        /// </summary>
        private int _cTIServerClientType;
        public int CTIServerClientType { get => _cTIServerClientType; set => SetField(ref _cTIServerClientType, value); }
        /// <summary>
        /// Takes effect only with CTIServerClientType 1, where it also switches the whole process
        /// to logging-only mode. IsStartCTIClient likewise acts only with type 2.
        /// </summary>
        private bool _isStartCTIServer;
        public bool IsStartCTIServer { get => _isStartCTIServer; set => SetField(ref _isStartCTIServer, value); }
        private bool _isStartCTIClient;
        public bool IsStartCTIClient { get => _isStartCTIClient; set => SetField(ref _isStartCTIClient, value); }
        /// <summary>
        /// One port serves both sides: the server listens on it and the client connects to it. The
        /// default is 50001.
        /// </summary>
        private int _cTIServerPort = 50001;
        public int CTIServerPort { get => _cTIServerPort; set => SetField(ref _cTIServerPort, value); }
        /// <summary>
        /// Must be an IP literal: OpenCTIClientAsync parses it with IPAddress.TryParse and starts
        /// no client otherwise. The default is the IPv4 loopback address.
        /// </summary>
        private string _cTIServerIPAddress = "127.0.0.1";
        public string CTIServerIPAddress { get => _cTIServerIPAddress; set => SetField(ref _cTIServerIPAddress, value); }
        /// <summary>
        /// ListenNotifyOnOff reads both switches. Notify opens its connection and listen starts
        /// listening, each independently of the other.
        /// </summary>
        private bool _isAvailablePSNotify;
        public bool IsAvailablePSNotify { get => _isAvailablePSNotify; set => SetField(ref _isAvailablePSNotify, value); }
        private bool _isAvailablePSListen;
        public bool IsAvailablePSListen { get => _isAvailablePSListen; set => SetField(ref _isAvailablePSListen, value); }
        /// <summary>
        /// These are the connection values for the listen/notify side. The defaults are the
        /// loopback host, port 54321 and user "postgres", the same values SetDefaultCTISettings
        /// writes.
        /// </summary>
        private string _cTIPS_Host = "127.0.0.1";
        public string CTIPS_Host { get => _cTIPS_Host; set => SetField(ref _cTIPS_Host, value); }
        private int _cTIPS_Port = 54321;
        public int CTIPS_Port { get => _cTIPS_Port; set => SetField(ref _cTIPS_Port, value); }
        /// <summary>
        /// Database, password and extra connection text start empty, and SetDefaultCTISettings
        /// leaves them unchanged.
        /// </summary>
        private string _cTIPS_Database = "";
        public string CTIPS_Database { get => _cTIPS_Database; set => SetField(ref _cTIPS_Database, value); }
        private string _cTIPS_Username = "postgres";
        public string CTIPS_Username { get => _cTIPS_Username; set => SetField(ref _cTIPS_Username, value); }
        private string _cTIPS_Password = "";
        public string CTIPS_Password { get => _cTIPS_Password; set => SetField(ref _cTIPS_Password, value); }
        private string _cTIPS_AppendConnectionString = "";
        public string CTIPS_AppendConnectionString { get => _cTIPS_AppendConnectionString; set => SetField(ref _cTIPS_AppendConnectionString, value); }
        /// <summary>
        /// Together with IsAvailableExternalList, this switch makes StartCTI load the external
        /// data.
        /// </summary>
        private bool _isAvailableExternalFile;
        public bool IsAvailableExternalFile { get => _isAvailableExternalFile; set => SetField(ref _isAvailableExternalFile, value); }
        private string _externalFilePath = "";
        public string ExternalFilePath { get => _externalFilePath; set => SetField(ref _externalFilePath, value); }
        /// <summary>
        /// Defaults to the encoding name "UTF-8", held as text; SetDefaultCTISettings writes the
        /// same name.
        /// </summary>
        private string _externalFileEncoding = "UTF-8";
        public string ExternalFileEncoding { get => _externalFileEncoding; set => SetField(ref _externalFileEncoding, value); }
        /// <summary>
        /// Defaults to true and is restored by SetDefaultCTISettings;
        /// IsSpecifyWithExternalFileHeader defaults to false and is not reset there.
        /// </summary>
        private bool _isAvailableExternalFileHeader = true;
        public bool IsAvailableExternalFileHeader { get => _isAvailableExternalFileHeader; set => SetField(ref _isAvailableExternalFileHeader, value); }
        private bool _isSpecifyWithExternalFileHeader;
        public bool IsSpecifyWithExternalFileHeader { get => _isSpecifyWithExternalFileHeader; set => SetField(ref _isSpecifyWithExternalFileHeader, value); }
        /// <summary>
        /// The external-file column settings all start empty. The copy constructor copies each of
        /// them, and SetDefaultCTISettings does not touch them.
        /// </summary>
        private string _externalFileNoColumn = "";
        public string ExternalFileNoColumn { get => _externalFileNoColumn; set => SetField(ref _externalFileNoColumn, value); }
        private string _externalFileTel1Column = "";
        public string ExternalFileTel1Column { get => _externalFileTel1Column; set => SetField(ref _externalFileTel1Column, value); }
        private string _externalFileTel2Column = "";
        public string ExternalFileTel2Column { get => _externalFileTel2Column; set => SetField(ref _externalFileTel2Column, value); }
        private string _externalFileTel3Column = "";
        public string ExternalFileTel3Column { get => _externalFileTel3Column; set => SetField(ref _externalFileTel3Column, value); }
        private string _externalFileTel4Column = "";
        public string ExternalFileTel4Column { get => _externalFileTel4Column; set => SetField(ref _externalFileTel4Column, value); }
        private string _externalFileTel5Column = "";
        public string ExternalFileTel5Column { get => _externalFileTel5Column; set => SetField(ref _externalFileTel5Column, value); }
        private string _externalFileCategoryColumn = "";
        public string ExternalFileCategoryColumn { get => _externalFileCategoryColumn; set => SetField(ref _externalFileCategoryColumn, value); }
        private string _externalFileGroupColumn = "";
        public string ExternalFileGroupColumn { get => _externalFileGroupColumn; set => SetField(ref _externalFileGroupColumn, value); }
        private string _externalFileNameColumn = "";
        public string ExternalFileNameColumn { get => _externalFileNameColumn; set => SetField(ref _externalFileNameColumn, value); }
        private string _externalFileAddressColumn = "";
        public string ExternalFileAddressColumn { get => _externalFileAddressColumn; set => SetField(ref _externalFileAddressColumn, value); }
        private string _externalFileTypeColumn = "";
        public string ExternalFileTypeColumn { get => _externalFileTypeColumn; set => SetField(ref _externalFileTypeColumn, value); }
        private string _externalFileTypeValue = "";
        public string ExternalFileTypeValue { get => _externalFileTypeValue; set => SetField(ref _externalFileTypeValue, value); }
        private string _externalFileEx1Column = "";
        public string ExternalFileEx1Column { get => _externalFileEx1Column; set => SetField(ref _externalFileEx1Column, value); }
        /// <summary>
        /// Popup layout sizes are held as doubles: width 400, fonts 14, 18 and 12, and label width
        /// 80. These match what SetDefaultCTISettings writes.
        /// </summary>
        private double _popupWidth = 400;
        public double PopupWidth { get => _popupWidth; set => SetField(ref _popupWidth, value); }
        private double _popupFontSize = 14;
        public double PopupFontSize { get => _popupFontSize; set => SetField(ref _popupFontSize, value); }
        private double _popupTitleFontSize = 18;
        public double PopupTitleFontSize { get => _popupTitleFontSize; set => SetField(ref _popupTitleFontSize, value); }
        private double _popupLabelFontSize = 12;
        public double PopupLabelFontSize { get => _popupLabelFontSize; set => SetField(ref _popupLabelFontSize, value); }
        private double _popupLabelWidth = 80;
        public double PopupLabelWidth { get => _popupLabelWidth; set => SetField(ref _popupLabelWidth, value); }
        /// <summary>
        /// Each external action pairs its text settings with an ExternalPushTimings value. Every
        /// timing defaults to NoPush, and SetDefaultCTISettings writes NoPush again.
        /// </summary>
        private string _openURL = "";
        public string OpenURL { get => _openURL; set => SetField(ref _openURL, value); }
        private ExternalPushTimings _openURLPushTiming = ExternalPushTimings.NoPush;
        public ExternalPushTimings OpenURLPushTiming { get => _openURLPushTiming; set => SetField(ref _openURLPushTiming, value); }
        private string _openProcessPath = "";
        public string OpenProcessPath { get => _openProcessPath; set => SetField(ref _openProcessPath, value); }
        private string _openProcessArgs = "";
        public string OpenProcessArgs { get => _openProcessArgs; set => SetField(ref _openProcessArgs, value); }
        private ExternalPushTimings _openProcessPushTiming = ExternalPushTimings.NoPush;
        public ExternalPushTimings OpenProcessPushTiming { get => _openProcessPushTiming; set => SetField(ref _openProcessPushTiming, value); }
        private ExternalPushTimings _mailPushTiming = ExternalPushTimings.NoPush;
        public ExternalPushTimings MailPushTiming { get => _mailPushTiming; set => SetField(ref _mailPushTiming, value); }
        /// <summary>
        /// Three numbered token slots and three user-id slots share one body and one timing; all
        /// start empty, and SetDefaultCTISettings keeps their values.
        /// </summary>
        private string _lINEChannelAccessToken1 = "";
        public string LINEChannelAccessToken1 { get => _lINEChannelAccessToken1; set => SetField(ref _lINEChannelAccessToken1, value); }
        private string _lINEChannelAccessToken2 = "";
        public string LINEChannelAccessToken2 { get => _lINEChannelAccessToken2; set => SetField(ref _lINEChannelAccessToken2, value); }
        private string _lINEChannelAccessToken3 = "";
        public string LINEChannelAccessToken3 { get => _lINEChannelAccessToken3; set => SetField(ref _lINEChannelAccessToken3, value); }
        private string _lINEUserId1 = "";
        public string LINEUserId1 { get => _lINEUserId1; set => SetField(ref _lINEUserId1, value); }
        private string _lINEUserId2 = "";
        public string LINEUserId2 { get => _lINEUserId2; set => SetField(ref _lINEUserId2, value); }
        private string _lINEUserId3 = "";
        public string LINEUserId3 { get => _lINEUserId3; set => SetField(ref _lINEUserId3, value); }
        private string _lINEBody = "";
        public string LINEBody { get => _lINEBody; set => SetField(ref _lINEBody, value); }
        private ExternalPushTimings _lINEPushTiming = ExternalPushTimings.NoPush;
        public ExternalPushTimings LINEPushTiming { get => _lINEPushTiming; set => SetField(ref _lINEPushTiming, value); }
        /// <summary>
        /// A single numbered token and room slot with its own body and timing; the strings start
        /// empty.
        /// </summary>
        private string _chatworkToken1 = "";
        public string ChatworkToken1 { get => _chatworkToken1; set => SetField(ref _chatworkToken1, value); }
        private string _chatworkRoomID1 = "";
        public string ChatworkRoomID1 { get => _chatworkRoomID1; set => SetField(ref _chatworkRoomID1, value); }
        private string _chatworkBody = "";
        public string ChatworkBody { get => _chatworkBody; set => SetField(ref _chatworkBody, value); }
        private ExternalPushTimings _chatworkPushTiming = ExternalPushTimings.NoPush;
        public ExternalPushTimings ChatworkPushTiming { get => _chatworkPushTiming; set => SetField(ref _chatworkPushTiming, value); }
        /// <summary>
        /// EvmetoPushTiming is the only property in this class with the Evmeto prefix.
        /// </summary>
        private ExternalPushTimings _evmetoPushTiming = ExternalPushTimings.NoPush;
        public ExternalPushTimings EvmetoPushTiming { get => _evmetoPushTiming; set => SetField(ref _evmetoPushTiming, value); }
        /// <summary>
        /// The export path and body start empty and are kept by SetDefaultCTISettings; only their
        /// timing is reset to NoPush.
        /// </summary>
        private string _exportFilePath = "";
        public string ExportFilePath { get => _exportFilePath; set => SetField(ref _exportFilePath, value); }
        private string _exportFileBody = "";
        public string ExportFileBody { get => _exportFileBody; set => SetField(ref _exportFileBody, value); }
        private ExternalPushTimings _exportFilePushTiming = ExternalPushTimings.NoPush;
        public ExternalPushTimings ExportFilePushTiming { get => _exportFilePushTiming; set => SetField(ref _exportFilePushTiming, value); }
        /// <summary>
        /// When true, StartCTI starts ProcessComunication server B during startup.
        /// </summary>
        private bool _isWCFStartup;
        public bool IsWCFStartup { get => _isWCFStartup; set => SetField(ref _isWCFStartup, value); }
        /// <summary>
        /// Defaults to false; Debug用CTISettingsにする sets it to true.
        /// </summary>
        private bool _isAvailableDetailLog;
        public bool IsAvailableDetailLog { get => _isAvailableDetailLog; set => SetField(ref _isAvailableDetailLog, value); }
        /// <summary>
        /// When true, StartCTI initialises and starts the log watcher, which 全て切断 and 全て接続 later
        /// stop and restart.
        /// </summary>
        private bool _isAvailableAutoConnectOnError;
        public bool IsAvailableAutoConnectOnError { get => _isAvailableAutoConnectOnError; set => SetField(ref _isAvailableAutoConnectOnError, value); }
        /// <summary>
        /// Defaults to 3600, the same value SetDefaultCTISettings writes.
        /// </summary>
        private int _sIPExpiry = 3600;
        public int SIPExpiry { get => _sIPExpiry; set => SetField(ref _sIPExpiry, value); }
        /// <summary>
        /// Defaults to 3 and is restored by SetDefaultCTISettings.
        /// </summary>
        private int _allowableErrorCount = 3;
        public int AllowableErrorCount { get => _allowableErrorCount; set => SetField(ref _allowableErrorCount, value); }
        /// <summary>
        /// OpenAddress and OpenTelNumber start empty and are kept by SetDefaultCTISettings.
        /// </summary>
        private string _openAddress = "";
        public string OpenAddress { get => _openAddress; set => SetField(ref _openAddress, value); }
        private string _openTelNumber = "";
        public string OpenTelNumber { get => _openTelNumber; set => SetField(ref _openTelNumber, value); }

        /// <summary>
        /// 回線（SIP、アロハ）の一覧
        /// </summary>
        public ObservableCollection<CTIItem> CTIItemList { get; set; } = new ObservableCollection<CTIItem>();

        /// <summary>
        /// 受信側電話の一覧（nullでなく、空でセット）
        /// </summary>
        public ObservableCollection<ReceiverTel> ReceiverTelList { get; set; } = new ObservableCollection<ReceiverTel>();

        /// <summary>
        /// Not null on a fresh object. The copy constructor builds a new MailSetting rather than
        /// sharing the source's.
        /// </summary>
        public MailSetting MailSettingClass { get; set; } = new MailSetting();

        /// <summary>
        /// A fresh object keeps every initializer default. These equal what SetDefaultCTISettings
        /// writes for the fields it covers, and both lists start empty rather than null.
        /// </summary>
        public CTISettings()
        {
        }

        /// <summary>
        /// Copies every scalar property one by one. A property added to the class must also be
        /// added here, or the copy silently carries its initializer default instead of the source
        /// value.
        /// </summary>
        public CTISettings(CTISettings source)
        {
            IsStartup = source.IsStartup;
            PopupTime = source.PopupTime;
            IsPlaySound = source.IsPlaySound;
            IsPopupTopMost = source.IsPopupTopMost;
            IsHideAnonymousCall = source.IsHideAnonymousCall;
            IsHideNuisanceCall = source.IsHideNuisanceCall;
            IsUnavailableProcessAnoymousCall = source.IsUnavailableProcessAnoymousCall;
            IsUnavailableProcessNuisanceCall = source.IsUnavailableProcessNuisanceCall;
            IsAvailablePrisarix = source.IsAvailablePrisarix;
            IsAvailableExternalList = source.IsAvailableExternalList;
            IsSendMailOnError = source.IsSendMailOnError;
            SerialNumber = source.SerialNumber;
            UnRegisteredTel = source.UnRegisteredTel;
            CTIServerClientType = source.CTIServerClientType;
            IsStartCTIServer = source.IsStartCTIServer;
            IsStartCTIClient = source.IsStartCTIClient;
            CTIServerPort = source.CTIServerPort;
            CTIServerIPAddress = source.CTIServerIPAddress;
            IsAvailablePSNotify = source.IsAvailablePSNotify;
            IsAvailablePSListen = source.IsAvailablePSListen;
            CTIPS_Host = source.CTIPS_Host;
            CTIPS_Port = source.CTIPS_Port;
            CTIPS_Database = source.CTIPS_Database;
            CTIPS_Username = source.CTIPS_Username;
            CTIPS_Password = source.CTIPS_Password;
            CTIPS_AppendConnectionString = source.CTIPS_AppendConnectionString;
            IsAvailableExternalFile = source.IsAvailableExternalFile;
            ExternalFilePath = source.ExternalFilePath;
            ExternalFileEncoding = source.ExternalFileEncoding;
            IsAvailableExternalFileHeader = source.IsAvailableExternalFileHeader;
            IsSpecifyWithExternalFileHeader = source.IsSpecifyWithExternalFileHeader;
            ExternalFileNoColumn = source.ExternalFileNoColumn;
            ExternalFileTel1Column = source.ExternalFileTel1Column;
            ExternalFileTel2Column = source.ExternalFileTel2Column;
            ExternalFileTel3Column = source.ExternalFileTel3Column;
            ExternalFileTel4Column = source.ExternalFileTel4Column;
            ExternalFileTel5Column = source.ExternalFileTel5Column;
            ExternalFileCategoryColumn = source.ExternalFileCategoryColumn;
            ExternalFileGroupColumn = source.ExternalFileGroupColumn;
            ExternalFileNameColumn = source.ExternalFileNameColumn;
            ExternalFileAddressColumn = source.ExternalFileAddressColumn;
            ExternalFileTypeColumn = source.ExternalFileTypeColumn;
            ExternalFileTypeValue = source.ExternalFileTypeValue;
            ExternalFileEx1Column = source.ExternalFileEx1Column;
            PopupWidth = source.PopupWidth;
            PopupFontSize = source.PopupFontSize;
            PopupTitleFontSize = source.PopupTitleFontSize;
            PopupLabelFontSize = source.PopupLabelFontSize;
            PopupLabelWidth = source.PopupLabelWidth;
            OpenURL = source.OpenURL;
            OpenURLPushTiming = source.OpenURLPushTiming;
            OpenProcessPath = source.OpenProcessPath;
            OpenProcessArgs = source.OpenProcessArgs;
            OpenProcessPushTiming = source.OpenProcessPushTiming;
            MailPushTiming = source.MailPushTiming;
            LINEChannelAccessToken1 = source.LINEChannelAccessToken1;
            LINEChannelAccessToken2 = source.LINEChannelAccessToken2;
            LINEChannelAccessToken3 = source.LINEChannelAccessToken3;
            LINEUserId1 = source.LINEUserId1;
            LINEUserId2 = source.LINEUserId2;
            LINEUserId3 = source.LINEUserId3;
            LINEBody = source.LINEBody;
            LINEPushTiming = source.LINEPushTiming;
            ChatworkToken1 = source.ChatworkToken1;
            ChatworkRoomID1 = source.ChatworkRoomID1;
            ChatworkBody = source.ChatworkBody;
            ChatworkPushTiming = source.ChatworkPushTiming;
            EvmetoPushTiming = source.EvmetoPushTiming;
            ExportFilePath = source.ExportFilePath;
            ExportFileBody = source.ExportFileBody;
            ExportFilePushTiming = source.ExportFilePushTiming;
            IsWCFStartup = source.IsWCFStartup;
            IsAvailableDetailLog = source.IsAvailableDetailLog;
            IsAvailableAutoConnectOnError = source.IsAvailableAutoConnectOnError;
            SIPExpiry = source.SIPExpiry;
            AllowableErrorCount = source.AllowableErrorCount;
            OpenAddress = source.OpenAddress;
            OpenTelNumber = source.OpenTelNumber;
            // Collections and their items are rebuilt, not shared. Removing a line from the copy,
            // or changing a copied item's Host, leaves the source's CTIItemList unchanged;
            // ReceiverTelList is rebuilt the same way.
            CTIItemList = new ObservableCollection<CTIItem>(source.CTIItemList.Select(x => new CTIItem(x)));
            ReceiverTelList = new ObservableCollection<ReceiverTel>(source.ReceiverTelList.Select(x => new ReceiverTel(x)));
            // The mail settings are copied into a new object, so editing the copy's Port or Host
            // leaves the source unchanged.
            MailSettingClass = new MailSetting(source.MailSettingClass);
        }

        /// <summary>
        /// 初めての起動時の設定
        /// </summary>
        public void SetDefaultCTISettings()
        {
            // Writes only the fields whose initializer default is non-empty or true. Other
            // strings, switches, SerialNumber and both lists keep their current values. For
            // example, an object with IsStartup true and two lines keeps IsStartup true and both
            // lines after this call.
            PopupTime = 10;
            IsPlaySound = true;
            IsPopupTopMost = true;
            IsAvailablePrisarix = true;
            UnRegisteredTel = Prisarix.CTIComunication.TitleClickMethods.NoProcess;
            CTIServerPort = 50001;
            CTIServerIPAddress = "127.0.0.1";
            CTIPS_Host = "127.0.0.1";
            CTIPS_Port = 54321;
            CTIPS_Username = "postgres";
            ExternalFileEncoding = "UTF-8";
            IsAvailableExternalFileHeader = true;
            PopupWidth = 400;
            PopupFontSize = 14;
            PopupTitleFontSize = 18;
            PopupLabelFontSize = 12;
            PopupLabelWidth = 80;
            OpenURLPushTiming = ExternalPushTimings.NoPush;
            OpenProcessPushTiming = ExternalPushTimings.NoPush;
            MailPushTiming = ExternalPushTimings.NoPush;
            LINEPushTiming = ExternalPushTimings.NoPush;
            ChatworkPushTiming = ExternalPushTimings.NoPush;
            EvmetoPushTiming = ExternalPushTimings.NoPush;
            ExportFilePushTiming = ExternalPushTimings.NoPush;
            SIPExpiry = 3600;
            AllowableErrorCount = 3;
        }

        /// <summary>
        /// デバッグ用の設定：詳細ログを取ります。
        /// </summary>
        public void Debug用CTISettingsにする()
        {
            // Only the detail-log flag changes; every other setting stays as it was.
            IsAvailableDetailLog = true;
        }
    }

    /// <summary>
    /// 回線1件の接続設定
    /// </summary>
    public class CTIItem : NotifyBase
    {
        /// <summary>
        /// A bare CTIItem has empty strings and type SIP汎用, so 全て接続 sends it to the SoftPhone
        /// branch with an empty user and host.
        /// </summary>
        private string _name = "";
        private CTIType _type = CTIType.SIP汎用;
        private string _user = "";
        private string _password = "";
        private string _host = "";
        /// <summary>
        /// In 全て接続, ExtensionNumber is read only for ひかり電話 lines and COMPort only for アロハND5_6
        /// lines.
        /// </summary>
        private string _extensionNumber = "";
        private string _comPort = "";

        public string Name { get => _name; set => SetField(ref _name, value); }
        public CTIType Type { get => _type; set => SetField(ref _type, value); }
        public string User { get => _user; set => SetField(ref _user, value); }
        public string Password { get => _password; set => SetField(ref _password, value); }
        public string Host { get => _host; set => SetField(ref _host, value); }
        public string ExtensionNumber { get => _extensionNumber; set => SetField(ref _extensionNumber, value); }
        public string COMPort { get => _comPort; set => SetField(ref _comPort, value); }

        public CTIItem()
        {
        }

        /// <summary>
        /// A field-by-field copy used by the CTISettings copy constructor; a new property must also
        /// be copied here, or copies lose it.
        /// </summary>
        public CTIItem(CTIItem source)
        {
            Name = source.Name;
            Type = source.Type;
            User = source.User;
            Password = source.Password;
            Host = source.Host;
            ExtensionNumber = source.ExtensionNumber;
            COMPort = source.COMPort;
        }
    }

    /// <summary>
    /// メール通知の送信設定
    /// </summary>
    public class MailSetting : NotifyBase
    {
        /// <summary>
        /// Sender settings for mail notification. The strings start empty, Port is 587,
        /// SecureSocket is Auto and IsAuthentication is true.
        /// </summary>
        private string _userName = "";
        private string _passWord = "";
        private string _fromName = "";
        private string _from = "";
        private string _to = "";
        private string _subject = "";
        private string _body = "";
        private string _host = "";
        private int _port = 587;
        private SecureSocketType _secureSocket = SecureSocketType.Auto;
        private bool _isAuthentication = true;

        public string UserName { get => _userName; set => SetField(ref _userName, value); }
        public string PassWord { get => _passWord; set => SetField(ref _passWord, value); }
        public string FromName { get => _fromName; set => SetField(ref _fromName, value); }
        public string From { get => _from; set => SetField(ref _from, value); }
        public string To { get => _to; set => SetField(ref _to, value); }
        public string Subject { get => _subject; set => SetField(ref _subject, value); }
        public string Body { get => _body; set => SetField(ref _body, value); }
        public string Host { get => _host; set => SetField(ref _host, value); }
        public int Port { get => _port; set => SetField(ref _port, value); }
        public SecureSocketType SecureSocket { get => _secureSocket; set => SetField(ref _secureSocket, value); }
        public bool IsAuthentication { get => _isAuthentication; set => SetField(ref _isAuthentication, value); }

        public MailSetting()
        {
        }

        /// <summary>
        /// A copy used by the CTISettings copy constructor; a property added to MailSetting must be
        /// copied here as well.
        /// </summary>
        public MailSetting(MailSetting source)
        {
            UserName = source.UserName;
            PassWord = source.PassWord;
            FromName = source.FromName;
            From = source.From;
            To = source.To;
            Subject = source.Subject;
            Body = source.Body;
            Host = source.Host;
            Port = source.Port;
            SecureSocket = source.SecureSocket;
            IsAuthentication = source.IsAuthentication;
        }
    }
}
