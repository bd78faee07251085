/*
 * About window that binds to itself. When it is built it fills three reactive properties: the
 * executing assembly's version as Major.Minor.Build, whether the process runs as 32-bit or 64-bit,
 * and the first IPv4 address of this host. Any failure while finding the address, including a host
 * with no IPv4 address, is caught and replaced by a fixed message, so the window still opens. Its
 * buttons either close the window or open fixed web pages through CoreUtil.OpenBrowser.
 */
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows;

namespace Prisarix.Config.Others
{
    /// <summary>
    /// AboutView.xaml の相互作用ロジック
    /// </summary>
    public partial class AboutView : Window
    {
        /// <summary>
        /// IPアドレス
        /// </summary>
        public ReactiveProperty<string> IPAddress { get; set; } = new ReactiveProperty<string>();

        /// <summary>
        /// バージョン情報
        /// </summary>
        public ReactiveProperty<string> VersionInfo { get; set; } = new ReactiveProperty<string>();

        /// <summary>
        /// システム情報
        /// </summary>
        public ReactiveProperty<string> SystemInfo { get; set; } = new ReactiveProperty<string>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AboutView()
        {
            InitializeComponent();
            // Setting DataContext to the window itself lets the XAML bind directly to the
            // ReactiveProperty members declared above.
            DataContext = this;
            Title = Globals.ApplicationTitle + "について";

            var asm = Assembly.GetExecutingAssembly();
            Version version = asm.GetName().Version;
            VersionInfo.Value = version.Major + "." + version.Minor + "." + version.Build;
            // This reports the process, not the operating system, so a 32-bit process on 64-bit
            // Windows shows the 32-bit text.
            SystemInfo.Value = Environment.Is64BitProcess ? "64ビットで動作しています。" : "32ビットで動作しています。";
            try
            {
                // This is a blocking DNS lookup made inside the constructor, so a slow resolver
                // delays the window opening.
                IPAddress.Value = GetLocalIPAddress();
            }
            catch (Exception)
            {
                IPAddress.Value = "取得できませんでした。";
            }
        }

        /// <summary>
        /// IPアドレスを取得する
        /// </summary>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static string GetLocalIPAddress()
        {
            // The address list comes from resolving this machine's own host name through DNS, and
            // that lookup can itself throw.
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                // InterNetwork means IPv4. IPv6 entries are skipped, and the first IPv4 entry in
                // the resolver's order is returned.
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            // This exception is reached only when no IPv4 entry exists, and the constructor turns
            // it into the fixed message.
            throw new Exception("No network adapters with an IPv4 address in the system!");
        }

        /// <summary>
        /// キャンセルボタン押下時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// ホームページに移動ボタンが押下された時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowWebSiteButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the vendor's home page in the browser.
            CoreUtil.OpenBrowser("https://www.vendor-site.example/");
        }

        /// <summary>
        /// 使い方ボタンが押下されたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowSupportButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the vendor's usage help page in the browser.
            CoreUtil.OpenBrowser("https://www.vendor-site.example/customer/help2/");
        }

        /// <summary>
        /// 資料請求ボタンが押下されたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RequestButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the vendor's contact page, which is used for requesting materials.
            CoreUtil.OpenBrowser("https://www.vendor-site.example/customer/contact/");
        }
    }
}
