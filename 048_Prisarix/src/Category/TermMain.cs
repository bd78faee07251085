/*
 * Backs a WPF settings screen for editing the Term table through an Entity Framework context, with
 * one tab per term type. The constructor loads every term into the context, attaches extra data to
 * each one, and fills the bound collection. A tab change re-queries one type, and for tabs 2 to 5
 * also the current display subtype, then refills that same collection. Unsaved changes are
 * confirmed before switching tabs or closing, and saving reloads the term caches before the
 * optional sample window is rebuilt. CSV export writes all terms through TermMapper, and CSV
 * import replaces the previous rows with the file's rows.
 */
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.TypeConversion;
using Prisarix.Reports;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Input;
using YomiganaGenerater;
using static Prisarix.SettingInfo;

namespace Prisarix.Category
{
    class TermMain : INotifyPropertyChanged
    {
        /// <summary>
        /// One context per instance holds all tracked terms; tab switches, saves, export and import
        /// all work through it, so its ChangeTracker decides when the save prompt appears.
        /// </summary>
        PrisarixEntities context;

        /// <summary>
        /// Set by the constructor, so it always refers to the most recently created instance.
        /// </summary>
        public static TermMain Current { get; set; }

        private int _tabSelecedIndex = 0;
        public int TabSelectedIndex
        {
            get { return _tabSelecedIndex; }
            set
            {
                _tabSelecedIndex = value;
                OnPropertyChanged(nameof(TabSelectedIndex));
            }
        }

        private bool _isShowSampleWindow = false;
        public bool IsShowSampleWindow
        {
            get { return _isShowSampleWindow; }
            set
            {
                _isShowSampleWindow = value;
                OnPropertyChanged(nameof(IsShowSampleWindow));
            }
        }

        public MainWindow Owner { get; set; }

        /// <summary>
        /// Kept as a single instance and only refilled by BindList, so any view bound to it stays
        /// attached across tab switches.
        /// </summary>
        public ObservableRangeCollection<Term> _currentItems { get; set; } = new ObservableRangeCollection<Term>();

