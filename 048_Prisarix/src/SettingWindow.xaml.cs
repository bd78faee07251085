/*
 * Settings dialog that binds its form to the SettingInfo singleton and edits the Accounts table
 * through an entity context created when the window loads. Selecting a grid row fills the name,
 * password and type inputs. The add/change button then inserts or updates an account by name, and
 * it and delete both commit through SaveAccount. Save and export first commit focus edits and the
 * year-mode choice back to SettingInfo and the database. Import and Config reset reload
 * SettingInfo and rebind DataContext. The context field stays null until Window_Loaded runs, so
 * the account handlers rely on that load having succeeded.
 */
using C1.WPF.DataGrid;

using Microsoft.Win32;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Media;
using System.Printing;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace Prisarix
{
    /// <summary>
    /// SettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SettingWindow : Window
    {
        /// <summary>
        /// Its Source is pointed at context.Accounts.Local so the grid shows the entities the
        /// context tracks, including ones added or removed before a reload.
        /// </summary>
        private CollectionViewSource accountViewSource;
        /// <summary>
        /// Tells the add/change handler whether the password box was edited since the last row
        /// selection; only then is an existing account's password replaced.
        /// </summary>
        private bool passwordTyped;

        public SettingWindow()
        {
            InitializeComponent();
            // TextChanged also fires when code sets the text, so the selection handler must reset
            // the flag after it clears the box.
            tbPassword.TextChanged += (s, e) => passwordTyped = true;

            accountViewSource = ((CollectionViewSource)(this.FindResource("accountViewSource")));

            // When the license user name is "未登録", the three RSS input boxes are disabled.
            if (SettingInfo.GetInstance.LicenseUserName == "未登録")
            {
                rSS_InfoTitleTextBox.IsEnabled = false;
                rSS_ProviderURLTextBox.IsEnabled = false;
                rSS_URLTextBox.IsEnabled = false;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // DataContext設定
            context = PrisarixEntities.Create();

            // Account の設定を直接コンテキストから取得する
            try
            {
                // Load fills Accounts.Local; if it fails, the window closes before any binding
                // source is set.
                context.Accounts.Load();
            }
            catch (Exception exception)
            {
                var messageBox = new MessageBoxEx("アカウントの設定を読み込もうとしましたが、エラーが発生しました。" + "\r\n" + "\r\n" + exception.Message, MessageBoxButton.OK, MessageBoxImage.Error,
                    this);
                messageBox.ShowDialog();
                // Close is called from inside Loaded, and the return stops the rest of the setup
                // from running on a closing window.
                Close();
                return;
            }
            // 上記のクエリを実行してBindingを使えるようにしている。
            accountViewSource.Source = context.Accounts.Local;

            this.DataContext = SettingInfo.GetInstance;
            // The combo holds the strings "年" and "年度"; any value other than 年度Enum.年 shows "年度",
            // and SaveConfigs maps the text back with the same test.
            年度ComboBox.SelectedItem = SettingInfo.GetInstance.年度 == 年度Enum.年 ? "年" : "年度";

            var settingInfoViewSource = ((CollectionViewSource)(FindResource("settingInfoViewSource")));
        }

        /// <summary>
        /// Created in Window_Loaded and shared by every account and export handler.
        /// </summary>
        private PrisarixEntities context;

        /// <summary>
        /// Clearing DataContext first forces every binding to re-read the singleton; assigning the
        /// same instance again would raise no change.
        /// </summary>
        public void ReloadContext()
        {
            this.DataContext = null;
            this.DataContext = SettingInfo.GetInstance;
        }

        // 保存して閉じる
        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // Writes the settings before closing; Cancel closes without writing the year combo or
            // calling the database save.
            SaveConfigs();

            Close();
        }

        private void SaveConfigs()
        {
            // フォーカスを外して変更箇所を引数にする。
            MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            // Moving focus away commits pending edits from text boxes whose bindings update on
            // lost focus, so the save below sees them.
            Keyboard.ClearFocus();

            SettingInfo.GetInstance.年度 = 年度ComboBox.SelectedItem.ToString() == "年" ? 年度Enum.年 : 年度Enum.年度;
            SettingInfo.GetInstance.SettingInfoをデータベースに保存();
            SettingInfo.GetInstance.置換用語 = null;
            Utils.SetBackgroundColors();
        }

        // 閉じる
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void サーバー設定Btn_Click(object sender, RoutedEventArgs e)
        {
            var serverSettingWindow = new ServerSettingWindow();
            serverSettingWindow.Owner = this;
            serverSettingWindow.ShowDialog();
        }

        private void ホームの画像を初期化Btn_Click(object sender, RoutedEventArgs e)
        {
            // Persisted at once through application settings, independent of the Save button.
            Properties.Settings.Default.ImageHomeFilePath = "";
            Properties.Settings.Default.Save();

            var messageBox = new MessageBoxEx("ホームの画像を初期化しました。", this);
            messageBox.ShowDialog();
        }

        // アカウント追加変更
        private void アカウント追加変更Button_Click(object sender, RoutedEventArgs e)
        {
            // Both the name box and the type combo must have text, otherwise nothing happens.
            if (string.IsNullOrEmpty(tbAccountName.Text) || string.IsNullOrEmpty(this.AccountTypeComboBox.Text))
            {
                return;
            }

            bool isNewRecord = false;

            // 入力されたアカウントがあれば更新、なければ登録する
            Account newRecord = null;
            string hashPassword = "";
            // A new record gets this one timestamp as both CreatedAt and UpdatedAt.
            DateTime updatedAt = Utils.GetDateTimeNowShort();

            // The name is matched exactly by a query against the database, so a row that exists
            // only in Local is not found here.
            if (context.Accounts.Where(x => x.Name == tbAccountName.Text).Count() > 0)
            {
                newRecord = context.Accounts.Where(x => x.Name == tbAccountName.Text).FirstOrDefault();
            }
            else
            {
                isNewRecord = true;

                newRecord = new Account();

                // For Sorting
                int maxSequence = context.Accounts.Max(x => x.順番);
                // Keeps new accounts last in the sort order, e.g. a current maximum of 5 gives 6.
                newRecord.順番 = maxSequence + 1;

                newRecord.Name = tbAccountName.Text;
                newRecord.CreatedAt = updatedAt;
                newRecord.CreatedBy = LoginUser.Name;
            }

            // The password is rewritten for a new account or once the box has been typed in (an
            // emptied box sets an empty password), because the selection handler always clears it.
            hashPassword = AESCryption.Encrypt(tbPassword.Text);

            // The combo text is parsed case-insensitively into AccountType; text that names no
            // member makes Enum.Parse throw.
            int type = (int)Enum.Parse(typeof(AccountType), AccountTypeComboBox.Text, true);
            // The account named "ユーザー" keeps its stored type, but its password and update fields
            // are still written.
            if (tbAccountName.Text != "ユーザー")
            {
                newRecord.Type = type;
            }
            // Example: select an existing row and leave the password box alone, and passwordTyped
            // stays false, so the stored password is kept.
            if (isNewRecord || passwordTyped)
            {
                newRecord.Password = hashPassword;
            }
            newRecord.UpdatedAt = updatedAt;
            newRecord.UpdatedBy = LoginUser.Name;


            if (isNewRecord == true)
            {
                context.Accounts.Add(newRecord);
            }

            // ローディング、あと念のためにローディング際のLocalを確認
            SaveAccount();

            // The reload and rebind run after SaveAccount returns, whether or not the save
            // succeeded.
            context.Accounts.Load();

            // 上記のクエリを実行してBindingを使えるようにしている。
            accountViewSource.Source = context.Accounts.Local;
            accountDataGrid.Refresh(false, true, true, true, true);
        }

        // アカウント削除
        private void アカウント削除Button_Click(object sender, RoutedEventArgs e)
        {
            // Deletion acts on the grid selection, not on the name typed in the box.
            Account deletedAccount = (Account)accountDataGrid.SelectedItem;
            if (deletedAccount == null)
            {
                return;
            }

            // ユーザー削除はできない
            if (deletedAccount.Name == "ユーザー")
            {
                var messageBox = new MessageBoxEx("「ユーザー」を削除することはできません。", this);
                messageBox.ShowDialog();
                return;
            }

            // メッセージボックス起動
            var messageBoxForDelete = new MessageBoxEx(string.Format("{0}を削除しますか？", deletedAccount.Name), MessageBoxButton.YesNo, MessageBoxImage.Question, this);
            messageBoxForDelete.ShowDialog();
            // Only a No result aborts; any other result proceeds to delete.
            if (MessageBoxResult.No == messageBoxForDelete.Result)
            {
                return;
            }

            // Remove only marks the entity; SaveAccount commits it to the database.
            context.Accounts.Remove(deletedAccount);
            SaveAccount();
        }

        /// <summary>
        /// Commits every pending change in the shared context; an exception is shown in a dialog
        /// and swallowed, so callers carry on either way.
        /// </summary>
        private void SaveAccount()
        {
            // 変更保存
            try
            {
                context.SaveChanges();
            }
            catch (Exception exception)
            {
                var messageBox = new MessageBoxEx("アカウントの設定を保存しようとしましたが、エラーが発生しました。" + "\r\n" + "\r\n" + exception.Message, MessageBoxButton.OK, MessageBoxImage.Error,
                    this);
                messageBox.ShowDialog();
            }
        }

        /// <summary>
        /// Copies the selected account into the editor inputs; a null selection leaves them as they
        /// are.
        /// </summary>
        private void accountDataGrid_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            Account currentAccount = (Account)accountDataGrid.SelectedItem;
            if (currentAccount == null)
            {
                return;
            }

            tbAccountName.Text = currentAccount.Name;
            tbPassword.Text = "";
            // Must come after the clear above, whose TextChanged event sets the flag to true.
            passwordTyped = false;
            AccountTypeComboBox.SelectedItem = currentAccount.TypeName;
        }

        private void 自動ログインに設定Btn_Click(object sender, RoutedEventArgs e)
        {
            if (accountDataGrid.SelectedItem == null)
            {
                return;
            }

            Account currentAccount = (Account)accountDataGrid.SelectedItem;
            // An account with an empty name cannot be chosen for auto-login.
            if (currentAccount.Name == "")
            {
                return;
            }

            var messageBox = new MessageBoxEx("「" + currentAccount.Name + "」で、ソフトを起動した時に、自動ログインしますか？", MessageBoxButton.YesNo, MessageBoxImage.Question,
                this);
            messageBox.ShowDialog();
            if (messageBox.Result == MessageBoxResult.No)
            {
                return;
            }

            SettingInfo.GetInstance.IsAutoLogin = true;
            // Pulls the new IsAutoLogin value from the singleton into the checkbox.
            isAutoLoginCheckBox.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateTarget();

            // The user name and the flag are saved to application settings right away, not through
            // SaveConfigs.
            Properties.Settings.Default.AutoLoginUserName = currentAccount.Name;

            // 自動的にログインするかを保存
            Properties.Settings.Default.IsAutoLogin = true;
            Properties.Settings.Default.Save();
        }

        private void 出力Button_Click(object sender, RoutedEventArgs e)
        {
            //'Configを保存してから出力する
            SaveConfigs();

            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveFileDialog.FileName = "設定.csv";
            saveFileDialog.Filter = "すべてのファイル|*.*|CSV ファイル|*.csv";
            // FilterIndex is 1-based, so 2 preselects the CSV filter.
            saveFileDialog.FilterIndex = 2;

            if (saveFileDialog.ShowDialog() != true)
            {
                return;
            }

            string FilePath = saveFileDialog.FileName;

            // Configs are loaded into Local and written in ascending ID order.
            context.Configs.Load();
            var SortedConfigs = from s in context.Configs.Local
                                orderby s.ID
                                select s;

            //'保存実行
            try
            {
                // An existing file is overwritten, not appended to, and is written as UTF-8.
                using (var streamWriter = new StreamWriter(FilePath, false, Encoding.UTF8))
                {
                    using (var csvWriter = new CsvHelper.CsvWriter(streamWriter))
                    {
                        csvWriter.Configuration.HasHeaderRecord = true;
                        csvWriter.Configuration.QuoteAllFields = false;
                        // The registered map decides which Config columns appear in the CSV.
                        csvWriter.Configuration.RegisterClassMap<ConfigInputOutputMapper>();
                        csvWriter.WriteRecords(SortedConfigs);
                    }
                }
            }
            catch (Exception exception)
            {
                // Write errors are reported in a plain dialog and the method returns normally.
                System.Windows.MessageBox.Show("ファイルを保存することができませんでした。" + "\r\n" + "\r\n" + "エラー内容:" + "\r\n" + exception.Message, "エラー", MessageBoxButton.OK);
            }
        }

        private void 読込Button_Click(object sender, RoutedEventArgs e)
        {
            // An open-file dialog, so the chosen file must already exist.
            var saveFileDialog = new OpenFileDialog();
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveFileDialog.Filter = "すべてのファイル|*.*|CSV ファイル|*.csv";
            saveFileDialog.FilterIndex = 2;

            if (saveFileDialog.ShowDialog() != true)
            {
                return;
            }

            string FilePath = saveFileDialog.FileName;

            var initilizeConfig = new InitilizeConfig();
            // The file's contents go to the database first; SettingInfo is then reloaded from the
            // database, and the window rebinds to show the new values.
            initilizeConfig.InitilizeConfigsFromFilePath(FilePath);

            SettingInfo.GetInstance.データをSettingInfoに読み込む();

            // ある程度整理し終わったら
            // とにかく、データソースを「フラッシュ」「更新」する
            this.DataContext = System.Windows.DependencyProperty.UnsetValue;
            this.DataContext = SettingInfo.GetInstance;
        }

        private void 用語初期化Btn_Click(object sender, RoutedEventArgs e)
        {
            var initilizeEvmeto = new InitilizeEvmetoTerms();
            // Unlike the Config reset, this and the other initializer buttons below leave
            // DataContext unchanged.
            initilizeEvmeto.InitilizeTerms();
        }

        private void カテゴリー初期化Button_Click(object sender, RoutedEventArgs e)
        {
            var initilizeEvmeto = new InitilizeEvmetoDBRecord();
            initilizeEvmeto.InitilizeEvmetoCategories();
        }

        private void 期間初期化Button_Click(object sender, RoutedEventArgs e)
        {
            var initilize = new InitilizePeriodType();
            initilize.InitilizePeriods();
        }

        private void Config初期化Button_Click(object sender, RoutedEventArgs e)
        {
            var initilizeConfig = new InitilizeConfig();
            // Same reload-and-rebind sequence as the import, but the configs come from the
            // initializer instead of a file.
            initilizeConfig.InitilizeConfigs();

            SettingInfo.GetInstance.データをSettingInfoに読み込む();

            // ある程度整理し終わったら
            // とにかく、データソースを「フラッシュ」「更新」する
            this.DataContext = System.Windows.DependencyProperty.UnsetValue;
            this.DataContext = SettingInfo.GetInstance;
        }

        private void カテゴリー更新Button_Click(object sender, RoutedEventArgs e)
        {
            var initilizeEvmeto = new InitilizeEvmetoDBRecord();
            initilizeEvmeto.UpdatePrisarixDBCategories();
        }

        private void DocResource初期化Button_Click(object sender, RoutedEventArgs e)
        {
            var initilize = new InitilizeDocResource();
            initilize.InitilizeDocResources();
        }

        private void 暗号KeyButton_Click(object sender, RoutedEventArgs e)
        {
            string Key1;
            string Key2;

            AESCryption.CreateKey1(out Key1, out Key2);
        }

        private void 暗号化Button_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ウインドウテストButton_Click(object sender, RoutedEventArgs e)
        {
            // Shown modelessly with Show, so this window stays usable while it is open.
            var dialog = new DialogWindow();
            dialog.tbMessage.Text = "新しいデータベースを作成しています。";
            dialog.Title = "処理中";
            dialog.Show();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var initilize = new InitilizeRecord();
            initilize.InitilizeRecords();
        }
    }
}
