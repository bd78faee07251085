/*
 * Backs the main CTI settings window as a WPF view model. Most of its ReactiveProperty members are
 * two-way synchronized with fields of Model.Setting on the shared MainViewManager, and its buttons
 * are ReactiveCommands that forward to Model methods. The constructor runs a fixed series of
 * Initilize methods that create these bindings and subscriptions, and each one is registered in a
 * single CompositeDisposable. Many test actions call Model.SaveSetting first and then the model's
 * matching Try method, so the test runs against the settings just saved. Four child view models
 * are created during construction and are disposed, along with every subscription, when Closing or
 * Dispose runs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Diagnostics;
using Prisarix.Utility;
using Prisarix.CTI.Models;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.IO;
using System.Text.RegularExpressions;
using System.Reflection;



namespace Prisarix.CTI.ViewModels
{
    partial class MainViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Collects every subscription and synchronized property that the Initilize methods create,
        /// so one Dispose call in Dispose(bool) detaches all of them from the model and its
        /// settings at once.
        /// </summary>
        CompositeDisposable Disposable { get; } = new CompositeDisposable();

        /// <summary>
        /// The shared model instance, read from MainViewManager.Current when this view model is
        /// constructed. Every command handler and binding in this class goes through it or its
        /// Setting object.
        /// </summary>
        public MainViewManager Model { get; } = MainViewManager.Current;

        /// <summary>
        /// Window title. It starts with a fixed product string and is not tied to the model.
        /// </summary>
        public ReactiveProperty<string> Title { get; set; } = new ReactiveProperty<string>("ガンジスCTI");
        public ReactiveCommand BackupCommand { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonHelp { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonSave { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonClose { get; } = new ReactiveCommand();

        /// <summary>
        /// A one-way view of the model's received-call count. ObserveProperty pushes the model's
        /// current value as soon as the property is created, so the initial 0 is replaced at once
        /// and then follows each change.
        /// </summary>
        public ReadOnlyReactiveProperty<int> CountReceived { get; set; }
        /// <summary>
        /// Holds the negation of Model.IsLicensed. It is true while the model reports no license
        /// and false once the model reports one, so anything bound to it reacts to the unlicensed
        /// state.
        /// </summary>
        public ReadOnlyReactiveProperty<bool> IsLicensed { get; set; }

        /// <summary>
        /// The status text and the two phone visibilities start in the disconnected state.
        /// ChangeStatus rewrites all three together, so one phone image is Visible and the other
        /// Hidden at any time.
        /// </summary>
        public ReactiveProperty<string> CTIStatus { get; set; } = new ReactiveProperty<string>("");
        public ReactiveProperty<Visibility> OnlinePhoneVisibility { get; set; } = new ReactiveProperty<Visibility>(Visibility.Hidden);
        public ReactiveProperty<Visibility> OfflinePhoneVisibility { get; set; } = new ReactiveProperty<Visibility>(Visibility.Visible);

        /// <summary>
        /// Created from the model's IsCTIConnected observable, so changes in the model flow in.
        /// Writing Value here does not write back to the model.
        /// </summary>
        public ReactiveProperty<bool> IsCTIConnected { get; set; }
        public ReactiveCommand ButtonConnect { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonDisconnect { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonDebugSetting { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonShowLicensePage { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonDebugGC { get; } = new ReactiveCommand();
        public ReactiveProperty<string> CTIFileVersion { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> LicenseUserName { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> LicenseMaxDate { get; set; } = new ReactiveProperty<string>();

        public ReactiveCommand ButtonReadExternalData { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonRegistStartup { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonOpenCTIFolder { get; } = new ReactiveCommand();
        public ReactiveProperty<bool> IsEnableSettingWithPrisarix { get; set; } = new ReactiveProperty<bool>();
        public ReactiveProperty<bool> IsOnStartup { get; set; } = new ReactiveProperty<bool>();

        /// <summary>
        /// Has the same one-way link as IsCTIConnected: the model can switch tabs through it, and
        /// ShowLicensePage writes it directly.
        /// </summary>
        public ReactiveProperty<int> NavigationTabSelectedIndex { get; set; }
        public ReactiveCommand ButtonRegisterFirewallRule { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonRemoveFirewallRule { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonShowControlPanelFirewall { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonTryCTIPS_Notify { get; private set; } = new ReactiveCommand();
        /// <summary>
        /// The listen/notify mode chosen in the view. ListenNofityIndex shows how 0, 1 and 2 map
        /// onto IsAvailablePSNotify and IsAvailablePSListen, and SetOnListenNotifyIndex maps them
        /// back.
        /// </summary>
        public ReactiveProperty<int> CTIListenNofityIndex { get; set; } = new ReactiveProperty<int>();
        public ReactiveCommand ButtonListenNotifyPaste { get; private set; } = new ReactiveCommand();

        public ReactiveCommand ButtonOpenCTIServer { get; private set; } = new ReactiveCommand();
        public ReactiveCommand ButtonOpenCTIClient { get; private set; } = new ReactiveCommand();
        public ReactiveCommand ButtonTryCTIServerSend { get; private set; } = new ReactiveCommand();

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
        public ReactiveProperty<string> ExternalFilePreset { get; set; } = new ReactiveProperty<string>();
        public ReactiveCommand ButtonSetExternalFilePreset { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonCheckExternalFileEncoding { get; } = new ReactiveCommand();

        /// <summary>
        /// Test numbers typed into the view for the popup tests. They are not synchronized with
        /// Model.Setting, so they are never saved.
        /// </summary>
        public ReactiveProperty<string> CallerNumber { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> ReceiverNumber { get; set; } = new ReactiveProperty<string>();
        public ReactiveCommand ButtonTryShowPopup { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonTryShowPopupLong { get; } = new ReactiveCommand();
        /// <summary>
        /// Popup size and font values. InitilizePopup replaces these initial instances with slim
        /// properties synchronized with Model.Setting.
        /// </summary>
        public ReactivePropertySlim<double> PopupWidth { get; set; } = new ReactivePropertySlim<double>();
        public ReactivePropertySlim<double> PopupFontSize { get; set; } = new ReactivePropertySlim<double>();
        public ReactivePropertySlim<double> PopupTitleFontSize { get; set; } = new ReactivePropertySlim<double>();
        public ReactivePropertySlim<double> PopupLabelFontSize { get; set; } = new ReactivePropertySlim<double>();
        public ReactivePropertySlim<double> PopupLabelWidth { get; set; } = new ReactivePropertySlim<double>();

        public ReactiveProperty<string> OpenURL { get; set; }
        public ReactiveProperty<ExternalPushTimings> OpenURLPushTiming { get; set; }
        public ReactiveCommand ButtonTryOpenURL { get; } = new ReactiveCommand();

        public ReactiveProperty<string> OpenProcessPath { get; set; }
        public ReactiveProperty<string> OpenProcessArgs { get; set; }
        public ReactiveProperty<ExternalPushTimings> OpenProcessPushTiming { get; set; }
        public ReactiveCommand ButtonTryOpenProcess { get; } = new ReactiveCommand();

        /// <summary>
        /// InitilizeEmail binds the mail fields to Model.Setting.MailSettingClass, except
        /// MailPushTiming, which lives on Model.Setting itself.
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
        public ReactiveCommand ButtonTrySendEmail { get; } = new ReactiveCommand();

        /// <summary>
        /// Three numbered sets of LINE values. Each one is synchronized with the Model.Setting
        /// property of the same name.
        /// </summary>
        public ReactiveProperty<string> LINEChannelAccessToken1 { get; set; }
        public ReactiveProperty<string> LINEChannelAccessToken2 { get; set; }
        public ReactiveProperty<string> LINEChannelAccessToken3 { get; set; }
        public ReactiveProperty<string> LINEUserId1 { get; set; }
        public ReactiveProperty<string> LINEUserId2 { get; set; }
        public ReactiveProperty<string> LINEUserId3 { get; set; }
        public ReactiveProperty<string> LINEToken1 { get; set; }
        public ReactiveProperty<string> LINEToken2 { get; set; }
        public ReactiveProperty<string> LINEToken3 { get; set; }
        public ReactiveProperty<string> LINEBody { get; set; }
        public ReactiveProperty<ExternalPushTimings> LINEPushTiming { get; set; }
        public ReactiveCommand ButtonTrySendLINE { get; } = new ReactiveCommand();

        public ReactiveProperty<string> ChatworkToken1 { get; set; }
        public ReactiveProperty<string> ChatworkRoomID1 { get; set; }
        public ReactiveProperty<string> ChatworkBody { get; set; }
        public ReactiveProperty<ExternalPushTimings> ChatworkPushTiming { get; set; }
        public ReactiveCommand ButtonTrySendChatwork { get; } = new ReactiveCommand();

        /// <summary>
        /// Unlike the other send settings, this ID is a plain property with no link to
        /// Model.Setting.
        /// </summary>
        public ReactiveProperty<string> EvmetoID { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<ExternalPushTimings> EvmetoPushTiming { get; set; }
        public ReactiveCommand ButtonTrySendEvmeto { get; } = new ReactiveCommand();

        public ReactiveProperty<string> ExportFilePath { get; set; }
        public ReactiveProperty<string> ExportFileBody { get; set; }
        public ReactiveProperty<ExternalPushTimings> ExportFilePushTiming { get; set; }
        public ReactiveCommand ButtonTryExportFile { get; } = new ReactiveCommand();

        /// <summary>
        /// License key text typed by the user. It starts as null and is passed unchanged to
        /// Model.RegisterLicenseKey.
        /// </summary>
        public ReactiveProperty<string> RegisterLicenseKeyText { get; set; } = new ReactiveProperty<string>();
        public ReactiveCommand ButtonRegisterLicenseKey { get; } = new ReactiveCommand();

        public ReactiveProperty<bool> IsWCFStartup { get; set; }
        public ReactiveCommand ButtonOpenWCF { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonCloseWCF { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonTrySendLibrary { get; } = new ReactiveCommand();

        public ReactiveProperty<int> SIPExpiry { get; set; }
        public ReactiveProperty<int> AllowableErrorCount { get; set; }
        public ReactiveProperty<bool> IsAvailableDetailLog { get; set; } = new ReactiveProperty<bool>();
        public ReactiveCommand ButtonOpenLogFolder { get; } = new ReactiveCommand();
        public ReactiveProperty<bool> IsAvailableAutoConnectOnError { get; set; } = new ReactiveProperty<bool>();

        /// <summary>
        /// Bound to Model.Setting in InitilizeOther, the last step of the constructor.
        /// </summary>
        public ReactiveProperty<TitleClickMethods> UnRegisteredTel { get; set; }
        public ReactiveProperty<string> OpenAddress { get; set; }
        public ReactiveProperty<string> OpenTelNumber { get; set; }

        /// <summary>
        /// Runs every Initilize step in a fixed order inside one try block. If a step throws, the
        /// steps after it are skipped and the error text is shown in a message box. The object is
        /// still created, but properties those later steps would assign keep their initial values
        /// and their buttons have no handlers.
        /// </summary>
        public MainViewModel()
        {
            try
            {
                InitilizeCommon();

                InitilizeHome();

                InitilzeIncoming();
                InitilzeNuisance();

                InitilizeGeneral();
                InitilzeCTIItem();
                InitilizeListenNofity();

                InitilizeCTIServerClinet();
                InitilzeReceiver();
                InitilizeExternalFile();
                InitilizePopup();
                InitilizeOpenURL();
                InitilizeOpenProcess();
                InitilizeEmail();
                InitilizeLINE();
                InitilizeChatwork();
                InitilizeOtherApp();
                InitilizeExportFile();
                InitilizeLicense();
                InitilizeDevelop();
                InitilizeOther();
            }
            catch (Exception ex)
            {
                // Only ex.Message is shown. The stack trace and inner exceptions are not
                // displayed.
                MessageBox.Show($"CTIメイン画面を表示しようとしましたが、エラーが発生しました。\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Sets up the state shared by the whole window: counters and flags derived from the model,
        /// the connection status, the selected tab, and the four common buttons.
        /// </summary>
        private void InitilizeCommon()
        {
            // The 0 passed here only matters before ObserveProperty's first push, which happens
            // immediately.
            CountReceived = Model.ObserveProperty(x => x.CountReceived).ToReadOnlyReactiveProperty(0).AddTo(Disposable);
            // Inverts the flag, so IsLicensed reads true exactly when Model.IsLicensed is false.
            IsLicensed = Model
                .ObserveProperty(x => x.IsLicensed)
                .Select(x => !x)
                .ToReadOnlyReactiveProperty(false)
                .AddTo(Disposable);

            IsCTIConnected = Model.ObserveProperty(x => x.IsCTIConnected).ToReactiveProperty(false).AddTo(Disposable);
            // A ReactiveProperty replays its current value to a new subscriber, so ChangeStatus
            // runs once right here and aligns CTIStatus and the two visibilities with the initial
            // connection state. After that it runs only when the value actually changes, because
            // repeated equal values are filtered out.
            IsCTIConnected.Subscribe(x => { ChangeStatus(); }).AddTo(Disposable);

            NavigationTabSelectedIndex = Model.ObserveProperty(x => x.NavigationTabSelectedIndex).ToReactiveProperty(0).AddTo(Disposable);

            // Each command is bound to a private handler. The subscriptions go into Disposable, so
            // they end together with the view model.
            BackupCommand.Subscribe(_ => Backup()).AddTo(Disposable);
            ButtonHelp.Subscribe(_ => Help()).AddTo(Disposable);
            ButtonSave.Subscribe(_ => Save()).AddTo(Disposable);
            ButtonClose.Subscribe(_ => Close()).AddTo(Disposable);
        }

        /// <summary>
        /// Asks the model to back up. Any exception is caught and shown as a message instead of
        /// reaching the command.
        /// </summary>
        private void Backup()
        {
            try
            {
                this.Model.Backup();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"バックアップできませんでした。。\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Opens the help page in the default browser. Exceptions from Process.Start are not caught
        /// here.
        /// </summary>
        private void Help()
        {
            // A URL opens in the default browser only through the shell.
            Process.Start(new ProcessStartInfo("https://cti-help.example/customer/help/cti_setting/") { UseShellExecute = true });
        }

        /// <summary>
        /// Writes the current settings through Model.SaveSetting. Many test handlers below make the
        /// same call before running their test.
        /// </summary>
        private void Save()
        {
            try
            {
                this.Model.SaveSetting();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"保存できませんでした。\r\n{ex.Message}");
            }
        }


        /// <summary>
        /// Set by the view. Close invokes it directly, so it must be assigned before ButtonClose is
        /// executed.
        /// </summary>
        public Action CloseAction { get; set; }

        /// <summary>
        /// Called by the view when the window closes. It releases the child view models and all
        /// subscriptions through Dispose.
        /// </summary>
        public void Closing()
        {
            Dispose();
        }

        /// <summary>
        /// Leaves the actual closing to whatever action the view stored in CloseAction.
        /// </summary>
        private void Close()
        {
            CloseAction.Invoke();
        }





        /// <summary>
        /// Keeps the three status properties consistent with IsCTIConnected. For example, true sets
        /// the connected message, shows the online phone and hides the offline one; false sets the
        /// disconnected message and reverses both visibilities.
        /// </summary>
        private void ChangeStatus()
        {
            if (IsCTIConnected.Value)
            {
                this.CTIStatus.Value = "接続されています。";
                this.OnlinePhoneVisibility.Value = Visibility.Visible;
                this.OfflinePhoneVisibility.Value = Visibility.Hidden;
            }
            else
            {
                this.CTIStatus.Value = "切断されています。";
                this.OnlinePhoneVisibility.Value = Visibility.Hidden;
                this.OfflinePhoneVisibility.Value = Visibility.Visible;
            }
        }

        /// <summary>
        /// Binds the home-tab buttons and builds the version text shown in CTIFileVersion.
        /// </summary>
        private void InitilizeHome()
        {
            ButtonConnect.Subscribe(_ => Connect()).AddTo(Disposable);
            ButtonDisconnect.Subscribe(_ => Disconnect()).AddTo(Disposable);
            ButtonDebugSetting.Subscribe(_ => DebugSetting()).AddTo(Disposable);
            ButtonDebugGC.Subscribe(_ => DebugGC()).AddTo(Disposable);
            ButtonShowLicensePage.Subscribe(_ => ShowLicensePage()).AddTo(Disposable);


            // The text is the executing assembly's file version, a line break, and a note on
            // whether this process runs as 64-bit or 32-bit.
            string version = "";
            string thisExeFile = Assembly.GetExecutingAssembly().Location;
            string fileVersion = "";
            // File.Exists guards the version read, so fileVersion stays empty when the assembly
            // location does not point to an existing file.
            if (File.Exists(thisExeFile))
            {
                fileVersion = FileVersionInfo.GetVersionInfo(thisExeFile).FileVersion.ToString();
            }
            version = "バージョン：" + fileVersion.Left(fileVersion.Length - 2) + "\r\n";
            // Environment.Is64BitProcess reports the bitness of this process, not of the operating
            // system.
            version += Environment.Is64BitProcess ? "64ビットで動作しています。" : "32ビットで動作しています。";
            this.CTIFileVersion.Value = version;
        }

        /// <summary>
        /// Starts the model's CTI connection. A failure is shown as a message, and IsCTIConnected
        /// then keeps whatever the model reports.
        /// </summary>
        private void Connect()
        {
            try
            {
                this.Model.Connect();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"接続しようとしましたが、エラーが発生しました。\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Stops the model's CTI connection. Errors are caught and shown just as in Connect.
        /// </summary>
        private void Disconnect()
        {
            try
            {
                this.Model.Disconnect();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"切断しようとしましたが、エラーが発生しました。\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Forwards to the model without catching exceptions.
        /// </summary>
        private void DebugSetting()
        {
            this.Model.DebugSetting();
        }

        /// <summary>
        /// Forces an immediate full garbage collection when the debug button is pressed.
        /// </summary>
        private void DebugGC()
        {
            GC.Collect();
        }

        /// <summary>
        /// Switches to navigation tab index 18 by writing the property. Because the property is
        /// one-way from the model, this does not change the model's own NavigationTabSelectedIndex.
        /// </summary>
        private void ShowLicensePage()
        {
            this.NavigationTabSelectedIndex.Value = 18;
        }

        #region IncomingViewModel
        /// <summary>
        /// Backing field for the child view model. The setter raises PropertyChanged so the view
        /// rebinds whenever the child is replaced, both here at construction and in Dispose, where
        /// it is set to null.
        /// </summary>
        private IncomingViewModel _incomingViewModel;
        public IncomingViewModel IncomingViewModel
        {
            get { return _incomingViewModel; }
            set
            {
                _incomingViewModel = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Creates the incoming-call child view model. It is disposed and cleared in Dispose(bool).
        /// </summary>
        private void InitilzeIncoming()
        {
            this.IncomingViewModel = new IncomingViewModel();
        }
        #endregion

        #region NuisanceViewModel
        private NuisanceViewModel _nuisanceViewModel;
        public NuisanceViewModel NuisanceViewModel
        {
            get { return _nuisanceViewModel; }
            set
            {
                _nuisanceViewModel = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Creates the nuisance-call child view model. Dispose(bool) disposes and clears it in the
        /// same way as the incoming one.
        /// </summary>
        private void InitilzeNuisance()
        {
            this.NuisanceViewModel = new NuisanceViewModel();
        }

        #endregion

        #region 全般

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
        /// A read-only flag. ChangeStatus_IsEnableSettingWithPrisarix copies it into
        /// IsEnableSettingWithPrisarix.
        /// </summary>
        public ReadOnlyReactiveProperty<bool> IsOpendFromPrisarix { get; set; }


        /// <summary>
        /// Asks the model to load the external data. Any exception is caught and shown as a
        /// message.
        /// </summary>
        private void ReadExternalData()
        {
            try
            {
                this.Model.ReadExternalData();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"外部データ読込をしようとしましたが、エラーが発生しました。\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// The conditional yields the same bool it tests, so this is a plain copy of
        /// IsOpendFromPrisarix into IsEnableSettingWithPrisarix.
        /// </summary>
        private void ChangeStatus_IsEnableSettingWithPrisarix()
        {
            this.IsEnableSettingWithPrisarix.Value = this.IsOpendFromPrisarix.Value ? true : false;
        }

        /// <summary>
        /// Passes true to the model's CheckOrRegistStartup. The error message covers both
        /// registering and removing the startup entry.
        /// </summary>
        private void RegistStartup()
        {
            try
            {
                this.Model.CheckOrRegistStartup(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"スタートアップに登録・解除処理をしようとしましたが、エラーが発生しました。\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Forwards to the model without catching exceptions.
        /// </summary>
        private void OpenCTIFolder()
        {
            this.Model.OpenCTIFolder();
        }

        private void OpenLogFolder()
        {
            this.Model.OpenLogFolder();
        }

        #endregion 全般

        #region 着信中項目

        /// <summary>
        /// Backing field for the child view model that edits incoming-call items. Like the other
        /// children, it is disposed and cleared in Dispose(bool).
        /// </summary>
        CTIItemEditViewModel _ctiItemEditViewModel;
        public CTIItemEditViewModel CTIItemEditViewModel
        {
            get { return _ctiItemEditViewModel; }
            set
            {
                _ctiItemEditViewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Creates the item-edit child and binds the three firewall buttons.
        /// </summary>
        private void InitilzeCTIItem()
        {
            this.CTIItemEditViewModel = new CTIItemEditViewModel();

            ButtonRegisterFirewallRule.Subscribe(_ => RegisterFirewallRule()).AddTo(Disposable);
            ButtonRemoveFirewallRule.Subscribe(_ => RemoveFirewallRule()).AddTo(Disposable);
            ButtonShowControlPanelFirewall.Subscribe(_ => ShowControlPanelFirewall()).AddTo(Disposable);
        }

        /// <summary>
        /// Forwards to the model. Exceptions are not caught here.
        /// </summary>
        private void RegisterFirewallRule()
        {
            this.Model.RegisterFirewallRule();
        }

        private void RemoveFirewallRule()
        {
            this.Model.RemoveFirewallRule();
        }

        /// <summary>
        /// Opens the Windows Firewall control panel page by passing the applet's canonical name to
        /// control.exe.
        /// </summary>
        private void ShowControlPanelFirewall()
        {
            Process.Start("control.exe", "/name Microsoft.WindowsFirewall");
        }

        #endregion

        #region 名前解決設定

        /// <summary>
        /// Two flags synchronized with Model.Setting. Together they encode the mode held in
        /// CTIListenNofityIndex.
        /// </summary>
        public ReactiveProperty<bool> IsAvailablePSNotify { get; set; }
        public ReactiveProperty<bool> IsAvailablePSListen { get; set; }

        /// <summary>
        /// Connection settings synchronized with Model.Setting. ListenNotifyPaste can fill them
        /// from the clipboard.
        /// </summary>
        public ReactiveProperty<string> CTIPS_Host { get; set; }
        public ReactiveProperty<int> CTIPS_Port { get; set; }
        public ReactiveProperty<string> CTIPS_Database { get; set; }
        public ReactiveProperty<string> CTIPS_Username { get; set; }
        public ReactiveProperty<string> CTIPS_Password { get; set; }
        public ReactiveProperty<string> CTIPS_AppendConnectionString { get; set; }

        /// <summary>
        /// The order matters here. The flags are synchronized with the saved settings first, the
        /// index is derived from them, and only then is the index subscribed.
        /// </summary>
        private void InitilizeListenNofity()
        {
            this.IsAvailablePSNotify = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsAvailablePSNotify).AddTo(Disposable);
            this.IsAvailablePSListen = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsAvailablePSListen).AddTo(Disposable);

            this.CTIPS_Host = Model.Setting.ToReactivePropertyAsSynchronized(x => x.CTIPS_Host).AddTo(Disposable);
            this.CTIPS_Port = Model.Setting.ToReactivePropertyAsSynchronized(x => x.CTIPS_Port).AddTo(Disposable);
            this.CTIPS_Database = Model.Setting.ToReactivePropertyAsSynchronized(x => x.CTIPS_Database).AddTo(Disposable);
            this.CTIPS_Username = Model.Setting.ToReactivePropertyAsSynchronized(x => x.CTIPS_Username).AddTo(Disposable);
            this.CTIPS_Password = Model.Setting.ToReactivePropertyAsSynchronized(x => x.CTIPS_Password).AddTo(Disposable);
            this.CTIPS_AppendConnectionString = Model.Setting.ToReactivePropertyAsSynchronized(x => x.CTIPS_AppendConnectionString).AddTo(Disposable);

            ButtonTryCTIPS_Notify.Subscribe(_ => TryCTIPS_Notify()).AddTo(Disposable);
            ButtonListenNotifyPaste.Subscribe(_ => ListenNotifyPaste()).AddTo(Disposable);

            // The replayed value on subscribe makes ListenNofityIndex run once right after the
            // index is set, writing the flags back from it. For example, if both flags were saved
            // as true, the index becomes 2, Notify is then set to false while Listen stays true,
            // and through the synchronized properties that also lands in Model.Setting.
            SetOnListenNotifyIndex();
            CTIListenNofityIndex.Subscribe(_ => ListenNofityIndex()).AddTo(Disposable);
        }

        /// <summary>
        /// Runs the model's notify test directly, without saving settings first.
        /// </summary>
        private void TryCTIPS_Notify()
        {
            this.Model.TryCTIPS_Notify();
        }

        /// <summary>
        /// Maps the selected index to the two flags: 0 turns both off, 1 turns on only Notify, and
        /// 2 turns on only Listen. Any other value, such as -1 when nothing is selected, turns both
        /// off.
        /// </summary>
        private void ListenNofityIndex()
        {
            switch (this.CTIListenNofityIndex.Value)
            {
                case 0:
                    this.IsAvailablePSNotify.Value = false;
                    this.IsAvailablePSListen.Value = false;
                    break;

                case 1:
                    this.IsAvailablePSNotify.Value = true;
                    this.IsAvailablePSListen.Value = false;
                    break;

                case 2:
                    this.IsAvailablePSNotify.Value = false;
                    this.IsAvailablePSListen.Value = true;
                    break;
                default:
                    this.IsAvailablePSNotify.Value = false;
                    this.IsAvailablePSListen.Value = false;
                    break;
            }
        }

        /// <summary>
        /// The inverse of ListenNofityIndex: neither flag gives 0, Notify alone gives 1, and every
        /// other combination, including both true, gives 2.
        /// </summary>
        private void SetOnListenNotifyIndex()
        {
            if (!this.IsAvailablePSNotify.Value && !this.IsAvailablePSListen.Value)
            {
                this.CTIListenNofityIndex.Value = 0;
            }
            else if (this.IsAvailablePSNotify.Value && !this.IsAvailablePSListen.Value)
            {
                this.CTIListenNofityIndex.Value = 1;
            }
            else
            {
                this.CTIListenNofityIndex.Value = 2;
            }
        }

        private void ListenNotifyPaste()
        {
            // Returns silently when the clipboard holds no text, so there is no message in that
            // case.
            if (!Clipboard.ContainsText())
            {
                return;
            }

            // Splitting on "\r\n" only means text with bare "\n" line endings stays a single line.
            // lines[1] then throws, and the catch shows the failure message.
            string[] separator = { "\r\n" };
            string[] lines = Clipboard.GetText().Split(separator, StringSplitOptions.None);

            try
            {
                var host = lines[1].Mid("Host:".Length + 1);
                var port = lines[2].Mid("Port:".Length + 1);
                var database = lines[3].Mid("Database:".Length + 1);
                var username = lines[4].Mid("Username:".Length + 1);
                var password = lines[5].Mid("Password:".Length + 1);
                var AppendConnection = lines[7].Mid("AppendConnection:".Length + 1);

                // Values are assigned one at a time, and Host is written before int.Parse runs. A
                // non-numeric port therefore leaves Host changed while the other fields keep their
                // old values.
                this.CTIPS_Host.Value = host;
                this.CTIPS_Port.Value = int.Parse(port);
                this.CTIPS_Database.Value = database;
                this.CTIPS_Username.Value = username;
                this.CTIPS_Password.Value = password;
                this.CTIPS_AppendConnectionString.Value = AppendConnection;
            }
            catch (Exception)
            {
                // Every failure, whether too few lines or a non-numeric port, ends here with one
                // generic message and no details.
                MessageBox.Show($"貼り付けができませんでした。");
            }
        }
        #endregion



        #region WCP
        public ReactiveProperty<bool> IsStartCTIServer { get; set; }
        public ReactiveProperty<bool> IsStartCTIClient { get; set; }
        public ReactiveProperty<int> CTIServerPort { get; set; }
        public ReactiveProperty<string> CTIServerIPAddress { get; set; }
        public ReactiveProperty<bool> IsCTIServerOn { get; set; }
        public ReactiveProperty<bool> IsCTIClientOn { get; set; }
        public ReactiveProperty<string> CTIServerClient { get; set; }
        public ReactiveProperty<int> CTIServerClientIndex { get; set; }
        public ReactiveProperty<int> LicensedCount { get; set; }
        public ReactiveProperty<int> UsedLicensedCount { get; set; }

        /// <summary>
        /// Saves the settings, then calls OpenStopCTIServer on the model. No exception is caught.
        /// </summary>
        private void OpenCTIServer()
        {
            this.Model.SaveSetting();
            this.Model.OpenStopCTIServer();
        }

        /// <summary>
        /// Saves the settings, then calls the model's OpenStopCTIClient.
        /// </summary>
        private void OpenStopCTIClient()
        {
            this.Model.SaveSetting();
            this.Model.OpenStopCTIClient();
        }

        /// <summary>
        /// Saves the settings, then runs the model's server send test.
        /// </summary>
        private void TryCTIServerSend()
        {
            this.Model.SaveSetting();
            this.Model.TryCTIServerSend();
        }

        #endregion

        #region 転送先指定



        #region ReceiverTel

        /// <summary>
        /// Backing field for the child that edits receiver numbers. The setter notifies the view,
        /// and Dispose(bool) disposes and clears it.
        /// </summary>
        ReceiverEditViewModel _receiverTelEditViewModel;
        public ReceiverEditViewModel ReceiverEditViewModel
        {
            get { return _receiverTelEditViewModel; }
            set
            {
                _receiverTelEditViewModel = value;
                OnPropertyChanged();
            }
        }
        private void InitilzeReceiver()
        {
            this.ReceiverEditViewModel = new ReceiverEditViewModel();
        }


        #endregion

        #region ExternalFile

        /// <summary>
        /// External-list flags synchronized with Model.Setting in InitilizeExternalFile.
        /// </summary>
        public ReactiveProperty<bool> IsAvailableExternalFile { get; set; }
        public ReactiveProperty<bool> IsAvailableExternalFileHeader { get; set; }
        public ReactiveProperty<bool> IsSpecifyWithExternalFileHeader { get; set; }

        /// <summary>
        /// Binds every external-file field two-way to Model.Setting. Changes made by a preset, the
        /// encoding check or the file dialog therefore go straight into the settings object. They
        /// are written out only when Model.SaveSetting is called.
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
            ExternalFileTypeValue = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExternalFileTypeValue).AddTo(Disposable);
            ExternalFileEx1Column = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExternalFileEx1Column).AddTo(Disposable);

            ButtonOpenExternalFileFolder.Subscribe(_ => OpenExternalFileFolder()).AddTo(Disposable);
            ButtonSelectExternalFilePath.Subscribe(_ => SelectExternalFilePath()).AddTo(Disposable);
            ButtonSetExternalFilePreset.Subscribe(_ => SetExternalFilePreset()).AddTo(Disposable);
            ButtonCheckExternalFileEncoding.Subscribe(_ => CheckExternalFileEncoding()).AddTo(Disposable);
        }

        /// <summary>
        /// Forwards to the model without catching exceptions.
        /// </summary>
        private void OpenExternalFileFolder()
        {
            this.Model.OpenExternalFileFolder();
        }

        /// <summary>
        /// Shows a file dialog opening in the user's Personal (Documents) folder. FilterIndex is
        /// 1-based, so 2 preselects the CSV filter. ShowDialog returns a nullable bool, so the !=
        /// true check treats both cancel and null as no choice; ExternalFilePath is overwritten
        /// only when a file is confirmed.
        /// </summary>
        private void SelectExternalFilePath()
        {
            try
            {
                var ofd = new Microsoft.Win32.OpenFileDialog
                {
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                    Filter = "すべてのファイル|*.*|CSV ファイル|*.csv",
                    FilterIndex = 2
                };
                if (ofd.ShowDialog() != true)
                {
                    return;
                }
                this.ExternalFilePath.Value = ofd.FileName;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"ファイル選択でエラーが発生しました。\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Compares ExternalFilePreset exactly against six names; any other value, including null,
        /// changes nothing. Each branch turns the external file and its header on, sets the
        /// encoding, and writes every column field, using empty strings to clear unused ones. A
        /// column field can list several header names separated by commas. In the last three
        /// branches ExternalFileTypeValue is written twice, and the second value is the one that
        /// remains.
        /// </summary>
        private void SetExternalFilePreset()
        {
            if (this.ExternalFilePreset.Value == "筆まめ CSV")
            {
                this.IsAvailableExternalFile.Value = true;
                this.ExternalFileEncoding.Value = "shift_jis";
                this.IsAvailableExternalFileHeader.Value = true;
                this.IsSpecifyWithExternalFileHeader.Value = true;
                this.ExternalFileNoColumn.Value = "";
                this.ExternalFileTel1Column.Value = "TEL.";
                this.ExternalFileTel2Column.Value = "携帯";
                this.ExternalFileTel3Column.Value = "TEL.(会社)";
                this.ExternalFileTel4Column.Value = "携帯(会社)";
                this.ExternalFileTel5Column.Value = "";
                this.ExternalFileCategoryColumn.Value = "分類";
                this.ExternalFileGroupColumn.Value = "会社名";
                // Two header names joined by a comma map both the name column and its reading
                // column into the name field.
                this.ExternalFileNameColumn.Value = "氏名,ﾌﾘｶﾞﾅ";
                this.ExternalFileAddressColumn.Value = "住所１(印刷),住所２(印刷)";
                this.ExternalFileTypeColumn.Value = "";
                this.ExternalFileEx1Column.Value = "";
                this.ExternalFileTypeValue.Value = "2";
            }
            else if (this.ExternalFilePreset.Value == "筆ぐるめ CSV")
            {
                this.IsAvailableExternalFile.Value = true;
                this.ExternalFileEncoding.Value = "shift_jis";
                this.IsAvailableExternalFileHeader.Value = true;
                this.IsSpecifyWithExternalFileHeader.Value = true;
                this.ExternalFileNoColumn.Value = "";
                this.ExternalFileTel1Column.Value = "自宅電話番号";
                this.ExternalFileTel2Column.Value = "自宅携帯番号";
                this.ExternalFileTel3Column.Value = "会社電話番号";
                this.ExternalFileTel4Column.Value = "会社携帯電話番号";
                this.ExternalFileTel5Column.Value = "";
                this.ExternalFileCategoryColumn.Value = "";
                this.ExternalFileGroupColumn.Value = "会社名";
                this.ExternalFileNameColumn.Value = "名前,氏名読み";
                this.ExternalFileAddressColumn.Value = "自宅住所,会社住所";
                this.ExternalFileTypeColumn.Value = "";
                this.ExternalFileEx1Column.Value = "";
                this.ExternalFileTypeValue.Value = "2";
            }
            else if (this.ExternalFilePreset.Value == "ご縁帳 CSV")
            {
                this.IsAvailableExternalFile.Value = true;
                this.ExternalFileEncoding.Value = "utf-8";
                this.IsAvailableExternalFileHeader.Value = true;
                this.IsSpecifyWithExternalFileHeader.Value = true;
                this.ExternalFileNoColumn.Value = "No";
                this.ExternalFileTel1Column.Value = "Tel1";
                this.ExternalFileTel2Column.Value = "Tel2";
                this.ExternalFileTel3Column.Value = "Tel3";
                this.ExternalFileTel4Column.Value = "Tel4";
                this.ExternalFileTel5Column.Value = "Tel5";
                this.ExternalFileCategoryColumn.Value = "Category";
                this.ExternalFileGroupColumn.Value = "Group";
                this.ExternalFileNameColumn.Value = "Name,Furigana";
                this.ExternalFileAddressColumn.Value = "Address";
                this.ExternalFileTypeColumn.Value = "";
                this.ExternalFileEx1Column.Value = "Ex1";
                this.ExternalFileTypeValue.Value = "100";
            }
            else if (this.ExternalFilePreset.Value == "Outlook CSV")
            {
                this.IsAvailableExternalFile.Value = true;
                this.ExternalFileEncoding.Value = "shift_jis";
                this.IsAvailableExternalFileHeader.Value = true;
                this.IsSpecifyWithExternalFileHeader.Value = true;
                this.ExternalFileNoColumn.Value = "";
                this.ExternalFileTel1Column.Value = "自宅電話";
                this.ExternalFileTel2Column.Value = "携帯電話";
                this.ExternalFileTel3Column.Value = "会社電話";
                this.ExternalFileTel4Column.Value = "";
                this.ExternalFileTel5Column.Value = "";
                this.ExternalFileCategoryColumn.Value = "分類";
                this.ExternalFileGroupColumn.Value = "会社名";
                // Four header names are combined into the name field, and the address field below
                // lists six home and company parts.
                this.ExternalFileNameColumn.Value = "姓,名,姓フリガナ,名前フリガナ";
                this.ExternalFileAddressColumn.Value = "都道府県 (自宅),市町村 (自宅),番地 (自宅),都道府県 (会社),市町村 (会社),番地 (会社)";
                this.ExternalFileTypeColumn.Value = "";
                this.ExternalFileTypeValue.Value = "";
                this.ExternalFileEx1Column.Value = "";
                this.ExternalFileTypeValue.Value = "2";
            }
            else if (this.ExternalFilePreset.Value == "kintone CSV")
            {
                this.IsAvailableExternalFile.Value = true;
                this.ExternalFileEncoding.Value = "shift_jis";
                this.IsAvailableExternalFileHeader.Value = true;
                this.IsSpecifyWithExternalFileHeader.Value = true;
                this.ExternalFileNoColumn.Value = "";
                this.ExternalFileTel1Column.Value = "TEL(数字のみ)";
                this.ExternalFileTel2Column.Value = "";
                this.ExternalFileTel3Column.Value = "";
                this.ExternalFileTel4Column.Value = "";
                this.ExternalFileTel5Column.Value = "";
                this.ExternalFileCategoryColumn.Value = "";
                this.ExternalFileGroupColumn.Value = "会社名,部署名";
                this.ExternalFileNameColumn.Value = "担当者名";
                this.ExternalFileAddressColumn.Value = "住所";
                this.ExternalFileTypeColumn.Value = "";
                this.ExternalFileTypeValue.Value = "";
                this.ExternalFileEx1Column.Value = "レコード番号";
                this.ExternalFileTypeValue.Value = "3";
            }
            else if (this.ExternalFilePreset.Value == "Google連絡先 CSV")
            {
                this.IsAvailableExternalFile.Value = true;
                this.ExternalFileEncoding.Value = "utf-8";
                this.IsAvailableExternalFileHeader.Value = true;
                this.IsSpecifyWithExternalFileHeader.Value = true;
                this.ExternalFileNoColumn.Value = "";
                this.ExternalFileTel1Column.Value = "Phone 1 - Value";
                this.ExternalFileTel2Column.Value = "";
                this.ExternalFileTel3Column.Value = "";
                this.ExternalFileTel4Column.Value = "";
                this.ExternalFileTel5Column.Value = "";
                this.ExternalFileCategoryColumn.Value = "";
                this.ExternalFileGroupColumn.Value = "Organization 1 - Name";
                this.ExternalFileNameColumn.Value = "Name";
                this.ExternalFileAddressColumn.Value = "Address 1 - Formatted";
                this.ExternalFileTypeColumn.Value = "";
                this.ExternalFileTypeValue.Value = "";
                this.ExternalFileEx1Column.Value = "";
                this.ExternalFileTypeValue.Value = "3";
            }
        }

        /// <summary>
        /// Detects the encoding of the file at ExternalFilePath and stores its WebName, for example
        /// "shift_jis" or "utf-8", which are the same strings the presets use. A missing or null
        /// path returns without change, because File.Exists is false for both.
        /// </summary>
        private void CheckExternalFileEncoding()
        {
            if (!System.IO.File.Exists(this.ExternalFilePath.Value))
            {
                return;
            }

            Encoding encoding = GetEncoding(new FileInfo(this.ExternalFilePath.Value));

            // When no encoding is detected, GetEncoding yields null and the field is set to an
            // empty string.
            this.ExternalFileEncoding.Value = encoding?.WebName ?? "";
        }

        /// <summary>
        /// ファイルのの文字コードを判別する
        /// </summary>
        /// <returns>文字コード名</returns>
        public static string CodeCheck(string fileName)
        {
            string result = null;
            // The whole file is read into one array sized from its length, so memory use grows
            // with the file. FileMode.Open throws if the file is absent, and nothing in this
            // method catches that.
            System.IO.FileStream SourceFile = new System.IO.FileStream(fileName, System.IO.FileMode.Open);
            byte[] ByteArray = new byte[SourceFile.Length];
            SourceFile.Read(ByteArray, 0, ByteArray.Length);
            SourceFile.Close();

            // バイト配列から文字コードを取得
            Encoding encode = Hnx8.ReadJEnc.ReadJEnc.JP.GetEncoding(ByteArray, ByteArray.Length, out result);

            // A null encoding from the detector becomes an empty string. Otherwise the Encoding's
            // ToString text is returned.
            return (encode == null ? "" : encode.ToString()).ToString();
        }

        /// <summary>
        /// ファイルの文字コードを取得
        /// </summary>
        /// <param name="file">file情報</param>
        /// <returns>文字コード</returns>
        private static Encoding GetEncoding(FileInfo file)
        {
            // Detects the encoding with ReadJEnc's FileReader, which the using block disposes.
            // Read returns the detected character code, and GetEncoding converts it to a .NET
            // Encoding. The caller handles a null result with the ?. operator.
            using (var fileReader = new Hnx8.ReadJEnc.FileReader(file))
            {
                var result = fileReader.Read(file);
                return result.GetEncoding();
            }
        }
        #endregion


        #region Popup

        /// <summary>
        /// Binds the two popup test buttons, then replaces the popup size properties with slim
        /// properties that are two-way synchronized with Model.Setting.
        /// </summary>
        private void InitilizePopup()
        {
            ButtonTryShowPopup.Subscribe(_ => TryShowPopup()).AddTo(Disposable);
            ButtonTryShowPopupLong.Subscribe(_ => TryShowPopupLong()).AddTo(Disposable);

            PopupWidth = Model.Setting.ToReactivePropertySlimAsSynchronized(x => x.PopupWidth).AddTo(Disposable);
            PopupFontSize = Model.Setting.ToReactivePropertySlimAsSynchronized(x => x.PopupFontSize).AddTo(Disposable);
            PopupTitleFontSize = Model.Setting.ToReactivePropertySlimAsSynchronized(x => x.PopupTitleFontSize).AddTo(Disposable);
            PopupLabelFontSize = Model.Setting.ToReactivePropertySlimAsSynchronized(x => x.PopupLabelFontSize).AddTo(Disposable);
            PopupLabelWidth = Model.Setting.ToReactivePropertySlimAsSynchronized(x => x.PopupLabelWidth).AddTo(Disposable);
        }

        /// <summary>
        /// Shows a test popup with the typed numbers. Null or empty numbers become "", so the model
        /// never receives null. Errors are shown as a message.
        /// </summary>
        private void TryShowPopup()
        {
            try
            {
                Console.Write("ShowTestPopup\r\n");
                string caller = string.IsNullOrEmpty(this.CallerNumber.Value) ? "" : this.CallerNumber.Value;
                string receiver = string.IsNullOrEmpty(this.ReceiverNumber.Value) ? "" : this.ReceiverNumber.Value;
                this.Model.TryShowPopup(caller, receiver);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"ポップアップ表示テストをしようとしましたが、エラーが発生しました。\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Same as TryShowPopup but calls the model's long-content test. It has its own error
        /// message.
        /// </summary>
        private void TryShowPopupLong()
        {
            try
            {
                Console.Write("ShowTestPopupLong\r\n");
                string caller = string.IsNullOrEmpty(this.CallerNumber.Value) ? "" : this.CallerNumber.Value;
                string receiver = string.IsNullOrEmpty(this.ReceiverNumber.Value) ? "" : this.ReceiverNumber.Value;
                this.Model.TryShowPopupLong(caller, receiver);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"長い項目内容の表示テストをしようとしましたが、エラーが発生しました。\r\n{ex.Message}");
            }
        }
        #endregion

        #region OpenURL

        /// <summary>
        /// Binds the URL and its push timing to Model.Setting and connects the test button.
        /// </summary>
        private void InitilizeOpenURL()
        {
            OpenURL = Model.Setting.ToReactivePropertyAsSynchronized(x => x.OpenURL).AddTo(Disposable);
            OpenURLPushTiming = Model.Setting.ToReactivePropertyAsSynchronized(x => x.OpenURLPushTiming).AddTo(Disposable);

            ButtonTryOpenURL.Subscribe(_ => TryOpenURL()).AddTo(Disposable);
        }

        /// <summary>
        /// Saves first so the model's URL test reads the values currently on screen. No exception
        /// is caught.
        /// </summary>
        private void TryOpenURL()
        {
            this.Model.SaveSetting();
            this.Model.TryOpenURL();
        }


        #endregion

        #region OpenProcess

        /// <summary>
        /// Binds the process path, its arguments and its push timing to Model.Setting, then
        /// connects the test button.
        /// </summary>
        private void InitilizeOpenProcess()
        {
            OpenProcessPath = Model.Setting.ToReactivePropertyAsSynchronized(x => x.OpenProcessPath).AddTo(Disposable);
            OpenProcessArgs = Model.Setting.ToReactivePropertyAsSynchronized(x => x.OpenProcessArgs).AddTo(Disposable);
            OpenProcessPushTiming = Model.Setting.ToReactivePropertyAsSynchronized(x => x.OpenProcessPushTiming).AddTo(Disposable);

            ButtonTryOpenProcess.Subscribe(_ => TryOpenProcess()).AddTo(Disposable);
        }

        /// <summary>
        /// Saves the settings, then runs the model's process-launch test.
        /// </summary>
        private void TryOpenProcess()
        {
            this.Model.SaveSetting();
            this.Model.TryOpenProcess();
        }

        #endregion

        #region Email

        /// <summary>
        /// Binds the mail account and message fields to MailSettingClass and the push timing to
        /// Model.Setting, then connects the send-test button.
        /// </summary>
        private void InitilizeEmail()
        {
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
            MailPushTiming = Model.Setting.ToReactivePropertyAsSynchronized(x => x.MailPushTiming).AddTo(Disposable);

            MailSecureSocket = Model.Setting.MailSettingClass.ToReactivePropertyAsSynchronized(x => x.SecureSocket).AddTo(Disposable);

            ButtonTrySendEmail.Subscribe(_ => TrySendEmail()).AddTo(Disposable);
        }

        /// <summary>
        /// Saves the settings, writes a trace line to the console, then asks the model to send a
        /// test mail. No exception is caught.
        /// </summary>
        private void TrySendEmail()
        {
            this.Model.SaveSetting();
            Console.Write("ShowTestPopup\r\n");
            this.Model.TrySendEmail();
        }
        #endregion

        #region LINE

        /// <summary>
        /// Binds the three LINE credential sets, the message body and the push timing to
        /// Model.Setting, then connects the test button.
        /// </summary>
        private void InitilizeLINE()
        {
            LINEChannelAccessToken1 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEChannelAccessToken1).AddTo(Disposable);
            LINEChannelAccessToken2 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEChannelAccessToken2).AddTo(Disposable);
            LINEChannelAccessToken3 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEChannelAccessToken3).AddTo(Disposable);
            LINEUserId1 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEUserId1).AddTo(Disposable);
            LINEUserId2 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEUserId2).AddTo(Disposable);
            LINEUserId3 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEUserId3).AddTo(Disposable);
            LINEToken1 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEToken1).AddTo(Disposable);
            LINEToken2 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEToken2).AddTo(Disposable);
            LINEToken3 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEToken3).AddTo(Disposable);
            LINEBody = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEBody).AddTo(Disposable);
            LINEPushTiming = Model.Setting.ToReactivePropertyAsSynchronized(x => x.LINEPushTiming).AddTo(Disposable);

            ButtonTrySendLINE.Subscribe(_ => TrySendLINE()).AddTo(Disposable);
        }

        /// <summary>
        /// Saves the settings, then runs the model's LINE send test without catching exceptions.
        /// </summary>
        private void TrySendLINE()
        {
            this.Model.SaveSetting();
            Console.Write("ShowTestPopup\r\n");
            this.Model.TrySendLINE();
        }

        #endregion LINE

        #region Chatwork

        /// <summary>
        /// Binds the Chatwork token, room, body and push timing to Model.Setting, then connects the
        /// test button.
        /// </summary>
        private void InitilizeChatwork()
        {
            ChatworkToken1 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ChatworkToken1).AddTo(Disposable);
            ChatworkRoomID1 = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ChatworkRoomID1).AddTo(Disposable);
            ChatworkBody = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ChatworkBody).AddTo(Disposable);
            ChatworkPushTiming = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ChatworkPushTiming).AddTo(Disposable);

            ButtonTrySendChatwork.Subscribe(_ => TrySendChatwork()).AddTo(Disposable);
        }

        /// <summary>
        /// Saves the settings, writes a trace line, then runs the model's Chatwork send test.
        /// </summary>
        private void TrySendChatwork()
        {
            this.Model.SaveSetting();
            Console.Write("SendTestChatwork\r\n");
            this.Model.TrySendChatwork();
        }

        #endregion

        #region OtherApp

        /// <summary>
        /// Only the push timing is synchronized with Model.Setting here.
        /// </summary>
        private void InitilizeOtherApp()
        {
            this.EvmetoPushTiming = Model.Setting.ToReactivePropertyAsSynchronized(x => x.EvmetoPushTiming).AddTo(Disposable);

            ButtonTrySendEvmeto.Subscribe(_ => TrySendEvmeto()).AddTo(Disposable);
        }

        /// <summary>
        /// Saves the synchronized settings, then sends the test using the ID currently on screen.
        /// </summary>
        private void TrySendEvmeto()
        {
            this.Model.SaveSetting();
            Console.Write("SendTestEvmeto\r\n");
            // EvmetoID is not linked to Model.Setting, so it is never saved. Its value stays null
            // until the view sets it, and it is passed through as is.
            this.Model.TrySendEvmeto(EvmetoID.Value);
        }

        #endregion


        #region ExportFile

        /// <summary>
        /// Binds the export path, body and push timing to Model.Setting, then connects the test
        /// button.
        /// </summary>
        private void InitilizeExportFile()
        {
            ExportFilePath = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExportFilePath).AddTo(Disposable);
            ExportFileBody = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExportFileBody).AddTo(Disposable);
            ExportFilePushTiming = Model.Setting.ToReactivePropertyAsSynchronized(x => x.ExportFilePushTiming).AddTo(Disposable);

            ButtonTryExportFile.Subscribe(_ => TryExportFile()).AddTo(Disposable);
        }

        /// <summary>
        /// Unlike the other test handlers that save first, both the save and the export test run
        /// inside try. A failure in either one is shown as a message.
        /// </summary>
        private void TryExportFile()
        {
            try
            {
                this.Model.SaveSetting();
                this.Model.TryExportFile();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"ファイル出力テストをしようとしましたが、エラーが発生しました。\r\n{ex.Message}");
            }
        }
        #endregion
        #endregion

        #region License

        /// <summary>
        /// Connects the license registration button.
        /// </summary>
        private void InitilizeLicense()
        {
            ButtonRegisterLicenseKey.Subscribe(_ => RegisterLicenseKey()).AddTo(Disposable);
        }

        /// <summary>
        /// Registers the typed key through the model. Errors are shown as a message, and
        /// RegisterLicenseKeyText is left unchanged.
        /// </summary>
        private void RegisterLicenseKey()
        {
            try
            {
                this.Model.RegisterLicenseKey(this.RegisterLicenseKeyText.Value);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"ライセンスキーを登録しようとしましたが、エラーが発生しました。\r\n{ex.Message}");
            }
        }

        #endregion

        #region 開発

        /// <summary>
        /// Binds the development and error-handling settings to Model.Setting and connects the WCF
        /// test buttons.
        /// </summary>
        private void InitilizeDevelop()
        {
            IsWCFStartup = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsWCFStartup).AddTo(Disposable);
            ButtonOpenWCF.Subscribe(_ => OpenWCF()).AddTo(Disposable);
            ButtonCloseWCF.Subscribe(_ => CloseWCF()).AddTo(Disposable);
            ButtonTrySendLibrary.Subscribe(_ => TrySendLibrary()).AddTo(Disposable);

            IsAvailableAutoConnectOnError = Model.Setting.ToReactivePropertyAsSynchronized(x => x.IsAvailableAutoConnectOnError).AddTo(Disposable);
            SIPExpiry = Model.Setting.ToReactivePropertyAsSynchronized(x => x.SIPExpiry).AddTo(Disposable);
            AllowableErrorCount = Model.Setting.ToReactivePropertyAsSynchronized(x => x.AllowableErrorCount).AddTo(Disposable);
        }

        /// <summary>
        /// Starts WcfOnCTI's service host B first, then the client on the host, in that order. No
        /// exception is caught.
        /// </summary>
        private void OpenWCF()
        {
            WcfOnCTI.StartWCPServiceHostB();
            WcfOnCTI.StartWCFAsClientOnHost();
        }

        /// <summary>
        /// Closes service host B through WcfOnCTI.
        /// </summary>
        private void CloseWCF()
        {
            WcfOnCTI.CloseServiceHostB();
        }

        /// <summary>
        /// Runs the model's library send test without saving first.
        /// </summary>
        private void TrySendLibrary()
        {
            this.Model.TrySendLibrary();
        }

        #endregion

        /// <summary>
        /// Binds the handling for unregistered numbers and the two related values to Model.Setting.
        /// </summary>
        private void InitilizeOther()
        {
            UnRegisteredTel = Model.Setting.ToReactivePropertyAsSynchronized(x => x.UnRegisteredTel).AddTo(Disposable);
            OpenAddress = Model.Setting.ToReactivePropertyAsSynchronized(x => x.OpenAddress).AddTo(Disposable);
            OpenTelNumber = Model.Setting.ToReactivePropertyAsSynchronized(x => x.OpenTelNumber).AddTo(Disposable);
        }


        #region "IDisposable Support"
        /// <summary>
        /// Guards Dispose(bool), so later calls return without disposing anything a second time.
        /// </summary>
        private bool disposedValue = false;


        /// <summary>
        /// When disposing, each child view model is disposed and its property set to null, which
        /// notifies bound views through PropertyChanged. Disposable is disposed last, cutting every
        /// subscription and two-way link with Model.Setting. disposedValue is set whether or not
        /// disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    this.CTIItemEditViewModel.Dispose();
                    this.CTIItemEditViewModel = null;

                    this.IncomingViewModel.Dispose();
                    this.IncomingViewModel = null;

                    this.ReceiverEditViewModel.Dispose();
                    this.ReceiverEditViewModel = null;

                    this.NuisanceViewModel.Dispose();
                    this.NuisanceViewModel = null;

                    Disposable.Dispose();
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// Public entry point used by Closing. It always disposes managed members by passing true.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion


        /// <summary>
        /// Raised by the child view model setters. The ReactiveProperty members notify through
        /// their own Value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the caller's name. For example, a call from the
        /// IncomingViewModel setter raises PropertyChanged for "IncomingViewModel".
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName]string propertyname = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
    }
}
