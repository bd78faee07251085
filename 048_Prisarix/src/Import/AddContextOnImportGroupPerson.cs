/*
 * Maps one parsed import row (ImportGroupPerson) onto Entity Framework entities for a group and
 * its people, and tracks category names that could not be matched. AddGroupItem builds a new Grp,
 * adds it to the context and returns it so AddPersonItem can attach a Person to it.
 * ReplaceGroupItem instead overwrites an existing Grp with only the non-empty cells of the row.
 * Nothing is saved here: entities are added to or changed in the passed context, and the caller
 * decides when to save. The unmatched-name lists are shared static state, so
 * InitializeCategoryList must run before CheckGroupCategorys or CheckPersonCategorys, and
 * GetCategoryList reads what those checks gathered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static Prisarix.CheckUtils;

namespace Prisarix.Import
{
    /// <summary>
    /// 団体個人データインポートに使っているEFのコンテキスト部分
    /// </summary>
    public static class AddContextOnImportGroupPerson
    {
        /// <summary>
        /// Creates a new group from every group column of the row, blank cells included, and stamps
        /// both the created and the updated audit fields with dt and LoginUser.Name. It adds the
        /// group to context.Grps and returns it so person rows can be linked to it. If a date or
        /// number cell does not parse, the call throws before Add, so nothing is added for that
        /// row.
        /// </summary>
        public static Grp AddGroupItem(DateTime dt, ImportGroupPerson r, PrisarixEntities context)
        {
            var item = new Grp();

            // Grps
            item.No = r.No;
            // Each category column is matched by exact name against its cached list; the first
            // match supplies the ID, and an unmatched name falls back to ID 1. For example, a
            // 分類000 of "X" with no entry named "X" stores 1; CheckGroupCategorys reports such
            // names separately.
            item.Category000ID = CategoryLists.Category000List.Where(x => x.名前 == r.分類000)
                .FirstOrDefault()?.ID ?? 1;
            item.Category010ID = CategoryLists.Category010List.Where(x => x.名前 == r.分類010)
                .FirstOrDefault()?.ID ?? 1;
            item.Category020ID = CategoryLists.Category020List.Where(x => x.名前 == r.分類020)
                .FirstOrDefault()?.ID ?? 1;
            item.Category030ID = CategoryLists.Category030List.Where(x => x.名前 == r.分類030)
                .FirstOrDefault()?.ID ?? 1;
            item.Category040ID = CategoryLists.Category040List.Where(x => x.名前 == r.分類040)
                .FirstOrDefault()?.ID ?? 1;
            item.Category050ID = CategoryLists.Category050List.Where(x => x.名前 == r.分類050)
                .FirstOrDefault()?.ID ?? 1;

            item.郵便番号 = r.郵便番号;
            item.都道府県 = r.都道府県;
            item.市区町村 = r.市区町村;
            item.住所1 = r.住所1;
            item.住所2 = r.住所2;

            item.TEL1 = r.TEL1;
            item.TEL2 = r.TEL2;
            item.携帯電話 = r.携帯電話;
            item.FAX = r.FAX;

            item.TEL1memo = r.TEL1memo;
            item.TEL2memo = r.TEL2memo;
            item.携帯電話memo = r.携帯電話memo;
            item.FAXmemo = r.FAXmemo;

            item.URL = r.URL;
            item.Email = r.Email;
            item.SNS = r.SNS;

            item.敬称 = r.敬称;
            item.団体種別 = r.団体種別;
            item.団体名 = r.団体名;
            item.団体名フリガナ = r.団体名フリガナ;
            item.代表姓名 = r.代表姓名;
            item.代表姓名フリガナ = r.代表姓名フリガナ;
            item.連名1 = r.連名1;
            item.連名2 = r.連名2;
            item.連名3 = r.連名3;
            item.連名敬称1 = r.連名敬称1;
            item.連名敬称2 = r.連名敬称2;
            item.連名敬称3 = r.連名敬称3;
            item.部署 = r.部署;
            item.役職 = r.役職;

            // Flag columns go through CheckUtils.GetBool, imported by the static using, so how
            // text maps to true or false is decided there.
            item.団体チェック1 = GetBool(r.団体チェック1);
            item.団体チェック2 = GetBool(r.団体チェック2);
            item.団体チェック3 = GetBool(r.団体チェック3);
            item.団体チェック4 = GetBool(r.団体チェック4);
            item.団体チェック5 = GetBool(r.団体チェック5);

            item.団体テキスト1 = r.団体テキスト1;
            item.団体テキスト2 = r.団体テキスト2;
            item.団体テキスト3 = r.団体テキスト3;
            item.団体テキスト4 = r.団体テキスト4;
            item.団体テキスト5 = r.団体テキスト5;
            item.団体テキスト6 = r.団体テキスト6;
            item.団体テキスト7 = r.団体テキスト7;

            // Only exactly "" counts as an empty date; any other value goes to DateTime.Parse
            // under the current culture, which throws if it cannot read it.
            item.団体日付1 = r.団体日付1 == "" ? (DateTime?)null : DateTime.Parse(r.団体日付1);
            item.団体日付2 = r.団体日付2 == "" ? (DateTime?)null : DateTime.Parse(r.団体日付2);
            item.団体日付3 = r.団体日付3 == "" ? (DateTime?)null : DateTime.Parse(r.団体日付3);

            // Numbers follow the same rule: "" gives null, and anything else must satisfy
            // decimal.Parse under the current culture or the call throws.
            item.団体数値1 = r.団体数値1 == "" ? (decimal?)null : decimal.Parse(r.団体数値1);
            item.団体数値2 = r.団体数値2 == "" ? (decimal?)null : decimal.Parse(r.団体数値2);
            item.団体数値3 = r.団体数値3 == "" ? (decimal?)null : decimal.Parse(r.団体数値3);

            // The same dt is written to both the created and the updated stamps, so a freshly
            // imported group shows no later edit.
            item.CreatedAt = dt;
            item.CreatedBy = LoginUser.Name;
            item.UpdatedAt = dt;
            item.UpdatedBy = LoginUser.Name;
            // The search index is built from the filled-in item, so this line has to stay after
            // every field assignment above; otherwise the index would miss the values set later.
            item.団体検索インデックス = Utils.Get団体検索インデックス(item);
            // Add only marks the group as new in the context; it is written to the database when
            // the caller calls SaveChanges.
            context.Grps.Add(item);

            return item;

        }
        /// <summary>
        /// Merges a row into an existing group. A cell that is null or "" leaves the stored value
        /// untouched, so an import can overwrite a field but not clear it. A null g makes the call
        /// a no-op. CreatedAt and CreatedBy are kept; only the update stamps and the search index
        /// are refreshed.
        /// </summary>
        public static void ReplaceGroupItem(DateTime dt, ImportGroupPerson r, PrisarixEntities context, Grp g)
        {
            if (g == null)
                return;

            // Grps
            if (!string.IsNullOrEmpty(r.No)) { g.No = r.No; }
            // A non-empty but unknown category name still overwrites the stored ID with 1, the
            // same fallback AddGroupItem uses. For example, an existing 分類000 ID of 5 becomes 1 if
            // the row names a category absent from Category000List.
            if (!string.IsNullOrEmpty(r.分類000))
            { g.Category000ID = CategoryLists.Category000List.Where(x => x.名前 == r.分類000).FirstOrDefault()?.ID ?? 1; }
            if (!string.IsNullOrEmpty(r.分類010))
            { g.Category010ID = CategoryLists.Category010List.Where(x => x.名前 == r.分類010).FirstOrDefault()?.ID ?? 1; }
            if (!string.IsNullOrEmpty(r.分類020))
            { g.Category020ID = CategoryLists.Category020List.Where(x => x.名前 == r.分類020).FirstOrDefault()?.ID ?? 1; }
            if (!string.IsNullOrEmpty(r.分類030))
            { g.Category030ID = CategoryLists.Category030List.Where(x => x.名前 == r.分類030).FirstOrDefault()?.ID ?? 1; }
            if (!string.IsNullOrEmpty(r.分類040))
            { g.Category040ID = CategoryLists.Category040List.Where(x => x.名前 == r.分類040).FirstOrDefault()?.ID ?? 1; }
            if (!string.IsNullOrEmpty(r.分類050))
            { g.Category050ID = CategoryLists.Category050List.Where(x => x.名前 == r.分類050).FirstOrDefault()?.ID ?? 1; }

            if (!string.IsNullOrEmpty(r.郵便番号)) { g.郵便番号 = r.郵便番号; }
            if (!string.IsNullOrEmpty(r.都道府県)) { g.都道府県 = r.都道府県; }
            if (!string.IsNullOrEmpty(r.市区町村)) { g.市区町村 = r.市区町村; }
            if (!string.IsNullOrEmpty(r.住所1)) { g.住所1 = r.住所1; }
            if (!string.IsNullOrEmpty(r.住所2)) { g.住所2 = r.住所2; }

            if (!string.IsNullOrEmpty(r.TEL1)) { g.TEL1 = r.TEL1; }
            if (!string.IsNullOrEmpty(r.TEL2)) { g.TEL2 = r.TEL2; }
            if (!string.IsNullOrEmpty(r.携帯電話)) { g.携帯電話 = r.携帯電話; }
            if (!string.IsNullOrEmpty(r.FAX)) { g.FAX = r.FAX; }

            if (!string.IsNullOrEmpty(r.TEL1memo)) { g.TEL1memo = r.TEL1memo; }
            if (!string.IsNullOrEmpty(r.TEL2memo)) { g.TEL2memo = r.TEL2memo; }
            if (!string.IsNullOrEmpty(r.携帯電話memo)) { g.携帯電話memo = r.携帯電話memo; }
            if (!string.IsNullOrEmpty(r.FAXmemo)) { g.FAXmemo = r.FAXmemo; }

            if (!string.IsNullOrEmpty(r.URL)) { g.URL = r.URL; }
            if (!string.IsNullOrEmpty(r.Email)) { g.Email = r.Email; }
            if (!string.IsNullOrEmpty(r.SNS)) { g.SNS = r.SNS; }

            if (!string.IsNullOrEmpty(r.敬称)) { g.敬称 = r.敬称; }
            if (!string.IsNullOrEmpty(r.団体種別)) { g.団体種別 = r.団体種別; }
            if (!string.IsNullOrEmpty(r.団体名)) { g.団体名 = r.団体名; }
            if (!string.IsNullOrEmpty(r.団体名フリガナ)) { g.団体名フリガナ = r.団体名フリガナ; }
            if (!string.IsNullOrEmpty(r.代表姓名)) { g.代表姓名 = r.代表姓名; }
            if (!string.IsNullOrEmpty(r.代表姓名フリガナ)) { g.代表姓名フリガナ = r.代表姓名フリガナ; }
            if (!string.IsNullOrEmpty(r.連名1)) { g.連名1 = r.連名1; }
            if (!string.IsNullOrEmpty(r.連名2)) { g.連名2 = r.連名2; }
            if (!string.IsNullOrEmpty(r.連名3)) { g.連名3 = r.連名3; }
            if (!string.IsNullOrEmpty(r.連名敬称1)) { g.連名敬称1 = r.連名敬称1; }
            if (!string.IsNullOrEmpty(r.連名敬称2)) { g.連名敬称2 = r.連名敬称2; }
            if (!string.IsNullOrEmpty(r.連名敬称3)) { g.連名敬称3 = r.連名敬称3; }
            if (!string.IsNullOrEmpty(r.部署)) { g.部署 = r.部署; }
            if (!string.IsNullOrEmpty(r.役職)) { g.役職 = r.役職; }

            // The flag's value comes from GetBool, as in AddGroupItem, but only when the cell has
            // text; an empty cell keeps the group's current flag.
            if (!string.IsNullOrEmpty(r.団体チェック1)) { g.団体チェック1 = GetBool(r.団体チェック1); }
            if (!string.IsNullOrEmpty(r.団体チェック2)) { g.団体チェック2 = GetBool(r.団体チェック2); }
            if (!string.IsNullOrEmpty(r.団体チェック3)) { g.団体チェック3 = GetBool(r.団体チェック3); }
            if (!string.IsNullOrEmpty(r.団体チェック4)) { g.団体チェック4 = GetBool(r.団体チェック4); }
            if (!string.IsNullOrEmpty(r.団体チェック5)) { g.団体チェック5 = GetBool(r.団体チェック5); }

            if (!string.IsNullOrEmpty(r.団体テキスト1)) { g.団体テキスト1 = r.団体テキスト1; }
            if (!string.IsNullOrEmpty(r.団体テキスト2)) { g.団体テキスト2 = r.団体テキスト2; }
            if (!string.IsNullOrEmpty(r.団体テキスト3)) { g.団体テキスト3 = r.団体テキスト3; }
            if (!string.IsNullOrEmpty(r.団体テキスト4)) { g.団体テキスト4 = r.団体テキスト4; }
            if (!string.IsNullOrEmpty(r.団体テキスト5)) { g.団体テキスト5 = r.団体テキスト5; }
            if (!string.IsNullOrEmpty(r.団体テキスト6)) { g.団体テキスト6 = r.団体テキスト6; }
            if (!string.IsNullOrEmpty(r.団体テキスト7)) { g.団体テキスト7 = r.団体テキスト7; }

            // Reached only for non-empty text, so the cell is always parsed. An unreadable value
            // throws after the fields above have already been changed on g.
            if (!string.IsNullOrEmpty(r.団体日付1)) { g.団体日付1 = r.団体日付1 == "" ? (DateTime?)null : DateTime.Parse(r.団体日付1); }
            if (!string.IsNullOrEmpty(r.団体日付2)) { g.団体日付2 = r.団体日付2 == "" ? (DateTime?)null : DateTime.Parse(r.団体日付2); }
            if (!string.IsNullOrEmpty(r.団体日付3)) { g.団体日付3 = r.団体日付3 == "" ? (DateTime?)null : DateTime.Parse(r.団体日付3); }

            // Numbers work the same way: non-empty text goes to decimal.Parse, and a failure
            // leaves the earlier assignments on g in place.
            if (!string.IsNullOrEmpty(r.団体数値1)) { g.団体数値1 = r.団体数値1 == "" ? (decimal?)null : decimal.Parse(r.団体数値1); }
            if (!string.IsNullOrEmpty(r.団体数値2)) { g.団体数値2 = r.団体数値2 == "" ? (decimal?)null : decimal.Parse(r.団体数値2); }
            if (!string.IsNullOrEmpty(r.団体数値3)) { g.団体数値3 = r.団体数値3 == "" ? (decimal?)null : decimal.Parse(r.団体数値3); }

            g.UpdatedAt = dt;
            g.UpdatedBy = LoginUser.Name;
            // Recomputed after the merge so the index reflects the merged values, including those
            // kept from before.
            g.団体検索インデックス = Utils.Get団体検索インデックス(g);

        }

        /// <summary>
        /// Creates one person under group g and adds it to context.People; 順番 is stored as given,
        /// so the caller supplies the person's position. Unlike ReplaceGroupItem, every column is
        /// copied with blanks included, and the Person is not returned.
        /// </summary>
        public static void AddPersonItem(DateTime dt, ImportGroupPerson r, int 順番, Grp g, PrisarixEntities context)
        {
            var item = new Person();
            // Linking through the navigation property lets g be a new, unsaved group from
            // AddGroupItem, because Entity Framework resolves the relationship when both are
            // saved.
            item.Grp = g;

            // Person categories use the same exact-name lookup with a fallback ID of 1. There is
            // no emptiness guard, so a blank cell is looked up like any other name.
            item.Category100ID = CategoryLists.Category100List.Where(x => x.名前 == r.分類100).FirstOrDefault()?.ID ?? 1;
            item.Category110ID = CategoryLists.Category110List.Where(x => x.名前 == r.分類110).FirstOrDefault()?.ID ?? 1;
            item.Category120ID = CategoryLists.Category120List.Where(x => x.名前 == r.分類120).FirstOrDefault()?.ID ?? 1;
            item.Category130ID = CategoryLists.Category130List.Where(x => x.名前 == r.分類130).FirstOrDefault()?.ID ?? 1;
            item.Category140ID = CategoryLists.Category140List.Where(x => x.名前 == r.分類140).FirstOrDefault()?.ID ?? 1;

            item.順番 = 順番;
            item.姓 = r.姓;
            item.名 = r.名;
            item.姓フリガナ = r.姓フリガナ;
            item.名フリガナ = r.名フリガナ;
            item.性別 = r.性別;
            item.個人TEL1 = r.個人TEL1;
            item.個人携帯電話 = r.個人携帯電話;
            item.個人Email = r.個人Email;
            item.個人URL = r.個人URL;
            // A birthday the current culture cannot read, "" included, is left empty; the
            // birth-month field treats only "" as absent. Date and number fields further down
            // treat both null and "" as absent.
            item.個人誕生日 = DateTime.TryParse(r.個人誕生日, out var 誕生日) ? 誕生日 : (DateTime?)null;
            // Text such as "4" stores 4; non-numeric text makes int.Parse throw, and the person is
            // not added.
            item.個人誕生月 = r.個人誕生月 == "" ? (int?)null : int.Parse(r.個人誕生月);
            item.個人チェック1 = CheckUtils.GetBool(r.個人チェック1) ;
            item.個人チェック2 = CheckUtils.GetBool(r.個人チェック2);
            item.個人チェック3 = CheckUtils.GetBool(r.個人チェック3);
            item.個人チェック4 = CheckUtils.GetBool(r.個人チェック4);
            item.個人テキスト1 =  r.個人テキスト1;
            item.個人テキスト2 = r.個人テキスト2;
            item.個人テキスト3 = r.個人テキスト3;
            item.個人テキスト4 = r.個人テキスト4;
            // Here both null and "" mean no date. Other text must parse, or DateTime.Parse throws
            // and the Add below is never reached for that row.
            item.個人日付1 = r.個人日付1 == null || r.個人日付1=="" ? (DateTime?)null : DateTime.Parse(r.個人日付1) ;
            item.個人日付2 = r.個人日付2 == null || r.個人日付2=="" ? (DateTime?)null : DateTime.Parse(r.個人日付2) ;
            item.個人日付3 = r.個人日付3 == null || r.個人日付3=="" ? (DateTime?)null : DateTime.Parse(r.個人日付3);
            item.個人日付4 = r.個人日付4 == null || r.個人日付4 == "" ? (DateTime?)null : DateTime.Parse(r.個人日付4);
            item.個人数値1 = r.個人数値1 == null || r.個人数値1=="" ? (decimal?)null : decimal.Parse(r.個人数値1);
            item.個人数値2 = r.個人数値2 == null || r.個人数値2 == "" ? (decimal?)null : decimal.Parse(r.個人数値2);
            item.個人数値3 = r.個人数値3 == null || r.個人数値3 == "" ? (decimal?)null : decimal.Parse(r.個人数値3);
            item.個人数値4 = r.個人数値4 == null || r.個人数値4 == "" ? (decimal?)null : decimal.Parse(r.個人数値4);

            item.CreatedAt = dt;
            item.CreatedBy = LoginUser.Name;
            item.UpdatedAt = dt;
            item.UpdatedBy = LoginUser.Name;
            // Like the group index, the person index is computed only after all fields are set, so
            // it sees the final values.
            item.個人検索インデックス = Utils.Get個人検索インデックス(item);
            context.People.Add(item);
        }

        /// <summary>
        /// Each list collects, for one category column, the row values that had no matching name. A
        /// value is added once per failing row, so duplicates build up until GetCategoryList
        /// removes them with Distinct. The lists are null until InitializeCategoryList runs.
        /// </summary>
        public static List<string> 分類000未登録 { get; set; }
        public static List<string> 分類010未登録 { get; set; }
        public static List<string> 分類020未登録 { get; set; }
        public static List<string> 分類030未登録 { get; set; }
        public static List<string> 分類040未登録 { get; set; }
        public static List<string> 分類050未登録 { get; set; }
        public static List<string> 分類100未登録 { get; set; }
        public static List<string> 分類110未登録 { get; set; }
        public static List<string> 分類120未登録 { get; set; }
        public static List<string> 分類130未登録 { get; set; }
        public static List<string> 分類140未登録 { get; set; }

        /// <summary>
        /// Replaces every list with a new empty one, so names from an earlier run do not appear in
        /// the next report. It must run before the check methods, whose Add calls would otherwise
        /// throw NullReferenceException.
        /// </summary>
        public static void InitializeCategoryList()
        {
            分類000未登録 = new List<string>();
            分類010未登録 = new List<string>();
            分類020未登録 = new List<string>();
            分類030未登録 = new List<string>();
            分類040未登録 = new List<string>();
            分類050未登録 = new List<string>();
            分類100未登録 = new List<string>();
            分類110未登録 = new List<string>();
            分類120未登録 = new List<string>();
            分類130未登録 = new List<string>();
            分類140未登録 = new List<string>();
        }

        /// <summary>
        /// Builds a report of unmatched names, one block per column in the fixed order 000 to 140,
        /// and skips columns with none. For example, if only 分類010未登録 holds "A", "B", "A", the
        /// result is the instruction line, then "■分類010に登録されていない用語", "A" and "B" on separate lines,
        /// followed by blank lines. It needs InitializeCategoryList to have run first.
        /// </summary>
        public static string GetCategoryList()
        {
            string strResult = "";

            strResult += 分類000未登録.Count() == 0 ? "" : "■分類000に登録されていない用語\r\n" + string.Join("\r\n", 分類000未登録.Distinct()) + "\r\n\r\n";
            strResult += 分類010未登録.Count() == 0 ? "" : "■分類010に登録されていない用語\r\n" + string.Join("\r\n", 分類010未登録.Distinct()) + "\r\n\r\n";
            strResult += 分類020未登録.Count() == 0 ? "" : "■分類020に登録されていない用語\r\n" + string.Join("\r\n", 分類020未登録.Distinct()) + "\r\n\r\n";
            strResult += 分類030未登録.Count() == 0 ? "" : "■分類030に登録されていない用語\r\n" + string.Join("\r\n", 分類030未登録.Distinct()) + "\r\n\r\n";
            strResult += 分類040未登録.Count() == 0 ? "" : "■分類040に登録されていない用語\r\n" + string.Join("\r\n", 分類040未登録.Distinct()) + "\r\n\r\n";
            strResult += 分類050未登録.Count() == 0 ? "" : "■分類050に登録されていない用語\r\n" + string.Join("\r\n", 分類050未登録.Distinct()) + "\r\n\r\n";
            strResult += 分類100未登録.Count() == 0 ? "" : "■分類100に登録されていない用語\r\n" + string.Join("\r\n", 分類100未登録.Distinct()) + "\r\n\r\n";
            strResult += 分類110未登録.Count() == 0 ? "" : "■分類110に登録されていない用語\r\n" + string.Join("\r\n", 分類110未登録.Distinct()) + "\r\n\r\n";
            strResult += 分類120未登録.Count() == 0 ? "" : "■分類120に登録されていない用語\r\n" + string.Join("\r\n", 分類120未登録.Distinct()) + "\r\n\r\n";
            strResult += 分類130未登録.Count() == 0 ? "" : "■分類130に登録されていない用語\r\n" + string.Join("\r\n", 分類130未登録.Distinct()) + "\r\n\r\n";
            strResult += 分類140未登録.Count() == 0 ? "" : "■分類140に登録されていない用語\r\n" + string.Join("\r\n", 分類140未登録.Distinct()) + "\r\n\r\n";
            // The instruction header is prepended only when at least one block was produced, so an
            // import with no unmatched names yields "".
            strResult = strResult == "" ? "" : "■登録されていない用語は、分類設定で、まとめて登録できます。コピーして貼付します。\r\n" + strResult + "\r\n\r\n";

            return strResult;
        }


        /// <summary>
        /// Checks the six group category columns of one row. For each unknown name it appends a
        /// line to resultMessage (for rowNo 12 and value "X": "12行：分類000の「X」は、データベースにありません。") and
        /// records the name for GetCategoryList. Each column is checked independently, so one row
        /// can add up to six lines; the row itself is not changed.
        /// </summary>
        public static void CheckGroupCategorys(int rowNo, StringBuilder resultMessage, ImportGroupPerson record)
        {
            if (!IsCategory000Containes(record))
            {
                resultMessage.Append(string.Format("{0}行：分類000の「{1}」は、データベースにありません。\r\n", rowNo, record.分類000));
                分類000未登録.Add(record.分類000);
            }
            if (!IsCategory010Containes(record))
            {
                resultMessage.Append(string.Format("{0}行：分類010の「{1}」は、データベースにありません。\r\n", rowNo, record.分類010));
                分類010未登録.Add(record.分類010);
            }
            if (!IsCategory020Containes(record))
            {
                resultMessage.Append(string.Format("{0}行：分類020の「{1}」は、データベースにありません。\r\n", rowNo, record.分類020));
                分類020未登録.Add(record.分類020);
            }
            if (!IsCategory030Containes(record))
            {
                resultMessage.Append(string.Format("{0}行：分類030の「{1}」は、データベースにありません。\r\n", rowNo, record.分類030));
                分類030未登録.Add(record.分類030);
            }
            if (!IsCategory040Containes(record))
            {
                resultMessage.Append(string.Format("{0}行：分類040の「{1}」は、データベースにありません。\r\n", rowNo, record.分類040));
                分類040未登録.Add(record.分類040);
            }
            if (!IsCategory050Containes(record))
            {
                resultMessage.Append(string.Format("{0}行：分類050の「{1}」は、データベースにありません。\r\n", rowNo, record.分類050));
                分類050未登録.Add(record.分類050);
            }
        }


        /// <summary>
        /// Person counterpart covering 分類100 to 分類140, adding at most five lines per row, with the
        /// same effects on resultMessage and the 未登録 lists.
        /// </summary>
        public static void CheckPersonCategorys(int rowNo, StringBuilder resultMessage, ImportGroupPerson record)
        {
            if (!IsCategory100Containes(record))
            {
                resultMessage.Append(string.Format("{0}行：分類100の「{1}」は、データベースにありません。\r\n", rowNo, record.分類100));
                分類100未登録.Add(record.分類100);
            }
            if (!IsCategory110Containes(record))
            {
                resultMessage.Append(string.Format("{0}行：分類110の「{1}」は、データベースにありません。\r\n", rowNo, record.分類110));
                分類110未登録.Add(record.分類110);
            }
            if (!IsCategory120Containes(record))
            {
                resultMessage.Append(string.Format("{0}行：分類120の「{1}」は、データベースにありません。\r\n", rowNo, record.分類120));
                分類120未登録.Add(record.分類120);
            }
            if (!IsCategory130Containes(record))
            {
                resultMessage.Append(string.Format("{0}行：分類130の「{1}」は、データベースにありません。\r\n", rowNo, record.分類130));
                分類130未登録.Add(record.分類130);
            }
            if (!IsCategory140Containes(record))
            {
                resultMessage.Append(string.Format("{0}行：分類140の「{1}」は、データベースにありません。\r\n", rowNo, record.分類140));
                分類140未登録.Add(record.分類140);
            }
        }
        /// <summary>
        /// Uses an exact, case-sensitive string comparison against the cached names, the same test
        /// the lookups in AddGroupItem and AddPersonItem use. A name that fails here is therefore
        /// one that falls back to ID 1 there.
        /// </summary>
        private static bool IsCategory000Containes(ImportGroupPerson record) { return (CategoryLists.Category000List.Any(x => x.名前 == record.分類000)); }
        private static bool IsCategory010Containes(ImportGroupPerson record) { return (CategoryLists.Category010List.Any(x => x.名前 == record.分類010)); }
        private static bool IsCategory020Containes(ImportGroupPerson record) { return (CategoryLists.Category020List.Any(x => x.名前 == record.分類020)); }
        private static bool IsCategory030Containes(ImportGroupPerson record) { return (CategoryLists.Category030List.Any(x => x.名前 == record.分類030)); }
        private static bool IsCategory040Containes(ImportGroupPerson record) { return (CategoryLists.Category040List.Any(x => x.名前 == record.分類040)); }
        private static bool IsCategory050Containes(ImportGroupPerson record) { return (CategoryLists.Category050List.Any(x => x.名前 == record.分類050)); }
        private static bool IsCategory100Containes(ImportGroupPerson record) { return (CategoryLists.Category100List.Any(x => x.名前 == record.分類100)); }
        private static bool IsCategory110Containes(ImportGroupPerson record) { return (CategoryLists.Category110List.Any(x => x.名前 == record.分類110)); }
        private static bool IsCategory120Containes(ImportGroupPerson record) { return (CategoryLists.Category120List.Any(x => x.名前 == record.分類120)); }
        private static bool IsCategory130Containes(ImportGroupPerson record) { return (CategoryLists.Category130List.Any(x => x.名前 == record.分類130)); }
        private static bool IsCategory140Containes(ImportGroupPerson record) { return (CategoryLists.Category140List.Any(x => x.名前 == record.分類140)); }
    }

}
