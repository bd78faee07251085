/*
 * Settings and status window for the local database server. Because it is its own DataContext, its
 * XAML binds to DatabaseStatus, PSHost, PSPort, PSFolderPath and IsOnStartup and learns of changes
 * through SetField. Loaded fills the fields from the user settings, and ContentRendered checks the
 * server through PsgsHelper, so PsgsHelper must be assigned before the window is shown. Saving
 * first stops the server, then writes the settings and passes the new folder to the helper.
 * Starting, stopping and showing the log also go through the helper.
 */
using System;
using System.Windows;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.CompilerServices; // CallerMemberName
using System.Collections.Generic;

using Prisarix.Portal.Properties;

namespace Prisarix.Portal
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        public PostgresHelper PsgsHelper { get; set; }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscribers this does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Equal values return false and raise nothing; for example, setting PSPort to 54321 twice
        /// raises PropertyChanged once. CallerMemberName supplies the calling property's name.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) { return false; }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion

        public MainWindow()
        {
            InitializeComponent();

            // Binding to itself lets the XAML bindings resolve directly to this window's
            // properties.
            this.DataContext = this;
            PortalManager mgr = new PortalManager();

            // This call passes false, while the startup button passes true. Either way, the
            // returned bool becomes IsOnStartup.
            IsOnStartup = mgr.CheckOrRegistStartup(false);

            // This text stays on screen until ContentRendered replaces it with the result of
            // CheckServerConnected.
            DatabaseStatus = "データベースサーバーの起動を確認しています・・・";
        }

        /// <summary>
        /// 表示内容
        /// </summary>
        private string _databaseStatus;
        public string DatabaseStatus 
        { 
            get => _databaseStatus;
            set => SetField(ref _databaseStatus, value); 
        }

        private string _psHost;
        public string PSHost
        {
            get => _psHost;
            set => SetField(ref _psHost, value);
        }

        private int _psPort;
        public int PSPort 
        { 
            get => _psPort;
            // A value outside 0 to 65535, such as 70000, throws before SetField runs, so the field
            // keeps its old value. Window_Loaded assigns the stored port through this setter, so
            // an out-of-range stored port throws there.
            set
            {
                //0～65535
                if (value < 0 || 65535 < value)
                {
                    throw new Exception("0以上です。");
                }

                SetField(ref _psPort, value);
            }
        }
        
        private string _psFolderPath;
        public string PSFolderPath
        {
            get => _psFolderPath; 
            set => SetField(ref _psFolderPath, value);
        }

        private bool _isOnStartup;
        public bool IsOnStartup
        {
            get => _isOnStartup;
            set => SetField(ref _isOnStartup, value);
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.PSHost = Settings.Default.PSHost;
            this.PSPort = Settings.Default.PSPort;
            this.PSFolderPath = Settings.Default.PSFolderPath;

        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // ContentRendered fires after the first render, so the check runs once the window is
            // already visible.
            CheckServerConnected();

        }

        void CheckServerConnected()
        {
            // The status text is whatever string IsConnectedPostgres returns.
            this.DatabaseStatus = PsgsHelper.IsConnectedPostgres();

        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            this.DatabaseStatus = "停止して保存しました。確認ボタンを押して表示を更新して下さい。";

            // CheckServerConnected then replaces the message set above with the helper's result.
            SaveSetting();

            CheckServerConnected();
        }

        private void SaveSetting()
        {
            try
            {
                // The server is stopped before the new settings are written. If any step throws,
                // the later steps are skipped; for example, a failure in ClosePostgres means
                // nothing is saved.
                PsgsHelper.ClosePostgres(false);

                Settings.Default.PSHost = this.PSHost;
                Settings.Default.PSPort = this.PSPort;
                Settings.Default.PSFolderPath = this.PSFolderPath;

                Settings.Default.Save();

                PsgsHelper.PGFolderPath = Settings.Default.PSFolderPath;
                // The helper receives the new folder only after Save succeeds, and that folder is
                // set before SetArgs is called.
                PsgsHelper.SetArgs();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format("保存できませんでした。\r\n{0}", ex.Message));
            }
        }

        private void ButtonStartClick(object sender, RoutedEventArgs e)
        {
            // SaveSetting catches its own errors, so StartPostgres runs even when saving failed.
            SaveSetting();

            PsgsHelper.StartPostgres();

            this.DatabaseStatus = "起動中・・・。確認ボタンを押して表示を更新して下さい。";
        }

        private void ButtonStopClick(object sender, RoutedEventArgs e)
        {
            //停止
            PsgsHelper.ClosePostgres(false);

            this.DatabaseStatus = "停止中・・・。確認ボタンを押して表示を更新して下さい。";
        }

        private void ButtonCheckStatus(object sender, RoutedEventArgs e)
        {
            CheckServerConnected();
        }

        private void ButtonShowLog(object sender, RoutedEventArgs e)
        {
            PsgsHelper.ShowLog();
        }

        private void ButtonRegistStartup(object sender, RoutedEventArgs e)
        {
            try
            {
                PortalManager mgr = new PortalManager();

                IsOnStartup = mgr.CheckOrRegistStartup(true);
            }
            catch (Exception ex)
            {
                // This message shows the whole exception, not only its Message text.
                System.Windows.MessageBox.Show(string.Format("スタートアップの設定・解除でエラーが発生しました。\r\n{0}", ex), "エラー", MessageBoxButton.OK);
            }
        }

        private void ButtonClosePortal_Click(object sender, RoutedEventArgs e)
        {
            PsgsHelper.ClosePostgres(false);
            // Closing the window alone does not end the application; this button ends it
            // explicitly.
            Application.Current.Shutdown();
        }

        private void ButtonHelp(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(new ProcessStartInfo("https://vendor.example/customer/help/portal/") { UseShellExecute = true });
        }
    }
}
