/*
 * Shows an About window that binds to itself as DataContext and fills three ReactiveProperty
 * strings once in the constructor: the assembly version, whether the process runs as 64- or
 * 32-bit, and the local host's first IPv4 address. Button handlers close the window or open web
 * pages through the shell, and the explicit IDisposable implementation disposes the window's
 * CompositeDisposable.
 */
using Prisarix.Utility;
using Prisarix.Utilities;
using Reactive.Bindings;
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;







namespace Prisarix
{
    /// <summary>
    /// AboutWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class AboutWindow : Window, INotifyPropertyChanged, IDisposable
    {
        public ReactiveProperty<string> IPAddress { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> VersionInfo { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> SystemInfo { get; set; } = new ReactiveProperty<string>();

        #region DisposePattern

        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        private CompositeDisposable disposables = new CompositeDisposable();

        void IDisposable.Dispose()
        {
            this.disposables.Dispose();
        }

        #endregion DisposePattern

        public AboutWindow()
        {
            InitializeComponent();
            // Binding to the window itself lets XAML paths reach IPAddress, VersionInfo and
            // SystemInfo directly.
            this.DataContext = this;

            var currentVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            VersionInfo.Value = currentVersion.Left(currentVersion.Length - 2);


            SystemInfo.Value = System.Environment.Is64BitProcess ? "64ビットで動作しています。" : "32ビットで動作しています。";
            // Any failure from the DNS lookup, or the throw when no IPv4 address exists, is
            // replaced by a fixed message so that window construction still completes.
            try
            {
                IPAddress.Value = GetLocalIPAddress();
            }
            catch (Exception)
            {
                IPAddress.Value = "取得できませんでした。";
            }

        }

        //DataContextのPropertyChangedを捕捉してXAMLのバインディングの変更通知を受け取る。
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyname = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ShowWebSiteButton_Click(object sender, RoutedEventArgs e)
        {
            // UseShellExecute = true hands the URL to the shell, which opens it in the default
            // browser; on .NET Core the default is false, and Process.Start then cannot launch a
            // URL.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://www.product.example/") { UseShellExecute = true });
        }

        private void ShowSupportButton_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://www.product.example/customer/help/") { UseShellExecute = true });
        }

        private void RequestButton_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://www.product.example/customer/contact/") { UseShellExecute = true });
        }

        public static string GetLocalIPAddress()
        {
            // Resolves the machine's own host name; the first InterNetwork (IPv4) entry in
            // AddressList order is returned, and IPv6 entries are skipped.
            var host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            // Reached when AddressList is empty or holds only non-IPv4 entries; the constructor
            // catches it.
            throw new Exception("No network adapters with an IPv4 address in the system!");
        }

    }
}
