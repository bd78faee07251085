/*
 * Shows the database's document templates (DocResource rows) as tiles, filtered by tab, and
 * produces documents from them for the records handed in by the opener. The opener sets 開いた時の書類出力元
 * and the matching Group, Person, InfoA or InfoB list before the window loads. On load, templates
 * that fit that source are flagged IsActionable, and the selected tab's 種類 decides which enabled
 * templates fill DocResourceFileList. Running a template goes through 書類出力実行, which picks a .flxr
 * report preview, an Excel export, or a CSV export (optionally handed to a Word file) by file type
 * and source. Editing, duplicating and layout editing go through ReportSettingView and
 * MainManager, after which the context is reloaded and the tiles rebuilt.
 */
using C1.WPF;
using C1.WPF.FlexReport;
using VeltaZa.Model;
using Prisarix.Utility;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace Prisarix.ReportExport
{
    /// <summary>
    /// ReportMainView.xaml の相互作用ロジック
    /// </summary>
    public partial class ReportMainView : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for LabelOffset. The UI value is 1-based and is passed to the report as
        /// LabelOffset - 1, and only for group output.
        /// </summary>
        private int _labelOffset;
        /// <summary>
        /// Backing field for RepeatNumber, which is passed to each data source's Update call for
        /// .flxr output.
        /// </summary>
        private int _repeatNumber;
        /// <summary>
        /// Set by the opener before Window_Loaded. It selects which data list is exported and which
        /// templates are flagged IsActionable.
        /// </summary>
        public 書類出力元 開いた時の書類出力元 { get; set; }
        /// <summary>
        /// Group rows to export. The two named CSV templates read this list whatever the source is,
        /// so it must be non-null when they run.
        /// </summary>
        public List<Grp> groupDataList { get; set; }
        public List<Person> personDataList { get; set; }
        public List<InfoA> infoADataList { get; set; }
        public List<InfoB> infoBDataList { get; set; }
        /// <summary>
        /// Shared context whose tracked DocResources feed both the IsActionable flags and the tile
        /// list. Window_Loaded and DocResSetting閉じた後 replace it with a fresh one.
        /// </summary>
        private PrisarixEntities context = PrisarixEntities.Create();
        /// <summary>
        /// Collection bound to the tile view. 書類種類に応じて表示を変更 clears and refills it.
        /// </summary>
        public ObservableCollection<DocResourceFile> DocResourceFileList { get; set; } = new ObservableCollection<DocResourceFile>();
        /// <summary>
        /// Raises PropertyChanged through SetField, so bindings update only when the value actually
        /// changes.
        /// </summary>
        public int LabelOffset
        {
            get { return _labelOffset; }
            set { this.SetField(ref _labelOffset, value); }
        }
        public int RepeatNumber
        {
            get { return _repeatNumber; }
            set { this.SetField(ref _repeatNumber, value); }
        }

        public ReportMainView()
        {
            InitializeComponent();
            // Binding to the window itself lets the XAML reach LabelOffset, RepeatNumber and
            // DocResourceFileList directly.
            this.DataContext = this;

            // Defaults: offset 1 means the report starts at label index 0, and the repeat count is
            // 1.
            LabelOffset = 1;
            RepeatNumber = 1;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Console.WriteLine("DocResWindowデータロード");
            // DocResources must be loaded before the flags are set, because IsActionable is set on
            // the tracked entities that the tile list later reads.
            this.context = PrisarixEntities.Create();
            this.context.DocResources.Load();
            データ元IsActionable設定();

            // Changing the selected tab raises TabControl_SelectionChanged, which fills the tiles
            // for the label tab.
            ラベルTabItem.IsSelected = true;

            置換用語設定();
        }

        /// <summary>
        /// Builds the replacement-term dictionary once per process and stores it in SettingInfo; it
        /// is skipped whenever a dictionary already exists. Keys are the Terms' output names, plus
        /// a split postal code, subscriber name, message field and one key per account digit N1 to
        /// N13.
        /// </summary>
        private void 置換用語設定()
        {
            if (SettingInfo.GetInstance.置換用語 == null)
            {
                context.Terms.Load();
                var temp = Prisarix.Utils.Get現時点で利用しているTermのみ2(context.Terms.ToList());

                Dictionary<string, string> dic = new Dictionary<string, string>();

                // Tracks whether a "分類500" entry was already added. Later entries with that output
                // name are skipped, so only the first one's term is kept.
                bool 郵便区分 = false;
                foreach (var item in temp)
                {
                    if (!(郵便区分 && item.出力用名称 == "分類500"))
                    {
                        dic.Add(item.出力用名称, item.用語);
                        if (item.出力用名称 == "分類500")
                        {
                            郵便区分 = true;
                        }
                    }
                }

                // The indexer requires a term with output name "自_郵便番号". Without one it throws
                // KeyNotFoundException.
                string 自_郵便番号 = dic["自_郵便番号"];
                string 自_郵便番号_左 = "";
                string 自_郵便番号_右 = "";
                // Example: "123-4567" gives index 3, left "123", and right taking 8 - 3 - 1 = 4
                // characters, "4567". Without a hyphen the whole value goes to the left part and
                // the right part stays empty.
                if (自_郵便番号.Contains("-"))
                {
                    int index = 自_郵便番号.IndexOf("-");
                    自_郵便番号_左 = 自_郵便番号.Left(index);
                    自_郵便番号_右 = 自_郵便番号.Right(自_郵便番号.Length - index - 1);
                }
                else
                {
                    自_郵便番号_左 = 自_郵便番号;
                }
                dic.Add("自_郵便番号_左", 自_郵便番号_左);
                dic.Add("自_郵便番号_右", 自_郵便番号_右);

                dic.Add("加入者名", SettingInfo.GetInstance.加入者名);
                dic.Add("通信欄", SettingInfo.GetInstance.通信欄);

                // 口座関係を分割して代入
                string kouza = SettingInfo.GetInstance.口座記号;
                // Six spaces are prefixed and six characters taken from the right, so the symbol
                // is right-aligned in six positions. Each of N1 to N6 holds one character, with
                // blanks leading for short values.
                string temp_kouza = Utils.Right("      " + kouza, 6);
                dic.Add("N1", Utils.Mid(temp_kouza, 1, 1));
                dic.Add("N2", Utils.Mid(temp_kouza, 2, 1));
                dic.Add("N3", Utils.Mid(temp_kouza, 3, 1));
                dic.Add("N4", Utils.Mid(temp_kouza, 4, 1));
                dic.Add("N5", Utils.Mid(temp_kouza, 5, 1));
                dic.Add("N6", Utils.Mid(temp_kouza, 6, 1));
                string kouzabango = SettingInfo.GetInstance.口座番号;
                // Same layout over seven positions. For example, "12345" becomes two spaces plus
                // "12345", so N7 and N8 are blank and N9 to N13 are "1" to "5".
                string temp_kouzabango = Utils.Right("       " + kouzabango, 7);
                dic.Add("N7", Utils.Mid(temp_kouzabango, 1, 1));
                dic.Add("N8", Utils.Mid(temp_kouzabango, 2, 1));
                dic.Add("N9", Utils.Mid(temp_kouzabango, 3, 1));
                dic.Add("N10", Utils.Mid(temp_kouzabango, 4, 1));
                dic.Add("N11", Utils.Mid(temp_kouzabango, 5, 1));
                dic.Add("N12", Utils.Mid(temp_kouzabango, 6, 1));
                dic.Add("N13", Utils.Mid(temp_kouzabango, 7, 1));

                // Stored globally, so later openings of this window reuse it unchanged.
                SettingInfo.GetInstance.置換用語 = dic;
            }
        }

        /// <summary>
        /// Sets a template usable when its DataType equals the current source's enum value. When
        /// the window is opened for a single Group, Person, InfoA or InfoB record, a template whose
        /// DataType is the matching データ元 value is also usable. Flags are only ever set to true
        /// here, so the method relies on freshly loaded entities.
        /// </summary>
        private void データ元IsActionable設定()
        {
            foreach (var item in context.DocResources)
            {
                if (item.DataType == (int)this.開いた時の書類出力元)
                {
                    item.IsActionable = true;
                }
                else if (this.開いた時の書類出力元 == 書類出力元.Group && item.DataType == (int)データ元.団体)
                {
                    item.IsActionable = true;
                }
                else if (this.開いた時の書類出力元 == 書類出力元.Person && item.DataType == (int)データ元.個人)
                {
                    item.IsActionable = true;
                }
                else if (this.開いた時の書類出力元 == 書類出力元.InfoA && item.DataType == (int)データ元.情報A)
                {
                    item.IsActionable = true;
                }
                else if (this.開いた時の書類出力元 == 書類出力元.InfoB && item.DataType == (int)データ元.情報B)
                {
                    item.IsActionable = true;
                }
            }
        }

        private void 新規Button_Click(object sender, RoutedEventArgs e)
        {
            // View-only accounts cannot create templates.
            if (LoginUser.Type == AccountType.閲覧)
            {
                return;
            }

            // The new record is seeded with the bundled NewReport.flxr from the application's
            // Resources folder and named with the current date as yyyyMMdd. This window's tiles
            // are not refreshed here.
            ReportSettingView w = new ReportSettingView();
            w.Owner = this;
            w.AddRecord();
            string initFlxrFilePath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\') + "/Resources/書類/Files/NewReport.flxr";
            string name = "NewReport_" + DateTime.Now.ToString("yyyyMMdd") + ".flxr";
            w.UploadFlexReportFile(initFlxrFilePath, name);
            w.ShowDialog();
        }

        private void ShowDocResRecord(object sender, RoutedEventArgs e)
        {
            // The clicked element's DataContext is the template the button belongs to.
            var obj = (sender as FrameworkElement).DataContext as DocResource;
            ShowDocResource設定画面(obj);
        }

        private void ShowDocResource設定画面(DocResource obj)
        {
            var w = new ReportSettingView(obj.ID) { Owner = this };
            w.ShowDialog();
        }

        /// <summary>
        /// Public refresh entry point. Disposing and recreating the context drops cached entities,
        /// so changes saved elsewhere become visible; flags and the current tab's tiles are then
        /// rebuilt in that order.
        /// </summary>
        public void DocResSetting閉じた後()
        {
            this.context.Dispose();
            this.context = PrisarixEntities.Create();
            this.context.DocResources.Load();
            データ元IsActionable設定();

            TabItemに応じて表示();
        }

        private void Button書類出力_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // Unlike the tile and menu paths, this button does not check IsActionable before
            // running.
            var obj = (sender as FrameworkElement).DataContext as DocResource;
            書類出力実行(obj);

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Tile click path. Non-actionable templates are ignored, errors are shown in a dialog, and
        /// the finally block always restores the cursor.
        /// </summary>
        private void DocResourceStackPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                StackPanel sp = sender as StackPanel;
                if (sp != null && sp.Tag is DocResourceFile)
                {
                    var obj = (sp.Tag as DocResourceFile).docResource;

                    if (!obj.IsActionable)
                    {
                        Mouse.OverrideCursor = null;
                        return;
                    }

                    書類出力実行(obj);

                    // Marking the event handled stops it from bubbling to parent elements.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("エラーが発生しました。", ex.Message, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Chooses one output per run, in order. A .flxr template returns early with a report
        /// preview for the matching source. Otherwise a timestamped folder is made, an Excel
        /// template is filled for the source, or a CSV is written when no Excel export ran. Word
        /// templates then get the CSV path and are opened; without Word, the CSV or the Excel
        /// result is revealed.
        /// </summary>
        private void 書類出力実行(DocResource obj)
        {
            if (obj.StoredFileID != null && obj.StoredFile1.Type.ToLower() == ".flxr")
            {
                if (開いた時の書類出力元 == 書類出力元.GroupList || 開いた時の書類出力元 == 書類出力元.Group)
                {
                    var gds = new GroupDataSource();
                    // When the setting hides group numbers, the number is also hidden on "はがき・封筒"
                    // and "ラベル" templates; other kinds keep it.
                    if (SettingInfo.GetInstance.IsShowGroupNo == false)
                    {
                        if (obj.種類 == "はがき・封筒" || obj.種類 == "ラベル")
                        {
                            gds.IsShowNo = false;
                        }
                    }
                    gds.Update(groupDataList, RepeatNumber);
                    MemoryStream msr = new MemoryStream(obj.StoredFile1.FileContent);
                    // The report reads the template from an in-memory copy of the stored bytes.
                    // AfterInitialize runs once all inputs are set by the initializer, and only
                    // then is the report shown.
                    var report = new Report()
                    {
                        LabelOffset = LabelOffset - 1,
                        開いた時の書類出力元 = this.開いた時の書類出力元,
                        groupListSource = gds,
                        fileObjSr = msr,
                    };
                    report.AfterInitialize();
                    report.Show();
                    return;
                }
            }

            // Same pattern for person sources, without a label offset or the group-number rule.
            if (obj.StoredFileID != null && obj.StoredFile1.Type.ToLower() == ".flxr")
            {
                if (開いた時の書類出力元 == 書類出力元.PersonList || 開いた時の書類出力元 == 書類出力元.Person)
                {
                    var pds = new PersonDataSource();
                    pds.Update(personDataList, RepeatNumber);
                    MemoryStream msr = new MemoryStream(obj.StoredFile1.FileContent);
                    var report = new Report()
                    {
                        開いた時の書類出力元 = this.開いた時の書類出力元,
                        personListSource = pds,
                        fileObjSr = msr,
                    };
                    report.AfterInitialize();
                    report.Show();
                    return;
                }
            }

            // Same pattern for InfoA sources.
            if (obj.StoredFileID != null && obj.StoredFile1.Type.ToLower() == ".flxr")
            {
                if (開いた時の書類出力元 == 書類出力元.InfoAList || 開いた時の書類出力元 == 書類出力元.InfoA)
                {
                    var iads = new InfoADataSource();
                    iads.Update(infoADataList, RepeatNumber);
                    MemoryStream msr = new MemoryStream(obj.StoredFile1.FileContent);
                    var report = new Report()
                    {
                        開いた時の書類出力元 = this.開いた時の書類出力元,
                        infoAListSource = iads,
                        fileObjSr = msr,
                    };
                    report.AfterInitialize();
                    report.Show();
                    return;
                }
            }

            // Same pattern for InfoB sources.
            if (obj.StoredFileID != null && obj.StoredFile1.Type.ToLower() == ".flxr")
            {
                if (開いた時の書類出力元 == 書類出力元.InfoBList || 開いた時の書類出力元 == 書類出力元.InfoB)
                {
                    var ibds = new InfoBDataSource();
                    ibds.Update(infoBDataList, RepeatNumber);
                    MemoryStream msr = new MemoryStream(obj.StoredFile1.FileContent);
                    var report = new Report()
                    {
                        開いた時の書類出力元 = this.開いた時の書類出力元,
                        infoBListSource = ibds,
                        fileObjSr = msr,
                    };
                    report.AfterInitialize();
                    report.Show();
                    return;
                }
            }

            // Each run writes into its own folder under Documents\Prisarix\書類, named by date and
            // time to the second. Two runs in the same second share a folder, and files already
            // there are overwritten.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                                 "Prisarix", "書類", DateTime.Now.ToString("yyyyMMdd HHmmss"));
            // CreateDirectory succeeds silently when the folder already exists.
            System.IO.Directory.CreateDirectory(path);

            string source = "";
            string filepath = "";
            string templatePath = "";
            // Once set, later Excel branches and the whole CSV block are skipped, so at most one
            // Excel export runs.
            bool excelExported = false;

            // The template's bytes are copied into the run folder under its stored name. A group
            // data workbook is then written beside it, and ExportExcelCom is given both paths. The
            // data workbook must exist before that last call, since it receives its path.
            if (obj.StoredFileID != null && (obj.StoredFile1.Type.ToLower() == ".xlsx" || obj.StoredFile1.Type.ToLower() == ".xlsm"))
            {
                if (開いた時の書類出力元 == 書類出力元.GroupList || 開いた時の書類出力元 == 書類出力元.Group)
                {
                    filepath = Path.Combine(path, obj.StoredFile1.Name);
                    templatePath = Path.Combine(path, "PrisarixDataGPMAB.xlsx");
                    using (var fileObjSr = new System.IO.MemoryStream(obj.StoredFile1.FileContent))
                    {
                        var ef = new ExportFile()
                        {
                            開いた時の書類出力元 = this.開いた時の書類出力元,
                            GroupData = groupDataList,
                        };
                        using (FileStream fileObj = new FileStream(filepath, FileMode.Create, FileAccess.Write))
                        {
                            fileObjSr.CopyTo(fileObj);
                        }
                        ef.ExportGroupToExcelSource(templatePath);
                        ef.ExportExcelCom(filepath, templatePath);
                    }
                    excelExported = true;
                }
            }

            if (!excelExported && obj.StoredFileID != null && (obj.StoredFile1.Type.ToLower() == ".xlsx" || obj.StoredFile1.Type.ToLower() == ".xlsm"))
            {
                // Person variant, with its own data workbook name.
                if (開いた時の書類出力元 == 書類出力元.PersonList || 開いた時の書類出力元 == 書類出力元.Person)
                {
                    filepath = Path.Combine(path, obj.StoredFile1.Name);
                    templatePath = Path.Combine(path, "PrisarixDataPG.xlsx");
                    using (var fileObjSr = new System.IO.MemoryStream(obj.StoredFile1.FileContent))
                    {
                        var ef = new ExportFile()
                        {
                            開いた時の書類出力元 = this.開いた時の書類出力元,
                            PersonData = personDataList,
                        };
                        using (FileStream fileObj = new FileStream(filepath, FileMode.Create, FileAccess.Write))
                        {
                            fileObjSr.CopyTo(fileObj);
                        }
                        ef.ExportPersonToExcelSource(templatePath);
                        ef.ExportExcelCom(filepath, templatePath);
                    }
                    excelExported = true;
                }
            }

            if (!excelExported && obj.StoredFileID != null && (obj.StoredFile1.Type.ToLower() == ".xlsx" || obj.StoredFile1.Type.ToLower() == ".xlsm"))
            {
                // InfoA variant, with its own data workbook name.
                if (開いた時の書類出力元 == 書類出力元.InfoAList || 開いた時の書類出力元 == 書類出力元.InfoA)
                {
                    filepath = Path.Combine(path, obj.StoredFile1.Name);
                    templatePath = Path.Combine(path, "PrisarixDataAG.xlsx");
                    using (var fileObjSr = new System.IO.MemoryStream(obj.StoredFile1.FileContent))
                    {
                        var ef = new ExportFile()
                        {
                            開いた時の書類出力元 = this.開いた時の書類出力元,
                            InfoAData = infoADataList,
                        };
                        using (FileStream fileObj = new FileStream(filepath, FileMode.Create, FileAccess.Write))
                        {
                            fileObjSr.CopyTo(fileObj);
                        }
                        ef.ExportInfoAToExcelSource(templatePath);
                        ef.ExportExcelCom(filepath, templatePath);
                    }
                    excelExported = true;
                }
            }

            if (!excelExported && obj.StoredFileID != null && (obj.StoredFile1.Type.ToLower() == ".xlsx" || obj.StoredFile1.Type.ToLower() == ".xlsm"))
            {
                // InfoB variant, with its own data workbook name.
                if (開いた時の書類出力元 == 書類出力元.InfoBList || 開いた時の書類出力元 == 書類出力元.InfoB)
                {
                    filepath = Path.Combine(path, obj.StoredFile1.Name);
                    templatePath = Path.Combine(path, "PrisarixDataBG.xlsx");
                    using (var fileObjSr = new System.IO.MemoryStream(obj.StoredFile1.FileContent))
                    {
                        var ef = new ExportFile()
                        {
                            開いた時の書類出力元 = this.開いた時の書類出力元,
                            InfoBData = infoBDataList,
                        };
                        using (FileStream fileObj = new FileStream(filepath, FileMode.Create, FileAccess.Write))
                        {
                            fileObjSr.CopyTo(fileObj);
                        }
                        ef.ExportInfoBToExcelSource(templatePath);
                        ef.ExportExcelCom(filepath, templatePath);
                    }
                    excelExported = true;
                }
            }

            // Template names take precedence over the source. "団体個人のCSV" calls ExportListCSV with
            // true and the plain group list calls it with false. If nothing matches, source stays
            // empty.
            if (!excelExported)
            {
                if (obj.名前 == "団体個人のCSV")
                {
                    source = Path.Combine(path, "団体個人リスト.csv");
                    var ef = new ExportFile()
                    {
                        開いた時の書類出力元 = this.開いた時の書類出力元,
                        GroupData = groupDataList,
                    };
                    ef.ExportListCSV(source, true);
                }
                else if (obj.名前 == "団体メモのCSV")
                {
                    source = Path.Combine(path, "団体メモリスト.csv");
                    // Memos are gathered from every group in the list into one flat list.
                    var groupMemoData = new List<GroupMemo>();
                    foreach (var item in groupDataList)
                    {
                        groupMemoData.AddRange(item.GroupMemoes.ToList());
                    }
                    var ef = new ExportFile()
                    {
                        開いた時の書類出力元 = this.開いた時の書類出力元,
                        GroupMemoData = groupMemoData,
                    };
                    ef.ExportGroupMemoListCSV(source);
                }
                else if (開いた時の書類出力元 == 書類出力元.GroupList || 開いた時の書類出力元 == 書類出力元.Group)
                {
                    source = Path.Combine(path, "団体リスト.csv");
                    var ef = new ExportFile()
                    {
                        開いた時の書類出力元 = this.開いた時の書類出力元,
                        GroupData = groupDataList,
                    };
                    ef.ExportListCSV(source, false);
                }
                else if (開いた時の書類出力元 == 書類出力元.PersonList || 開いた時の書類出力元 == 書類出力元.Person)
                {
                    source = Path.Combine(path, "個人リスト.csv");
                    var ef = new ExportFile()
                    {
                        開いた時の書類出力元 = this.開いた時の書類出力元,
                        PersonData = personDataList,
                    };
                    ef.ExportPersonListCSV(source);
                }
                else if (開いた時の書類出力元 == 書類出力元.InfoAList || 開いた時の書類出力元 == 書類出力元.InfoA)
                {
                    source = Path.Combine(path, "情報Aリスト.csv");
                    var ef = new ExportFile()
                    {
                        開いた時の書類出力元 = this.開いた時の書類出力元,
                        InfoAData = infoADataList,
                    };
                    ef.ExportInfoAListCSV(source);
                }
                else if (開いた時の書類出力元 == 書類出力元.InfoBList || 開いた時の書類出力元 == 書類出力元.InfoB)
                {
                    source = Path.Combine(path, "情報Bリスト.csv");
                    var ef = new ExportFile()
                    {
                        開いた時の書類出力元 = this.開いた時の書類出力元,
                        InfoBData = infoBDataList,
                    };
                    ef.ExportInfoBListCSV(source);
                }
            }

            // Word templates whose file name contains "replace" (case-insensitive) go through the
            // same steps as other Word files. In both cases the bytes are written into the run
            // folder, the CSV path from above is given as the data source, Explorer opens with the
            // file selected, and Word is opened.
            if (obj.StoredFileID != null && obj.StoredFile1.Name.ToLower().Contains("replace"))
            {
                if (obj.StoredFile1.Type.ToLower() == ".doc" || obj.StoredFile1.Type.ToLower() == ".docx")
                {
                    byte[] b = obj.StoredFile1.FileContent;
                    string tempFilePath = Path.Combine(path, obj.StoredFile1.Name);
                    File.WriteAllBytes(tempFilePath, b);
                    var ew = new ExportWord();
                    ew.WordFilePath = tempFilePath;
                    ew.DataSrcPath = source;
                    System.Diagnostics.Process.Start("EXPLORER.EXE", @"/select,""" + tempFilePath + @"""");
                    ew.OpenWordFile();
                    Mouse.OverrideCursor = null;
                    return;
                }
            }

            if (obj.StoredFileID != null && (obj.StoredFile1.Type.ToLower() == ".doc" || obj.StoredFile1.Type.ToLower() == ".docx"))
            {
                byte[] b = obj.StoredFile1.FileContent;
                string tempFilePath = Path.Combine(path, obj.StoredFile1.Name);
                File.WriteAllBytes(tempFilePath, b);
                var ew = new ExportWord();

                ew.WordFilePath = tempFilePath;
                ew.DataSrcPath = source;
                System.Diagnostics.Process.Start("EXPLORER.EXE", @"/select,""" + tempFilePath + @"""");
                ew.OpenWordFile();
                Mouse.OverrideCursor = null;
                return;
            }
            // Without a Word template, the CSV is revealed in Explorer and opened with its
            // associated program. Otherwise the Excel result is revealed. When neither was
            // written, both paths are empty and nothing opens.
            if (File.Exists(source))
            {
                System.Diagnostics.Process.Start("EXPLORER.EXE", @"/select,""" + source + @"""");
                System.Diagnostics.Process.Start(source);
            }
            else if (File.Exists(filepath))
            {
                System.Diagnostics.Process.Start("EXPLORER.EXE", @"/select,""" + filepath + @"""");
            }
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged also bubbles up from selectors inside the tabs. Only events raised
            // by the TabControl itself rebuild the tiles.
            if (!(e.Source is TabControl))
            {
                return;
            }

            TabItemに応じて表示();
        }

        /// <summary>
        /// Maps the selected tab to the 種類 filter string; "全て" means every kind.
        /// </summary>
        private void TabItemに応じて表示()
        {
            if (全てTabItem.IsSelected)
            {
                書類種類に応じて表示を変更("全て");
            }
            else if (ラベルTabItem.IsSelected)
            {
                書類種類に応じて表示を変更("ラベル");
            }
            else if (はがきTabItem.IsSelected)
            {
                書類種類に応じて表示を変更("はがき・封筒");
            }
            else if (名簿TabItem.IsSelected)
            {
                書類種類に応じて表示を変更("名簿");
            }
            else if (請求書TabItem.IsSelected)
            {
                書類種類に応じて表示を変更("請求書");
            }
            else if (分析TabItem.IsSelected)
            {
                書類種類に応じて表示を変更("分析");
            }
            else if (その他TabItem.IsSelected)
            {
                書類種類に応じて表示を変更("その他");
            }
        }
        /// <summary>
        /// Rebuilds the tiles from enabled templates of the chosen kind, ordered by 順番. Each tile
        /// carries a thumbnail, title, tooltip, icon and opacity.
        /// </summary>
        private void 書類種類に応じて表示を変更(string 選択)
        {
            Console.WriteLine("書類種類に応じて表示を変更");
            List<DocResource> docs;

            if (選択 == "全て")
            {
                docs = context.DocResources.Where(x => x.IsEnable == true).OrderBy(x => x.順番).ToList();
            }
            else
            {
                docs = context.DocResources.Where(x => x.種類 == 選択 && x.IsEnable == true).OrderBy(x => x.順番).ToList();
            }

            DocResourceFileList.Clear();
            foreach (var item in docs)
            {
                BitmapImage bi = new BitmapImage();

                // Thumbnails are read one by one through LoadImage, each with its own context; 150
                // is passed to the converter. Templates without an image use the bundled
                // noimage.bmp.
                if (item.ImageStoredFileID != null)
                {
                    string type = "";
                    bi = Utils.ConvertToBitMapImage(LoadImage((int)item.ImageStoredFileID, out type), 150);
                }
                else
                {
                    bi = new BitmapImage(new Uri("../Resources/noimage.bmp", UriKind.Relative));
                }

                DocResourceFile drf = new DocResourceFile() { ImageSource = bi };

                drf.ItemTitle = item.名前;
                drf.docResource = item;

                // The tooltip shows the file name on the first line, then 解説. A template without a
                // file shows only 解説.
                string typeString = item.StoredFile1 == null ? "" : item.StoredFile1.Name + "\r\n";
                drf.ToolTipText = typeString + item.解説;
                // The icon follows the stored file type. A template with no file gets the
                // delimited-file icon, which matches its CSV-only output path. Other types keep
                // the tile's defaults.
                if (item.StoredFile1 == null)
                {
                    drf.IconName = "FileDelimited";
                    drf.IconColor = "#FF217346";
                }
                else if (item.StoredFile1.Type.ToLower() == ".xlsx" || item.StoredFile1.Type.ToLower() == ".xlsm")
                {
                    drf.IconName = "FileExcelBox";
                    drf.IconColor = "#FF217346";
                }
                else if (item.StoredFile1.Type.ToLower() == ".doc" || item.StoredFile1.Type.ToLower() == ".docx")
                {
                    drf.IconName = "FileWordBox";
                    drf.IconColor = "#FF2B579A";
                }
                else if (item.StoredFile1.Type.ToLower() == ".flxr")
                {
                    drf.IconName = "FileOutline";
                    drf.IconColor = "#FF000000";
                }

                // Non-actionable tiles are drawn half transparent; the tile and menu output
                // handlers ignore them.
                if (!item.IsActionable)
                {
                    drf.Opacity = "0.5";
                }

                DocResourceFileList.Add(drf);
            }
        }
        /// <summary>
        /// Reads one stored file through a short-lived context. When the id is not found, both the
        /// bytes and the type come back null.
        /// </summary>
        private byte[] LoadImage(int id, out string type)
        {
            byte[] file = null;
            string typeTemp = null;

            using (var ctx = PrisarixEntities.Create())
            {
                StoredFile imageStoredFile = ctx.StoredFiles.FirstOrDefault(x => x.ID == id);

                if (imageStoredFile != null)
                {
                    file = imageStoredFile.FileContent;
                    typeTemp = imageStoredFile.Type;
                }
            }

            type = typeTemp;
            return file;
        }

        /// <summary>
        /// Context-menu edit. The template comes from the menu item's Tag, and view-only accounts
        /// are blocked.
        /// </summary>
        private void 編集MenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (LoginUser.Type == AccountType.閲覧)
            {
                return;
            }

            MenuItem mi = sender as MenuItem;
            if (mi != null && mi.Tag is DocResourceFile)
            {
                var obj = (mi.Tag as DocResourceFile).docResource;
                ShowDocResource設定画面(obj);
            }
        }

        /// <summary>
        /// Context-menu output. Like the tile click, it skips non-actionable templates, but it sets
        /// no wait cursor.
        /// </summary>
        private void 出力MenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi != null && mi.Tag is DocResourceFile)
            {
                var obj = (mi.Tag as DocResourceFile).docResource;
                if (!obj.IsActionable)
                {
                    return;
                }
                書類出力実行(obj);
            }
        }

        /// <summary>
        /// Edits the first selected tile and does nothing when no tile is selected.
        /// </summary>
        private void 編集Button_Click(object sender, RoutedEventArgs e)
        {
            if (LoginUser.Type == AccountType.閲覧)
            {
                return;
            }

            if (docResourceListView.SelectedItems.Count == 0)
            {
                return;
            }

            var obj = (docResourceListView.SelectedItems[0] as DocResourceFile).docResource;
            ShowDocResource設定画面(obj);
        }

        /// <summary>
        /// Opens the first selected tile in the layout designer, subject to the same account and
        /// selection checks.
        /// </summary>
        private void レイアウト編集Button_Click(object sender, RoutedEventArgs e)
        {
            if (LoginUser.Type == AccountType.閲覧)
            {
                return;
            }

            if (docResourceListView.SelectedItems.Count == 0)
            {
                return;
            }

            var obj = (docResourceListView.SelectedItems[0] as DocResourceFile).docResource;
            OpenFileWithVeltaZa(obj);
        }
        private void レイアウト編集MenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (LoginUser.Type == AccountType.閲覧)
            {
                return;
            }

            MenuItem mi = sender as MenuItem;
            if (mi != null && mi.Tag is DocResourceFile)
            {
                var obj = (mi.Tag as DocResourceFile).docResource;
                OpenFileWithVeltaZa(obj);
            }
        }

        /// <summary>
        /// Locked templates are refused with a message before the designer opens.
        /// </summary>
        private void OpenFileWithVeltaZa(DocResource obj)
        {
            if (obj.IsLocked)
            {
                MessageEx.ShowDialog("初期ファイルはレイアウト編集できません。", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            ShowVeltaZa(obj);
        }

        /// <summary>
        /// The template last opened in the designer; SaveFlexReport writes back to this record. The
        /// designer instance is reused across openings and closed with this window.
        /// </summary>
        DocResource objectOnDesigner;
        MainManager designerMainManager;
        private void ShowVeltaZa(DocResource obj)
        {
            // Only .flxr templates can be opened in the designer; other types get a message.
            if (obj.StoredFileID != null && obj.StoredFile1.Type.ToLower() == ".flxr")
            {
                objectOnDesigner = obj;

                if (designerMainManager == null)
                {
                    designerMainManager = new MainManager();
                }
                // The designer is given a reference to this window before the report text is
                // loaded.
                designerMainManager.DocResourceHelperClass = this;
                designerMainManager.Show();

                // The stored bytes are decoded as text by StreamReader, which defaults to UTF-8
                // unless a byte-order mark says otherwise.
                var sr = new StreamReader(new MemoryStream(obj.StoredFile1.FileContent));
                string tempText = sr.ReadToEnd();
                sr.Close();
                designerMainManager.Load(tempText, obj.StoredFile1.Name);
            }
            else
            {
                MessageEx.ShowDialog("レポートファイル以外は、レイアウト編集は出来ません。", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }
        /// <summary>
        /// Returns false when no template has been opened in the designer. Otherwise it opens the
        /// template's settings window far off screen, uploads the given file with an empty name,
        /// closes the window and returns true.
        /// </summary>
        public bool SaveFlexReport(string filePath)
        {
            if (objectOnDesigner == null)
            {
                return false;
            }

            var w = new ReportSettingView(objectOnDesigner.ID)
            {
                Owner = this,
                Left = -10000,
            };
            w.Show();

            w.UploadFlexReportFile(filePath, "");
            w.Close();
            return true;
        }

        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://help.example/customer/help/export-document/") { UseShellExecute = true });
        }

        private void 閉じるButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Closing this window also closes any designer it opened.
            if (designerMainManager != null)
            {
                designerMainManager.Close();
            }
        }

        private void 複製MenuItem_Click(object sender, RoutedEventArgs e)
        {
            PreDuplicate();
        }

        private void 複製Button_Click(object sender, RoutedEventArgs e)
        {
            PreDuplicate();
        }
        /// <summary>
        /// Shared by the duplicate menu item and button. Both act on the first selected tile, not
        /// on the menu's Tag.
        /// </summary>
        private void PreDuplicate()
        {
            if (LoginUser.Type == AccountType.閲覧)
            {
                return;
            }

            if (docResourceListView.SelectedItems.Count == 0)
            {
                return;
            }

            var obj = (docResourceListView.SelectedItems[0] as DocResourceFile).docResource;
            Duplicate(obj);
        }

        /// <summary>
        /// After ReportSettingView copies the template, DocResources is reloaded into the existing
        /// context rather than a new one. Flags and tiles are then rebuilt.
        /// </summary>
        private void Duplicate(DocResource source)
        {
            var w = new ReportSettingView() { Owner = this };
            w.Duplicate(source);

            this.context.DocResources.Load();
            データ元IsActionable設定();

            TabItemに応じて表示();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Returns false and raises no event when the new value equals the old one.
        /// CallerMemberName fills in the calling property's name.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }
    }
}