        public TermMain()
        {
            //カレントを設定
            Current = this;

            // The Load call fills context.Terms.Local, which the ordering below reads instead of
            // querying again.
            context = PrisarixEntities.Create();

            try
            {
                context.Terms.Load();
            }
            catch (Exception ex)
            {
                var dialog = new MessageBoxEx("エラーが発生しました。サーバーに接続されていない可能性があります。", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                dialog.ShowDialog();
                this.Close();
            }

            var list = context.Terms.Local.OrderBy(x => x.順番).ToList();

            //情報識別とレポート表示を読み込む
            foreach (var i in list)
            {
                // Each term gets its extra data (information type and report display) before
                // binding, so the first list already carries it.
                var texdex = Categorys.LoadTermExData(i);
                i.TermExData = texdex;
            }
            
            BindList(list);

            //入力補助リストを作る
            SettingInfo.ItemsSourceExtension.ReadTermList();
        }

        public void ShowView()
        {
            TermView cls = new TermView();
            cls.ShowDialog();
        }

        public void Cancel()
        {
        }

        public void SaveSetting()
        {
            UpdateRecord();
            Owner.contentFrame2.NavigationService.Refresh();
            ShowSampleWindow();
        }

        public void Close()
        {
        }

        public void Closing(System.ComponentModel.CancelEventArgs e)
        {
            // Yes saves and lets the window close, Cancel keeps it open through e.Cancel, and No
            // closes without saving.
            if (context.ChangeTracker.HasChanges())
            {
                var dialog = Utils.Context登録確認(null, MessageBoxButton.YesNoCancel);
                if (dialog == MessageBoxResult.Yes)
                {
                    UpdateRecord();
                }
                else if (dialog == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        private void UpdateRecord()
        {
            // Moves keyboard focus away so that an edit still held by a focused control can be
            // written back before HasChanges is checked.
            Keyboard.ClearFocus();

            Mouse.OverrideCursor = Cursors.Wait;

            if (context.ChangeTracker.HasChanges())
            {
                context.SaveChanges();
            }

            // After saving, the term list is loaded again through Categorys, and SettingInfo
            // reloads its data, so the rest of the program sees the saved terms.
            Categorys cls = new Categorys();
            cls.LoadTerms();

            SettingInfo.GetInstance.データをSettingInfoに読み込む();

            // Clears the cached replacement terms.
            SettingInfo.GetInstance.置換用語 = null;

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// At most one sample window exists at a time; ShowSampleWindow closes any that are open
        /// before it creates a new one.
        /// </summary>
        private GroupMemoWindow _groupMemowindow = null;
        private PersonWindow _personwindow = null;
        private InfoAWindow _infoAwindow = null;
        private InfoBWindow _infoBwindow = null;

        public void ShowSampleWindow()
        {
            if (_groupMemowindow != null)
            {
                _groupMemowindow.Close();
                _groupMemowindow = null;
            }
            if (_personwindow != null)
            {
                _personwindow.Close();
                _personwindow = null;
            }
            if (_infoAwindow != null)
            {
                _infoAwindow.Close();
                _infoAwindow = null;
            }
            if (_infoBwindow != null)
            {
                _infoBwindow.Close();
                _infoBwindow = null;
            }

            // Forces a collection after the closed windows are released, before a new one may be
            // built.
            GC.Collect();

            if (IsShowSampleWindow == false)
            {
                return;
            }
            // Only tabs 2 to 5 have a sample window; tabs 0, 1 and 6 fall through the switch and
            // show nothing. For example, tab 3 builds a PersonWindow laid out for 個人用語 and marks
            // it as a sample.
            switch (TabSelectedIndex)
            {
                case 2:
                    var groupmmocls = new ShowWindowCls
                    {
                        tgtTerm種類 = Term種類.団体履歴用語
                    };

                    _groupMemowindow = (GroupMemoWindow)groupmmocls.SelectLayoutAndNewWindow();
                    _groupMemowindow.IsSampleWindow = true;
                    _groupMemowindow.Show();

                    break;
                case 3:
                    var personcls = new ShowWindowCls
                    {
                        tgtTerm種類 = Term種類.個人用語
                    };

                    _personwindow = (PersonWindow)personcls.SelectLayoutAndNewWindow();
                    _personwindow.IsSampleWindow = true;
                    _personwindow.Show();

                    break;
                case 4:
                    var infoAcls = new ShowWindowCls
                    {
                        tgtTerm種類 = Term種類.情報A用語
                    };

                    _infoAwindow = (InfoAWindow)infoAcls.SelectLayoutAndNewWindow();
                    _infoAwindow.IsSampleWindow = true;
                    _infoAwindow.Show();

                    break;
                case 5:
                    var infoBcls = new ShowWindowCls
                    {
                        tgtTerm種類 = Term種類.情報B用語
                    };

                    _infoBwindow = (InfoBWindow)infoBcls.SelectLayoutAndNewWindow();
                    _infoBwindow.IsSampleWindow = true;
                    _infoBwindow.Show();

                    break;
            }
        }

        public void TabControl_SelectionChanged()
        {
            //画面読み込み時のタブ指定で
            if (context == null) { return; }

            SelectTab();
        }

        private void SelectTab()
        {
            if (context.Terms == null) { return; }

            //保存されていないデータがあれば
            if (context.ChangeTracker.HasChanges())
            {
                var dialog = Utils.Context登録確認(null, MessageBoxButton.YesNoCancel);

                if (MessageBoxResult.Yes == dialog)
                {
                    UpdateRecord();
                }
                else if (MessageBoxResult.Cancel == dialog)
                {
                    // Cancel returns without rebinding, so the list still shows the previous tab's
                    // terms even though TabSelectedIndex has already changed.
                    return;
                }
                else
                {
                    //全ロールバック
                    Utils.RollBack(context);
                }
            }

            //インデックスでビューを切り替える
            switch (TabSelectedIndex)
            {
                // Each case runs a query on context.Terms against the database, filtered by Type
                // and ordered by 順番. Tab indexes do not follow enum order: 6 is 団体履歴メッセージ and 1 is
                // 差出元連絡先.
                case 0:
                    //県民向け注意書き
                    var data = context.Terms.Where(x => x.Type == (int)Term種類.県民向け注意書き).OrderBy(x => x.順番).ToList();
                    this.BindList(data);
                    break;
                case 6:
                    //団体履歴メッセージ
                    var group = context.Terms.Where(x => x.Type == (int)Term種類.団体履歴メッセージ).OrderBy(x => x.順番).ToList();
                    this.BindList(group);
                    break;
                case 1:
                    //差出元連絡先
                    var from = context.Terms.Where(x => x.Type == (int)Term種類.差出元連絡先).OrderBy(x => x.順番).ToList();
                    this.BindList(from);
                    break;
                // Tabs 2 to 5 also keep only the SubType equal to the display setting currently
                // chosen in SettingInfo, so terms of other layouts stay hidden.
                case 2:
                    //団体履歴用語
                    var groupmemo = context.Terms.Where(x => x.Type == (int)Term種類.団体履歴用語 && x.SubType == (int)SettingInfo.GetInstance.団体履歴表示).OrderBy(x => x.順番).ToList();
                    this.BindList(groupmemo);
                    break;
                case 3:
                    //個人用語
                    var person = context.Terms.Where(x => x.Type == (int)Term種類.個人用語 && x.SubType == (int)SettingInfo.GetInstance.個人表示).OrderBy(x => x.順番).ToList();
                    this.BindList(person);
                    break;
                case 4:
                    //情報A用語
                    var info = context.Terms.Where(x => x.Type == (int)Term種類.情報A用語 && x.SubType == (int)SettingInfo.GetInstance.情報A表示).OrderBy(x => x.順番).ToList();
                    this.BindList(info);
                    break;
                case 5:
                    //情報B用語
                    var infoB = context.Terms.Where(x => x.Type == (int)Term種類.情報B用語 && x.SubType == (int)SettingInfo.GetInstance.情報B表示).OrderBy(x => x.順番).ToList();
                    this.BindList(infoB);
                    break;
            }
        }

        private void BindList(List<Term> list)
        {
            // Empties the collection and refills it in two range calls rather than replacing it,
            // which keeps the bound instance unchanged.
            _currentItems.RemoveRange(0, _currentItems.Count());
            _currentItems.AddRange(list);
        }

        public void Export()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveFileDialog1.FileName = "用語リスト.csv";
            saveFileDialog1.Filter = "すべてのファイル|*.*|CSV ファイル|*.csv";
            saveFileDialog1.FilterIndex = 2;

            if (saveFileDialog1.ShowDialog() != true)
            {
                return;
            }
            //ダイアログでファイルを指定して、OKを押されたとき
            string path = saveFileDialog1.FileName;

            //サーバーから用語を読み込む
            context.Terms.Load();

            // LINQ OrderBy is a stable sort and each call re-sorts the whole sequence, so the last
            // key wins: rows end up grouped by Type, then SubType, then 順番. For example, (Type 1,
            // SubType 0, 順番 2) comes before (Type 1, SubType 1, 順番 1), which comes before (Type 2,
            // SubType 0, 順番 0).
            var list = context.Terms.Local
                .OrderBy(x => x.順番)
                .OrderBy(x => x.SubType)
                .OrderBy(x => x.Type)
                .ToList();

            try
            {
                // Overwrites any existing file (append is false) and writes UTF-8.
                using (var sw = new StreamWriter(path, false, Encoding.UTF8))
                {
                    var conf = new CsvConfiguration(CultureInfo.InvariantCulture)
                    {
                        HasHeaderRecord = true,
                        ShouldQuote = (args) => { return true; },
                    };
                    using (var writer = new CsvWriter(sw, CultureInfo.InvariantCulture, false))
                    {
                        // TermMapper decides which Term properties become columns; Import
                        // registers the same map, so an exported file can be read back in.
                        writer.Context.RegisterClassMap<TermMapper>();

                        writer.WriteRecords(list);  //レコードの書き込み
                    };
                };
            }
            catch (Exception ex)
            {
                MessageBox.Show("ファイルを保存することができませんでした。" + "\r\n\r\nエラー内容:\r\n" + ex.Message, "エラー", MessageBoxButton.OK);
            }
        }

        public void Import()
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            openFileDialog1.Filter = "すべてのファイル|*.*|CSV ファイル|*.csv";
            openFileDialog1.FilterIndex = 2;

            //ダイアログを表示する
            if (openFileDialog1.ShowDialog() != true)
            {
                return;
            }
            //ダイアログでファイルを指定して、OKを押されたとき
            string path = openFileDialog1.FileName;

            // Taken before anything is added, so it is the largest ID already stored; rows up to
            // that ID are treated as the old data to replace.
            var maxID = context.Terms.Max(x => x.ID);   //最大値

            var dt = Utils.GetDateTimeNowShort();
            var conf = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                HasHeaderRecord = true
            };
            var added = new List<Term>();
            try
            {
            using (var sr = new StreamReader(path))
            using (var reader = new CsvReader(sr, conf, false))
            {
                reader.Context.RegisterClassMap<TermMapper>();
                // Records are read lazily as the loop advances, so a malformed row can fail
                // partway through after earlier rows were already added.
                var data = reader.GetRecords<Term>();
                foreach (var i in data)
                {
                    // Each imported row gets the same timestamp and the "Admin" user for both its
                    // created and updated fields.
                    i.CreatedAt = dt;
                    i.UpdatedAt = dt;
                    i.CreatedBy = "Admin";
                    i.UpdatedBy = "Admin";
                    context.Terms.Add(i);
                    added.Add(i);
                }
            };
            }
            catch (Exception ex)
            {
                // Detaches the rows added before the failure, so the context holds no partial
                // import.
                context.Terms.RemoveRange(added);
                MessageBox.Show("ファイルを読み込むことができませんでした。" + "\r\n\r\nエラー内容:\r\n" + ex.Message, "エラー", MessageBoxButton.OK);
                return;
            }

            if (maxID != null)
            {
                // Marks every row that existed before the import for deletion, so the file's rows
                // replace the whole table. For example, with stored IDs 1 to 40, maxID is 40 and
                // all 40 rows are removed while the newly read rows are kept.
                context.Terms.RemoveRange(context.Terms.Where(x => x.ID <= maxID));
            }

            try
            {
                // The deletions and additions are saved together in this one SaveChanges call.
                context.SaveChanges();
            }
            catch(Exception ex)
            {
                MessageBox.Show("読み込んだデータをデータベースに保存できませんでした。" + "\r\n\r\nエラー内容:\r\n" + ex.Message, "エラー", MessageBoxButton.OK);
            }

            context.Terms.Load();

            // Sets 1 and then 0 so that listeners see a real change to tab 0, even when tab 0 was
            // already selected.
            TabSelectedIndex = 1;
            TabSelectedIndex = 0;
        }

        #region INotifyPropertyChanged メンバー
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Callers in this class pass nameof explicitly; CallerMemberName fills in the name only
        /// when the argument is left out.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyname = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
        #endregion
    }
}
