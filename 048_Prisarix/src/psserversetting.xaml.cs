/*
 * A WPF window, bound to itself, that edits saved PostgreSQL connection entries and the single
 * current connection kept in Properties.Settings. The constructor fills the edit fields from the
 * stored connection and wires each ReactiveCommand to a handler. It seeds the XML entry list on
 * first run and then loads it, selecting the entry marked current. Most actions read the selected
 * PSSettingItem, not the edit fields. SaveConfigs2 copies the selected item into the flat settings
 * and saves them, and SavePSSettingList rewrites the XML list string. Closing tests the
 * connection, saves both, and reports through DialogResult whether the stored connection changed.
 */
using Npgsql;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Prisarix
{
    /// <summary>
    /// PsServerSetting.xaml の相互作用ロジック
    /// </summary>
    public partial class PsServerSetting : Window, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Edit fields bound by the window. ListView_SelectionChanged copies the selected entry
        /// into them, while the save and connect paths read PSSettingSelected instead.
        /// </summary>
        public ReactiveProperty<string> PS_Title { get; set; } = new ReactiveProperty<string>();

        public ReactiveProperty<string> PS_Host { get; set; } = new ReactiveProperty<string>();

        public ReactiveProperty<string> PS_Port { get; set; } = new ReactiveProperty<string>();

        public ReactiveProperty<string> PS_Database { get; set; } = new ReactiveProperty<string>();

        public ReactiveProperty<string> PS_Username { get; set; } = new ReactiveProperty<string>();

        public ReactiveProperty<string> PS_Password { get; set; } = new ReactiveProperty<string>();

        /// <summary>
        /// Shared by all entries and absent from PSSettingItem. SaveConfigs2 stores it, and
        /// database creation passes it to template restore and server configuration.
        /// </summary>
        public ReactiveProperty<string> PS_FolderPath { get; set; } = new ReactiveProperty<string>();

        public ReactiveProperty<string> PS_AppendConnectionString { get; set; } = new ReactiveProperty<string>();

        public ReactiveProperty<string> PS_postgresPassword { get; set; } = new ReactiveProperty<string>();

        public ReactiveProperty<bool> IsStartPrisarixPortal { get; set; } = new ReactiveProperty<bool>();

        public ReactiveCommand ButtonClose { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonCancel { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonHelp { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonTryConnect { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonCreateDatabase { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonStartPortal { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonCopy { get; } = new ReactiveCommand();

        /// <summary>
        /// A range collection, so LoadPSSettingList can add the deserialized entries with a single
        /// AddRange call.
        /// </summary>
        public ObservableRangeCollection<PSSettingItem> PSSettingList { get; set; } = new ObservableRangeCollection<PSSettingItem>();

        /// <summary>
        /// The entry most actions work on. Loading sets it to the entry marked IsCurrent, and
        /// adding an entry sets it to the new one. SaveConfigs2 and SavePSSettingList expect it to
        /// be non-null.
        /// </summary>
        public ReactiveProperty<PSSettingItem> PSSettingSelected { get; set; } = new ReactiveProperty<PSSettingItem>();

        public ReactiveProperty<int> PSSettingIndex { get; set; } = new ReactiveProperty<int>();

        public ReactiveCommand ButtonAddPSSetting { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonRemove { get; } = new ReactiveCommand();

        /// <summary>
        /// Collects every command subscription made in the constructor so Dispose can end them
        /// together.
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        public PsServerSetting()
        {
            InitializeComponent();
            this.DataContext = this;

            // These fields start from the stored current connection. Selecting a list item
            // overwrites all of them except PS_FolderPath and IsStartPrisarixPortal, which are
            // shared by every connection.
            this.PS_Title.Value = Properties.Settings.Default.PS_Title;
            this.PS_Host.Value = Properties.Settings.Default.PS_Host;
            this.PS_Port.Value = Properties.Settings.Default.PS_Port.ToString();
            this.PS_Database.Value = Properties.Settings.Default.PS_Database;
            this.PS_Username.Value = Properties.Settings.Default.PS_Username;
            this.PS_Password.Value = Properties.Settings.Default.PS_Password;
            this.PS_postgresPassword.Value = Properties.Settings.Default.PS_postgresPassword;
            this.PS_AppendConnectionString.Value = Properties.Settings.Default.PS_AppendConnectionString;
            this.PS_FolderPath.Value = Properties.Settings.Default.PS_FolderPath;
            this.IsStartPrisarixPortal.Value = Properties.Settings.Default.IsStartPrisarixPortal;

            this.ButtonAddPSSetting.Subscribe(_ => this.PreAddPSSetting()).AddTo(this.Disposable);
            this.ButtonRemove.Subscribe(_ => this.RemovePSSettingList()).AddTo(this.Disposable);
            this.ButtonTryConnect.Subscribe(_ => this.TryConnect()).AddTo(this.Disposable);
            this.ButtonCreateDatabase.Subscribe(_ => this.CreateDatabase()).AddTo(this.Disposable);
            this.ButtonStartPortal.Subscribe(_ => this.StartPortal()).AddTo(this.Disposable);
            this.ButtonHelp.Subscribe(_ => this.Help()).AddTo(this.Disposable);
            this.ButtonCancel.Subscribe(_ => this.Cancel()).AddTo(this.Disposable);
            this.ButtonClose.Subscribe(_ => this.WindowClose()).AddTo(this.Disposable);
            this.ButtonCopy.Subscribe(_ => this.Copy()).AddTo(this.Disposable);

            // On the first run the XML list string is empty and cannot be deserialized, so one
            // entry is built from the stored connection and saved before loading.
            if (string.IsNullOrEmpty(Properties.Settings.Default.PSSettings))
            {
                SaveSettingsListOnFirst();
            }

            // Replaces the list with deserialized copies, so even the seeded entry is reloaded
            // from XML and the one marked IsCurrent is selected again.
            LoadPSSettingList();
        }

        private void Copy()
        {
            // Uses the edit fields, not the selected entry, with CRLF between lines. The postgres
            // password is left out; the user password is included.
            Clipboard.SetText(string.Format("Title:{0}\r\nHost:{1}\r\nPort:{2}\r\nDatabase:{3}\r\nUsername:{4}\r\nPassword:{5}\r\nFolderPath:{6}\r\nAppendConnection:{7}",
                this.PS_Title.Value,
                this.PS_Host.Value,
                this.PS_Port.Value,
                this.PS_Database.Value,
                this.PS_Username.Value,
                this.PS_Password.Value,
                this.PS_FolderPath.Value,
                this.PS_AppendConnectionString.Value));
        }

        private void Help()
        {
            string url = "https://vendor.example/customer/help/server-setting/";
            // UseShellExecute hands the address to the shell, so the system's default handler
            // opens it.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
        }

        private void Cancel()
        {
            this.Close();
        }

        /// <summary>
        /// Needs a selection first. If the connection test fails, the user may still choose to
        /// save. Then both the flat settings and the list are saved.
        /// </summary>
        private void WindowClose()
        {
            if (this.PSSettingSelected.Value == null)
            {
                MessageEx.ShowDialog("接続を選択してから閉じて下さい。", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            //データベースに接続できなかった場合
            if (!this.IsConnectedDatabaseOnSetting2())
            {
                MessageBoxResult result = MessageEx.ShowDialog(string.Format("データベース「{0}」に接続できませんでした。保存して閉じますか？", this.PSSettingSelected.Value.PS_Title), MessageBoxButton.YesNo, MessageBoxImage.Error);
                if (result == MessageBoxResult.No)
                {
                    return;
                }
            }

            int portnum;
            // This runs before SaveConfigs2 because saving makes the stored settings equal to the
            // selected entry, after which IsNewSetting2 would always be false. TryParse comes
            // first so the && short-circuits before int.Parse in IsNewSetting2 can throw on a port
            // such as "abc".
            var isnew = int.TryParse(this.PSSettingSelected.Value.PS_Port, out portnum) && this.IsNewSetting2();

            if (!this.SaveConfigs2())
            {
                return;
            }

            if (isnew)
            {
                // For a window opened with ShowDialog, this returns true to the caller, which
                // happens only when the current connection actually changed.
                DialogResult = true;
            }

            // This only updates the in-memory XML setting. The Save call inside SaveConfigs2 has
            // already run by this point.
            this.SavePSSettingList();

            this.Close();
        }

        /// <summary>
        /// Runs "select version()" on its own NpgsqlConnection, built from
        /// Connection.GetConnectionString, while a transaction is open on the entity context. It
        /// then passes the full version text to Utils.SetPostgresqlMajorVersion.
        /// </summary>
        private void GetPostgresqlMajorVersion()
        {
            var postgresVersion = "";
            using (PrisarixEntities ge = PrisarixEntities.Create())
            {
                using (var transaction = ge.Database.BeginTransaction())
                {
                    using (var nc = new NpgsqlConnection(Connection.GetConnectionString()))
                    {
                        nc.Open();
                        using (var command = new NpgsqlCommand())
                        {
                            command.Connection = nc;
                            command.CommandText = "select version()";

                            postgresVersion = (string)command.ExecuteScalar();
                            // Commits the context's transaction; the query itself ran on the
                            // separate connection, not inside it.
                            transaction.Commit();
                        }
                    }
                }
            }
            Utils.SetPostgresqlMajorVersion(postgresVersion);
        }

        /// <summary>
        /// Writes the edit fields, not the selected entry, to the flat settings and saves them. It
        /// returns silently when the port is not an integer, and it does not store PS_Title.
        /// </summary>
        private void SaveConfigs()
        {
            //Textbox背景色を戻してない問題の対策
            MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            // Moving focus and then clearing it makes a focused TextBox lose focus, which under
            // the default LostFocus trigger commits its text to the bound property before the
            // values are read.
            Keyboard.ClearFocus();

            int portnum;
            if (!int.TryParse(this.PS_Port.Value, out portnum)) return;

            Properties.Settings.Default.PS_Host = this.PS_Host.Value;
            Properties.Settings.Default.PS_Port = int.Parse(this.PS_Port.Value);
            Properties.Settings.Default.PS_Database = this.PS_Database.Value;
            Properties.Settings.Default.PS_Username = this.PS_Username.Value;
            Properties.Settings.Default.PS_Password = this.PS_Password.Value;
            Properties.Settings.Default.PS_AppendConnectionString = this.PS_AppendConnectionString.Value;
            Properties.Settings.Default.PS_postgresPassword = this.PS_postgresPassword.Value;
            Properties.Settings.Default.PS_FolderPath = this.PS_FolderPath.Value;
            Properties.Settings.Default.IsStartPrisarixPortal = this.IsStartPrisarixPortal.Value;

            Properties.Settings.Default.Save();
        }

        private bool SaveConfigs2()
        {
            //Textbox背景色を戻してない問題の対策
            MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            Keyboard.ClearFocus();

            int portnum;
            // An empty or non-numeric port, such as "" or "54x", shows an error and returns false,
            // so callers stop before int.Parse below. A port such as "5432" passes.
            if (!int.TryParse(this.PSSettingSelected.Value.PS_Port, out portnum))
            {
                MessageEx.ShowDialog("ポート番号が数字でありません。", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            Properties.Settings.Default.PS_Title = this.PSSettingSelected.Value.PS_Title;
            Properties.Settings.Default.PS_Host = this.PSSettingSelected.Value.PS_Host;
            Properties.Settings.Default.PS_Port = int.Parse(this.PSSettingSelected.Value.PS_Port);
            Properties.Settings.Default.PS_Database = this.PSSettingSelected.Value.PS_Database;
            Properties.Settings.Default.PS_Username = this.PSSettingSelected.Value.PS_Username;
            Properties.Settings.Default.PS_Password = this.PSSettingSelected.Value.PS_Password;
            Properties.Settings.Default.PS_postgresPassword = this.PSSettingSelected.Value.PS_postgresPassword;
            Properties.Settings.Default.PS_AppendConnectionString = this.PSSettingSelected.Value.PS_AppendConnectionString;
            // The folder path and portal flag come from the window's own fields because entries do
            // not carry them.
            Properties.Settings.Default.PS_FolderPath = this.PS_FolderPath.Value;
            Properties.Settings.Default.IsStartPrisarixPortal = this.IsStartPrisarixPortal.Value;

            Properties.Settings.Default.Save();

            return true;
        }

        /// <summary>
        /// Compares the edit fields against the stored settings. int.Parse throws if PS_Port is not
        /// numeric, so callers must validate it first.
        /// </summary>
        private Boolean IsNewSetting()
        {
            return (
                Properties.Settings.Default.PS_Host != PS_Host.Value ||
                Properties.Settings.Default.PS_Port != int.Parse(PS_Port.Value) ||
                Properties.Settings.Default.PS_Database != PS_Database.Value ||
                Properties.Settings.Default.PS_Username != PS_Username.Value ||
                Properties.Settings.Default.PS_Password != PS_Password.Value ||
                Properties.Settings.Default.PS_FolderPath != PS_FolderPath.Value ||
                Properties.Settings.Default.PS_AppendConnectionString != PS_AppendConnectionString.Value ||
                Properties.Settings.Default.PS_postgresPassword != PS_postgresPassword.Value);
        }

        private Boolean IsNewSetting2()
        {
            // Title and folder path count as changes. IsStartPrisarixPortal does not, so toggling
            // only that flag is not reported as new.
            return (
                Properties.Settings.Default.PS_Title != PSSettingSelected.Value.PS_Title ||
                Properties.Settings.Default.PS_Host != PSSettingSelected.Value.PS_Host ||
                Properties.Settings.Default.PS_Port != int.Parse(PSSettingSelected.Value.PS_Port) ||
                Properties.Settings.Default.PS_Database != PSSettingSelected.Value.PS_Database ||
                Properties.Settings.Default.PS_Username != PSSettingSelected.Value.PS_Username ||
                Properties.Settings.Default.PS_Password != PSSettingSelected.Value.PS_Password ||
                Properties.Settings.Default.PS_postgresPassword != PSSettingSelected.Value.PS_postgresPassword ||
                Properties.Settings.Default.PS_AppendConnectionString != PSSettingSelected.Value.PS_AppendConnectionString ||
                Properties.Settings.Default.PS_FolderPath != PS_FolderPath.Value);
        }

        /// <summary>
        /// Tests the selected entry, not the edit fields, and reports success or failure by title
        /// in a modal message.
        /// </summary>
        private void TryConnect()
        {
            if (!this.IsConnectedDatabaseOnSetting2())
            {
                var res = new MessageBoxEx(
                    string.Format("データベース「{0}」に接続できませんでした", this.PSSettingSelected.Value.PS_Title),
                    MessageBoxButton.OK, MessageBoxImage.Error);

                res.ShowDialog();
            }
            else
            {
                var res = new MessageBoxEx(
                    string.Format("データベース「{0}」に接続できました。", this.PSSettingSelected.Value.PS_Title),
                    MessageBoxButton.OK, MessageBoxImage.Information);

                res.ShowDialog();
            }
        }

        private bool IsConnectedDatabaseOnSetting()
        {
            PsDatabaseBootstrapper psdb = new PsDatabaseBootstrapper();
            return psdb.IsConnectedDatabase(this.PS_Host.Value, this.PS_Port.Value, this.PS_Database.Value, this.PS_Username.Value, this.PS_Password.Value, this.PS_AppendConnectionString.Value);
        }

        /// <summary>
        /// Reads every connection value from PSSettingSelected, so it throws if nothing is
        /// selected.
        /// </summary>
        private bool IsConnectedDatabaseOnSetting2()
        {
            PsDatabaseBootstrapper psdb = new PsDatabaseBootstrapper();
            return psdb.IsConnectedDatabase(
                this.PSSettingSelected.Value.PS_Host,
                this.PSSettingSelected.Value.PS_Port,
                this.PSSettingSelected.Value.PS_Database,
                this.PSSettingSelected.Value.PS_Username,
                this.PSSettingSelected.Value.PS_Password,
                this.PSSettingSelected.Value.PS_AppendConnectionString);
        }

        /// <summary>
        /// Shows the wait cursor and resets it on every return path. It saves the selected entry
        /// first. If the server answers, it restores a template unless tables already exist;
        /// otherwise it runs PsConfigure with the postgres password.
        /// </summary>
        private void CreateDatabase()
        {
            Mouse.OverrideCursor = Cursors.Wait;

            if (!this.SaveConfigs2())
            {
                Mouse.OverrideCursor = null;
                return;
            }

            string title = this.PSSettingSelected.Value.PS_Title;
            string hostname = this.PSSettingSelected.Value.PS_Host;
            string port = this.PSSettingSelected.Value.PS_Port;
            string dbname = this.PSSettingSelected.Value.PS_Database;
            string username = this.PSSettingSelected.Value.PS_Username;
            string password = this.PSSettingSelected.Value.PS_Password;
            string postgresPassword = this.PSSettingSelected.Value.PS_postgresPassword;
            string appendconnectionstring = this.PSSettingSelected.Value.PS_AppendConnectionString;

            // SaveConfigs2 has already rejected a non-numeric port, so in practice this mainly
            // stops an empty host.
            if (string.IsNullOrEmpty(hostname) || string.IsNullOrEmpty(port))
            {
                MessageEx.ShowDialog(string.Format("ホストまたはポートが指定されていません。"), "確認", MessageBoxButton.OK, MessageBoxImage.Information);
                Mouse.OverrideCursor = null;
                return;
            }

            // ポートが開いてるかどうか
            PsServerHelper psh = new PsServerHelper();
            // The existing comment says this checks whether the port is open. The result decides
            // between restoring into a running server and configuring a new one.
            var isconnected = psh.IsConnectedPostgres(true);

            PsDatabaseBootstrapper psdb = new PsDatabaseBootstrapper();

            if (isconnected)
            {
                bool isconnected2 = false;
                try
                {
                    isconnected2 = psh.IsConnectedTable(hostname, port, username, password, dbname, appendconnectionstring);
                }
                catch (Exception e)
                {
                    Mouse.OverrideCursor = null;
                    return;
                }

                if (isconnected2)
                {
                    Mouse.OverrideCursor = null;
                    MessageEx.ShowDialog(string.Format("すでにデータベースは作成されているようです。"), MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                DialogWindow dw = new DialogWindow();
                if (!psdb.RestoreTemplate(dw, hostname, port, dbname, username, password, postgresPassword, this.PS_FolderPath.Value, appendconnectionstring))
                {
                    dw.Close();
                    Mouse.OverrideCursor = null;
                    return;
                }

                // Stores the connection again after a successful restore, repeating what
                // SaveConfigs2 wrote except the postgres password, before InitilizeDatabase runs.
                Properties.Settings.Default.PS_Title = title;
                Properties.Settings.Default.PS_Host = hostname;
                Properties.Settings.Default.PS_Port = int.Parse(port);
                Properties.Settings.Default.PS_Username = username;
                Properties.Settings.Default.PS_Database = dbname;
                Properties.Settings.Default.PS_Password = password;
                Properties.Settings.Default.PS_AppendConnectionString = appendconnectionstring;
                Properties.Settings.Default.Save();

                psdb.InitilizeDatabase();

                dw.Close();
                Mouse.OverrideCursor = null;
            }
            else
            {
                // The cursor is reset before PsConfigure, so configuration runs with the normal
                // cursor and any message box is not shown under the wait cursor.
                Mouse.OverrideCursor = null;
                bool isConfigureSuccess;
                try
                {
                    isConfigureSuccess = psdb.PsConfigure(hostname, port, dbname, username, password, this.PSSettingSelected.Value.PS_postgresPassword, this.PS_FolderPath.Value, appendconnectionstring);
                    if (!isConfigureSuccess)
                    {
                        MessageEx.ShowDialog("作成できませんでした。", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                catch (Exception e)
                {
                    MessageEx.ShowDialog("作成できませんでした。", e.Message, MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Stores the selected entry as the current connection, then starts the portal through
        /// PsServerHelper.
        /// </summary>
        private void StartPortal()
        {
            this.SaveConfigs2();
            PsServerHelper psh = new PsServerHelper();
            psh.StartPrisarixPortal();
        }

        private void SaveSettingsListOnFirst()
        {
            // The seeded entry keeps ID 0, gets a fixed title and IsCurrent true, and copies every
            // stored connection field except the folder path and portal flag.
            var currentItem = new PSSettingItem()
            {
                PS_Host = Properties.Settings.Default.PS_Host,
                PS_Port = Properties.Settings.Default.PS_Port.ToString(),
                PS_Database = Properties.Settings.Default.PS_Database,
                PS_Username = Properties.Settings.Default.PS_Username,
                PS_Password = Properties.Settings.Default.PS_Password,
                PS_AppendConnectionString = Properties.Settings.Default.PS_AppendConnectionString,
                PS_postgresPassword = Properties.Settings.Default.PS_postgresPassword,
                PS_Title = "標準",
                IsCurrent = true,
            };
            this.PSSettingList.Add(currentItem);
            this.PSSettingSelected.Value = currentItem;
            this.PSSettingIndex.Value = 0;

            this.SavePSSettingList();
            // SavePSSettingList only sets the XML string, so this Save writes it to disk.
            Properties.Settings.Default.Save();
        }

        private void PreAddPSSetting()
        {
            // While the license user name equals the unregistered marker, adding stops once two
            // entries exist. With one entry an add is allowed, giving two; with two, the warning
            // is shown.
            if (SettingInfo.GetInstance.LicenseUserName == "未登録"
                && this.PSSettingList.Count() >= 2)
            {
                // ライセンス未登録の場合、2つまで
                MessageEx.ShowDialog("ライセンス未登録の場合は、2つ以上の接続を追加できません。", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            this.AddPSSettingList();
        }

        private void AddPSSettingList()
        {
            // IDs come from the current maximum, so IDs 0 and 3 give 4. Max throws on an empty
            // list, which RemovePSSettingList prevents by keeping at least one entry. The other
            // fields start null, so SaveConfigs2 rejects the entry until a port is entered.
            var newitem = new PSSettingItem()
            {
                ID = this.PSSettingList.Max(x => x.ID) + 1,
                PS_Title = "新規接続",
            };
            this.PSSettingList.Add(newitem);
            this.PSSettingSelected.Value = newitem;
        }

        private void RemovePSSettingList()
        {
            // Keeps at least one entry, which AddPSSettingList's Max and SaveConfigs2's
            // selected-entry reads rely on.
            if (this.PSSettingList.Count == 1)
            {
                MessageEx.ShowDialog("接続が1つのみの場合は、削除できません。", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            MessageBoxResult result = MessageEx.ShowDialog(string.Format("接続「{0}」を削除しますか？", this.PSSettingSelected.Value.PS_Title), MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No)
            {
                return;
            }

            this.PSSettingList.Remove(this.PSSettingSelected.Value);
            // Resets the index to the first entry after the removal.
            this.PSSettingIndex.Value = 0;
        }

        /// <summary>
        /// Makes the selected entry the only one marked current, then serializes the whole list
        /// into the settings string. It does not call Save, and it throws if nothing is selected.
        /// </summary>
        private void SavePSSettingList()
        {
            foreach (var x in this.PSSettingList)
            {
                x.IsCurrent = false;
            }
            this.PSSettingSelected.Value.IsCurrent = true;
            var listPSSetting = this.PSSettingList.ToList();

            PSSettings settings = new PSSettings();
            settings.SettingList = listPSSetting;

            var serializer = CreateSerializerPS();
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, settings);

            Properties.Settings.Default.PSSettings = writer.ToString();
        }

        private void LoadPSSettingList()
        {
            this.PSSettingList.Clear();

            StringReader reader = null;
            reader = new StringReader(Properties.Settings.Default.PSSettings);

            var serializer = CreateSerializerPS();
            var settings = (PSSettings)serializer.Deserialize(reader);

            this.PSSettingList.AddRange(settings.SettingList);

            // If several entries are marked current, the last one wins; if none is, the selection
            // is left as it was.
            foreach (var item in this.PSSettingList)
            {
                if (item.IsCurrent)
                {
                    this.PSSettingSelected.Value = item;
                }
            }
        }

        private static System.Xml.Serialization.XmlSerializer CreateSerializerPS()
        {
            // Each call builds a new serializer for PSSettings and also registers List<object> as
            // an extra known type.
            return new System.Xml.Serialization.XmlSerializer(
                typeof(PSSettings),
                new Type[] { typeof(List<object>) });
        }

        // 項目を選択したときイベントを挿入
        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection can be null, for example right after the selected entry is removed, and
            // then there is nothing to copy.
            if (this.PSSettingSelected.Value == null)
            {
                return;
            }
            var item = this.PSSettingSelected.Value;

            // A one-way copy of the item into the edit fields. PS_FolderPath and
            // IsStartPrisarixPortal are left untouched.
            this.PS_Title.Value = item.PS_Title;
            this.PS_Host.Value = item.PS_Host;
            this.PS_Port.Value = item.PS_Port;
            this.PS_Database.Value = item.PS_Database;
            this.PS_Username.Value = item.PS_Username;
            this.PS_Password.Value = item.PS_Password;
            this.PS_postgresPassword.Value = item.PS_postgresPassword;
            this.PS_AppendConnectionString.Value = item.PS_AppendConnectionString;
        }

        /// <summary>
        /// Updates the IsCurrent flags and the in-memory XML string only; nothing is written to
        /// disk here.
        /// </summary>
        private void SavePSSettingButton_Click(object sender, RoutedEventArgs e)
        {
            this.SavePSSettingList();
        }

        public void Dispose()
        {
            // Ends every command subscription registered with AddTo in the constructor.
            Disposable.Dispose();
        }

        /// <summary>
        /// プロパティ変更通知イベント
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName]string propertyname = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
    }
}
