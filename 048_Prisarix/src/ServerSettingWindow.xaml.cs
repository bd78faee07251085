/*
 * Lets the user find, test and save a SQL Server connection, then restarts the application.
 * Discovery reads the InstalledInstances registry value from both the 64-bit and the 32-bit
 * registry views, fills 接続リスト with machine\instance entries, and probes each one with Windows
 * authentication through 接続確認. That method opens a connection, parses the server's major version
 * and maps it to a product name. 自動設定 picks the highest entry at version 11 or above and fills the
 * form, and saving writes the form to Properties.Settings, updates the connection string through
 * ChangeAppConfig and relaunches the executable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;

namespace Prisarix
{
    /// <summary>
    /// ServerSettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ServerSettingWindow : Window
    {
        /// <summary>
        /// Shared result of サーバ探索, cleared and refilled on each search; 自動設定 reads it, so it only
        /// chooses among entries from the latest search.
        /// </summary>
        public List<サーバー状態> 接続リスト { get; set; } = new List<サーバー状態>();

        public ServerSettingWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Restores the authentication choice from the saved SQL認証 setting; when that setting is
        /// false, Windows authentication is selected.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (Properties.Settings.Default.SQL認証)
            {
                rbSQL.IsChecked = true;
                return;
            }
            rbWindows.IsChecked = true;
        }

        /// <summary>
        /// Merges the instance names from both registry views; Union drops duplicates, so an
        /// instance listed in both views appears once. An empty result is what サーバ探索 treats as
        /// having no SQL Server installed.
        /// </summary>
        public static IList<string> GetLocalSqlServerInstanceNames()
        {
            RegistryValueDataReader reader = new RegistryValueDataReader();
            string[] instances64 = reader.ReadRegistryValueData(RegistryHive.Wow64, Registry.LocalMachine, @"SOFTWARE\Microsoft\Microsoft SQL Server", "InstalledInstances");
            string[] instances32 = reader.ReadRegistryValueData(RegistryHive.Wow6432, Registry.LocalMachine, @"SOFTWARE\Microsoft\Microsoft SQL Server", "InstalledInstances");
            return new List<string>(instances64).Union(instances32).ToList();
        }

        public void getServers()
        {
            DisplayData(SqlDataSourceEnumerator.Instance.GetDataSources());
        }

        private static void DisplayData(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                foreach (DataColumn col in table.Columns)
                {
                }
            }
        }

        private void 自動設定Btn_Click(object sender, RoutedEventArgs e)
        {
            // The search must run before 自動設定, because 自動設定 chooses only from the entries that
            // サーバ探索 puts in 接続リスト.
            Mouse.OverrideCursor = Cursors.Wait;
            サーバ探索();
            自動設定();
            Mouse.OverrideCursor = null;
        }

        private void 接続テストBtn_Click(object sender, RoutedEventArgs e)
        {
            string dataSource = tbDataSource.Text;
            string userID = tbUserID.Text;
            string pass = tbPassword.Text;
            bool isSql認証 = rbSQL.IsChecked.Value;
            サーバー状態 state = new サーバー状態();

            Mouse.OverrideCursor = Cursors.Wait;
            bool connected = 接続確認(dataSource, userID, pass, isSql認証, true, ref state);
            Mouse.OverrideCursor = null;

            // Version 11 is the lowest accepted; a successful connection to a version 10 server,
            // for example, names SQL Server 2008 in this warning. On failure 接続確認 has already
            // shown its own message, because Error表示 is passed as true.
            if (connected && state.バージョン < 11)
            {
                new MessageBoxEx() { Message = string.Format("接続できましたが、接続を確認したSQL Serverは、{0}です。\r\nご利用になるには、SQL Server 2012以降が必要です。", state.製品名), Image = MessageBoxImage.Warning, Owner = this }.ShowDialog();
            }
        }

        private void 一覧表示Btn_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            サーバ探索();
            Mouse.OverrideCursor = null;
        }

        private void 設定保存Btn_Click(object sender, RoutedEventArgs e)
        {
            設定保存();
            再起動();
        }

        private void キャンセルBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ヘルプBtn_Click(object sender, RoutedEventArgs e)
        {
            Utils.OpenHelp("serversetting");
        }

        /// <summary>
        /// Sets 接続成功 to false first, so the flag is correct even on early returns that leave バージョン
        /// and 製品名 untouched. Error表示 controls every message box here, including the success
        /// notice.
        /// </summary>
        public bool 接続確認(string dataSource, string userID, string pass, bool isSql認証, bool Error表示, ref サーバー状態 サーバー状態Cls)
        {
            サーバー状態Cls.接続成功 = false;

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            // Null inputs are replaced by empty strings before they reach the builder; with
            // Windows authentication no user ID or password is set at all.
            builder.DataSource = dataSource ?? "";
            if (isSql認証)
            {
                builder.IntegratedSecurity = false;
                builder.UserID = userID ?? "";
                builder.Password = pass ?? "";
            }
            else
            {
                builder.IntegratedSecurity = true;
            }
            string connectionString = builder.ConnectionString;

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                try
                {
                    connection.Open();
                }
                catch (Exception ex)
                {
                    if (Error表示)
                    {
                        new MessageBoxEx() { Message = string.Format("{0}のサーバには接続あるいはログイン出来ませんでした。\r\n接続できなかった原因は、いくつか考えれらます。詳しくは、HPをご覧ください。\r\n\r\nエラー内容\r\n{1}", dataSource, ex.Message), Image = MessageBoxImage.Warning }.ShowDialog();
                    }
                    return false;
                }

                Console.WriteLine("ServerVersion: {0}", connection.ServerVersion);
                Console.WriteLine("State: {0}", connection.State);

                int version;
                // ServerVersion has the form major.minor.build, so the text before the first dot
                // is the major version: "13.00.5026" gives 13, which the switch below maps to SQL
                // Server 2016.
                if (!int.TryParse(connection.ServerVersion.Split('.')[0], out version))
                {
                    if (Error表示)
                    {
                        new MessageBoxEx() { Message = string.Format("{0}SQL Serverのバージョンを確認できませんでした。", dataSource), Image = MessageBoxImage.Warning }.ShowDialog();
                    }
                    return false;
                }

                サーバー状態Cls.バージョン = version;
                // A major version not listed here still sets バージョン but gets the product name 不明;
                // 自動設定 accepts such an entry when its version is 11 or more, because it filters
                // only on バージョン.
                switch (version)
                {
                    case 14:
                        サーバー状態Cls.製品名 = "SQL Server 2017";
                        break;
                    case 13:
                        サーバー状態Cls.製品名 = "SQL Server 2016";
                        break;
                    case 12:
                        サーバー状態Cls.製品名 = "SQL Server 2014";
                        break;
                    case 11:
                        サーバー状態Cls.製品名 = "SQL Server 2012";
                        break;
                    case 10:
                        サーバー状態Cls.製品名 = "SQL Server 2008";
                        break;
                    case 9:
                        サーバー状態Cls.製品名 = "SQL Server 2005";
                        break;
                    default:
                        サーバー状態Cls.製品名 = "不明";
                        break;
                }

                サーバー状態Cls.接続成功 = true;
                if (Error表示)
                {
                    new MessageBoxEx() { Message = string.Format("{0}への接続を確認できました。", サーバー状態Cls.製品名) }.ShowDialog();
                }
                return true;
            }
        }

        /// <summary>
        /// Returns false without touching dgServer when no instance is registered. Otherwise every
        /// entry is probed with Error表示 set to true, so a search over several instances can show
        /// several dialogs in a row.
        /// </summary>
        public bool サーバ探索()
        {
            接続リスト.Clear();

            IList<string> instanceNames = GetLocalSqlServerInstanceNames();
            if (instanceNames.Count == 0)
            {
                new MessageBoxEx()
                {
                    Message = "今お使いのPCには、Microsoft SQL Serverがインストールされていません。\r\nこのPCにSQL Serverをインストールするか、他のPCのSQL Serverに接続する必要があります。\r\n詳しくはヘルプをご覧ください。",
                    Image = MessageBoxImage.Warning,
                    PART_TextBlock = { FontSize = 16d, Foreground = new SolidColorBrush(Colors.Red) }
                }.ShowDialog();
                return false;
            }

            string machineName = Environment.MachineName;
            string instanceList = "";
            string serverList = "";
            foreach (string instance in instanceNames)
            {
                instanceList = instanceList + instance + "\r\n";
                serverList = serverList + machineName + "\\" + instance + "\r\n";
                // バージョン starts at 0, and a failed probe also copies 0 from the fresh state, so an
                // unreachable entry stays below the threshold of 11 that 自動設定 uses.
                接続リスト.Add(new サーバー状態() { インスタンス名 = instance, サーバー名 = machineName + "\\" + instance, バージョン = 0, 製品名 = "" });
            }

            foreach (サーバー状態 server in 接続リスト)
            {
                サーバー状態 state = new サーバー状態();
                接続確認(server.サーバー名, "", "", false, true, ref state);
                server.バージョン = state.バージョン;
                server.製品名 = state.製品名;
                server.接続成功 = state.接続成功;

                if (!server.接続成功)
                {
                    new MessageBoxEx() { Message = string.Format("サーバー名{0}では接続できなかったため\u3000サーバー名{1}で接続をテストします。", server.サーバー名, machineName), Image = MessageBoxImage.Warning }.ShowDialog();
                    // Retries with the bare machine name, which addresses the default instance;
                    // only a successful retry replaces the entry's サーバー名 and results, otherwise
                    // the entry keeps its failed values.
                    接続確認(machineName, "", "", false, true, ref state);
                    if (state.接続成功)
                    {
                        server.サーバー名 = machineName;
                        server.バージョン = state.バージョン;
                        server.製品名 = state.製品名;
                        server.接続成功 = state.接続成功;
                    }
                }
            }

            dgServer.ItemsSource = 接続リスト;
            return true;
        }

        public bool 自動設定()
        {
            // Takes the highest version among entries at 11 or above; OrderByDescending is stable,
            // so a tie keeps the earlier entry. For versions 10, 13 and 12 the entry with 13 is
            // chosen. The form then switches to Windows authentication with empty credentials,
            // matching how the probes connected.
            サーバー状態 best = 接続リスト.Where(x => x.バージョン >= 11).OrderByDescending(x => x.バージョン).FirstOrDefault();
            if (best != null)
            {
                tbDataSource.Text = best.サーバー名;
                tbUserID.Text = "";
                tbPassword.Text = "";
                rbWindows.IsChecked = true;
            }
            else
            {
                new MessageBoxEx() { Message = "自動で設定ができませんでした。", Image = MessageBoxImage.Warning }.ShowDialog();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the form to user settings, including the password text as entered. Save runs
        /// before ChangeAppConfig and before 再起動, so the relaunched process finds the new values on
        /// disk.
        /// </summary>
        public void 設定保存()
        {
            Properties.Settings.Default.サーバー名 = tbDataSource.Text;
            if (rbSQL.IsChecked.Value)
            {
                Properties.Settings.Default.SQL認証 = true;
            }
            else
            {
                Properties.Settings.Default.SQL認証 = false;
            }
            Properties.Settings.Default.サーバーUserID = tbUserID.Text;
            Properties.Settings.Default.サーバーPassword = tbPassword.Text;
            Properties.Settings.Default.Save();

            ChangeAppConfig changeAppConfig = new ChangeAppConfig();
            changeAppConfig.AddAndSaveOneConnectionStringSettings();
        }

        /// <summary>
        /// Starts a new process from the running executable's location and then shuts down the
        /// current application.
        /// </summary>
        public static void 再起動()
        {
            System.Diagnostics.Process.Start(Application.ResourceAssembly.Location);
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Result of one probe or search entry; 接続確認 fills it through its ref parameter and サーバ探索
        /// copies it into the 接続リスト items.
        /// </summary>
        public class サーバー状態
        {
            public string インスタンス名 { get; set; }
            public string サーバー名 { get; set; }
            public int バージョン { get; set; }
            public string 製品名 { get; set; }
            public bool 接続成功 { get; set; }
        }

        /// <summary>
        /// Calls the Win32 registry API directly so that the KEY_WOW64_64KEY or KEY_WOW64_32KEY
        /// access flag picks which registry view is read, whatever the bitness of the process.
        /// </summary>
        public class RegistryValueDataReader
        {
            private static readonly int KEY_WOW64_32KEY = 0x200;
            private static readonly int KEY_WOW64_64KEY = 0x100;
            private static readonly UIntPtr HKEY_LOCAL_MACHINE = (UIntPtr)0x80000002u;
            private static readonly int KEY_QUERY_VALUE = 0x1;

            [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyEx", CharSet = CharSet.Unicode)]
            private static extern int RegOpenKeyEx(UIntPtr hKey, string subKey, uint options, int sam, out IntPtr phkResult);

            [DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx", SetLastError = true)]
            private static extern int RegQueryValueEx(IntPtr hKey, string lpValueName, int lpReserved, out uint lpType, IntPtr lpData, ref uint lpcbData);

            private static int GetRegistryHiveKey(RegistryHive registryHive)
            {
                // Any value other than Wow64 maps to the 32-bit view.
                return registryHive == RegistryHive.Wow64 ? KEY_WOW64_64KEY : KEY_WOW64_32KEY;
            }

            private static UIntPtr GetRegistryKeyUIntPtr(RegistryKey registry)
            {
                // Only LocalMachine is mapped to a native root handle; any other key yields
                // UIntPtr.Zero.
                if (registry == Registry.LocalMachine)
                {
                    return HKEY_LOCAL_MACHINE;
                }
                return UIntPtr.Zero;
            }

            public string[] ReadRegistryValueData(RegistryHive registryHive, RegistryKey registryKey, string subKey, string valueName)
            {
                string[] result = new string[0];
                int hiveKey = GetRegistryHiveKey(registryHive);
                IntPtr hKey;

                // A return of zero is ERROR_SUCCESS; if the key cannot be opened, the method
                // returns the empty array it started with.
                if (RegOpenKeyEx(GetRegistryKeyUIntPtr(registryKey), subKey, 0, KEY_QUERY_VALUE | hiveKey, out hKey) == 0)
                {
                    uint type;
                    uint size = 0;
                    // The first call passes a null data pointer, so the API only reports the
                    // value's byte length in size; the second call fills an array of that length.
                    RegQueryValueEx(hKey, valueName, 0, out type, IntPtr.Zero, ref size);

                    byte[] data = new byte[size];
                    byte[] buffer = new byte[size];
                    List<string> values = new List<string>();

                    // The array is pinned so the garbage collector cannot move it while native
                    // code writes into its address; the handle is freed even if the call throws.
                    GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
                    try
                    {
                        RegQueryValueEx(hKey, valueName, 0, out type, handle.AddrOfPinnedObject(), ref size);
                    }
                    finally
                    {
                        handle.Free();
                    }

                    // Splits the data on zero bytes: bytes are copied into buffer until a zero
                    // byte, then buffer is decoded with Encoding.Default, trailing zeros are
                    // trimmed, and non-empty text is kept. For the bytes A, B, 0, C, 0, 0 the
                    // result is "AB" and "C", and the empty piece from the final zero is skipped.
                    int bufferIndex = 0;
                    for (int i = 0; i < data.Length; i++)
                    {
                        if (data[i] == 0)
                        {
                            bufferIndex = 0;
                            string value = Encoding.Default.GetString(buffer).Trim('\0');
                            if (!string.IsNullOrEmpty(value))
                            {
                                values.Add(value);
                            }
                            // A fresh zeroed buffer for each item keeps bytes of a longer earlier
                            // item out of the next one; Trim then removes the unused zero tail.
                            buffer = new byte[size];
                        }
                        else
                        {
                            buffer[bufferIndex++] = data[i];
                        }
                    }

                    result = new string[values.Count];
                    values.CopyTo(result);
                }
                return result;
            }
        }

        /// <summary>
        /// Chooses the registry view ReadRegistryValueData opens: Wow64 for the 64-bit view,
        /// Wow6432 for the 32-bit view.
        /// </summary>
        public enum RegistryHive
        {
            Wow64 = 0,
            Wow6432 = 1,
        }
    }
}
