/*
 * Loads category master rows and term definitions from the PrisarixEntities database into the
 * static CategoryLists collections, the SettingInfo singleton and WPF application resources.
 * LoadCategory calls SetCategoryList to refresh each category table, then refills the Category500
 * lists and several fixed choice lists. LoadTerms reads every Term, writes display names into
 * Application.Current.Resources, attaches a TermExData to each active term and builds the
 * HistItem順番 and list-control term lists. It then derives composite labels from the 団体名称, 個人名称,
 * 情報A名称 and 情報B名称 resources. LoadTermExData parses the XML in 書式 into a TermExData, and
 * ReflectTermExData serializes it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using System.IO;
using Prisarix.Utility;
using System.Windows.Media.Effects;
using System.Windows.Controls;

namespace Prisarix
{
    /// <summary>
    /// Holds one database context for its category loading; the static lists it fills are read
    /// elsewhere through CategoryLists and SettingInfo.
    /// </summary>
    internal class Categorys
    {
        /// <summary>
        /// Created once per instance and shared by LoadCategory and SetCategoryList; LoadTerms
        /// opens its own context instead.
        /// </summary>
        private PrisarixEntities context;
        public Categorys()
        {
            context = PrisarixEntities.Create();
        }

        /// <summary>
        /// 分類の読み込み
        /// </summary>
        public void LoadCategory()
        {

            // If any category query throws, the method returns silently. Tables refreshed before
            // the failure keep their new values, later ones keep their old values, and the
            // Category500 and fixed lists below are not touched at all.
            try
            {
                SetCategoryList();
            }
            catch (Exception e)
            {
                return;
            }

            /// 該当年
            CategoryLists.Category500FilterList = context.Category500.Where(x => x.IsEnableFilter == true).OrderBy(i => i.順番).ToList();

            // Category500 gets two views ordered by 順番: one with rows flagged IsEnableFilter and
            // one with rows flagged IsEnableYear. Category500 has no ID dictionary, unlike the
            // tables handled in SetCategoryList.
            CategoryLists.Category500List = context.Category500.Where(x => x.IsEnableYear == true).OrderBy(i => i.順番).ToList();

            // Cleared first, so calling LoadCategory again replaces the year names rather than
            // appending duplicates.
            CategoryLists.該当年List.Clear();
            // 該当年List ends up holding the 名前 of each filter row, in the same 順番 order as
            // Category500FilterList.
            foreach (var item in CategoryLists.Category500FilterList)
            {
                CategoryLists.該当年List.Add(item.名前);
            }

            /// 団体種別
            CategoryLists.団体種別List.Clear();
            // Each fixed list is cleared before it is filled, so repeated loads leave exactly
            // these entries in this order.
            CategoryLists.団体種別List.Add("世帯");
            CategoryLists.団体種別List.Add("団体");

            /// 書類種類
            CategoryLists.書類種類List.Clear();
            // The 書類種類 choices are hard-coded here rather than read from the database, so adding a
            // document kind means editing this list.
            CategoryLists.書類種類List.Add("ラベル");
            CategoryLists.書類種類List.Add("はがき・封筒");
            CategoryLists.書類種類List.Add("名簿");
            CategoryLists.書類種類List.Add("請求書");
            CategoryLists.書類種類List.Add("分析");
            CategoryLists.書類種類List.Add("その他");
            CategoryLists.書類種類List.Add("開発用");

            /// 年度: 表記設定
            CategoryLists.年度List.Clear();
            // The two year-notation choices; like the other fixed lists, list position is the only
            // ordering.
            CategoryLists.年度List.Add("年");
            CategoryLists.年度List.Add("年度");

            //閲覧モード
            CategoryLists.アクセス権List.Clear();
            // The three access modes are added in this order, so any code that selects an entry by
            // index depends on it.
            CategoryLists.アクセス権List.Add("管理者");
            CategoryLists.アクセス権List.Add("入力");
            CategoryLists.アクセス権List.Add("閲覧");

        }

        /// <summary>
        /// 分類リスト取得
        /// </summary>
        /// <returns></returns>
        private void SetCategoryList()
        {
            // Each category table is loaded twice. The list holds only rows with IsEnable true,
            // ordered by 順番, for display. The dictionary holds every row keyed by ID, disabled
            // ones included, so a stored ID that points to a disabled category still resolves.
            CategoryLists.Category000List = context.Category000.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            // Dictionary.Add throws on a repeated ID. That exception reaches the catch in
            // LoadCategory, which ends the load with this dictionary only partly filled.
            CategoryLists.DicCategory000.Clear();
            context.Category000.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory000.Add(item.ID, item));

            // From here on every table follows the same order of steps: clear its dictionary,
            // replace its enabled list, then refill the dictionary from all rows sorted by ID.
            CategoryLists.DicCategory010.Clear();
            CategoryLists.Category010List = context.Category010.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category010.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory010.Add(item.ID, item));

            // Same enabled-list and ID-dictionary pattern, applied to Category020.
            CategoryLists.DicCategory020.Clear();
            CategoryLists.Category020List = context.Category020.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category020.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory020.Add(item.ID, item));

            CategoryLists.DicCategory030.Clear();
            CategoryLists.Category030List = context.Category030.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category030.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory030.Add(item.ID, item));

            CategoryLists.DicCategory040.Clear();
            CategoryLists.Category040List = context.Category040.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category040.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory040.Add(item.ID, item));

            CategoryLists.DicCategory050.Clear();
            CategoryLists.Category050List = context.Category050.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category050.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory050.Add(item.ID, item));

            // The 100-series tables follow the same refresh pattern as the 000 series.
            CategoryLists.DicCategory100.Clear();
            CategoryLists.Category100List = context.Category100.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category100.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory100.Add(item.ID, item));

            CategoryLists.DicCategory110.Clear();
            CategoryLists.Category110List = context.Category110.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category110.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory110.Add(item.ID, item));

            CategoryLists.DicCategory120.Clear();
            CategoryLists.Category120List = context.Category120.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category120.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory120.Add(item.ID, item));

            CategoryLists.DicCategory130.Clear();
            CategoryLists.Category130List = context.Category130.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category130.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory130.Add(item.ID, item));

            CategoryLists.DicCategory140.Clear();
            CategoryLists.Category140List = context.Category140.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category140.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory140.Add(item.ID, item));

            // The 200-series tables follow the same refresh pattern.
            CategoryLists.DicCategory200.Clear();
            CategoryLists.Category200List = context.Category200.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category200.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory200.Add(item.ID, item));

            CategoryLists.DicCategory210.Clear();
            CategoryLists.Category210List = context.Category210.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category210.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory210.Add(item.ID, item));

            CategoryLists.DicCategory220.Clear();
            CategoryLists.Category220List = context.Category220.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category220.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory220.Add(item.ID, item));

            CategoryLists.DicCategory230.Clear();
            CategoryLists.Category230List = context.Category230.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category230.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory230.Add(item.ID, item));

            CategoryLists.DicCategory240.Clear();
            CategoryLists.Category240List = context.Category240.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category240.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory240.Add(item.ID, item));

            // The 300-series tables follow the same refresh pattern.
            CategoryLists.DicCategory300.Clear();
            CategoryLists.Category300List = context.Category300.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category300.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory300.Add(item.ID, item));

            CategoryLists.DicCategory310.Clear();
            CategoryLists.Category310List = context.Category310.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category310.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory310.Add(item.ID, item));

            CategoryLists.DicCategory320.Clear();
            CategoryLists.Category320List = context.Category320.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category320.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory320.Add(item.ID, item));

            CategoryLists.DicCategory330.Clear();
            CategoryLists.Category330List = context.Category330.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category330.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory330.Add(item.ID, item));

            CategoryLists.DicCategory340.Clear();
            CategoryLists.Category340List = context.Category340.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            context.Category340.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory340.Add(item.ID, item));

            CategoryLists.DicCategory400.Clear();
            CategoryLists.Category400List = context.Category400.Where(x => x.IsEnable == true).OrderBy(i => i.順番).ToList();
            // Category400 is the last table refreshed here; Category500 is handled separately in
            // LoadCategory.
            context.Category400.OrderBy(x => x.ID).ToList().ForEach(item => CategoryLists.DicCategory400.Add(item.ID, item));
        }


        /// <summary>
        /// データベースからターム情報を取得し、アプリケーションリソースを書き換える
        /// LoadTerms・・・・・・・・・・・・・・・・・
        /// 　１．用語と出力用名称をアプリケーションリソースに入れ込む
        /// 　２．用語リストを作る
        /// 　　・HistItem順番        ・・・一覧表示列数に基づき、在籍表示タームを抽出
        /// 　　・GroupListTerm全て表示順・・・GroupListControl生成の項目
        /// 　３．特別な出力用名称を設定する                               
        /// ターム情報が編集された場合は、ReloadTerms・・・・・・・・・・・・
        /// </summary>
        public void LoadTerms()
        {
            // This local context shadows the field and is disposed at the end of the block. Note
            // that the list-control term lists near the end of the block are built from lstTerms,
            // meaning all terms, while the resources and HistItem lists use only the filtered
            // lstターム.
            using (var context = PrisarixEntities.Create())
            {
                List<Term> lstTerms;
                try
                {
                    // Every term is read into memory at once. If the read fails the method returns
                    // before any resource is written, so the derived labels after the block are
                    // skipped as well.
                    lstTerms = context.Terms.ToList();
                }
                catch (Exception e)
                {
                    return;
                }

                //取得したタームリストから、有効なタームのみを抽出する
                var lstターム = Utils.Get現時点で利用しているTermのみ(lstTerms);

                //取得したタームリストから、アプリケーションリソースを生成する

                foreach (Term term in lstターム)
                {
                    // Only terms whose Type value is at most 情報B get a resource entry keyed by
                    // their output name. The 分類500 and 団体計算値1 checks below apply to terms of any
                    // type.
                    if (term.Type <= (int)TermTypes.情報B)
                    {
                        // Category names are rekeyed, so 出力用名称 "分類010" is stored under
                        // "Category010Content". Any other name is used as the key unchanged. The
                        // stored value is 用語 even when 用語 is empty.
                        var name = term.出力用名称.StartsWith("分類") ? term.出力用名称.Replace("分類", "Category") + "Content" : term.出力用名称;
                        Application.Current.Resources[name] = term.用語;

                        //分類の場合は表記も設定する
                        if (term.出力用名称.StartsWith("分類"))
                        {
                            // The 表記 key always has a usable value. For "分類010" with an empty 用語,
                            // "分類010表記" is set to "分類010" itself; otherwise it is set to 用語.
                            var name2 = term.出力用名称 + "表記";
                            if (string.IsNullOrEmpty(term.用語))
                            {
                                Application.Current.Resources[name2] = term.出力用名称;
                            }
                            else
                            {
                                Application.Current.Resources[name2] = term.用語;
                            }
                        }
                    }

                    //500の該当年用語をアプリケーションリソースに入れ込む
                    if (term.出力用名称 == "分類500")
                    {
                        // A 分類500 term of type 情報A sets 情報A該当年. A 分類500 term of any other type
                        // sets 情報B該当年, so a later term of that kind overwrites an earlier one.
                        if (term.Type == (int)TermTypes.情報A)
                        {
                            Application.Current.Resources["情報A該当年"] = term.用語;
                        }
                        else
                        {
                            Application.Current.Resources["情報B該当年"] = term.用語;
                        }
                    }
                    //団体計算値1の用語をアプリケーションリソースに入れ込む
                    else if (term.出力用名称 == "団体計算値1")
                    {
                        Application.Current.Resources["団体計算値1"] = term.用語;
                    }
                    // Only terms that pass the current-use filter get their TermExData rebuilt
                    // here.
                    term.TermExData = LoadTermExData(term);
                }

                //用語リスト生成（HistItemに表示する順番）
                //履歴一覧の表示順は、順番で昇順ソート（ただし番号500までは「名称.日付1」は除外する）
                var query_団体 = lstターム.Where(x => x.Type == (int)TermTypes.団体 && x.表示 == "表示").OrderBy(x => x.順番).ToList();
                // The 団体 and 個人 lists keep the 名前 and 日付1 terms (flag false). The history, 情報A and
                // 情報B lists below drop them (flag true). Each query is filtered to 表示 == "表示" and
                // pre-sorted by 順番, and the helper keeps that order.
                SettingInfo.GetInstance.Group_HistItem順番 = HistItem順番を取得(query_団体, false);

                var query_個人 = lstターム.Where(x => x.Type == (int)TermTypes.個人 && x.表示 == "表示").OrderBy(x => x.順番).ToList();
                SettingInfo.GetInstance.Person_HistItem順番 = HistItem順番を取得(query_個人, false);

                var query_団体履歴 = lstターム.Where(x => x.Type == (int)TermTypes.団体履歴 && x.表示 == "表示").OrderBy(x => x.順番).ToList();
                SettingInfo.GetInstance.GroupMemo_HistItem順番 = HistItem順番を取得(query_団体履歴, true);

                // 情報A also excludes its own 情報A名称 term, in addition to the 名前 and 日付1 exclusion
                // done by the helper.
                var query_情報A = lstターム.Where(x => x.Type == (int)TermTypes.情報A && x.表示 == "表示" && x.出力用名称 != "情報A名称").OrderBy(x => x.順番).ToList();
                SettingInfo.GetInstance.InfoA_HistItem順番 = HistItem順番を取得(query_情報A, true);

                var query_情報B = lstターム.Where(x => x.Type == (int)TermTypes.情報B && x.表示 == "表示" && x.出力用名称 != "情報B名称").OrderBy(x => x.順番).ToList();
                // Same treatment for 情報B, excluding 情報B名称.
                SettingInfo.GetInstance.InfoB_HistItem順番 = HistItem順番を取得(query_情報B, true);

                //GroupListControl生成用のリスト（画面右の「一覧に表示するターム項目一覧」に表示されるターム順序）
                SettingInfo.GetInstance.GroupListTerm全て表示順 = lstTerms.Where(x => x.Type == (int)TermTypes.団体 && x.CtrlType != "").OrderBy(x => x.順番).ToList();

                //GroupListControl標準表示項目リスト（「標準」列に値のあるものを集める処理。ターム設定は、事前に順番順で登録されている前提）
                SettingInfo.GetInstance.GroupListTerm標準表示順 = lstTerms.Where(x => x.Type == (int)TermTypes.団体 && x.CtrlType != "" && x.標準 != 0).OrderBy(x => x.標準).ToList();

                //GroupListControl生成用のリスト（画面右の「一覧に表示するターム項目一覧」に表示されるターム順序）
                SettingInfo.GetInstance.PersonListTerm全て表示順 = lstTerms.Where(x => x.Type == (int)TermTypes.個人 && x.CtrlType != "").OrderBy(x => x.順番).ToList();

                //GroupListControl標準表示項目リスト（「標準」列に値のあるものを集める処理。ターム設定は、事前に順番順で登録されている前提）
                SettingInfo.GetInstance.PersonListTerm標準表示順 = lstTerms.Where(x => x.Type == (int)TermTypes.個人 && x.CtrlType != "" && x.標準 != 0).OrderBy(x => x.標準).ToList();

                //GroupListControl標準表示項目リスト（「標準」列に値のあるものを集める処理。ターム設定は、事前に順番順で登録されている前提）
                SettingInfo.GetInstance.InfoAListTerm標準表示順 = lstTerms.Where(x => x.Type == (int)TermTypes.情報A && x.SubType == (int)SettingInfo.GetInstance.情報A表示 && x.CtrlType != "" && x.標準 != 0).OrderBy(x => x.順番).ToList();
                //GroupListControl標準表示項目リスト（「標準」列に値のあるものを集める処理。ターム設定は、事前に順番順で登録されている前提）
                SettingInfo.GetInstance.InfoBListTerm標準表示順 = lstTerms.Where(x => x.Type == (int)TermTypes.情報B && x.SubType == (int)SettingInfo.GetInstance.情報B表示 && x.CtrlType != "" && x.標準 != 0).OrderBy(x => x.順番).ToList();

                
          
            }
            //　特別な出力用名称の設定
            var name1 = Application.Current.Resources["団体名称"].ToString();
            // These four name resources must already exist. A missing key gives null from the
            // resource dictionary, and ToString then throws. The labels below are plain
            // concatenations: if 団体名称 is "会員", 団体リスト becomes "会員リスト".
            var nameK1 = Application.Current.Resources["個人名称"].ToString();
            Application.Current.Resources["団体詳細"] = name1 + "詳細";
            Application.Current.Resources["団体リスト"] = name1 + "リスト";
            Application.Current.Resources["団体メモ"] = name1 + "履歴";
            Application.Current.Resources["個人リスト"] = nameK1 + "リスト";
            // The key is 家最大数, but its value is built from the group name with a space before 最大数.
            Application.Current.Resources["家最大数"] = name1 + " 最大数";
            Application.Current.Resources["個人最大数"] = nameK1 + " 最大数";

            // The 情報A and 情報B display names feed the item, history, layout and menu labels below.
            var name1A = Application.Current.Resources["情報A名称"].ToString();
            var name1B = Application.Current.Resources["情報B名称"].ToString();
            // A fixed label that does not depend on any term.
            Application.Current.Resources["特有項目"]= "寺院項目";
            Application.Current.Resources["団体項目"] = name1 + "項目";
            Application.Current.Resources["団体履歴項目"] = name1 + "履歴項目";
            Application.Current.Resources["情報A項目"] = name1A + "項目";
            Application.Current.Resources["情報B項目"] = name1B + "項目";
            Application.Current.Resources["団体の履歴表示"] = name1 + "の履歴を表示";
            Application.Current.Resources["情報Aの履歴表示"] = name1A + "の履歴を表示";
            Application.Current.Resources["情報A未納の履歴表示"] = name1A + "未納の履歴を表示";
            Application.Current.Resources["情報Bの履歴表示"] = name1B + "の履歴を表示";
            
            Application.Current.Resources["団体履歴のレイアウト"] = name1 + "履歴のレイアウト";
            // Unlike the other layout labels, this one is fixed and is not built from 個人名称.
            Application.Current.Resources["個人のレイアウト"] = "個人のレイアウト";
            Application.Current.Resources["情報Aのレイアウト"] = name1A + "のレイアウト";
            Application.Current.Resources["情報Bのレイアウト"] = name1B + "のレイアウト";

            // In WPF headers the underscore marks the access key, so "(_G)" makes G the keyboard
            // shortcut for the menu item.
            Application.Current.Resources["メニュー団体リスト"] = name1 + "リスト(_G)";
            Application.Current.Resources["メニュー団体詳細"] = name1 + "詳細(_D)";
            Application.Current.Resources["メニュー情報Aリスト"] = name1A + "リスト(_A)";
            Application.Current.Resources["メニュー情報Bリスト"] = name1B + "リスト(_B)";
            Application.Current.Resources["団体データ出力"] = name1 + "データ出力(_G)";
            Application.Current.Resources["情報Aデータ出力"] = name1A + "データ出力(_A)";
            Application.Current.Resources["情報Bデータ出力"] = name1B + "データ出力(_B)";

            //表示中の団体1件のみを対象にする
            Application.Current.Resources["団体の1件"] = "表示中の" + name1 + "データのみ(_O)";
            // A fixed sentence with the group name inserted in the middle.
            Application.Current.Resources["編集時に、団体詳細に移動する"] = "編集時に、" + name1 + "詳細に移動する";

            // The warning text is chosen from IsRemoveRecordsRelatedToGroup at load time. After
            // that setting changes, LoadTerms must run again for the message to match.
            if (SettingInfo.GetInstance.IsRemoveRecordsRelatedToGroup)
            {
                Application.Current.Resources["削除注意"] = $"個人・履歴・{name1A}・{name1B}を、一括で削除します。";
            }
            else
            {
                Application.Current.Resources["削除注意"] = $"個人・{name1}の履歴・{name1A}・{name1B}が{name1}に登録されている場合は、削除できません。";
            }
        }

        /// <summary>
        /// HistItemの順番のためのList生成
        /// </summary>
        /// <param name="query2"></param>
        /// <param name="avoid名前と日付1"></param>
        /// <returns></returns>
        private List<HistItem順番> HistItem順番を取得(List<Term> query2, bool avoid名前と日付1)
        {

            // The result follows the order of query2, which callers have already sorted by 順番.
            List<HistItem順番> KV = new List<HistItem順番>();

            foreach (var term in query2)
            {
                //指定時には　「名前」及び「日付1」のターム（とその結合系）を除外
                if (!(avoid名前と日付1 && (term.出力用名称.Right(2) == "名前" || term.出力用名称.Right(3) == "日付1")))
                {
                    // 順番.Value throws InvalidOperationException for a term whose 順番 is null.
                    var item = new HistItem順番()
                    {
                        term = term,
                        名称 = term.出力用名称,
                        順番 = term.順番.Value
                    };
                    // The checks run in order, so Option:終端 wins over any Size tag. A 大きさ with no
                    // recognised tag, including an empty one, falls to the last branch. A null 大きさ
                    // makes Contains throw.
                    if (term.大きさ.Contains("Option:終端"))
                    {
                        item.大きさ = HistItem順番の表示サイズ.最大; // 3
                    }
                    else if (term.大きさ.Contains("Size:中") || term.大きさ.Contains("Size:小") ||
                             term.大きさ.Contains("Size:最小"))
                    {
                        item.大きさ = HistItem順番の表示サイズ.中_小; // 1
                    }
                    else
                    {
                        item.大きさ = HistItem順番の表示サイズ.大; // 2
                    }

                    // DataType decimal is checked before the control type. A term matching none of
                    // the three cases keeps whatever default 表示書式 HistItem順番 gives it.
                    if (term.DataType == "decimal")
                    {
                        item.表示書式 = HistItem順番の表示書式.数値;
                    }
                    else if (term.CtrlType == "DatePicker")
                    {
                        item.表示書式 = HistItem順番の表示書式.日付;
                    }
                    else if (term.CtrlType == "CheckBox")
                    {
                        item.表示書式 = HistItem順番の表示書式.チェック;
                    }
                    // Only terms that passed the name filter are added, so the output can be
                    // shorter than query2.
                    KV.Add(item);
                }

            }
            return KV;
        }



        /// <summary>
        /// ターム情報オブジェクトから、XML情報を取得しTermExData構造体に変換する
        /// TermExData構造体を初期値設定する場合、ここで初期値として生成しておく
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        public static TermExData LoadTermExData(Term term)
        {
            TermExData retExData;

            // XML stored in 書式 takes priority over every name-based default below.
            if (!string.IsNullOrEmpty(term.書式))
            {
                // Any parse failure is swallowed and the code falls through to the defaults. A
                // term with malformed XML therefore behaves like one with no format set.
                try
                {
                    //別処理
                    var xmls = new XmlSerializer(typeof(TermExData));
                    // A new XmlSerializer is built on every call, and the result is returned
                    // directly without the IME or converter defaults applied below.
                    return (TermExData)xmls.Deserialize(new StringReader(term.書式));
                }
                catch (Exception)
                {
                    ;
                }
            }
            ;

            //デフォルト処理
            if (term.出力用名称.Contains("数値") || term.出力用名称.Contains("計算値"))
            {
                retExData = new TermExData()
                {
                    IsAvailableListFormatting = false,
                    IsAvailableDetailFormatting = false,
                    IsAvailableHistoryFormatting = false,
                    StringFormat = "{0:#,0.####}",
                    Forground = Colors.Black,
                    TextAlignment = TextAlignment.Right,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    FontFamilyString = "",
                    FontSizeList = 12.5,
                    FontSizeDetail = 14,
                    FontSizeHistory = 15,
                    IsBold = false,
                    ToolTip = "",
                    LineHeight = double.NaN,
                    Background = Colors.Transparent,
                    IMEType = IMETypes.Auto,
                };
            }
            else
            {
                // Other terms start from a fresh default object, and then exact-name matches
                // choose the IME mode and converter. Every branch sets IMEType, because the
                // default object does not set it.
                retExData = GetDefalutTermExData();

                // Birthday day and month fields only switch the IME off; no converter is set.
                if (term.出力用名称 == "個人誕生日" || term.出力用名称 == "個人誕生月")
                {
                    retExData.IMEType = IMETypes.Off;
                }
                else if (term.出力用名称 == "個人Email" || term.出力用名称 == "個人URL" || term.出力用名称 == "URL" || term.出力用名称 == "Email" || term.出力用名称 == "SNS")
                {
                    retExData.IMEType = IMETypes.Off;
                    // Email, URL and SNS fields switch the IME off and convert input to half-width
                    // characters.
                    retExData.ConverterType = ConverterTypes.ToHankaku;//半角に変換
                }
                else if (term.出力用名称 == "個人TEL1" || term.出力用名称 == "個人携帯電話" || term.出力用名称 == "TEL1" ||
                         term.出力用名称 == "TEL2" || term.出力用名称 == "携帯電話" || term.出力用名称 == "FAX")
                {
                    retExData.IMEType = IMETypes.Off;
                    // Every telephone and fax field shares the FormedTel converter with the IME
                    // off.
                    retExData.ConverterType = ConverterTypes.FormedTel;
                }
                else if (term.出力用名称 == "郵便番号")
                {
                    retExData.IMEType = IMETypes.Off;
                    retExData.ConverterType = ConverterTypes.FormedPostalCode;
                }
                else if (term.出力用名称 == "住所1" || term.出力用名称 == "住所2")
                {
                    // Address fields keep the IME on Auto but still convert to half-width, unlike
                    // the other converted fields, which turn the IME off.
                    retExData.IMEType = IMETypes.Auto;
                    retExData.ConverterType = ConverterTypes.ToHankaku;
                }
                else if (term.出力用名称 == "団体名フリガナ" || term.出力用名称 == "姓フリガナ" ||
                         term.出力用名称 == "名フリガナ")
                {
                    // Reading fields switch the IME to katakana and also convert the text to
                    // katakana.
                    retExData.IMEType = IMETypes.Katakana;
                    retExData.ConverterType = ConverterTypes.ToKatakana;
                }
                else
                {
                    retExData.IMEType = IMETypes.Auto;
                }
            }

            return retExData;
        }

        /// <summary>
        /// Each call returns a new instance, so callers such as LoadTermExData can change it
        /// safely. IMEType and ConverterType are left at the TermExData defaults, and the font
        /// sizes match those of the numeric branch.
        /// </summary>
        public static TermExData GetDefalutTermExData()
        {
            return new TermExData()
            {
                IsAvailableListFormatting = false,
                IsAvailableDetailFormatting = false,
                IsAvailableHistoryFormatting = false,
                StringFormat = "",
                Forground = Colors.Black,
                TextAlignment = TextAlignment.Left,
                HorizontalAlignment = HorizontalAlignment.Left,
                FontFamilyString = "",
                FontSizeList = 12.5,
                FontSizeDetail = 14,
                FontSizeHistory = 15,
                IsBold = false,
                ToolTip = "",
                LineHeight = double.NaN,
                Background = Colors.Transparent,
            };
        }




        /// <summary>
        /// ターム情報オブジェクトのExデータを元にXML情報に変換し、termを書き換える
        /// </summary>
        /// <param name="term"></param>
        public static void ReflectTermExData(Term term)
        {
            // A term without TermExData keeps its existing 書式 unchanged.
            if (term.TermExData == null) return;

            var xmls = new XmlSerializer(typeof(TermExData));
            using (var sw = new StringWriter())
            {
                // The XML written here is the same format that LoadTermExData reads back from 書式.
                xmls.Serialize(sw, term.TermExData);
                var xml = sw.ToString();
                // The property is assigned only when the serialized XML differs, so an unchanged
                // term never has its 書式 setter run.
                if (term.書式 != xml)
                {
                    term.書式 = xml;
                }
            }
        }


    }
}
