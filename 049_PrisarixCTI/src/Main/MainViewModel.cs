/*
 * Backs the main settings and status window of a phone-call integration app with WPF-bindable
 * reactive properties and commands. The constructor stores the injected services and then runs one
 * Initilize method per settings area. Each method binds properties to Model.Setting, mirrors
 * read-only state from the connection and license services, and wires commands to private
 * handlers. Most handlers delegate to MainViewManager inside a try/catch that reports failures
 * through an error dialog. Every subscription and synchronized property created there is added to
 * one CompositeDisposable, which Dispose releases. Several areas also have a test button, whose
 * handler saves the settings and then asks the model to run that action once.
 */
using Prisarix.CTI.Interface;
using Prisarix.CTI.Models;
using Prisarix.CTI.ViewModels;
using Prisarix.Core;
using Prisarix.Core.Utils;
using Prisarix.CTI.Remote;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Prisarix.Validation;
using Microsoft.Win32;
using Hnx8.ReadJEnc;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Text;
using System.Windows;

namespace Prisarix.CTI.Main
{
    public partial class MainViewModel : NotifyBase ,IDisposable
    {
        /// <summary>
        /// Passed on to IncomingViewModel in InitilzeIncoming and not used directly anywhere else
        /// in this class.
        /// </summary>
        private readonly IIncomingCallManager _incomingCallManager;
        /// <summary>
        /// Passed on to NuisanceViewModel in InitilzeNuisance and not used directly anywhere else
        /// in this class.
        /// </summary>
        private readonly INuisanceManager _nuisanceManager;
        /// <summary>
        /// Source of the license-related mirrors: CountReceived, IsLicensed, LicenseItem and
        /// LicensedCount are all built from its observed properties.
        /// </summary>
        private readonly ICTILicenseManager _licenseManager;
        /// <summary>
        /// Source of the live connection state: IsCTIConnected, IsOpendFromPrisarix, IsOnStartup,
        /// IsCTIServerOn, IsCTIClientOn and UsedLicensedCount are all observed from it.
        /// </summary>
        private readonly ICTIMain _ctiMain;

        /// <summary>
        /// Central model that nearly every command handler calls into; its Setting object is the
        /// two-way target of most settings properties below, so editing those properties edits
        /// Setting directly.
        /// </summary>
        public MainViewManager Model { get; }

        /// <summary>
        /// Used by most handlers to show error dialogs; Help, ListenNotifyPaste and
        /// SelectExternalFilePath use Model.DialogService instead.
        /// </summary>
        public IDialogService DialogService { get; private set; }

        public ReactiveProperty<string> Title { get; set; } = new ReactiveProperty<string>("ガンジスCTI Pro");

        /// <summary>
        /// Executed from the view to open the help page that matches the tab currently named in
        /// SelectedNaviItem.
        /// </summary>
        public ReactiveCommand HelpCommand { get; } = new ReactiveCommand();

        /// <summary>
        /// A bindable command for saving; Save below is the public method that performs the save
        /// and catches its errors.
        /// </summary>
        public ReactiveCommand ButtonSave { get; } = new ReactiveCommand();


        #region タブタイトル


        /// <summary>
        /// Status text written only by ChangeStatus, which picks one of two fixed messages from
        /// IsCTIConnected.
        /// </summary>
        public ReactiveProperty<string> CTIStatus { get; set; } = new ReactiveProperty<string>("");


        /// <summary>
        /// These two visibilities are kept opposite by ChangeStatus; the initial values show the
        /// offline icon until the first connection state arrives.
        /// </summary>
        public ReactiveProperty<Visibility> OnlinePhoneVisibility { get; set; } = new ReactiveProperty<Visibility>(Visibility.Collapsed);
        public ReactiveProperty<Visibility> OfflinePhoneVisibility { get; set; } = new ReactiveProperty<Visibility>(Visibility.Visible);


        // 今選択されているあるタブ
        public ReactivePropertySlim<string> SelectedNaviItem { get; set; } = new ReactivePropertySlim<string>();


        #endregion

        #region Home

        /// <summary>
        /// Connect and Disconnect commands only forward to the model; connection state flows back
        /// through IsCTIConnected rather than from these handlers.
        /// </summary>
        public ReactiveCommand ConnectCommand { get; } = new ReactiveCommand();

        public ReactiveCommand DisconnectCommand { get; } = new ReactiveCommand();

