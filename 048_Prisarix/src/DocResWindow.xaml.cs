/*
 * Shows the document templates stored in the database as a tab-filtered tile list and runs output
 * for the chosen one against the data list the caller passed in. The caller sets 開いた時の書類出力元 and
 * the matching data list before the window loads. On load, the window loads DocResources into its
 * entity context, flags which templates fit that source, caches replacement terms in SettingInfo
 * once, and selects the label tab, which fills the list. Tiles, menus and buttons all lead to
 * 書類出力実行, which opens a FlexReport for .flxr templates or writes a CSV to a timestamped folder and
 * then starts a Word merge or opens the CSV.
 */
using C1.WPF.FlexReport;
using Prisarix.DocResource;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace Prisarix
{
    /// <summary>
    /// DocResWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class DocResWindow : Window
    {
        /// <summary>
        /// View source taken from the window's XAML resources in Window_Loaded; it is null until
        /// then, and 書類種類に応じて表示を変更 returns early while it is null.
        /// </summary>
        private System.Windows.Data.CollectionViewSource docResourceViewSource;

        /// <summary>
        /// 開いた時の書類出力元 decides which templates are actionable and which of the four lists below is
        /// used for output. Only the list that matches it needs to be set.
        /// </summary>
        public Window parentWindow { get; set; }
        public 書類出力元 開いた時の書類出力元 { get; set; }
        public List<Grp> groupDataList { get; set; }
        public List<Person> personDataList { get; set; }
        public List<InfoA> infoADataList { get; set; }
        public List<InfoB> infoBDataList { get; set; }

        /// <summary>
        /// Shared by the flagging, listing and output code. It is replaced in Window_Loaded and in
        /// DocResSetting閉じた後, so entity flags set on one context are lost when it is swapped.
        /// </summary>
        private PrisarixEntities context = PrisarixEntities.Create();

        //--------------------コンストラクタ

        public DocResWindow()
        {
            InitializeComponent();
        }

        //--------------------メソッド

        #region 読込時、置換用語設定

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Templates are loaded into the tracker first, so later enumerations and queries on
            // this context return the same tracked instances and keep the IsActionable flags set
            // below.
            context = PrisarixEntities.Create();
            context.DocResources.Load();

            データ元IsActionable設定();

            // Fetched before the tab is selected, because selecting the tab can raise
            // SelectionChanged, and the list is built only when this is non-null.
            docResourceViewSource =
                (System.Windows.Data.CollectionViewSource)this.FindResource("docResourceViewSource");

            ラベルTabItem.IsSelected = true;

            置換用語設定();
        }

        /// <summary>
        /// Builds the term dictionary only once per process; later windows reuse the copy in
        /// SettingInfo, so term edits made afterwards are not picked up here.
        /// </summary>
        private void 置換用語設定()
        {
            if (SettingInfo.GetInstance.置換用語 == null)
            {
                context.Terms.Load();
                var activeTerms = Utils.Get現時点で利用しているTermのみ2(context.Terms.ToList());

                Dictionary<string, string> dic = new Dictionary<string, string>();
                // Only the first active term with output name 分類500 is kept; later ones are
                // skipped so that Add does not throw on the duplicate key. A duplicate of any
                // other output name would still throw.
                var flg = false;
                foreach (var x in activeTerms)
                {
                    if (flg && x.出力用名称 == "分類500")
                    {
                        continue;
                    }
                    dic.Add(x.出力用名称, x.用語);

                    if (x.出力用名称 == "分類500")
                    {
                        flg = true;
                    }
                }

                // Throws KeyNotFoundException if no active term has this output name. The value is
                // split at its first hyphen, for example "123-4567": a=3, left "123", right takes
                // 8-3-1=4 characters, "4567". Without a hyphen, the whole value goes left and
                // right stays empty.
                var oya = dic["自_郵便番号"];
                var left = "";
                var right = "";
                if (oya.Contains("-"))
                {
                    var a = oya.IndexOf("-");
                    left = oya.Left(a);
                    right = oya.Right(oya.Length - a - 1);
                }
                else
                {
                    left = oya;
                }
                dic.Add("自_郵便番号_左", left);
                dic.Add("自_郵便番号_右", right);

                dic.Add("加入者名", SettingInfo.GetInstance.加入者名);
                dic.Add("通信欄", SettingInfo.GetInstance.通信欄);

                var 記号 = SettingInfo.GetInstance.口座記号;
                // The padding lets a code shorter than six characters still fill six positions;
                // N1..N6 then each get one character, with blanks at the front for a short code.
                var 記号2 = Utils.Right("      " + 記号, 6);
                dic.Add("N1", Utils.Mid(記号2, 1, 1));
                dic.Add("N2", Utils.Mid(記号2, 2, 1));
                dic.Add("N3", Utils.Mid(記号2, 3, 1));
                dic.Add("N4", Utils.Mid(記号2, 4, 1));
                dic.Add("N5", Utils.Mid(記号2, 5, 1));
                dic.Add("N6", Utils.Mid(記号2, 6, 1));

                var 番号 = SettingInfo.GetInstance.口座番号;
                // Same scheme as the code above but with seven positions, giving N7..N13 one
                // character each of the account number.
                var 番号2 = Utils.Right("       " + 番号, 7);
                dic.Add("N7", Utils.Mid(番号2, 1, 1));
                dic.Add("N8", Utils.Mid(番号2, 2, 1));
                dic.Add("N9", Utils.Mid(番号2, 3, 1));
                dic.Add("N10", Utils.Mid(番号2, 4, 1));
                dic.Add("N11", Utils.Mid(番号2, 5, 1));
                dic.Add("N12", Utils.Mid(番号2, 6, 1));
                dic.Add("N13", Utils.Mid(番号2, 7, 1));

                SettingInfo.GetInstance.置換用語 = dic;
            }
        }

        #endregion

        #region データ元IsActionable設定

        /// <summary>
        /// Flags a template as actionable when its DataType equals the opening source. A
        /// single-item source (Group, Person, InfoA, InfoB) also accepts templates made for the
        /// matching list type. The method only ever sets true and never clears a flag.
        /// </summary>
        private void データ元IsActionable設定()
        {
            foreach (var x in context.DocResources)
            {
                if (x.DataType == (int)開いた時の書類出力元)
                {
                    x.IsActionable = true;
                    continue;
                }

                if (開いた時の書類出力元 == 書類出力元.Group)
                {
                    if (x.DataType == (int)書類出力元.GroupList)
                    {
                        x.IsActionable = true;
                        continue;
                    }
                }

                if (開いた時の書類出力元 == 書類出力元.Person)
                {
                    if (x.DataType == (int)書類出力元.PersonList)
                    {
                        x.IsActionable = true;
                        continue;
                    }
                }

                if (開いた時の書類出力元 == 書類出力元.InfoA)
                {
                    if (x.DataType == (int)書類出力元.InfoAList)
                    {
                        x.IsActionable = true;
                        continue;
                    }
                }

                if (開いた時の書類出力元 == 書類出力元.InfoB)
                {
                    if (x.DataType == (int)書類出力元.InfoBList)
                    {
                        x.IsActionable = true;
                        continue;
                    }
                }
            }
        }

        #endregion

        #region 新規Button_Click

        /// <summary>
        /// AddRecord is called before ShowDialog so that the dialog opens in new-record mode
        /// instead of loading an existing ID.
        /// </summary>
        private void 新規Button_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new DocResSettingWindow() { Owner = this };
            dialog.AddRecord();
            dialog.ShowDialog();
        }

        #endregion

        #region ShowDocResRecord

        private void ShowDocResRecord(object sender, RoutedEventArgs e)
        {
            var currentObj = ((FrameworkElement)sender).DataContext as DocResource;
            ShowDocResource設定画面(currentObj);
        }

        private void ShowDocResource設定画面(DocResource obj)
        {
            // The dialog receives only the ID, not the entity, so it reads the record itself
            // rather than sharing this window's context.
            var dialog = new DocResSettingWindow() { Owner = this, CurrentID = obj.ID };
            dialog.ShowDialog();
        }

        #endregion

        #region DocResSetting閉じた後

        //ウィンドウを閉じた時の処理
        public void DocResSetting閉じた後()
        {
            // A fresh context is created so that changes saved through the settings dialog are
            // read from the database. Because the new entities carry no flags yet, flagging must
            // be rerun before the list is redrawn.
            context.Dispose();

            context = PrisarixEntities.Create();
            context.DocResources.Load();

            //データ元IsActionable設定
            データ元IsActionable設定();

            var 表示する = SettingInfo.GetInstance.リストに表示する書類種類;

            TabItemに応じて表示();
        }

        #endregion

        #region Main実行Button_Click

        //------更新・出力ボタンをクリック
        private void 書類出力Btn_Click(object sender, RoutedEventArgs e)
        {
            DocResource currentObj = ((FrameworkElement)sender).DataContext as DocResource;

            書類出力実行(currentObj);
        }

        private void DocResourceStackPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            StackPanel stackPanel = sender as StackPanel;
            if (stackPanel == null)
            {
                return;
            }

            // Tiles carry their DocResourceFile wrapper in Tag; anything else is ignored.
            if (!(stackPanel.Tag is DocResourceFile))
            {
                return;
            }

            DocResource currentObj = ((DocResourceFile)stackPanel.Tag).docResource;
            if (!currentObj.IsActionable)
            {
                return;
            }

            書類出力実行(currentObj);

            // Handled is set only after output runs, so clicks on non-actionable tiles keep
            // routing as usual.
            e.Handled = true;
        }

        /// <summary>
        /// Each of the four .flxr blocks builds the data source for one origin, wraps the stored
        /// template bytes in a MemoryStream and shows a Report. A .flxr template whose origin
        /// matches none of them falls through to the CSV path below.
        /// </summary>
        private void 書類出力実行(DocResource obj)
        {
            if (obj.StoredFileID != null && obj.StoredFile1.Type.ToLower() == ".flxr")
            {
                if (開いた時の書類出力元 == 書類出力元.GroupList || 開いた時の書類出力元 == 書類出力元.Group)
                {
                    var sourceData = new GroupDataSource();

                    // Numbers are hidden only when the setting is off and the template is of type
                    // はがき・封筒 or ラベル; all other group reports keep the default.
                    if(!SettingInfo.GetInstance.IsShowGroupNo)
                    {
                        if(obj.種類 == "はがき・封筒" || obj.種類 == "ラベル" )
                        {
                            sourceData.IsShowNo = false;
                        }
                    }

                    sourceData.Update(groupDataList);

                    MemoryStream st = new MemoryStream(obj.StoredFile1.FileContent);

                    Report frm = new Report() { 開いた時の書類出力元 = 開いた時の書類出力元, groupListSource = sourceData, fileObjSr = st };
                    // AfterInitialize is called after the object initializer has set the source
                    // and stream, and before Show.
                    frm.AfterInitialize();
                    frm.Show();
                    return;
                }
            }

            if (obj.StoredFileID != null && obj.StoredFile1.Type.ToLower() == ".flxr")
            {
                if (開いた時の書類出力元 == 書類出力元.PersonList || 開いた時の書類出力元 == 書類出力元.Person)
                {
                    var sourceData = new PersonDataSource();

                    sourceData.Update(personDataList);

                    MemoryStream st = new MemoryStream(obj.StoredFile1.FileContent);

                    Report frm = new Report() { 開いた時の書類出力元 = 開いた時の書類出力元, personListSource = sourceData, fileObjSr = st };

                    frm.AfterInitialize();

                    frm.Show();
                    return;
                }
            }

            if (obj.StoredFileID != null && obj.StoredFile1.Type.ToLower() == ".flxr")
            {
                if (開いた時の書類出力元 == 書類出力元.InfoAList || 開いた時の書類出力元 == 書類出力元.InfoA)
                {
                    var InfoAListDataSource = new InfoADataSource();

                    InfoAListDataSource.Update(infoADataList);

                    MemoryStream st = new MemoryStream(obj.StoredFile1.FileContent);

                    Report frm = new Report() { 開いた時の書類出力元 = 開いた時の書類出力元, infoAListSource = InfoAListDataSource, fileObjSr = st };
                    frm.AfterInitialize();
                    frm.Show();
                    return;
                }
            }

            if (obj.StoredFileID != null && obj.StoredFile1.Type.ToLower() == ".flxr")
            {
                if (開いた時の書類出力元 == 書類出力元.InfoBList || 開いた時の書類出力元 == 書類出力元.InfoB)
                {
                    var InfoBListDataSource = new InfoBDataSource();

                    InfoBListDataSource.Update(infoBDataList);

                    MemoryStream st = new MemoryStream(obj.StoredFile1.FileContent);

                    Report frm = new Report() { 開いた時の書類出力元 = 開いた時の書類出力元, infoBListSource = InfoBListDataSource, fileObjSr = st };
                    frm.AfterInitialize();
                    frm.Show();
                    return;
                }
            }

            //Wordファイルの場合のみ、_srcはitem.Key = dataSrcとして、
            //ドキュメントフォルダに出力し、Word差込開始する
            //その他については出力実行するたびに、新規でファイル出力する

            //ファイルの出力フォルダ
            //Personal＝ドキュメントフォルダ
            var folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ガンジス", DateTime.Now.ToString("yyyyMMdd HHmmss"));
            // The folder name holds the time down to the second, so each run normally gets a new
            // folder. Two runs within the same second share one, and CreateDirectory does not fail
            // on an existing folder.
            Directory.CreateDirectory(folderPath);

            var dataSrcPath = "";

            // Exactly one of these blocks runs for a given origin, choosing the CSV name and the
            // export method that matches the list the caller supplied.
            if (開いた時の書類出力元 == 書類出力元.GroupList || 開いた時の書類出力元 == 書類出力元.Group)
            {
                dataSrcPath = Path.Combine(folderPath, $"団体リスト.csv");
                var Output = new ファイル出力() { 開いた時の書類出力元 = 開いた時の書類出力元, groupData = groupDataList };
                Output.ExportListCSV(dataSrcPath);
            }

            if (開いた時の書類出力元 == 書類出力元.PersonList || 開いた時の書類出力元 == 書類出力元.Person)
            {
                dataSrcPath = Path.Combine(folderPath, $"個人リスト.csv");
                var Output = new ファイル出力() { 開いた時の書類出力元 = 開いた時の書類出力元, personData = personDataList };
                Output.ExportPersonListCSV(dataSrcPath);
            }

            if (開いた時の書類出力元 == 書類出力元.InfoAList || 開いた時の書類出力元 == 書類出力元.InfoA)
            {
                dataSrcPath = Path.Combine(folderPath, $"情報Aリスト.csv");
                var Output = new ファイル出力() { 開いた時の書類出力元 = 開いた時の書類出力元, infoAData = infoADataList };
                Output.ExportInfoAListCSV(dataSrcPath);
            }

            if (開いた時の書類出力元 == 書類出力元.InfoBList || 開いた時の書類出力元 == 書類出力元.InfoB)
            {
                dataSrcPath = Path.Combine(folderPath, $"情報Bリスト.csv");
                var Output = new ファイル出力() { 開いた時の書類出力元 = 開いた時の書類出力元, InfoBData = infoBDataList };
                Output.ExportInfoBListCSV(dataSrcPath);
            }

            if (obj.StoredFileID != null)
            {
                // For Word templates, the stored bytes are written beside the CSV under their
                // stored file name. ExportWord gets both paths, so the document can merge from the
                // CSV that was just written.
                if (obj.StoredFile1.Type.ToLower() == ".doc" || obj.StoredFile1.Type.ToLower() == ".docx")
                {
                    var buffer = obj.StoredFile1.FileContent;
                    var wordFilePath = Path.Combine(folderPath, obj.StoredFile1.Name);
                    File.WriteAllBytes(wordFilePath, buffer);

                    //書き出したデータソースファイルを開く
                    ExportWord exportWord = new ExportWord();
                    exportWord.WordFilePath = wordFilePath;
                    exportWord.DataSrcPath = dataSrcPath;
                    System.Diagnostics.Process.Start("EXPLORER.EXE", @"/select,""" + wordFilePath + @"""");

                    exportWord.OpenWordFile();
                    return;
                }
            }

            // Non-Word output: Explorer highlights the CSV, then the CSV is opened with its
            // default associated application.
            System.Diagnostics.Process.Start("EXPLORER.EXE", @"/select,""" + dataSrcPath + @"""");
            System.Diagnostics.Process.Start(dataSrcPath);
        }

        #endregion

        #region TabControl

        //Tab変更時
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a routed event that also bubbles up from selectors inside the
            // tabs, such as the list view, so only changes raised by the TabControl itself rebuild
            // the list.
            if (!(e.Source is TabControl))
            {
                return;
            }

            TabItemに応じて表示();
        }

        #endregion

        #region TabItemに応じて表示

        /// <summary>
        /// Maps the selected tab to a document type string that must equal the stored 種類 values;
        /// "全て" means no type filter. If no tab is selected, nothing is redrawn.
        /// </summary>
        private void TabItemに応じて表示()
        {
            if (全てTabItem.IsSelected == true)
            {
                書類種類に応じて表示を変更("全て");
            }
            else if (ラベルTabItem.IsSelected == true)
            {
                書類種類に応じて表示を変更("ラベル");
            }
            else if (はがきTabItem.IsSelected == true)
            {
                書類種類に応じて表示を変更("はがき・封筒");
            }
            else if (名簿TabItem.IsSelected == true)
            {
                書類種類に応じて表示を変更("名簿");
            }
            else if (請求書TabItem.IsSelected == true)
            {
                書類種類に応じて表示を変更("請求書");
            }
            else if (その他TabItem.IsSelected == true)
            {
                書類種類に応じて表示を変更("その他");
            }
        }

        #endregion

        #region 書類種類に応じて表示を変更

        private void 書類種類に応じて表示を変更(string 選択)
        {
            if (docResourceViewSource == null)
            {
                return;
            }

            List<DocResource> list;

            if (選択 == "全て")
            {
                // Both queries show only enabled templates, ordered by 順番, and run against the
                // tracked context so the IsActionable flags stay on the returned entities.
                list =
                    (from x in context.DocResources
                     where x.IsEnable == true
                     orderby x.順番
                     select x).ToList();
            }
            else
            {
                list =
                    (from x in context.DocResources
                     where x.種類 == 選択 && x.IsEnable == true
                     orderby x.順番
                     select x).ToList();
            }

            docResourceViewSource.Source = list;

            // The list view is filled by hand with DocResourceFile wrappers, so it is cleared
            // first to avoid duplicating tiles on each tab change.
            docResourceListView.Items.Clear();

            foreach (var item in list)
            {
                BitmapImage bmpImage = new BitmapImage();

                if (item.ImageStoredFileID.HasValue)
                {
                    string type = "";
                    var baseBuffer = LoadImage(item.ImageStoredFileID.Value, out type);
                    // The thumbnail is built from the stored image bytes with 150 passed as the
                    // size argument. Records with no image use the bundled placeholder instead.
                    bmpImage = Utils.ConvertToBitMapImage(baseBuffer, 150);
                }
                else
                {
                    bmpImage = new BitmapImage(new Uri("../Resources/noimage.bmp", UriKind.Relative));
                }
                var docResourceFile = new DocResourceFile();
                docResourceFile.ImageSource = bmpImage;
                docResourceFile.ItemTitle = item.名前;
                docResourceFile.docResource = item;

                // The tooltip starts with the template file name on its own line when a file is
                // attached, then the description.
                var header = item.StoredFile1 == null ? "" : item.StoredFile1.Name + "\r\n";
                docResourceFile.ToolTipText = header + item.解説;

                // No attached file gets the delimited-file icon; .doc/.docx get the Word icon;
                // .flxr gets the outline icon. Any other extension leaves the icon unset.
                if (item.StoredFile1 == null)
                {
                    docResourceFile.IconName = "FileDelimited";
                    docResourceFile.IconColor = "#FF217346";
                }
                else if (item.StoredFile1.Type.ToLower() == ".doc"
                    || item.StoredFile1.Type.ToLower() == ".docx")
                {
                    docResourceFile.IconName = "FileWordBox";
                    docResourceFile.IconColor = "#FF2B579A";
                }
                else if (item.StoredFile1.Type.ToLower() == ".flxr")
                {
                    docResourceFile.IconName = "FileOutline";
                    docResourceFile.IconColor = "#FF000000";
                }

                if (!item.IsActionable)
                {
                    // Non-actionable templates are still listed but dimmed; click and menu output
                    // check the same flag before running.
                    docResourceFile.Opacity = "0.5";
                }

                docResourceListView.Items.Add(docResourceFile);
            }
        }

        /// <summary>
        /// Uses its own short-lived context, so image blobs are not tracked by the window's
        /// context. Returns null and a null type when no stored file has the ID.
        /// </summary>
        private byte[] LoadImage(int id, out string type)
        {
            byte[] buffer = null;
            string type2 = null;

            using (var context = PrisarixEntities.Create())
            {
                var obj = context.StoredFiles.FirstOrDefault(x => x.ID == id);
                if (obj != null)
                {
                    buffer = obj.FileContent;
                    type2 = obj.Type;
                }
            }
            type = type2;
            return buffer;
        }

        #endregion

        #region 編集・出力MenuItem_Click

        private void 編集MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Accounts of type 閲覧 cannot open the settings dialog from the menu.
            if (LoginUser.Type == AccountType.閲覧)
            {
                return;
            }

            MenuItem menu = sender as MenuItem;
            if (menu == null)
            {
                return;
            }

            if (!(menu.Tag is DocResourceFile))
            {
                return;
            }

            DocResource currentObj = ((DocResourceFile)menu.Tag).docResource;
            ShowDocResource設定画面(currentObj);
        }

        /// <summary>
        /// Runs the same output as a tile click, guarded by the same Tag and IsActionable checks.
        /// </summary>
        private void 出力MenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem menu = sender as MenuItem;
            if (menu == null)
            {
                return;
            }

            if (!(menu.Tag is DocResourceFile))
            {
                return;
            }

            DocResource currentObj = ((DocResourceFile)menu.Tag).docResource;

            if (!currentObj.IsActionable)
            {
                return;
            }

            書類出力実行(currentObj);
        }

        #endregion

        private void 閉じるButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
