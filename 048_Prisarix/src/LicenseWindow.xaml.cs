/*
 * Shows how many records of each kind are stored, compares them with the current license limits,
 * and lets the user register a new license key. The window is its own data context, so the XAML
 * binds directly to its reactive properties and commands. The constructor wires each command to a
 * private handler. On load, and again after a key is registered, ShowRecordsCountInfo reads five
 * counts, sums them and colors the limit labels. RegisterLicenseKey decodes the key, applies it to
 * the shared SettingInfo singleton, saves it, refreshes the labels and then switches the account
 * mode depending on whether the data lies outside the license.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Reactive.Bindings;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Media;
using Prisarix.Validation;

namespace Prisarix
{
    public partial class LicenseWindow : Window, INotifyPropertyChanged
    {
        //グループ件数
        public ReactiveProperty<int> GroupCount { get; set; } = new ReactiveProperty<int>();

        //グループメモ件数
        public ReactiveProperty<int> GroupMemoCount { get; set; } = new ReactiveProperty<int>();

        //会員件数
        public ReactiveProperty<int> PersonCount { get; set; } = new ReactiveProperty<int>();

        //InfoA件数
        public ReactiveProperty<int> InfoACount { get; set; } = new ReactiveProperty<int>();
        //InfoB件数
        public ReactiveProperty<int> InfoBCount { get; set; } = new ReactiveProperty<int>();

        //合計件数
        public ReactiveProperty<int> RecordsSumCount { get; set; } = new ReactiveProperty<int>();
        /// <summary>
        /// The context is only live inside the using block of ShowRecordsCountInfo and is disposed
        /// after each count pass.
        /// </summary>
        private PrisarixEntities context;

        /// <summary>
        /// The initial "" keeps Value non-null until the user types a key.
        /// </summary>
        public ReactiveProperty<string> LicenseKey { get; set; } = new ReactiveProperty<string>("");
        public ReactiveCommand ButtonRegisterLicenseKey { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonBuyLicense { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonUserRegistration { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonClose { get; } = new ReactiveCommand();


        public LicenseWindow()
        {
            this.InitializeComponent();

            // Pointing DataContext at the window itself lets the XAML bindings reach the
            // properties and commands declared here.
            this.DataContext = this;

            //ボタンクリック
            ButtonClose.Subscribe(_ => WindowClose());
            ButtonRegisterLicenseKey.Subscribe(_ => RegisterLicenseKey());
            ButtonBuyLicense.Subscribe(_ => BuyLicense());
            ButtonUserRegistration.Subscribe(_ => UserRegistration());
        }

        /// <summary>
        /// Counting runs on Loaded rather than in the constructor, so the named labels exist before
        /// their colors are set.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LoadCounts();
        }

        private void WindowClose()
        {
            this.Close();
        }

        private void LoadCounts()
        {
            ShowRecordsCountInfo();
        }

        /// <summary>
        /// 会員件数とInfoA、InfoBの件数を表示する
        /// </summary>
        private void ShowRecordsCountInfo()
        {
            using (context = PrisarixEntities.Create())
            {
                // sum starts at 0 and stays 0 if any count throws, so after a failed query the
                // records label falls through to black.
                int sum = 0;
                try
                {
                    int グループ件数 = context.Grps.Count();
                    int グループメモ件数 = context.GroupMemoes.Count();
                    int 会員件数 = context.People.Count();
                    int infoA件数 = context.InfoAs.Count();
                    int infoB件数 = context.InfoBs.Count();

                    GroupCount.Value = グループ件数;
                    GroupMemoCount.Value = グループメモ件数;
                    PersonCount.Value = 会員件数;
                    InfoACount.Value = infoA件数;
                    InfoBCount.Value = infoB件数;
                    // The total of all five sets, e.g. 10 + 5 + 200 + 30 + 40 = 285, is what gets
                    // compared with LicenseMaxRecords.
                    sum = グループ件数 + グループメモ件数 + 会員件数 + infoA件数 + infoB件数;
                    RecordsSumCount.Value = sum;
                }
                catch (Exception ex)
                {
                    MessageEx.ShowDialog("エラーが発生しました。サーバーに接続されていない可能性があります。", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                }

                // The test is strictly greater: with a limit of 300, a total of 300 stays black
                // and 301 turns red.
                if (sum > SettingInfo.GetInstance.LicenseMaxRecords)
                {
                    LicenseMaxRecordsLabel.Foreground = new SolidColorBrush(Colors.Red);
                }
                else
                {
                    LicenseMaxRecordsLabel.Foreground = new SolidColorBrush(Colors.Black);
                }
            }

            // Only calendar days are compared, so the license shows black through its whole last
            // day and red from the following day.
            if (DateTime.Now.Date > SettingInfo.GetInstance.LicenseMaxDate.Date)
            {
                LicenseMaxDateLabel.Foreground = new SolidColorBrush(Colors.Red);
            }
            else
            {
                LicenseMaxDateLabel.Foreground = new SolidColorBrush(Colors.Black);
            }
        }

        private void RegisterLicenseKey()
        {
            string licenseKey = LicenseKey.Value.Trim() ?? "";
            // Line breaks are removed so a key pasted across several lines becomes one string; a
            // key that is empty after this is ignored without a message.
            licenseKey = licenseKey.Replace("\r", "").Replace("\n", "");

            if (licenseKey == "")
            {
                return;
            }

            //入力されたライセンスキー文字列をライセンス用クラスに変換
            LicenseConfirm confirm = new LicenseConfirm();
            // LicenseDecrypt signals an undecodable key by returning null, which is handled before
            // anything is stored.
            LicenseInfo info = confirm.LicenseDecrypt(licenseKey);

            if (info == null)
            {
                MessageEx.ShowDialog("ライセンスキーが、変換できませんでした。", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Settings are applied before the labels refresh, because the bindings read their
            // content from the updated settings; the raw key is then saved.
            LicenseHelper.SetSettingProperty(info);
            confirm.SaveLicense(licenseKey);

            //ライセンスユーザ名、有効期限、有効会員件数HPを再表示
            this.LicenseUserNameLabel.GetBindingExpression(ContentControl.ContentProperty).UpdateTarget();
            this.LicenseMaxDateLabel.GetBindingExpression(ContentControl.ContentProperty).UpdateTarget();
            this.LicenseMaxRecordsLabel.GetBindingExpression(ContentControl.ContentProperty).UpdateTarget();
            this.License利用可能数Label.GetBindingExpression(ContentControl.ContentProperty).UpdateTarget();

            //ライセンスの件数などはサーバーのデータを参照するので、件数表示も行う。
            ShowRecordsCountInfo();

            //ライセンスに沿ってボタン使用の制限を掛ける。
            LicenseHelper licenseHelper = new LicenseHelper();
            // An empty string means the license passed; any other text is shown as a warning
            // centered on this window's owner.
            string message = licenseHelper.LicenseValidator();

            if (message != "")
            {
                MessageBoxEx mb = new MessageBoxEx();
                mb.Message = message;
                mb.Image = MessageBoxImage.Warning;
                mb.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                mb.ShowDialog();

            }
            AccountUtils au = new AccountUtils();
            // Isライセンス範囲外 is checked after the recount. When it is true, ChangeTo閲覧 is used.
            // Otherwise the login user becomes a 管理者 named "ユーザー" and controls are enabled by
            // account type.
            if (SettingInfo.GetInstance.Isライセンス範囲外)
            {
                au.ChangeTo閲覧();
            }
            else
            {
                LoginUser.Name = "ユーザー";
                LoginUser.Type = AccountType.管理者;
                au.ChangeEnableアカウントタイプ別();
            }

            MessageEx.ShowDialog("ライセンス登録処理を行いました。", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void BuyLicense()
        {
            string url = "https://vendor.example/customer/subscription/";
            // With UseShellExecute set to true, the address is opened by the system's default
            // handler. Without it, Process.Start cannot open a URL on .NET Core and later.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
        }

        private void UserRegistration()
        {
            string url = "https://vendor.example/customer/register/";
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Assigns the value and raises PropertyChanged only when it differs by the default
        /// equality comparer, returning whether it changed. CallerMemberName supplies the calling
        /// property's name.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName]string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
