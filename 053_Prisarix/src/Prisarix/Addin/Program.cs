/*
 * Holds the add-in's handlers: public methods named after record events (Added, Loaded, Updating,
 * Closed, Removing) and list actions, most of them empty. The ones with bodies route into three
 * calculations, each gated by an IsAvailable_ switch in MethodSetting. These sum an InfoA number
 * into a group field, count a group's memos in configured categories, and derive a twelve-sign
 * value from a person's birth year and a gender text from a category. Target field names come from
 * MethodSetting and are resolved by reflection, so LoadSetting has to run before any handler.
 * Values are written only when they differ from the current ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Prisarix;
using Prisarix.Report;
using System.Reflection;

namespace Prisarix.Addin
{
    
    /// <summary>
    /// Settings, the settings window and the two lookup caches are static, so they are shared by
    /// every Program instance and persist between calls until LoadSetting replaces or resets them.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// メソッドの設定
        /// </summary>
        public static AddinDefaultSetting DefaultSetting { get; set; }
        /// <summary>
        /// Supplies the IsAvailable_ switches and the property names used below; it stays null
        /// until LoadSetting assigns it, so every handler that reads it depends on LoadSetting
        /// having run first.
        /// </summary>
        public static AddinMethodSetting MethodSetting { get; set; }

        /// <summary>
        /// デバッグ用の処理などを記述（アドイン自体の動作には影響しない）
        /// </summary>
        /// <param name="args"></param>
        static void Main(string[] args)
        {
            Console.WriteLine("Hello World");
        }


        /// <summary>
        /// 設定画面を表示する
        /// </summary>
        public void ShowSetting(string[] args)
        {
            // SettingViewInstance hands back a usable window; Show opens it and Activate then
            // brings it to the front, which matters when the window was already open behind
            // others.
            SettingViewInstance.Show();
            SettingViewInstance.Activate();
        }
        /// <summary>
        /// Backing field for the one settings window reused across ShowSetting calls.
        /// </summary>
        static SettingView settingViewInstance = null;

        public static SettingView SettingViewInstance
        {
            get {
                // A window that was never made or is no longer loaded, for example one the user
                // closed, is replaced by a new instance, because a closed WPF window cannot be
                // shown again.
                if (settingViewInstance == null || !settingViewInstance.IsLoaded) { 
                    settingViewInstance = new SettingView();
                }
                return settingViewInstance; }
        }

        /// <summary>
        /// アドイン起動時に実行
        /// </summary>
        public void LoadSetting(string[] args)
        {
            // 性別の設定をリセット
            genderConversionMap = null;
            // メモのカテゴリIDをリセット
            memoCategoryIDList = null;
            
            // Replaces DefaultSetting and MethodSetting only when the XML file exists and reads
            // without error; otherwise the previous values stay, possibly null, and are filled in
            // just below. The cache resets above make the next gender or memo-count call rebuild
            // its list from the newly loaded text.
            SettingMain.LoadSettings();

            // 設定ファイルが無い時は、新規作成
            if (DefaultSetting == null)
            {
                DefaultSetting = new AddinDefaultSetting();
            }
            if (MethodSetting == null)
            {
                MethodSetting = new AddinMethodSetting();
            }

            // キーが空の時にはデフォルト値をここで設定する            
            MethodSetting.SumInfoANumberOnGrp_InfoANumberFieldName = MethodSetting.SumInfoANumberOnGrp_InfoANumberFieldName ?? "情報A数値1";
            MethodSetting.SumInfoANumberOnGrp_GroupNumberFieldName = MethodSetting.SumInfoANumberOnGrp_GroupNumberFieldName ?? "団体数値2";
            MethodSetting.CountMemoCategory_Terms = MethodSetting.CountMemoCategory_Terms ?? "DM送付";
            MethodSetting.CountMemoCategory_GroupNumberFieldName = MethodSetting.CountMemoCategory_GroupNumberFieldName ?? "団体数値3";
            MethodSetting.JunishiTextFieldName = MethodSetting.JunishiTextFieldName ?? "個人テキスト4";
            MethodSetting.GenderCategoryFieldName = MethodSetting.GenderCategoryFieldName ?? "Category100";
            MethodSetting.GenderTextFieldName = MethodSetting.GenderTextFieldName ?? "性別";
            // The ?? only fills null keys, so a key stored as an empty string keeps that value.
            // GenderConversion holds one "term,gender" pair per line: the term is looked up as a
            // category term in GenderCategoryFieldName, and the gender is the text written to
            // GenderTextFieldName.
            MethodSetting.GenderConversion = MethodSetting.GenderConversion ?? @"夫,男性
妻,女性
子(男),男性
子(女),女性
孫(男),男性
孫(女),女性
父,男性
母,女性
祖父,男性
祖母,女性";
        }

        /// <summary>
        /// 家団体追加時の処理
        /// </summary>
        public void Group_Adding(Prisarix.Grp grp)
        {
        }

        /// <summary>
        /// 個人追加時の処理
        /// </summary>
        /// @ Personに参照渡しが怖いので、Addプロパティを使わないこと。
        /// @ Personを更新した時は、必ずPerson.Updated_Byに値を設定すること。（手動処理や再コンパイルを避けるため）
        [AddinMethodData("Person", title = "個人追加", canExecute = false, description = "個人を追加保存した後、画面を表示した後の処理。")]
        public void Person_Added(Prisarix.Person person)
        {
        }

        /// <summary>
        /// 履歴追加時の処理
        /// </summary>
        /// @ GroupMemoに参照渡しが怖いので、Addプロパティを使わないこと。
        /// @ GroupMemoを更新した時は、必ずGroupMemo.Updated_Byに値を設定すること。（手動処理や再コンパイルを避けるため）
        [AddinMethodData("Memo", title = "履歴追加", canExecute = false, description = "履歴を追加保存した後、画面を表示した後の処理。")]
        public void Memo_Added(Prisarix.GroupMemo groupMemo)
        {
        }

        /// <summary>
        /// 情報A追加時の処理
        /// </summary>
        /// @ InfoAに参照渡しが怖いので、Addプロパティを使わないこと。
        /// @ InfoAを更新した時は、必ずInfoA.Updated_Byに値を設定すること。（手動処理や再コンパイルを避けるため）
        [AddinMethodData("InfoA", title = "情報A追加", canExecute = false, description = "情報Aを追加保存した後、画面を表示した後の処理。")]
        public void InfoA_Added(Prisarix.InfoA infoA)
        {
        }

        /// <summary>
        /// 情報B追加時の処理
        /// </summary>
        /// @ InfoBに参照渡しが怖いので、Addプロパティを使わないこと。
        /// @ InfoBを更新した時は、必ずInfoB.Updated_Byに値を設定すること。（手動処理や再コンパイルを避けるため）
        [AddinMethodData("InfoB", title = "情報B追加", canExecute = false, description = "情報Bを追加保存した後、画面を表示した後の処理。")]
        public void InfoB_Added(Prisarix.InfoB infoB)
        {
        }

        /// <summary>
        /// 家団体ロード時の処理
        /// </summary>
        public void Group_Loaded(Prisarix.Grp grp)
        {
        }

        /// <summary>
        /// 個人ロード時の処理
        /// </summary>
        [AddinMethodData("Person", title = "個人ロード時", canExecute = false, description = "個人の画面を表示した時。")]
        public void Person_Loaded(Prisarix.Person person)
        {
        }

        /// <summary>
        /// 履歴ロード時の処理
        /// </summary>
        [AddinMethodData("Memo", title = "履歴ロード時", canExecute = false, description = "履歴の画面を表示した時。")]
        public void Memo_Loaded(Prisarix.GroupMemo groupMemo)
        {
        }

        /// <summary>
        /// 情報Aロード時の処理
        /// </summary>
        [AddinMethodData("InfoA", title = "情報Aロード時", canExecute = false, description = "情報Aの画面を表示した時。")]
        public void InfoA_Loaded(Prisarix.InfoA infoA)
        {
        }

        /// <summary>
        /// 情報Bロード時の処理
        /// </summary>
        [AddinMethodData("InfoB", title = "情報Bロード時", canExecute = false, description = "情報Bの画面を表示した時。")]
        public void InfoB_Loaded(Prisarix.InfoB infoB)
        {
        }

        /// <summary>
        /// 家団体登録時の処理
        /// </summary>
        public void Group_Updating(Prisarix.Grp grp)
        {
        }

        /// <summary>
        /// 個人登録時の処理
        /// </summary>
        [AddinMethodData("Person", title = "個人登録の処理", canExecute = false, description = "個人の画面で登録した時。")]
        public void Person_Updating(Prisarix.Person person)
        {
            // Called with isSetUpdated false, so a changed value is written without setting
            // UpdatedBy or UpdatedAt on this path.
            if (MethodSetting.IsAvailable_Person_Junishi)
            {
                SetJunishi_Person(person, false);
            }
            if (MethodSetting.IsAvailable_Person_GenderConversion)
            {
                SetGender_Person(person);
            }
        }

        /// <summary>
        /// 履歴登録時の処理
        /// </summary>
        [AddinMethodData("Memo", title = "履歴登録の処理", canExecute = false, description = "履歴の画面で登録した時。")]
        public void Memo_Updating(Prisarix.GroupMemo groupMemo)
        {
            // Recounts the memo's owning group through GroupMemo.Grp, so the group field follows
            // the memos that group currently holds.
            if (MethodSetting.IsAvailable_CountMemoCategory_Group)
            {
                CountMemoCategory_Group(groupMemo.Grp);
            }
        }

        /// <summary>
        /// 情報A登録時の処理
        /// </summary>
        [AddinMethodData("InfoA", title = "情報A登録時の処理", canExecute = false, description = "情報Aの画面で登録した時。")]
        public void InfoA_Updating(Prisarix.InfoA infoA)
        {

            // A null InfoA prints a console message and returns without recalculating any group.
            if (infoA == null) { 
                Console.WriteLine("nullです。");
                return; }
            var grp = infoA.Grp;
            if (MethodSetting.IsAvailable_InfoA_SumInfoANumberOnGrp)
            {
                SumInfoANumber_Group(grp);

            }
        }

        /// <summary>
        /// 情報B登録時の処理
        /// </summary>
        [AddinMethodData("InfoB", title = "情報B登録の処理", canExecute = false, description = "情報Bの画面で登録した時。")]
        public void InfoB_Updating(Prisarix.InfoB infoB)
        {
        }

        /// <summary>
        /// 家団体を閉じる時の処理。
        /// </summary>
        public void Group_Closed(Prisarix.Grp grp)
        {
        }

        /// <summary>
        /// 個人を閉じる処理
        /// </summary>
        [AddinMethodData("Person", title = "個人を閉じる時の処理", canExecute = false, description = "個人の画面で閉じた時。")]
        public void Person_Closed(Prisarix.Person person)
        {
        }

        /// <summary>
        /// 履歴を閉じる処理
        /// </summary>
        [AddinMethodData("Memo", title = "履歴を閉じる時の処理", canExecute = false, description = "履歴の画面で閉じた時。")]
        public void Memo_Closed(Prisarix.GroupMemo groupMemo)
        {
        }

        /// <summary>
        /// 情報Aを閉じる時の処理
        /// </summary>
        [AddinMethodData("InfoA", title = "情報A閉じる時の処理", canExecute = false, description = "情報Aの画面で閉じた時。")]
        public void InfoA_Closed(Prisarix.InfoA infoA)
        {

        }

        /// <summary>
        /// 情報Bを閉じる時の処理
        /// </summary>
        [AddinMethodData("InfoB", title = "情報B閉じる時の処理", canExecute = false, description = "情報Bの画面で閉じた時。")]
        public void InfoB_Closed(Prisarix.InfoB infoB)
        {
        }

        /// <summary>
        /// 家団体削除の処理。
        /// </summary>
        public void Group_Removing(Prisarix.Grp grp)
        {
        }

        /// <summary>
        /// 個人削除の処理。
        /// </summary>
        [AddinMethodData("Person", title = "個人画面での削除時の処理", canExecute = false, description = "個人の画面で削除した時。")]
        public void Person_Removing(Prisarix.Grp grp)
        {
        }

        /// <summary>
        /// 履歴削除の処理。
        /// </summary>
        [AddinMethodData("Memo", title = "履歴画面での削除時の処理", canExecute = false, description = "履歴の画面で削除した時。")]
        public void Memo_Removing(Prisarix.Grp grp)
        {
            // Removing handlers receive the group rather than the removed record, so the count is
            // recomputed from the group's GroupMemoes as they stand when this runs.
            if (MethodSetting.IsAvailable_CountMemoCategory_Group)
            {
                CountMemoCategory_Group(grp);
            }
        }

        /// <summary>
        /// 家団体・情報A削除の処理。
        /// </summary>

        [AddinMethodData("InfoA", title = "情報A画面での削除時の処理", canExecute = false, description = "情報Aの画面で削除した時。")]
        public void InfoA_Removing(Prisarix.Grp grp)
        {
            // Same recomputation as InfoA_Updating, from the group's InfoAs as they stand when
            // this runs.
            if (MethodSetting.IsAvailable_InfoA_SumInfoANumberOnGrp)
            {
                SumInfoANumber_Group(grp);
            }
        }

        /// <summary>
        /// 情報B削除の処理。
        /// </summary>
        [AddinMethodData("InfoB", title = "情報B画面での削除時の処理", canExecute = false, description = "情報Bの画面で削除した時。")]
        public void InfoB_Removing(Prisarix.Grp grp)
        {

        }

        /// <summary>
        /// 家団体リスト処理
        /// </summary>
        [AddinMethodData("GroupList", title = "家団体リスト処理", canExecute = true, description = "家団体リストで行う処理をまとめて実行します。")]
        public void GroupList_Process(List<Prisarix.Grp> grpList)
        {
            // Each list calculation has its own switch, separate from the single-record switches,
            // so either can run alone; the summation runs before the memo count.
            if (MethodSetting.IsAvailable_List_SumInfoANumberOnGrp)
            {
                SumInfoANumber_GroupList(grpList);
            }
            if (MethodSetting.IsAvailable_CountMemoCategory_List)
            {
                CountMemoCategory_GroupList(grpList);
            }
        }

        /// <summary>
        /// 個人リスト処理
        /// </summary>
        [AddinMethodData("PersonList", title = "個人リスト処理", canExecute = true, description = "個人リストで行う処理をまとめて実行します。")]
        public void PersonList_Process(List<Prisarix.Person> personList, List<Prisarix.Grp> grpList)
        {
            // Uses the list variant, which stamps the updater on every person whose value changes.
            if (MethodSetting.IsAvailable_PersonList_Junishi)
            {
                SetJunishi_PersonList(personList, grpList);
            }
        }

        /// <summary>
        /// 情報Aリスト処理
        /// </summary>
        [AddinMethodData("InfoAList", title = "情報Aリスト処理", canExecute = true, description = "情報Aリストで行う処理をまとめて実行します。")]
        public void InfoAList_Process(List<Prisarix.InfoA> infoAList, List<Prisarix.Grp> grpList)
        {
        }

        /// <summary>
        /// 情報Bリスト・処理
        /// </summary>
        [AddinMethodData("InfoBList", title = "情報Bリスト処理", canExecute = true, description = "情報Bリストで行う処理をまとめて実行します。")]
        public void InfoBList_Process(List<Prisarix.InfoB> infoBList, List<Prisarix.Grp> grpList)
        {
        }

        /// <summary>
        /// 履歴追加後の処理（隠し）
        /// </summary>
        public void MemoList_Adding(List<Prisarix.GroupMemo> memoList, List<Prisarix.Grp> grpList)
        {
            // Recounts every group in grpList; memoList itself is not read, so grpList must
            // contain the groups the new memos belong to.
            if (MethodSetting.IsAvailable_CountMemoCategory_List)
            {
                CountMemoCategory_GroupList(grpList);
            }
        }
        /// <summary>
        /// 情報A追加後の処理（隠し）
        /// </summary>
        public void InfoAList_Adding(List<Prisarix.InfoA> infoAList, List<Prisarix.Grp> grpList)
        {
            // Recomputes every group in grpList; the InfoA list is not read.
            if (MethodSetting.IsAvailable_List_SumInfoANumberOnGrp)
            {
                SumInfoANumber_GroupList(grpList);
            }
        }
        /// <summary>
        /// 情報B追加後の処理（隠し）
        /// </summary>
        public void InfoBList_Adding(List<Prisarix.InfoB> infoBList, List<Prisarix.Grp> grpList)
        {
        }

        /// <summary>
        /// グループリスト削除後の処理（隠し）
        /// </summary>
        public void GroupList_Removing(List<Prisarix.Grp> grpList)
        {
        }

        /// <summary>
        /// 個人リスト削除後の処理（隠し）
        /// </summary>
        public void PersonList_Removing(List<Prisarix.Person> personList, List<Prisarix.Grp> grpList)
        {
        }

        /// <summary>
        /// 情報A削除後の処理（隠し）
        /// </summary>
        public void InfoAList_Removing(List<Prisarix.InfoA> infoAList, List<Prisarix.Grp> grpList)
        {
            // As in InfoAList_Adding, only grpList drives the recomputation.
            if (MethodSetting.IsAvailable_List_SumInfoANumberOnGrp)
            {
                SumInfoANumber_GroupList(grpList);
            }
        }

        /// <summary>
        /// 情報B削除後の処理（隠し）
        /// </summary>
        public void InfoBList_Removing(List<Prisarix.InfoB> infoBList, List<Prisarix.Grp> grpList)
        {
        }


        /// <summary>
        /// 情報Aのボタンクリック時の処理
        /// </summary>
        /// @ InfoAに参照渡しが怖いので、Addプロパティを使わないこと。
        /// @ InfoAを更新した時は、必ずInfoA.Updated_Byに値を設定すること。（手動処理や再コンパイルを避けるため）
        public void InfoA_ButtonClicked(Prisarix.InfoA infoA, string propertyName)
        {


        }



        /// <summary>
        /// Groups are processed one after another; an exception on one stops the loop, leaving
        /// earlier groups already updated and later ones untouched.
        /// </summary>
        [AddinMethodData("GroupList", title = "家団体リストで情報Aの数値集計", canExecute = true, description = "家団体リストでチェックした記録に実行できます。また、家団体リストで情報Aを追加した時、情報Aリストで削除した時に、実行します。情報A数値集計し、家団体の数値に転記します。")]
        public void SumInfoANumber_GroupList(List<Prisarix.Grp> grpList)
        {
            foreach (var g in grpList)
            {
                SumInfoANumber(g);

            }
        }
        /// <summary>
        /// Single-group entry point used by InfoA_Updating and InfoA_Removing.
        /// </summary>
        [AddinMethodData("Group", title = "家団体で情報Aの数値集計", canExecute = false, description = "情報A保存、情報A削除のタイミングで実行します。情報A数値集計し、家団体の数値に転記します。")]
        public void SumInfoANumber_Group(Prisarix.Grp g)
        {
            SumInfoANumber(g);
        }

        /// <summary>
        /// Sums one InfoA number property over the group's InfoAs and stores the total in a group
        /// number property, both chosen by name in MethodSetting.
        /// </summary>
        private static void SumInfoANumber(Grp g)
        {
            // The configured name must match a public InfoA property holding a decimal or
            // decimal?, since the value is unboxed to decimal below.
            PropertyInfo property1 = typeof(InfoA).GetProperty(MethodSetting.SumInfoANumberOnGrp_InfoANumberFieldName);
            decimal count = 0;
            foreach (var infoA in g.InfoAs)
            {
                // A null value counts as zero: for InfoAs holding 1.5, null and 2 the total is
                // 3.5.
                decimal _n = property1.GetValue(infoA) == null ? 0 : (decimal)property1.GetValue(infoA);
                count = count + _n; // decimal
            }
            PropertyInfo property2 = typeof(Grp).GetProperty(MethodSetting.SumInfoANumberOnGrp_GroupNumberFieldName);

            // A group value that is null or not a decimal gives null and forces a write; with the
            // total 3.5 and a stored 3.5 nothing is written and the update stamp stays unchanged.
            decimal? oldValue = property2.GetValue(g) as decimal?; // -> decimal

            // 値の比較
            if (oldValue == null || oldValue != count)
            {
                // 手動で値をセット
                property2.SetValue(g, count);
                // 更新者と更新日時を入れる。
                g.UpdatedBy = Utils.GetLoginUser();
                g.UpdatedAt = DateTime.Now;
            }

        }

        /// <summary>
        /// (AddinMethod) 家団体でメモの分類のカウント
        /// </summary>
        private static List<int> memoCategoryIDList = null;
        /// <summary>
        /// Applies CountMemoCategory to each group in turn; as with the summation, an exception
        /// stops the remaining groups.
        /// </summary>
        [AddinMethodData("GroupList", title = "家団体リストでメモの分類のカウント", canExecute = true, description = "家団体リストでチェックした記録に実行できます。また、家団体リストでメモを追加した時に、実行します。メモの分類をカウントし、家団体の数値に転記します。")]
        public void CountMemoCategory_GroupList(List<Prisarix.Grp> grpList)
        {
            foreach (var g in grpList)
            {
                CountMemoCategory(g);
            }

        }
        [AddinMethodData("Group", title = "家団体でメモの分類のカウント", canExecute = false, description = "メモ保存、メモ削除のタイミングで実行します。メモの分類をカウントし、家団体の数値に転記します。")]
        public void CountMemoCategory_Group(Prisarix.Grp g)
        {

            CountMemoCategory(g);
        }


        /// <summary>
        /// Counts the group's memos whose Category400ID is in the configured category list and
        /// stores the count in the group property named by CountMemoCategory_GroupNumberFieldName.
        /// </summary>
        private static void CountMemoCategory(Grp g)
        {
            // The ID list is built once from CountMemoCategory_Terms and reused; changes to the
            // terms take effect only after LoadSetting clears it.
            if (memoCategoryIDList == null)
            {
                memoCategoryIDList = new List<int>();
                // 改行文字列を統一
                foreach (var item in MethodSetting.CountMemoCategory_Terms.Replace("\r\n", "\n").Split(new[] { '\n', '\r' }))
                {
                    // Replacing CRLF first and then splitting on LF or CR yields one item per line
                    // for any of the three line endings; a term with no category ID in Category400
                    // is skipped, so it is neither counted nor an error.
                    int? _catID = CategoryUtils.GetCategoryID("Category400", item);
                    if (_catID.HasValue)
                    {
                        memoCategoryIDList.Add(_catID.Value);
                    }
                }
            }

            // With the default single term, a group with three memos of that category and two
            // others gets 3; a duplicated term adds its ID twice, but each memo is still counted
            // once.
            var num = (decimal)(g.GroupMemoes.Where(x => memoCategoryIDList.Contains(x.Category400ID)).Count());

            PropertyInfo property1 = typeof(Grp).GetProperty(MethodSetting.CountMemoCategory_GroupNumberFieldName);

            // As in SumInfoANumber, a null or non-decimal stored value forces a write, and an
            // equal value leaves the group and its update stamp unchanged.
            decimal? oldValue = property1.GetValue(g) as decimal?; // -> decimal

            // 値の比較
            if (oldValue == null || oldValue != num)
            {
                // 手動で値をセット
                property1.SetValue(g, num);
                // 更新者と更新日時を入れる。
                g.UpdatedBy = Utils.GetLoginUser();
                g.UpdatedAt = DateTime.Now;
            }
        }

        /// <summary>
        /// One parsed line of GenderConversion: the term, the gender text to write, and the
        /// category ID found for the term.
        /// </summary>
        public class GenderConversionMap
        {
            public string Term { get; set; } // ”妻”
            public string Gender { get; set; } // ”女性”
            public int CategoryTermID { get; set; } // 99(CategoryTermID)
        }
        /// <summary>
        /// Built on the first SetGender_Person call and kept until LoadSetting clears it, like the
        /// memo category list.
        /// </summary>
        private static List<GenderConversionMap> genderConversionMap = null;
        [AddinMethodData("Person", title = "性別を設定", canExecute = false, description = "個人の性別を、分類によって設定します。")]
        public void SetGender_Person(Prisarix.Person p)
        {

            // A null person is ignored.
            if (p == null)
            {
                return;
            }

            if (genderConversionMap == null)
            {
                genderConversionMap = new List<GenderConversionMap>();
                // 改行文字列を統一
                foreach (var item in MethodSetting.GenderConversion.Replace("\r\n", "\n").Split(new[] { '\n', '\r' }))
                {
                    // For a line such as "妻,女性" the part before the first comma is the term and
                    // the second part the gender; anything after a second comma is ignored, and
                    // lines whose term has no category ID are not added.
                    var _tmp = item.Split(',');
                    int? _catID = CategoryUtils.GetCategoryID(MethodSetting.GenderCategoryFieldName, _tmp[0]);
                    if (_catID.HasValue)
                    {
                        GenderConversionMap _g = new GenderConversionMap
                        {
                            Term = _tmp[0],
                            Gender = _tmp[1],
                            CategoryTermID = _catID.Value,
                        };

                        genderConversionMap.Add(_g);
                    }
                }
            }

            // The person's category ID property is the category name plus "ID"; with the default
            // Category100 it reads Category100ID and unboxes it to int.
            PropertyInfo property1 = typeof(Person).GetProperty(MethodSetting.GenderCategoryFieldName + "ID");
            int n = (int)(property1.GetValue(p));

            // When two lines map to the same category ID, the one listed first wins; no match
            // leaves the person unchanged.
            var _matched = genderConversionMap.Where(x => x.CategoryTermID == n).FirstOrDefault();

            if (_matched != null)
            {

                PropertyInfo property2 = typeof(Person).GetProperty(MethodSetting.GenderTextFieldName);
                var gen = property2.GetValue(p) as string; // Type変換
                // Writes the gender text only when it differs from the current value of the
                // GenderTextFieldName property.
                if (gen != _matched.Gender) { 
                property2.SetValue(p, _matched.Gender);
                }
            }

        }

        /// <summary>
        /// Passes isSetUpdated true, so each person whose value changes gets UpdatedBy and
        /// UpdatedAt set; grpList is not used.
        /// </summary>
        [AddinMethodData("PersonList", title = "個人リスト・干支設定", canExecute = true, description = "個人リストで実行します。干支（十二支）を誕生日から、指定したフィールドに算出します。")]
        public void SetJunishi_PersonList(List<Prisarix.Person> personList, List<Prisarix.Grp> grpList)
        {
            foreach (var p in personList)
            {
                SetJunishi_Person(p, isSetUpdated: true);
            }
        }

        /// <summary>
        /// Writes a one-character sign derived from the birth year into the string property named
        /// by JunishiTextFieldName; a person without a birth date is left unchanged.
        /// </summary>
        [AddinMethodData("Person", title = "個人・干支設定", canExecute = false, description = "個人の干支（十二支）を誕生日から、指定したフィールドに算出します。")]
        public void SetJunishi_Person(Prisarix.Person p, bool isSetUpdated)
        {
            // 個人誕生日が無い時は何もしない
            if (p.個人誕生日 == null)
            {
                return;
            }

            PropertyInfo property = typeof(Person).GetProperty(MethodSetting.JunishiTextFieldName);
            string value = property.GetValue(p) as string; // Type変換


            // 年のみを設定する
            int? n = p.個人誕生日?.Year;

            /// 計算した値を設定する。
            string v = GetJunishi((int)n).ToString();
            // The property is written only when its current text differs, and only a changed value
            // can lead to the update stamp.
            if (value != v)
            {
                property.SetValue(p, v);
                if (isSetUpdated)
                {
                    // Set_Upadte
                    p.UpdatedBy = Utils.GetLoginUser();
                    p.UpdatedAt = DateTime.Now;
                }
            }

        }

        /// <summary>
        /// Maps a year to one of twelve characters by year % 12, with index 0 at '申': 2000 % 12 = 8
        /// gives '辰', and 2001 gives '巳'.
        /// </summary>
        private static char GetJunishi(int year)
        {
            char[] convertMap = { '申', '酉', '戌', '亥', '子', '丑', '寅', '卯', '辰', '巳', '午', '未' };
            return convertMap[year % 12];
        }


    }
}
