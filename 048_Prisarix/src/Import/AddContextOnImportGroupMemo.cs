/*
 * Turns imported group memo rows into GroupMemo entities, each with a paired Hist entry, and
 * collects category names missing from the loaded category-400 list. Callers reset the shared
 * static list with InitializeCategoryList before checking rows. CheckGroupCategorys appends an
 * error line and the unknown name for each failing row, and GetCategoryList turns the collected
 * names into report text. AddGroupMemoItem finds the group by No and passes it to
 * AddGroupMemoItemWithGrp, which copies dates and authors from the row. The XML-named variant uses
 * the given time and the login user instead, and both only add to the context without saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Uiharu;
using Uiharu.XmlUtils;
using System.Windows;
using SqlServerType;

namespace Prisarix.Import
{
    public static class AddContextOnImportGroupMemo
    {
        /// <summary>
        /// Static list shared by every check; it is null until InitializeCategoryList runs, and it
        /// keeps duplicates because each failing row adds its name.
        /// </summary>
        public static List<string> 分類400未登録 { get; set; }

        public static void InitializeCategoryList()
        {
            分類400未登録 = new List<string>();
        }
        public static string GetCategoryList()
        {
            string result = "";
            result += (分類400未登録.Count == 0 ? "" : "■分類400に登録されていない用語\r\n" + string.Join("\r\n", 分類400未登録.Distinct()) + "\r\n\r\n");
            result = result == "" ? "" : "■登録されていない用語は、分類設定で、まとめて登録できます。コピーして貼付します。\r\n" + result + "\r\n\r\n";
            return result;
        }

        public static void CheckGroupCategorys(int rowNo, StringBuilder resultMessage, ImportGroupMemo record)
        {
            if (!IsCategory400Containes(record))
            {
                resultMessage.Append($"{rowNo}行：分類400の「{record.分類400 }」は、データベースにありません。\r\n");
                // Duplicates are kept here; GetCategoryList removes them with Distinct.
                分類400未登録.Add(record.分類400);
            }
        }

        public static bool IsCategory400Containes(ImportGroupMemo record)
        {
            // Exact, case-sensitive string match against the cached category names, so extra
            // spaces make a name fail.
            return CategoryLists.Category400List.Any(x => x.名前 == record.分類400);
        }

        public static GroupMemo AddGroupMemoItem(DateTime dt, ImportGroupMemo r,
            PrisarixEntities context)
        {
            // Assumes the check pass already confirmed that a Grp with this No exists.
            var gp = context.Grps.Where(x => x.No == r.No).FirstOrDefault();
            return AddGroupMemoItemWithGrp(r, context, gp);
        }

        public static GroupMemo AddGroupMemoItemWithGrp(ImportGroupMemo r,
            PrisarixEntities context, Grp gp)
        {
            var grpID = gp.ID;

            var memo = new GroupMemo();
            memo.GroupID = grpID;
            // Requires the row's category to be in the cached list, which CheckGroupCategorys
            // enforces before import.
            memo.Category400ID = CategoryLists.Category400List.Where(x => x.名前 == r.分類400).FirstOrDefault().ID;
            memo.団体メモテキスト1 = r.団体メモテキスト1;
            // An empty date becomes null; any other text is read by DateTime.Parse with the
            // current culture.
            memo.団体メモ日付1 = r.団体メモ日付1 == "" ? (DateTime?)null : DateTime.Parse(r.団体メモ日付1);
            memo.団体メモ名前 = r.団体メモ名前;
            // DateTime.Parse throws on empty or unparseable text, so both timestamps must be valid
            // before this runs.
            memo.CreatedAt = DateTime.Parse(r.団体メモ作成日時);
            memo.CreatedBy = r.団体メモ作成者;
            memo.UpdatedAt = DateTime.Parse(r.団体メモ修正日時);
            memo.UpdatedBy = r.団体メモ修正者;

            // The history entry is dated with the memo date, or with the creation time when the
            // memo has no date; Is日付未設定 marks that fallback.
            var d = new Hist()
            {
                GroupID = grpID,
                IsGroup = true,
                修正者 = memo.UpdatedBy,
                Date = memo.団体メモ日付1 == null ? memo.CreatedAt : memo.団体メモ日付1,
                Is履歴表示除外 = false,
                Is日付未設定 = memo.団体メモ日付1 == null,
                UpdatedBy = memo.UpdatedBy,
                UpdatedAt = memo.UpdatedAt,
                CreatedBy = memo.CreatedBy,
                CreatedAt = memo.CreatedAt,
                修正日時 = memo.UpdatedAt
            };

            // Overwrites the false set above with the category's own history-exclusion flag.
            var e = CategoryLists.Category400List.Where(x => x.ID == memo.Category400ID).FirstOrDefault().Is履歴表示除外;

            d.Is履歴表示除外 = e;
            // The Hist is linked through the navigation property, so it is added along with the
            // memo; nothing is stored until the caller calls SaveChanges.
            memo.Hist = d;
            context.GroupMemoes.Add(memo);
            return memo;
        }
        /// <summary>
        /// Works like AddGroupMemoItemWithGrp but links the group by navigation property and stamps
        /// both times with dt and both authors with LoginUser.Name, ignoring the row's timestamp
        /// columns.
        /// </summary>
        public static GroupMemo AddGroupMemoItemWithGrpFromContaxtXML(DateTime dt, ImportGroupMemo r,
            Grp grp, PrisarixEntities context)
        {
            var memo = new GroupMemo();
            memo.Grp = grp;
            memo.Category400ID = CategoryLists.Category400List.Where(x => x.名前 == r.分類400).FirstOrDefault().ID;
            memo.団体メモテキスト1 = r.団体メモテキスト1;
            memo.団体メモ日付1 = r.団体メモ日付1 == "" ? (DateTime?)null : DateTime.Parse(r.団体メモ日付1);
            memo.団体メモ名前 = r.団体メモ名前;
            memo.CreatedAt = dt;
            memo.CreatedBy = LoginUser.Name;
            memo.UpdatedAt = dt;
            memo.UpdatedBy = LoginUser.Name;

            var d = new Hist()
            {
                Grp = grp,
                IsGroup = true,
                修正者 = memo.UpdatedBy,
                Date = memo.団体メモ日付1 == null ? memo.CreatedAt : memo.団体メモ日付1,
                Is履歴表示除外 = false,
                Is日付未設定 = memo.団体メモ日付1 == null,
                UpdatedBy = memo.UpdatedBy,
                UpdatedAt = memo.UpdatedAt,
                CreatedBy = memo.CreatedBy,
                CreatedAt = memo.CreatedAt,
                修正日時 = memo.UpdatedAt
            };
            var e = CategoryLists.Category400List.Where(x => x.ID == memo.Category400ID).FirstOrDefault().Is履歴表示除外;

            d.Is履歴表示除外 = e;
            memo.Hist = d;
            context.GroupMemoes.Add(memo);
            return memo;
        }

    }
    /// <summary>
    /// One CSV row; CsvHelper maps header names to these properties. Every value stays text so that
    /// validation can report bad values per row instead of failing to parse.
    /// </summary>
    public class ImportGroupMemo
    {
        public string 連番 { get; set; } = "";
        public string 団体メモ名前 { get; set; } = "";
        public string 分類400 { get; set; } = "";
        public string 団体メモ日付1 { get; set; } = "";
        public string 団体メモテキスト1 { get; set; } = "";
        public string 団体メモ作成日時 { get; set; } = "";
        public string 団体メモ作成者 { get; set; } = "";
        public string 団体メモ修正日時 { get; set; } = "";
        public string 団体メモ修正者 { get; set; } = "";
        public string No { get; set; } = "";
    }
}