        /// <summary>
        /// Debug and utility buttons on the home tab; each one is wired in InitilizeHome.
        /// </summary>
        public ReactiveCommand ButtonDebugSetting { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonShowLicensePage { get; } = new ReactiveCommand();

        /// <summary>
        /// Filled once during construction with a two-line text holding the file version and the
        /// process bitness.
        /// </summary>
        public ReactiveProperty<string> CTIFileVersion { get; set; } = new ReactiveProperty<string>();

        public ReactiveCommand BackupCommand { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonDebugGC { get; } = new ReactiveCommand();


        /// <summary>
        /// Mirror of the license manager's CountReceived, starting at 0 until the manager reports a
        /// value.
        /// </summary>
        public ReadOnlyReactiveProperty<int> CountReceived { get; set; }

        /// <summary>
        /// Holds the negation of the license manager's IsLicensed, so it is true while that value
        /// is false; it starts as false.
        /// </summary>
        public ReadOnlyReactiveProperty<bool> IsLicensed { get; set; }

        /// <summary>
        /// Mirror of the license manager's LicenseItem; it is null until the manager publishes one.
        /// </summary>
        public ReadOnlyReactivePropertySlim<LicenseItem> LicenseItem { get; private set; }

        /// <summary>
        /// One-way mirror of the connection flag; assigning Value here does not write back to
        /// _ctiMain, and the next change from _ctiMain overwrites it.
        /// </summary>
        public ReactiveProperty<bool> IsCTIConnected { get; set; }


        #endregion

        /// <summary>
        /// Collects every subscription and synchronized property created in the Initilize methods
        /// so that one Dispose call detaches them all from the model and services.
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        /// <summary>
        /// One-way mirror of the model's selected tab index; ShowLicensePage writes to it, but that
        /// write is not pushed back into the model.
        /// </summary>
        public ReactiveProperty<int> NavigationTabSelectedIndex { get; set; }

        /// <summary>
        /// Assigned from outside so the view model can ask its window to close without holding a
        /// reference to the window.
        /// </summary>
        public Action CloseAction { get; set; }

        /// <summary>
        /// All dependencies arrive here; the view model creates no services of its own, only child
        /// view models built from these.
        /// </summary>
        public MainViewModel(
            MainViewManager model
            , IIncomingCallManager incomingCallManager
            , INuisanceManager nuisanceManager
            , ICTILicenseManager licenseManager
            , ICTIMain ctiMain
            , IDialogService dialogService)
        {
            // The fields must be assigned before any Initilize call, because every initializer
            // reads Model, Model.Setting or the services.
            Model = model;
            _incomingCallManager = incomingCallManager;
            _nuisanceManager = nuisanceManager;
            _licenseManager = licenseManager;
            _ctiMain = ctiMain;
            DialogService = dialogService;


            // Runs first so that IsCTIConnected exists before anything else; its subscription
            // fires immediately with the current value, so the status text and icons are correct
            // from construction.
            InitilizeCommon();

            InitilizeHome();

            InitilzeIncoming();

            InitilzeNuisance();

            InitilizeGeneral();

            InitilzeCTIItem();

            // Must run after the general settings only in the sense that it reads Model.Setting;
            // internally it has its own ordering rule between the two PS flags and the selector
            // index.
            InitilizeListenNofity();
            InitilizeCTIServerClinet();

            InitilzeReceiver();
            InitilizeExternalFile();

            // The popup, action, messaging and export initializers each bind one settings area and
            // wire its test button; they are independent of each other.
            InitilizePopup();


            InitilizeOpenURL();

            InitilizeOpenProcess();

            InitilizeEmail();

            InitilizeLINE();


            InitilizeChatwork();
            InitilizeOtherApp();
            InitilizeExportFile();

            // License and developer areas come last; InitilizeOther binds the remaining
            // miscellaneous settings.
            InitilizeLicense();
            InitilizeDevelop();
            InitilizeOther();

        }


        /// <summary>
        /// Builds the status mirrors shared across tabs and wires the help command.
        /// </summary>
        private void InitilizeCommon()
        {
            // ToReadOnlyReactiveProperty(0) supplies the value shown before the license manager's
            // first notification.
            CountReceived = _licenseManager.ObserveProperty(x => x.CountReceived).ToReadOnlyReactiveProperty(0).AddTo(Disposable);

            // The Select inverts the observed flag before it is stored, so bindings see true when
            // the manager reports false.
            IsLicensed = _licenseManager.ObserveProperty(x => x.IsLicensed).Select(x => !x).ToReadOnlyReactiveProperty(false).AddTo(Disposable);

            // The property is created before the subscription on the next line, because
            // ChangeStatus reads IsCTIConnected.Value.
            IsCTIConnected = _ctiMain.ObserveProperty(x => x.IsCTIConnected).ToReactiveProperty().AddTo(Disposable);
            // A ReactiveProperty replays its current value to a new subscriber, so ChangeStatus
            // runs once right here and again on every change of the connection flag.
            IsCTIConnected.Subscribe(x => ChangeStatus()).AddTo(Disposable);
            // One-way mirror; changes made by the model move the tab selection in the view.
            NavigationTabSelectedIndex = Model.ObserveProperty(x => x.NavigationTabSelectedIndex).ToReactiveProperty().AddTo(Disposable);

            // Help runs synchronously on command execution and catches its own exceptions.
            HelpCommand.Subscribe(_ =>
            {
                Help();
            }).AddTo(Disposable);

        }


        /// <summary>
        /// Chooses a help page from the current tab name and opens it in the browser; any exception
        /// from opening the browser is shown in a dialog rather than thrown.
        /// </summary>
        private void Help()
        {

            try
            {
                // Matching is exact and case-sensitive on the tab name string; a null or unknown
                // name falls to the default branch.
                switch (SelectedNaviItem.Value)
                {
                    case "Home":


                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/home-cti/");
                        break;
                    case "Incoming":

                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/incoming-call-history-cti/");
                        break;
                    case "Nuisance":
                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/nuisance-tel-cti/");
                        break;
                    case "General":
                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/general-cti/");
                        break;

                    case "Connection":
                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/connection-cti/");
                        break;
                    case "ServerNotify":
                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/listen-notify/");
                        break;


                    case "Receiver":
                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/receiver-tel-cti/");
                        break;

                    case "External":
                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/cti-external-file/");
                        break;

                    case "Popup":
                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/cti-popup/");
                        break;
                    case "ButtonClick":
                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/cti-button-click/");
                        break;
                    case "URL":
                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/cti-open-url/");
                        break;
                    case "Program":
                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/cti-start-program/");
                        break;
                    case "Email":
                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/cti-email/");
                        break;
                    case "LINE":
                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/cti-line/");
                        break;
                    case "Chatwork":
                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/cti-chatwork/");
                        break;

                    case "OtherApp":
                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/cti-other-app/");
                        break;

                    case "ExportFile":
                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/cti-export-file/");
                        break;

                    case "Develop":
                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/cti-setting/");
                        break;
                    // The default branch opens the same page as "Develop", so tabs without their
                    // own entry still get a general settings help page.
                    default:
                        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/cti-setting/");
                        break;
                }

            }
            catch (Exception e)
            {
                // Reports through the model's dialog service rather than the DialogService
                // property.
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }

        }


        /// <summary>
        /// 設定を保存する
        /// </summary>
        public void Save()
        {
            // Errors during saving are caught and shown, so a caller of Save never sees the
            // exception.
            try
            {
                Model.SaveSetting();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        public void Closing()
        {


        }


        /// <summary>
        /// 接続状態を確認して変更する
        /// </summary>
        private void ChangeStatus()
        {
            // Maps the connection flag to the status text and the two icon visibilities; true
            // shows the online icon and the connected message, false the reverse.
            if (IsCTIConnected.Value)
            {
                CTIStatus.Value = "接続されています。";
                OnlinePhoneVisibility.Value = Visibility.Visible;
                OfflinePhoneVisibility.Value = Visibility.Collapsed;
            }
            else
            {
                CTIStatus.Value = "切断されています。";
                OnlinePhoneVisibility.Value = Visibility.Collapsed;
                OfflinePhoneVisibility.Value = Visibility.Visible;
            }

        }

        #region Home

        /// <summary>
        /// Wires the home tab commands and fills the version text and the LicenseItem mirror.
        /// </summary>
        private void InitilizeHome()
        {


            ConnectCommand.Subscribe(_ =>
            {
                Connect();
            }).AddTo(Disposable);

            DisconnectCommand.Subscribe(_ =>
            {
                Disconnect();
            }).AddTo(Disposable);

            BackupCommand.Subscribe(_ =>
            {
                Backup();
            }).AddTo(Disposable);


            ButtonDebugSetting.Subscribe(_ =>
            {
                DebugSetting();
            }).AddTo(Disposable);

            ButtonDebugGC.Subscribe(_ =>
            {
                DebugGC();
            }).AddTo(Disposable);

            ButtonShowLicensePage.Subscribe(_ =>
            {
                ShowLicensePage();
            }).AddTo(Disposable);

            //バージョン
            var fileVersion = "";
            // Reads the version resource of the running assembly's file, so the text reflects the
            // built file and not a value in code.
            var e = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            fileVersion = $"バージョン：{e.FileMajorPart}.{e.FileMinorPart}.{e.FileBuildPart}" + "\r\n";

            // Environment.Is64BitProcess reflects the process, not the OS, so a 32-bit build
            // running on 64-bit Windows reports 32-bit.
            if (Environment.Is64BitProcess)
            {
                fileVersion += "64ビットで動作しています。";
            }
            else
            {
                fileVersion += "32ビットで動作しています。";
            }

            CTIFileVersion.Value = fileVersion;

            //申込区分
            LicenseItem = _licenseManager.ObserveProperty(x => x.LicenseItem).ToReadOnlyReactivePropertySlim(null).AddTo(Disposable);

        }


        /// <summary>
        /// Forwards to the model; an exception becomes an error dialog and the connection state
        /// shown stays whatever _ctiMain reports.
        /// </summary>
        private void Connect()
        {
            try
            {
                Model.Connect();

            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }


        private void Disconnect()
        {
            try
            {
                Model.Disconnect();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }


        }

        /// <summary>
        /// バックアップする
        /// </summary>
        private void Backup()
        {
            try
            {
                Model.Backup();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }


        private void DebugSetting()
        {
            try
            {
                Model.DebugSetting();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void DebugGC()
        {

            try
            {
                // GC.Collect forces a blocking collection of all generations; it is triggered only
                // by the debug button.
                GC.Collect();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }


        private void ShowLicensePage()
        {
            // Changes the tab by setting the selected index directly; the value must match the
            // position of the license tab in the view's tab list.
            NavigationTabSelectedIndex.Value = 18;
        }

        #endregion

        #region Incoming


        public IncomingViewModel IncomingViewModel { get; set; }

        private void InitilzeIncoming()
        {
            // The child view model shares the same Model instance, so settings it changes are the
            // ones saved by SaveSetting here.
            IncomingViewModel = new IncomingViewModel(_incomingCallManager, Model);
        }

        #endregion


        #region Nuisance


        public NuisanceViewModel NuisanceViewModel { get; set; }

        private void InitilzeNuisance()
        {
            // Built like IncomingViewModel, with the nuisance service and the shared model.
            NuisanceViewModel = new NuisanceViewModel(_nuisanceManager, Model);
        }


        #endregion

        #region General


        /// <summary>
        /// General settings; each is two-way synchronized with the same-named member of
        /// Model.Setting in InitilizeGeneral.
        /// </summary>
        public ReactiveProperty<bool> IsStartup { get; set; }
        public ReactiveProperty<int> PopupTime { get; set; }
        public ReactiveProperty<bool> IsPlaySound { get; set; }
        public ReactiveProperty<bool> IsPopupTopMost { get; set; }
        public ReactiveProperty<bool> IsHideAnonymousCall { get; set; }
        public ReactiveProperty<bool> IsHideNuisanceCall { get; set; }
        public ReactiveProperty<bool> IsUnavailableProcessAnoymousCall { get; set; }
        public ReactiveProperty<bool> IsUnavailableProcessNuisanceCall { get; set; }
        public ReactiveProperty<bool> IsAvailablePrisarix { get; set; }
        public ReactiveProperty<bool> IsAvailableExternalList { get; set; }

        public ReactiveProperty<bool> IsSendMailOnError { get; set; }


        /// <summary>
        /// Read-only mirror of a flag on _ctiMain; its changes drive IsEnableSettingWithPrisarix.
        /// </summary>
        public ReadOnlyReactiveProperty<bool> IsOpendFromPrisarix { get; set; }

        public ReactiveCommand ButtonReadExternalData { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonRegistStartup { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonOpenCTIFolder { get; } = new ReactiveCommand();

        /// <summary>
        /// Derived flag set only by ChangeStatus_IsEnableSettingWithPrisarix.
        /// </summary>
        public ReactiveProperty<bool> IsEnableSettingWithPrisarix { get; set; } = new ReactiveProperty<bool>();
        public ReactiveProperty<bool> IsOnStartup { get; set; } = new ReactiveProperty<bool>();



        /// <summary>
        /// The synchronization is bound to the Setting object present at construction; if
        /// Model.Setting were replaced later, these properties would keep reading and writing the
        /// old object.
        /// </summary>
        private void InitilizeGeneral()
        {
            // Each property is two-way synchronized with the same-named member of Model.Setting.
            IsStartup = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsStartup).AddTo(Disposable);
            PopupTime = Model.Setting.ToReactivePropertyAsSynchronized(x => x.PopupTime).AddTo(Disposable);
            IsPlaySound = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsPlaySound).AddTo(Disposable);
            IsPopupTopMost = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsPopupTopMost).AddTo(Disposable);
            IsHideAnonymousCall = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsHideAnonymousCall).AddTo(Disposable);
            IsHideNuisanceCall = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsHideNuisanceCall).AddTo(Disposable);
            IsUnavailableProcessAnoymousCall = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsUnavailableProcessAnoymousCall).AddTo(Disposable);
            IsUnavailableProcessNuisanceCall = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsUnavailableProcessNuisanceCall).AddTo(Disposable);
            IsAvailablePrisarix = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsAvailablePrisarix).AddTo(Disposable);
            IsAvailableExternalList = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsAvailableExternalList).AddTo(Disposable);
            IsSendMailOnError = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsSendMailOnError).AddTo(Disposable);

            // ToReadOnlyReactiveProperty without an initial value starts at false until _ctiMain
            // pushes its current value.
            IsOpendFromPrisarix = _ctiMain.ObserveProperty(x => x.IsPrisarixOpend).ToReadOnlyReactiveProperty().AddTo(Disposable);
            // Subscribing replays the current value, so the enable flag is set during construction
            // and kept in step afterwards.
            IsOpendFromPrisarix.Subscribe(_ => ChangeStatus_IsEnableSettingWithPrisarix()).AddTo(Disposable);
            // One-way from _ctiMain; a value set on this property does not reach _ctiMain.
            IsOnStartup = _ctiMain.ObserveProperty(x => x.IsOnStartup).ToReactiveProperty().AddTo(Disposable);

            ButtonReadExternalData.Subscribe(_ => ReadExternalData()).AddTo(Disposable);
            ButtonRegistStartup.Subscribe(_ => RegistStartup()).AddTo(Disposable);
            ButtonOpenCTIFolder.Subscribe(_ => OpenCTIFolder()).AddTo(Disposable);
        }

        /// <summary>
        /// 外部ファイルのを再読み込みして利用する
        /// </summary>
        private void ReadExternalData()
        {
            try
            {
                // Reloads the external data through the model; failures such as an unreadable file
                // show an error dialog.
                Model.ReadExternalData();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }

        }
        /// <summary>
        /// This mirrors IsOpendFromPrisarix into the flag that enables the linked settings. It sets
        /// true only when the source is exactly true.
        /// </summary>
        private void ChangeStatus_IsEnableSettingWithPrisarix()
        {
            if (IsOpendFromPrisarix.Value == true)
            {
                IsEnableSettingWithPrisarix.Value = true;
            }
            else
            {
                IsEnableSettingWithPrisarix.Value = false;
            }
        }
        /// <summary>
        /// Passes true to the model's check-or-register call, so the button asks for registration
        /// rather than only a check.
        /// </summary>
        private void RegistStartup()
        {
            try
            {
                Model.CheckOrRegistStartup(true);
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }
        private void OpenCTIFolder()
        {
            try
            {
                // The model decides which folder to open; this handler only reports failures.
                Model.OpenCTIFolder();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        #endregion

        #region CTI項目編集


        /// <summary>
        /// Child view model for editing CTI items, built on the model's own edit model so both
        /// share state.
        /// </summary>
        public CTIItemEditViewModel CTIItemEditViewModel { get; set; }

        /// <summary>
        /// Firewall buttons; the first two go through the model, the third opens the Windows
        /// control panel directly.
        /// </summary>
        public ReactiveCommand ButtonRegisterFirewallRule { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonRemoveFirewallRule { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonShowControlPanelFirewall { get; } = new ReactiveCommand();

        private void InitilzeCTIItem()
        {
            // Created during construction and never replaced, so bindings to it stay valid for the
            // life of this view model.
            CTIItemEditViewModel = new CTIItemEditViewModel(Model.CTIItemEditModel);


            ButtonRegisterFirewallRule.Subscribe(_ =>
            {
                RegisterFirewallRule();
            }).AddTo(Disposable);


            ButtonRemoveFirewallRule.Subscribe(_ =>
            {
                RemoveFirewallRule();
            }).AddTo(Disposable);

            ButtonShowControlPanelFirewall.Subscribe(_ =>
            {
                ShowControlPanelFirewall();
            }).AddTo(Disposable);

        }

        private void RegisterFirewallRule()
        {
            try
            {
                Model.RegisterFirewallRule();

            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }

        }
        private void RemoveFirewallRule()
        {
            try
            {
                Model.RemoveFirewallRule();

            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }

        }

        private void ShowControlPanelFirewall()
        {
            try
            {
                // Opens the Windows Defender Firewall page of the control panel by its canonical
                // name; a failure to start control.exe shows an error dialog.
                Process.Start("control.exe", "/name Microsoft.WindowsFirewall");
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }

        }

        #endregion

        #region CTI_Notify

        /// <summary>
        /// Two mutually exclusive modes stored as two flags in Model.Setting; CTIListenNofityIndex
        /// is the single selector the view binds to.
        /// </summary>
        public ReactiveProperty<bool> IsAvailablePSNotify { get; set; }

        public ReactiveProperty<bool> IsAvailablePSListen { get; set; }


        /// <summary>
        /// Connection settings for the server used by notify and listen; all are synchronized with
        /// Model.Setting, so ListenNotifyPaste writes straight into the settings.
        /// </summary>
        public ReactiveProperty<string> CTIPS_Host { get; set; }

        public ReactiveProperty<int> CTIPS_Port { get; set; }
        public ReactiveProperty<string> CTIPS_Database { get; set; }
        public ReactiveProperty<string> CTIPS_Username { get; set; }
        public ReactiveProperty<string> CTIPS_Password { get; set; }
        public ReactiveProperty<string> CTIPS_AppendConnectionString { get; set; }

        /// <summary>
        /// Selector for the notify and listen modes: 0 is neither, 1 is notify, 2 is listen.
        /// </summary>
        public ReactiveProperty<int> CTIListenNofityIndex { get; set; } = new ReactiveProperty<int>();

        public ReactiveCommand ButtonTryCTIPS_Notify { get; private set; } = new ReactiveCommand();
        public ReactiveCommand ButtonListenNotifyPaste { get; private set; } = new ReactiveCommand();


        /// <summary>
        /// Binds the connection settings, wires the two buttons and then links the selector index
        /// to the two flags in a set order.
        /// </summary>
        private void InitilizeListenNofity()
        {
            IsAvailablePSNotify = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsAvailablePSNotify).AddTo(Disposable);
            IsAvailablePSListen = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsAvailablePSListen).AddTo(Disposable);
            CTIPS_Host = Model.Setting.ToReactivePropertyAsSynchronized(x => x.CTIPS_Host).AddTo(Disposable);
            CTIPS_Port = Model.Setting.ToReactivePropertyAsSynchronized(x => x.CTIPS_Port).AddTo(Disposable);
            CTIPS_Database = Model.Setting.ToReactivePropertyAsSynchronized(x => x.CTIPS_Database).AddTo(Disposable);
            CTIPS_Username = Model.Setting.ToReactivePropertyAsSynchronized(x => x.CTIPS_Username).AddTo(Disposable);
            CTIPS_Password = Model.Setting.ToReactivePropertyAsSynchronized(x => x.CTIPS_Password).AddTo(Disposable);
            CTIPS_AppendConnectionString = Model.Setting.ToReactivePropertyAsSynchronized(x => x.CTIPS_AppendConnectionString).AddTo(Disposable);

            ButtonTryCTIPS_Notify.Subscribe(_ =>
            {
                TryCTIPS_Notify();
            }).AddTo(Disposable);

            ButtonListenNotifyPaste.Subscribe(_ =>
            {
                ListenNotifyPaste();

            }).AddTo(Disposable);

            // Must run after the two flags are bound and before the subscription below, so the
            // selector starts from the saved flags instead of its own default of 0.
            SetOnListenNotifyIndex();
            // The subscription fires immediately with the current index; with both flags saved as
            // true, SetOnListenNotifyIndex picks 2 and this call then rewrites them as notify
            // false and listen true.
            CTIListenNofityIndex.Subscribe(_ =>
            {
                ListenNofityIndex();
            }).AddTo(Disposable);

        }

        private void TryCTIPS_Notify()
        {
            try
            {
                // Model.TryCTIPS_Notify runs with the current settings; unlike the other test
                // buttons, this one does not save first.
                Model.TryCTIPS_Notify();

            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        /// <summary>
        /// Writes the two flags from the selector; any index outside 0 to 2 clears both, the same
        /// as 0.
        /// </summary>
        private void ListenNofityIndex()
        {
            switch (CTIListenNofityIndex.Value)
            {
                case 0:
                    IsAvailablePSNotify.Value = false;
                    IsAvailablePSListen.Value = false;
                    break;
                case 1:
                    IsAvailablePSNotify.Value = true;
                    IsAvailablePSListen.Value = false;
                    break;
                case 2:
                    IsAvailablePSNotify.Value = false;
                    IsAvailablePSListen.Value = true;
                    break;
                default:
                    IsAvailablePSNotify.Value = false;
                    IsAvailablePSListen.Value = false;
                    break;
            }
        }

        /// <summary>
        /// Reverse mapping from the flags to the selector; when listen is true the result is 2
        /// whatever notify holds.
        /// </summary>
        private void SetOnListenNotifyIndex()
        {
            if (!IsAvailablePSNotify.Value && !IsAvailablePSListen.Value)
            {
                CTIListenNofityIndex.Value = 0;

            }
            else if (IsAvailablePSNotify.Value && !IsAvailablePSListen.Value)
            {
                CTIListenNofityIndex.Value = 1;

            }
            else
            {
                CTIListenNofityIndex.Value = 2;

            }
        }

        /// <summary>
        /// Fills the connection settings from clipboard text in a fixed line layout; non-text
        /// clipboard content is ignored without a message.
        /// </summary>
        private void ListenNotifyPaste()
        {
            try
            {
                if (Clipboard.ContainsText() == false)
                {
                    return;
                }
                var clip = Clipboard.GetText();

                // Splits only on CRLF, so text with bare LF line ends yields a single element and
                // the index reads below throw into the catch.
                var array = clip.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                // Reads elements 1 to 5 and 7; elements 0 and 6 are skipped, and each line's label
                // is removed by passing the label length plus one to Mid.
                var host = array[1].Mid("Host:".Length + 1);
                var port = array[2].Mid("Port:".Length + 1);
                var database = array[3].Mid("Database:".Length + 1);
                var user = array[4].Mid("Username:".Length + 1);
                var pass = array[5].Mid("Password:".Length + 1);
                var append = array[7].Mid("AppendConnection:".Length + 1);

                // All parts are read before any assignment, so a missing line changes nothing; but
                // a port that int.Parse rejects fails after Host has already been set.
                CTIPS_Host.Value = host;
                CTIPS_Port.Value = int.Parse(port);
                CTIPS_Database.Value = database;
                CTIPS_Username.Value = user;
                CTIPS_Password.Value = pass;
                CTIPS_AppendConnectionString.Value = append;
            }
            catch (Exception e)
            {
                // Any parse or index failure ends here with a paste-failed dialog shown through
                // the model's dialog service.
                Model.DialogService.ShowErrorDialogOnWindow("貼り付けができませんでした。", e.ToString());
            }

        }


        #endregion


        #region CTIサーバークライアント

        /// <summary>
        /// Server and client settings; the start flags, port, address and type index are
        /// synchronized with Model.Setting.
        /// </summary>
        public ReactiveProperty<bool> IsStartCTIServer { get; set; }
        public ReactiveProperty<bool> IsStartCTIClient { get; set; }


        public ReactiveProperty<int> CTIServerPort { get; set; }
        public ReactiveProperty<string> CTIServerIPAddress { get; set; }

        /// <summary>
        /// Live on and off states come one-way from _ctiMain, separate from the saved start flags
        /// above.
        /// </summary>
        public ReactiveProperty<bool> IsCTIServerOn { get; set; }
        public ReactiveProperty<bool> IsCTIClientOn { get; set; }

        public ReactiveProperty<string> CTIServerClient { get; set; }
        public ReactiveProperty<int> CTIServerClientIndex { get; set; }



        public ReactiveCommand ButtonOpenCTIServer { get; private set; } = new ReactiveCommand();
        public ReactiveCommand ButtonOpenCTIClient { get; private set; } = new ReactiveCommand();

        public ReactiveCommand ButtonTryCTIServerSend { get; private set; } = new ReactiveCommand();


        /// <summary>
        /// Licensed count comes from the license manager and the used count from _ctiMain, so the
        /// two are updated independently.
        /// </summary>
        public ReactiveProperty<int> LicensedCount { get; set; }
        public ReactiveProperty<int> UsedLicensedCount { get; set; }

        /// <summary>
        /// Binds server and client settings, builds the type name from the type index and wires the
        /// three buttons.
        /// </summary>
        private void InitilizeCTIServerClinet()
        {
            IsStartCTIServer = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsStartCTIServer).AddTo(Disposable);
            IsStartCTIClient = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsStartCTIClient).AddTo(Disposable);
            CTIServerPort = Model.Setting.ToReactivePropertyAsSynchronized(x => x.CTIServerPort).AddTo(Disposable);
            CTIServerIPAddress = Model.Setting.ToReactivePropertyAsSynchronized(x => x.CTIServerIPAddress).AddTo(Disposable);
            // The property name differs from its source: CTIServerClientIndex is bound to the
            // CTIServerClientType setting.
            CTIServerClientIndex = Model.Setting.ToReactivePropertyAsSynchronized(x => x.CTIServerClientType).AddTo(Disposable);
            // Casts the int to CTIServerClientAvailableType and uses the member name; a value with
            // no named member yields its digits as text, for example "7".
            CTIServerClient = CTIServerClientIndex.Select(x => ((CTIServerClientAvailableType)x).ToString()).ToReactiveProperty().AddTo(Disposable);

            // These mirrors come from the running services rather than the settings, so the view
            // shows actual state even while the settings are being edited.
            IsCTIServerOn = _ctiMain.ObserveProperty(x => x.IsCTIServerOn).ToReactiveProperty().AddTo(Disposable);
            IsCTIClientOn = _ctiMain.ObserveProperty(x => x.IsCTIClientOn).ToReactiveProperty().AddTo(Disposable);
            LicensedCount = _licenseManager.ObserveProperty(x => x.LicensedCount).ToReactiveProperty().AddTo(Disposable);
            UsedLicensedCount = _ctiMain.ObserveProperty(x => x.UsedLicensedCount).ToReactiveProperty().AddTo(Disposable);

            ButtonOpenCTIServer.Subscribe(_ => OpenCTIServer()).AddTo(Disposable);
            ButtonOpenCTIClient.Subscribe(_ => OpenStopCTIClient()).AddTo(Disposable);
            ButtonTryCTIServerSend.Subscribe(_ => TryCTIServerSend()).AddTo(Disposable);
        }

        /// <summary>
        /// Saves first so the model acts on settings that are also written out; if saving throws,
        /// the start or stop call is skipped and the error is shown.
        /// </summary>
        private void OpenCTIServer()
        {
            try
            {
                Model.SaveSetting();
                Model.OpenStopCTIServer();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }


        /// <summary>
        /// Same save-then-act order as OpenCTIServer, applied to the client.
        /// </summary>
        private void OpenStopCTIClient()
        {
            try
            {
                Model.SaveSetting();
                Model.OpenStopCTIClient();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }

        }


        /// <summary>
        /// Saves and then sends a test through the server or client; either failure stops the
        /// sequence and shows a dialog.
        /// </summary>
        private void TryCTIServerSend()
        {
            try
            {
                Model.SaveSetting();
                Model.TryCTIServerSend();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }
        #endregion

        #region Receiver


        public ReceiverEditViewModel ReceiverEditViewModel { get; set; }

        private void InitilzeReceiver()
        {
            // Wraps the model's receiver edit object, so receiver edits land in the shared model.
            ReceiverEditViewModel = new ReceiverEditViewModel(Model.ReceiverEditClass);

        }


        #endregion

        #region External

        
        /// <summary>
        /// External file settings; the path, encoding and column properties are declared further
        /// down and bound in InitilizeExternalFile.
        /// </summary>
        public ReactiveProperty<bool> IsAvailableExternalFile { get; set; }
        public ReactiveProperty<bool> IsAvailableExternalFileHeader { get; set; }

        public ReactiveProperty<bool> IsSpecifyWithExternalFileHeader { get; set; }


        /// <summary>
        /// Binds every external file setting to Model.Setting and wires the four external file
        /// buttons.
        /// </summary>
        private void InitilizeExternalFile()
        {

            IsAvailableExternalFile = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsAvailableExternalFile).AddTo(Disposable);

            ExternalFilePath = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExternalFilePath).AddTo(Disposable);

            ExternalFileEncoding = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExternalFileEncoding).AddTo(Disposable);
            IsAvailableExternalFileHeader = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsAvailableExternalFileHeader).AddTo(Disposable);

            IsSpecifyWithExternalFileHeader = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsSpecifyWithExternalFileHeader).AddTo(Disposable);

            ExternalFileNoColumn = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExternalFileNoColumn).AddTo(Disposable);

            ExternalFileTel1Column = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExternalFileTel1Column).AddTo(Disposable);
            ExternalFileTel2Column = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExternalFileTel2Column).AddTo(Disposable);
            ExternalFileTel3Column = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExternalFileTel3Column).AddTo(Disposable);
            ExternalFileTel4Column = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExternalFileTel4Column).AddTo(Disposable);
            ExternalFileTel5Column = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExternalFileTel5Column).AddTo(Disposable);
            ExternalFileCategoryColumn = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExternalFileCategoryColumn).AddTo(Disposable);
            ExternalFileGroupColumn = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExternalFileGroupColumn).AddTo(Disposable);
            ExternalFileNameColumn = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExternalFileNameColumn).AddTo(Disposable);
            ExternalFileAddressColumn = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExternalFileAddressColumn).AddTo(Disposable);
            ExternalFileTypeColumn = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExternalFileTypeColumn).AddTo(Disposable);
            // ExternalFileTypeValue is bound here too, so every preset's type value is written
            // into Model.Setting.
            ExternalFileTypeValue = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExternalFileTypeValue).AddTo(Disposable);
            ExternalFileEx1Column = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExternalFileEx1Column).AddTo(Disposable);

            ButtonOpenExternalFileFolder.Subscribe(_ =>
            {
                OpenExternalFileFolder();

            }).AddTo(Disposable);

            ButtonSelectExternalFilePath.Subscribe(_ =>
            {
                SelectExternalFilePath();

            }).AddTo(Disposable);

            ButtonSetExternalFilePreset.Subscribe(_ =>
            {
                SetExternalFilePreset();
            }).AddTo(Disposable);
            ButtonCheckExternalFileEncoding.Subscribe(_ =>
            {
                CheckExternalFileEncoding();
            }).AddTo(Disposable);

        }

        /// <summary>
        /// These initial instances are replaced in InitilizeExternalFile by synchronized ones, so
        /// the view must bind after construction to see the settings values.
        /// </summary>
        public ReactiveProperty<string> ExternalFilePath { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> ExternalFileEncoding { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> ExternalFileNoColumn { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> ExternalFileTel1Column { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> ExternalFileTel2Column { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> ExternalFileTel3Column { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> ExternalFileTel4Column { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> ExternalFileTel5Column { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> ExternalFileCategoryColumn { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> ExternalFileGroupColumn { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> ExternalFileNameColumn { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> ExternalFileAddressColumn { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> ExternalFileTypeColumn { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> ExternalFileTypeValue { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> ExternalFileEx1Column { get; set; } = new ReactiveProperty<string>();

        public ReactiveCommand ButtonOpenExternalFileFolder { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonSelectExternalFilePath { get; } = new ReactiveCommand();

        /// <summary>
        /// Not synchronized with settings; it only holds the name chosen for SetExternalFilePreset.
        /// </summary>
        public ReactiveProperty<string> ExternalFilePreset { get; set; } = new ReactiveProperty<string>();
        public ReactiveCommand ButtonSetExternalFilePreset { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonCheckExternalFileEncoding { get; } = new ReactiveCommand();




        private void OpenExternalFileFolder()
        {
            try
            {
                Model.OpenExternalFileFolder();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void SelectExternalFilePath()
        {
            try
            {
                // Starts in the user's Documents folder on every open; the dialog does not
                // remember the last folder here.
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                // The filter string pairs labels with patterns separated by bars, giving two
                // entries: all files, then CSV files.
                ofd.Filter =
               "すべてのファイル|*.*|CSV ファイル|*.csv";

                // FilterIndex is 1-based, so 2 preselects the CSV filter.
                ofd.FilterIndex = 2;

                // ShowDialog returns a nullable bool; anything but true, including cancel, leaves
                // the path unchanged.
                if (ofd.ShowDialog() != true)
                {
                    return;
                }
                // Setting the path writes through to Model.Setting.ExternalFilePath via the
                // synchronized property.
                ExternalFilePath.Value = ofd.FileName;
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("ファイル選択でエラーが発生しました。", e.ToString());
            }
        }

        /// <summary>
        /// Copies one preset's column mapping into the external file settings; a preset name that
        /// matches none of the six branches changes nothing.
        /// </summary>
        private void SetExternalFilePreset()
        {
            try
            {

                // Names are compared exactly, so the text held in ExternalFilePreset must equal
                // one of the branch strings.
                if (ExternalFilePreset.Value == "筆まめ CSV")
                {
                    IsAvailableExternalFile.Value = true;
                    // Encodings are written as web names such as shift_jis or utf-8, the same form
                    // CheckExternalFileEncoding stores.
                    ExternalFileEncoding.Value = "shift_jis";
                    IsAvailableExternalFileHeader.Value = true;
                    IsSpecifyWithExternalFileHeader.Value = true;
                    // An empty string leaves that column unmapped in the preset.
                    ExternalFileNoColumn.Value = "";
                    ExternalFileTel1Column.Value = "TEL.";
                    ExternalFileTel2Column.Value = "携帯";
                    ExternalFileTel3Column.Value = "TEL.(会社)";
                    ExternalFileTel4Column.Value = "携帯(会社)";
                    ExternalFileTel5Column.Value = "";
                    ExternalFileCategoryColumn.Value = "分類";
                    ExternalFileGroupColumn.Value = "会社名";
                    // Several header names for one field are given as one comma-separated string,
                    // for example two name columns here.
                    ExternalFileNameColumn.Value = "氏名,ﾌﾘｶﾞﾅ";
                    ExternalFileAddressColumn.Value = "住所１(印刷),住所２(印刷)";
                    ExternalFileTypeColumn.Value = "";
                    ExternalFileEx1Column.Value = "";
                    ExternalFileTypeValue.Value = "2";
                }
                else if (ExternalFilePreset.Value == "筆ぐるめ CSV")
                {
                    IsAvailableExternalFile.Value = true;
                    ExternalFileEncoding.Value = "shift_jis";
                    IsAvailableExternalFileHeader.Value = true;
                    IsSpecifyWithExternalFileHeader.Value = true;
                    ExternalFileNoColumn.Value = "";
                    ExternalFileTel1Column.Value = "自宅電話番号";
                    ExternalFileTel2Column.Value = "自宅携帯番号";
                    ExternalFileTel3Column.Value = "会社電話番号";
                    ExternalFileTel4Column.Value = "会社携帯電話番号";
                    ExternalFileTel5Column.Value = "";
                    ExternalFileCategoryColumn.Value = "";
                    ExternalFileGroupColumn.Value = "会社名";
                    ExternalFileNameColumn.Value = "名前,氏名読み"; ;
                    ExternalFileAddressColumn.Value = "自宅住所,会社住所";
                    ExternalFileTypeColumn.Value = "";
                    ExternalFileEx1Column.Value = "";
                    ExternalFileTypeValue.Value = "2";
                }
                else if (ExternalFilePreset.Value == "ご縁帳 CSV")
                {
                    IsAvailableExternalFile.Value = true;
                    ExternalFileEncoding.Value = "utf-8";
                    IsAvailableExternalFileHeader.Value = true;
                    IsSpecifyWithExternalFileHeader.Value = true;
                    ExternalFileNoColumn.Value = "No";
                    ExternalFileTel1Column.Value = "Tel1";
                    ExternalFileTel2Column.Value = "Tel2";
                    ExternalFileTel3Column.Value = "Tel3";
                    ExternalFileTel4Column.Value = "Tel4";
                    ExternalFileTel5Column.Value = "Tel5";
                    ExternalFileCategoryColumn.Value = "Category";
                    ExternalFileGroupColumn.Value = "Group";
                    ExternalFileNameColumn.Value = "Name,Furigana"; ;
                    ExternalFileAddressColumn.Value = "Address";
                    ExternalFileTypeColumn.Value = "";
                    ExternalFileEx1Column.Value = "Ex1";
                    ExternalFileTypeValue.Value = "100";
                }
                else if (ExternalFilePreset.Value == "Outlook CSV")
                {
                    IsAvailableExternalFile.Value = true;
                    ExternalFileEncoding.Value = "shift_jis";
                    IsAvailableExternalFileHeader.Value = true;
                    IsSpecifyWithExternalFileHeader.Value = true;
                    ExternalFileNoColumn.Value = "";
                    ExternalFileTel1Column.Value = "自宅電話";
                    ExternalFileTel2Column.Value = "携帯電話";
                    ExternalFileTel3Column.Value = "会社電話";
                    ExternalFileTel4Column.Value = "";
                    ExternalFileTel5Column.Value = "";
                    ExternalFileCategoryColumn.Value = "分類";
                    ExternalFileGroupColumn.Value = "会社名";
                    ExternalFileNameColumn.Value = "姓,名,姓フリガナ,名前フリガナ"; ;
                    // The address mapping may join many columns; this branch lists six header
                    // names for one address field.
                    ExternalFileAddressColumn.Value = "都道府県 (自宅),市町村 (自宅),番地 (自宅),都道府県 (会社),市町村 (会社),番地 (会社)";
                    ExternalFileTypeColumn.Value = "";
                    ExternalFileTypeValue.Value = "";
                    ExternalFileEx1Column.Value = "";
                    ExternalFileTypeValue.Value = "2";
                }
                else if (ExternalFilePreset.Value == "kintone CSV")
                {
                    IsAvailableExternalFile.Value = true;
                    ExternalFileEncoding.Value = "shift_jis";
                    IsAvailableExternalFileHeader.Value = true;
                    IsSpecifyWithExternalFileHeader.Value = true;
                    ExternalFileNoColumn.Value = "";
                    ExternalFileTel1Column.Value = "TEL(数字のみ)";
                    ExternalFileTel2Column.Value = "";
                    ExternalFileTel3Column.Value = "";
                    ExternalFileTel4Column.Value = "";
                    ExternalFileTel5Column.Value = "";
                    ExternalFileCategoryColumn.Value = "";
                    ExternalFileGroupColumn.Value = "会社名,部署名";
                    ExternalFileNameColumn.Value = "担当者名"; ;
                    ExternalFileAddressColumn.Value = "住所";
                    ExternalFileTypeColumn.Value = "";
                    ExternalFileTypeValue.Value = "";
                    ExternalFileEx1Column.Value = "レコード番号";
                    ExternalFileTypeValue.Value = "3";
                }
                else if (ExternalFilePreset.Value == "Google連絡先 CSV")
                {
                    IsAvailableExternalFile.Value = true;
                    ExternalFileEncoding.Value = "utf-8";
                    IsAvailableExternalFileHeader.Value = true;
                    IsSpecifyWithExternalFileHeader.Value = true;
                    ExternalFileNoColumn.Value = "";
                    ExternalFileTel1Column.Value = "Phone 1 - Value";
                    ExternalFileTel2Column.Value = "";
                    ExternalFileTel3Column.Value = "";
                    ExternalFileTel4Column.Value = "";
                    ExternalFileTel5Column.Value = "";
                    ExternalFileCategoryColumn.Value = "";
                    ExternalFileGroupColumn.Value = "Organization 1 - Name";
                    ExternalFileNameColumn.Value = "Name"; ;
                    ExternalFileAddressColumn.Value = "Address 1 - Formatted";
                    ExternalFileTypeColumn.Value = "";
                    ExternalFileTypeValue.Value = "";
                    ExternalFileEx1Column.Value = "";
                    ExternalFileTypeValue.Value = "3";
                }
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }

        }

        private void CheckExternalFileEncoding()
        {
            try
            {
                // A missing or empty path returns silently with no dialog and no change to the
                // encoding.
                if (System.IO.File.Exists(ExternalFilePath.Value) == false)
                {
                    return;
                }
                // The detected encoding can be null when the content cannot be identified.
                var encode = GetEncoding(new FileInfo(ExternalFilePath.Value));
                // Stores the encoding's WebName, for example shift_jis; an undetected encoding
                // stores an empty string.
                ExternalFileEncoding.Value = encode?.WebName ?? "";

            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }

        }

        /// <summary>
        /// Reads the whole file into memory and asks the ReadJEnc Japanese detector for its
        /// character code, returning the code's text or an empty string when none is found.
        /// </summary>
        public static string CodeCheck(string fileName)
        {
            string fileCharSet = null;
            // FileMode.Open throws when the file does not exist, and the exception goes to the
            // caller because this method has no try/catch.
            FileStream fs = new FileStream(fileName, FileMode.Open);
            byte[] fileBytes = new byte[fs.Length];
            fs.Read(fileBytes, 0, fileBytes.Length);
            fs.Close();

            // The detector also returns the detected charset through fileCharSet, but only the
            // return value is used.
            var encode = ReadJEnc.JP.GetEncoding(fileBytes, fileBytes.Length, out fileCharSet);
            return (encode?.ToString() ?? "").ToString();
        }

        /// <summary>
        /// Uses ReadJEnc's FileReader to detect the file's character code and converts it to a .NET
        /// Encoding; the reader is disposed by the using block.
        /// </summary>
        static System.Text.Encoding GetEncoding(FileInfo file)
        {
            using (var reader = new FileReader(file))
            {
                return reader.Read(file).GetEncoding();
            }
        }
        #endregion


        #region Popup

        /// <summary>
        /// Popup layout values, replaced in InitilizePopup by slim properties synchronized with
        /// Model.Setting.
        /// </summary>
        public ReactivePropertySlim<double> PopupWidth { get; set; } = new ReactivePropertySlim<double>();
        public ReactivePropertySlim<double> PopupFontSize { get; set; } = new ReactivePropertySlim<double>();
        public ReactivePropertySlim<double> PopupTitleFontSize { get; set; } = new ReactivePropertySlim<double>();
        public ReactivePropertySlim<double> PopupLabelFontSize { get; set; } = new ReactivePropertySlim<double>();
        public ReactivePropertySlim<double> PopupLabelWidth { get; set; } = new ReactivePropertySlim<double>();

        public ReactiveCommand ButtonTryShowPopup { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonTryShowPopupLong { get; } = new ReactiveCommand();
        /// <summary>
        /// Sample numbers for the test popups; they are not part of the settings and are not saved.
        /// </summary>
        public ReactiveProperty<string> CallerNumber { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> ReceiverNumber { get; set; } = new ReactiveProperty<string>();

        /// <summary>
        /// Wires the two test buttons and binds the layout values two-way with Model.Setting.
        /// </summary>
        private void InitilizePopup()
        {
            ButtonTryShowPopup.Subscribe(_ =>
            {
                TryShowPopup();

            }).AddTo(Disposable);

            ButtonTryShowPopupLong.Subscribe(_ =>
            {
                TryShowPopupLong();
            }).AddTo(Disposable);


            // The slim variant gives the same two-way binding with Model.Setting; layout edits
            // change Setting immediately.
            PopupWidth = Model.Setting.ToReactivePropertySlimAsSynchronized(x => x.PopupWidth).AddTo(Disposable);
            PopupFontSize = Model.Setting.ToReactivePropertySlimAsSynchronized(x => x.PopupFontSize).AddTo(Disposable);
            PopupTitleFontSize = Model.Setting.ToReactivePropertySlimAsSynchronized(x => x.PopupTitleFontSize).AddTo(Disposable);
            PopupLabelFontSize = Model.Setting.ToReactivePropertySlimAsSynchronized(x => x.PopupLabelFontSize).AddTo(Disposable);
            PopupLabelWidth = Model.Setting.ToReactivePropertySlimAsSynchronized(x => x.PopupLabelWidth).AddTo(Disposable);
        }

        private void TryShowPopup()
        {
            try
            {
                // Console trace marking the test; it has no effect on the popup.
                Console.Write("ShowTestPopup\r\n");

                // A null or empty number becomes an empty string, so the model always receives a
                // non-null caller and receiver.
                var caller = string.IsNullOrEmpty(CallerNumber.Value) ? "" : CallerNumber.Value;
                var receiver = string.IsNullOrEmpty(ReceiverNumber.Value) ? "" : ReceiverNumber.Value;

                Model.TryShowPopup(caller, receiver);
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void TryShowPopupLong()
        {
            try
            {
                Console.Write("ShowTestPopupLong\r\n");

                // Same null handling as TryShowPopup, for the long variant of the test popup.
                var caller = string.IsNullOrEmpty(CallerNumber.Value) ? "" : CallerNumber.Value;
                var receiver = string.IsNullOrEmpty(ReceiverNumber.Value) ? "" : ReceiverNumber.Value;
                Model.TryShowPopupLong(caller, receiver);
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }
        #endregion

        #region OpenURL


        /// <summary>
        /// アクションのURL
        /// </summary>
        public ReactiveProperty<string> OpenURL { get; set; }

        /// <summary>
        /// アクションの発動タイミング
        /// </summary>
        public ReactiveProperty<ExternalPushTimings> OpenURLPushTiming { get; set; }


        /// <summary>
        /// Webページを開くのテストボタン
        /// </summary>
        public ReactiveCommand ButtonTryOpenURL { get; } = new ReactiveCommand();


        /// <summary>
        /// Binds the URL and its trigger timing and wires the test button.
        /// </summary>
        private void InitilizeOpenURL()
        {
            OpenURL = Model.Setting.ToReactivePropertyAsSynchronized(x => x.OpenURL).AddTo(Disposable);

            OpenURLPushTiming = Model.Setting.ToReactivePropertyAsSynchronized(x => x.OpenURLPushTiming).AddTo(Disposable);

            ButtonTryOpenURL.Subscribe(_ =>
            {
                TryOpenURL();
            }).AddTo(Disposable);

        }


        private void TryOpenURL()
        {
            try
            {
                // Saves before the test so the URL just typed is the one written to the settings
                // before the action runs.
                Model.SaveSetting();
                Model.TryOpenURL();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }

        }

        #endregion


        #region OpenProcess


        /// <summary>
        /// アクションのパス
        /// </summary>
        public ReactiveProperty<string> OpenProcessPath { get; set; }

        /// <summary>
        /// アクションの引数
        /// </summary>
        public ReactiveProperty<string> OpenProcessArgs { get; set; }

        /// <summary>
        /// アクションの発動タイミング
        /// </summary>
        public ReactiveProperty<ExternalPushTimings> OpenProcessPushTiming { get; set; }


        /// <summary>
        /// 外部プロセスを起動するボタン
        /// </summary>
        public ReactiveCommand ButtonTryOpenProcess { get; } = new ReactiveCommand();


        /// <summary>
        /// Binds the program path, arguments and timing and wires the test button.
        /// </summary>
        private void InitilizeOpenProcess()
        {
            OpenProcessPath = Model.Setting.ToReactivePropertyAsSynchronized(x => x.OpenProcessPath).AddTo(Disposable);
            OpenProcessArgs = Model.Setting.ToReactivePropertyAsSynchronized(x => x.OpenProcessArgs).AddTo(Disposable);
            OpenProcessPushTiming = Model.Setting.ToReactivePropertyAsSynchronized(x => x.OpenProcessPushTiming).AddTo(Disposable);

            ButtonTryOpenProcess.Subscribe(_ =>
            {
                TryOpenProcess();
            }).AddTo(Disposable);

        }


        private void TryOpenProcess()
        {
            try
            {
                // Saves before running so the model starts the program with the path and arguments
                // as edited.
                Model.SaveSetting();
                Model.TryOpenProcess();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }

        }

        #endregion

        #region E-Mail
        /// <summary>
        /// Mail settings live on Model.Setting.MailSettingClass, except the trigger timing, which
        /// sits on Setting itself.
        /// </summary>
        public ReactiveProperty<string> MailUserName { get; set; }
        public ReactiveProperty<string> MailPassWord { get; set; }
        public ReactiveProperty<string> MailFromName { get; set; }
        public ReactiveProperty<string> MailFrom { get; set; }

        public ReactiveProperty<string> MailTo { get; set; }
        public ReactiveProperty<string> MailSubject { get; set; }
        public ReactiveProperty<string> MailBody { get; set; }

        public ReactiveProperty<string> MailHost { get; set; }
        public ReactiveProperty<int> MailPort { get; set; }

        public ReactiveProperty<SecureSocketType> MailSecureSocket { get; set; }

        public ReactiveProperty<bool> MailIsAuthentication { get; set; }

        public ReactiveProperty<ExternalPushTimings> MailPushTiming { get; set; }


        /// <summary>
        /// テストメールを送信する
        /// </summary>
        public ReactiveCommand ButtonTrySendEmail { get; } = new ReactiveCommand();


        /// <summary>
        /// Binds the mail fields to the nested mail setting object and the timing to Setting, then
        /// wires the test send.
        /// </summary>
        private void InitilizeEmail()
        {
            // Bound to the MailSettingClass instance present now; replacing that object later
            // would leave these properties on the old one.
            MailUserName = Model.Setting.MailSettingClass.ToReactivePropertyAsSynchronized(x => x.UserName).AddTo(Disposable);
            MailPassWord = Model.Setting.MailSettingClass.ToReactivePropertyAsSynchronized(x => x.PassWord).AddTo(Disposable);
            MailFromName = Model.Setting.MailSettingClass.ToReactivePropertyAsSynchronized(x => x.FromName).AddTo(Disposable);

            MailFrom = Model.Setting.MailSettingClass.ToReactivePropertyAsSynchronized(x => x.From).AddTo(Disposable);
            MailTo = Model.Setting.MailSettingClass.ToReactivePropertyAsSynchronized(x => x.To).AddTo(Disposable);
            MailSubject = Model.Setting.MailSettingClass.ToReactivePropertyAsSynchronized(x => x.Subject).AddTo(Disposable);
            MailBody = Model.Setting.MailSettingClass.ToReactivePropertyAsSynchronized(x => x.Body).AddTo(Disposable);

            MailHost = Model.Setting.MailSettingClass.ToReactivePropertyAsSynchronized(x => x.Host).AddTo(Disposable);
            MailPort = Model.Setting.MailSettingClass.ToReactivePropertyAsSynchronized(x => x.Port).AddTo(Disposable);

            MailSecureSocket = Model.Setting.MailSettingClass.ToReactivePropertyAsSynchronized(x => x.SecureSocket).AddTo(Disposable);
            MailIsAuthentication = Model.Setting.MailSettingClass.ToReactivePropertyAsSynchronized(x => x.IsAuthentication).AddTo(Disposable);

            // The only mail-related value synchronized with Setting directly rather than with the
            // nested mail object.
            MailPushTiming = Model.Setting.ToReactivePropertyAsSynchronized(x => x.MailPushTiming).AddTo(Disposable);

            MailSecureSocket = Model.Setting.MailSettingClass.ToReactivePropertyAsSynchronized(x => x.SecureSocket).AddTo(Disposable);


            ButtonTrySendEmail.Subscribe(_ =>
            {
                TrySendEmail();
            }).AddTo(Disposable);

        }


        /// <summary>
        /// Saves and then sends a test mail; a save failure prevents sending and both failures show
        /// the same dialog.
        /// </summary>
        private void TrySendEmail()
        {

            try
            {
                Model.SaveSetting();
                Console.Write("ShowTestPopup\r\n");
                Model.TrySendEmail();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }

        }



        #endregion

        #region LINE

        /// <summary>
        /// LINE チャネルアクセストークン
        /// </summary>
        public ReactiveProperty<string> LINEChannelAccessToken1 { get; set; }

        public ReactiveProperty<string> LINEChannelAccessToken2 { get; set; }
        public ReactiveProperty<string> LINEChannelAccessToken3 { get; set; }

        /// <summary>
        /// LINE 送信先
        /// </summary>
        public ReactiveProperty<string> LINEUserId1 { get; set; }

        public ReactiveProperty<string> LINEUserId2 { get; set; }
        public ReactiveProperty<string> LINEUserId3 { get; set; }


        /// <summary>
        /// LINE 本文
        /// </summary>
        public ReactiveProperty<string> LINEBody { get; set; }

        /// <summary>
        /// LINE 発動タイミング
        /// </summary>
        public ReactiveProperty<ExternalPushTimings> LINEPushTiming { get; set; }


        public ReactiveCommand ButtonTrySendLINE { get; } = new ReactiveCommand();

        /// <summary>
        /// Binds three token and user id pairs, the message body and the timing for LINE and wires
        /// the test send.
        /// </summary>
        private void InitilizeLINE()
        {
            LINEChannelAccessToken1 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEChannelAccessToken1).AddTo(Disposable);
            LINEChannelAccessToken2 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEChannelAccessToken2).AddTo(Disposable);
            LINEChannelAccessToken3 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEChannelAccessToken3).AddTo(Disposable);
            LINEUserId1 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEUserId1).AddTo(Disposable);
            LINEUserId2 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEUserId2).AddTo(Disposable);
            LINEUserId3 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEUserId3).AddTo(Disposable);
            LINEBody = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEBody).AddTo(Disposable);
            LINEPushTiming = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEPushTiming).AddTo(Disposable);


            ButtonTrySendLINE.Subscribe(_ =>
            {
                TrySendLINE();

            }).AddTo(Disposable);

        }


        /// <summary>
        /// Saves before calling the model's LINE test send, so the test uses the values just
        /// entered.
        /// </summary>
        private void TrySendLINE()
        {

            try
            {
                Model.SaveSetting();
                Console.Write("ShowTestPopup\r\n");
                Model.TrySendLINEAsync();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }

        }


        #endregion

        #region Chatwork

        /// <summary>
        /// ChatworkのToken
        /// </summary>
        public ReactiveProperty<string> ChatworkToken1 { get; set; }

        /// <summary>
        /// ChatworkのRoomID
        /// </summary>
        public ReactiveProperty<string> ChatworkRoomID1 { get; set; }


        /// <summary>
        /// Chatworkの本文
        /// </summary>
        public ReactiveProperty<string> ChatworkBody { get; set; }

        /// <summary>
        /// Chatworkの発動タイミング
        /// </summary>
        public ReactiveProperty<ExternalPushTimings> ChatworkPushTiming { get; set; }


        public ReactiveCommand ButtonTrySendChatwork { get; } = new ReactiveCommand();

        /// <summary>
        /// Binds the Chatwork token, room, body and timing and wires the test send.
        /// </summary>
        private void InitilizeChatwork()
        {
            ChatworkToken1 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ChatworkToken1).AddTo(Disposable);
            ChatworkRoomID1 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ChatworkRoomID1).AddTo(Disposable);
            ChatworkBody = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ChatworkBody).AddTo(Disposable);
            ChatworkPushTiming = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ChatworkPushTiming).AddTo(Disposable);

            ButtonTrySendChatwork.Subscribe(_ =>
            {
                TrySendChatwork();

            }).AddTo(Disposable);
        }



        /// <summary>
        /// Saves before calling the model's Chatwork test send, so the test uses the values just
        /// entered.
        /// </summary>
        private void TrySendChatwork()
        {

            try
            {
                Model.SaveSetting();
                Console.Write("SendTestChatwork\r\n");
                Model.TrySendChatworkAsync();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }

        }
        #endregion

        #region ご縁帳

        /// <summary>
        /// Only the timing is a saved setting in this region; EvmetoID is a plain property.
        /// </summary>
        public ReactiveProperty<ExternalPushTimings> EvmetoPushTiming { get; set; }

        public ReactiveProperty<string> EvmetoID { get; set; } = new ReactiveProperty<string>();

        /// <summary>
        /// ご縁帳を送信する
        /// </summary>
        public ReactiveCommand ButtonTrySendEvmeto { get; } = new ReactiveCommand();

        /// <summary>
        /// Binds the timing and wires the test send for this region.
        /// </summary>
        private void InitilizeOtherApp()
        {
            EvmetoPushTiming = Model.Setting.ToReactivePropertyAsSynchronized(x => x.EvmetoPushTiming).AddTo(Disposable);

            ButtonTrySendEvmeto.Subscribe(_ =>
            {
                TrySendEvmeto();

            }).AddTo(Disposable);

        }


        private void TrySendEvmeto()
        {

            try
            {
                Model.SaveSetting();
                Console.Write("SendTestEvmeto\r\n");
                // EvmetoID is a plain property that is not synchronized to Model.Setting. It only
                // feeds this test call and is not kept by SaveSetting.
                Model.TrySendEvmeto(EvmetoID.Value);
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }

        }
        #endregion

        #region 外部ファイル出力

        public ReactiveProperty<string> ExportFilePath { get; set; }
        public ReactiveProperty<string> ExportFileBody { get; set; }
        public ReactiveProperty<ExternalPushTimings> ExportFilePushTiming { get; set; }


        public ReactiveCommand ButtonTryExportFile { get; } = new ReactiveCommand();


        /// <summary>
        /// Binds the export path, body and timing and wires the test export.
        /// </summary>
        private void InitilizeExportFile()
        {

            ExportFilePath = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExportFilePath).AddTo(Disposable);
            ExportFileBody = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExportFileBody).AddTo(Disposable);
            ExportFilePushTiming = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExportFilePushTiming).AddTo(Disposable);

            ButtonTryExportFile.Subscribe(_ =>
            {
                TryExportFile();

            }).AddTo(Disposable);

        }


        /// <summary>
        /// Saves and then asks the model to write the export file once with the current settings.
        /// </summary>
        private void TryExportFile()
        {

            try
            {
                Model.SaveSetting();
                Model.TryExportFile();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        #endregion





        /// <summary>
        /// Wires the command that opens the license view through the model.
        /// </summary>
        private void InitilizeLicense()
        {
            ShowLicenseViewCommand.Subscribe(_ =>
            {
                ShowLicenseView();
            }).AddTo(Disposable);
        }

        public ReactiveCommand ShowLicenseViewCommand { get; } = new ReactiveCommand();

        /// <summary>
        /// Opening the license view goes through the model; failures show the common error dialog.
        /// </summary>
        private void ShowLicenseView()
        {
            try
            {
                Model.ShowLicenseView();

            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }


        #region Develop


        /// <summary>
        /// Developer settings; the flags and numeric limits are synchronized with Model.Setting in
        /// InitilizeDevelop.
        /// </summary>
        public ReactiveProperty<bool> IsWCFStartup { get; set; }

        public ReactiveCommand ButtonOpenWCF { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonCloseWCF { get; } = new ReactiveCommand();
        public ReactiveProperty<int> SIPExpiry { get; set; }
        public ReactiveProperty<int> AllowableErrorCount { get; set; }

        public ReactiveCommand ButtonTrySendLibrary { get; } = new ReactiveCommand();
        /// <summary>
        /// Both initial instances are replaced in InitilizeDevelop by properties synchronized with
        /// Model.Setting.
        /// </summary>
        public ReactiveProperty<bool> IsAvailableDetailLog { get; set; } = new ReactiveProperty<bool>();
        public ReactiveCommand ButtonOpenLogFolder { get; } = new ReactiveCommand();
        public ReactiveProperty<bool> IsAvailableAutoConnectOnError { get; set; } = new ReactiveProperty<bool>();


        /// <summary>
        /// Wires the developer buttons and binds the developer settings, including SIPExpiry and
        /// AllowableErrorCount, two-way.
        /// </summary>
        private void InitilizeDevelop()
        {
            IsWCFStartup = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsWCFStartup).AddTo(Disposable);
            ButtonOpenWCF.Subscribe(_ =>
            {
                OpenWCF();

            }).AddTo(Disposable);
            ButtonCloseWCF.Subscribe(_ =>
            {
                CloseWCF();

            }).AddTo(Disposable);
            ButtonTrySendLibrary.Subscribe(_ =>
            {
                TrySendLibrary();
            }).AddTo(Disposable);

            IsAvailableDetailLog = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsAvailableDetailLog).AddTo(Disposable);
            ButtonOpenLogFolder.Subscribe(_ =>
            {
                OpenLogFolder();
            }).AddTo(Disposable);

            IsAvailableAutoConnectOnError = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsAvailableAutoConnectOnError).AddTo(Disposable);


            SIPExpiry = Model.Setting.ToReactivePropertyAsSynchronized(x => x.SIPExpiry).AddTo(Disposable);
            AllowableErrorCount = Model.Setting.ToReactivePropertyAsSynchronized(x => x.AllowableErrorCount).AddTo(Disposable);
        }


        /// <summary>
        /// Starts and stops run on the shared ProcessComunication instance; these handlers have no
        /// try/catch, so an exception is not turned into a dialog.
        /// </summary>
        private void OpenWCF()
        {
            ProcessComunication.Instance.StartServerB();
        }
        private void CloseWCF()
        {
            ProcessComunication.Instance.StopServerB();
        }

        /// <summary>
        /// Forwards directly to the model with no save beforehand and no error dialog.
        /// </summary>
        private void TrySendLibrary()
        {
            Model.TrySendLibrary();
        }

        /// <summary>
        /// Forwards directly to the model, which chooses the log folder.
        /// </summary>
        private void OpenLogFolder()
        {
            Model.OpenLogFolder();
        }

        #endregion


        #region Other

        /// <summary>
        /// The remaining settings, each two-way with the same-named member of Model.Setting.
        /// </summary>
        public ReactiveProperty<Prisarix.CTIComunication.TitleClickMethods> UnRegisteredTel { get; set; }


        public ReactiveProperty<string> OpenAddress { get; set; }
        public ReactiveProperty<string> OpenTelNumber { get; set; }

        /// <summary>
        /// Binds the miscellaneous settings; this is the last initializer the constructor calls.
        /// </summary>
        private void InitilizeOther()
        {
            UnRegisteredTel = Model.Setting.ToReactivePropertyAsSynchronized(x => x.UnRegisteredTel).AddTo(Disposable);
            OpenAddress = Model.Setting.ToReactivePropertyAsSynchronized(x => x.OpenAddress).AddTo(Disposable);
            OpenTelNumber = Model.Setting.ToReactivePropertyAsSynchronized(x => x.OpenTelNumber).AddTo(Disposable);
        }
        #endregion


        #region IDisposable Support
        /// <summary>
        /// Guards Dispose(bool) so that a second call does nothing.
        /// </summary>
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        /// <summary>
        /// Only the managed path disposes anything; with disposing false, only the flag is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Disposing the CompositeDisposable ends every command subscription and
                    // detaches every synchronized property from Model.Setting and the services, so
                    // later edits no longer reach the settings.
                    Disposable.Dispose();

                }

                disposedValue = true;
            }
        }

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
            // Tells the runtime that no finalizer call is needed for this instance once it has
            // been disposed explicitly.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
