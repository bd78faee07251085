/*
 * Defining and then undefining EVMETO leaves the symbol undefined for the rest of this file. The
 * code fills ReportMain.ReplaceWordsDict with placeholder values for a Word report built from one
 * base record. These cover person fields, Japanese-era birth and death dates with kanji numerals,
 * and per-entry values for the record's F and G children. It then exports and opens the document.
 * SetWarekiVal splits an era date string into era, year, month and day for those entries.
 * EvmetoReportUtils works on CsvHelper dynamic records: it finds a header column and inserts a
 * blank row between groups that share a key column. It can also pad each group to a multiple of a
 * page's row count.
 */
#define EVMETO
#undef EVMETO

using CsvHelper;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Export;
using Prisarix.Export.DesignedExport;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using Prisarix.Utilities;

namespace Prisarix.Report
{
    /// <summary>
    /// Both Conditional methods are compiled out because EVMETO is undefined at the top of this
    /// file, so calls to them do nothing.
    /// </summary>
    internal class ReportEvmeto
    {
        /// <summary>
        /// Every Add below throws ArgumentException if the key already exists, so ReplaceWordsDict
        /// must not yet hold any of these keys, and F or G entries of the same type collide.
        /// </summary>
        [Conditional("EVMETO")]
        internal void ExportWordOnly(ReportMain reportMain, ReportItem reportItem, List<int> checkBaseIds, string foloderPath, Table table)
        {
            var 出力区分 = reportItem.Ex;
            // Only the first checked id is used; an empty list makes First throw
            // InvalidOperationException.
            var baseId = checkBaseIds.First();

            // The context stays open until the method ends, which keeps infoInterface.Base.Fs and
            // Gs reachable in the loops below.
            using var ctx = new PrisarixEntities();

            var infoInterface = ctx.InfoBs.Where(x => x.BaseId == baseId).FirstOrDefault();
            // Without an InfoB row for the id, the method returns without touching the dictionary
            // or creating a file.
            if (infoInterface == null)
            {
                return;
            }

            var infoB = new KozinInfo(infoInterface);
            reportMain.ReplaceWordsDict.Add("姓", infoB.姓);
            reportMain.ReplaceWordsDict.Add("名", infoB.名);
            reportMain.ReplaceWordsDict.Add("戒名法名", infoB.戒名法名);
            reportMain.ReplaceWordsDict.Add("戒名法名ヨミ", infoB.戒名法名ヨミ);
            reportMain.ReplaceWordsDict.Add("施主", infoB.施主);

            reportMain.ReplaceWordsDict.Add("和暦_没_元号", infoB.和暦_没_元号);
            reportMain.ReplaceWordsDict.Add("続柄", infoB.続柄);
            reportMain.ReplaceWordsDict.Add("享年_漢数字", Kansuuzi.CnvKanjiNum(infoB.享年.ToString()));
            reportMain.ReplaceWordsDict.Add("没時_満年齢_漢数字", Kansuuzi.CnvKanjiNum(infoB.没時_満年齢.ToString()));


            // Year 1 becomes "元年"; any other year is converted by CnvKanjiNum and suffixed through
            // Set年月日, so an empty conversion stays "" instead of a lone "年".
            reportMain.ReplaceWordsDict.Add("和暦_漢数字_生_年", (infoB.和暦_生_年 == 1 ? "元年" : Set年月日(Kansuuzi.CnvKanjiNum(infoB.和暦_生_年.ToString()), "年")));
            // Short form with no 年 suffix, for templates that print the unit themselves.
            reportMain.ReplaceWordsDict.Add("和暦_生_年", (infoB.和暦_生_年 == 1 ? "元" : Kansuuzi.CnvKanjiNum(infoB.和暦_生_年.ToString())));
            reportMain.ReplaceWordsDict.Add("和暦_漢数字_生_月", Set年月日(Kansuuzi.CnvKanjiNum(infoB.和暦_生_月.ToString()), "月"));
            reportMain.ReplaceWordsDict.Add("和暦_漢数字_生_日", Set年月日(Kansuuzi.CnvKanjiNum(infoB.和暦_生_日.ToString()), "日"));

            reportMain.ReplaceWordsDict.Add("和暦_漢数字_没_年", (infoB.和暦_没_年 == 1 ? "元年" : Set年月日(Kansuuzi.CnvKanjiNum(infoB.和暦_没_年.ToString()), "年")));
            reportMain.ReplaceWordsDict.Add("和暦_没_年", (infoB.和暦_没_年 == 1 ? "元" : Kansuuzi.CnvKanjiNum(infoB.和暦_没_年.ToString())));
            reportMain.ReplaceWordsDict.Add("和暦_漢数字_没_月", Set年月日(Kansuuzi.CnvKanjiNum(infoB.和暦_没_月), "月"));
            reportMain.ReplaceWordsDict.Add("和暦_漢数字_没_日", Set年月日(Kansuuzi.CnvKanjiNum(infoB.和暦_没_日.ToString()), "日"));

            // F children are processed in Int20 order, and each placeholder key is prefixed with
            // the entry's type and an underscore.
            foreach (var infoF in infoInterface.Base.Fs.OrderBy(x => x.Int20).ToList())
            {
                var infoG = new TyuuinInfo(infoF);
                string key = (infoG.中陰タイプ + "_");
                (string? wa, string? year, string? month, string? date) wareki = SetWarekiVal(infoG.和暦_日付);

                reportMain.ReplaceWordsDict.Add(key + "名称", infoG.名称);
                reportMain.ReplaceWordsDict.Add(key + "和暦_元号", wareki.wa);
                reportMain.ReplaceWordsDict.Add(key + "和暦_年", wareki.year);
                reportMain.ReplaceWordsDict.Add(key + "和暦_月", wareki.month);
                reportMain.ReplaceWordsDict.Add(key + "和暦_日", wareki.date);

                // Units are appended before kanji conversion and only when the part exists, so a
                // missing part yields "".
                var year = string.IsNullOrEmpty(wareki.year) ? "" : wareki.year + "年";
                var month = string.IsNullOrEmpty(wareki.month) ? "" : wareki.month + "月";
                var day = string.IsNullOrEmpty(wareki.date) ? "" : wareki.date + "日";

                reportMain.ReplaceWordsDict.Add(key + "和暦_漢数字_年", Kansuuzi.CnvKanjiNum(year));
                reportMain.ReplaceWordsDict.Add(key + "和暦_漢数字_月", Kansuuzi.CnvKanjiNum(month));
                reportMain.ReplaceWordsDict.Add(key + "和暦_漢数字_日", Kansuuzi.CnvKanjiNum(day));

                reportMain.ReplaceWordsDict.Add(key + "曜日", infoG.曜日_ユーザ);
                // Holds "逮夜" when the flag is set and an empty string otherwise, so the template
                // line disappears.
                reportMain.ReplaceWordsDict.Add(key + "逮夜", (infoG.Is逮夜利用 ? "逮夜": ""));
            }

            // G children follow the same key scheme as F, without the 逮夜 entry and using 曜日
            // instead of 曜日_ユーザ.
            foreach (var infoG in infoInterface.Base.Gs.OrderBy(x => x.Int20).ToList())
            {
                var gokiInfo = new NenkiInfo(infoG);
                string key = (gokiInfo.年忌タイプ + "_");
                (string? wa, string? year, string? month, string? date) wareki = SetWarekiVal(gokiInfo.和暦_日付);

                reportMain.ReplaceWordsDict.Add(key + "名称", gokiInfo.名称);
                reportMain.ReplaceWordsDict.Add(key + "和暦_元号", wareki.wa);
                reportMain.ReplaceWordsDict.Add(key + "和暦_年", wareki.year);
                reportMain.ReplaceWordsDict.Add(key + "和暦_月", wareki.month);
                reportMain.ReplaceWordsDict.Add(key + "和暦_日", wareki.date);

                var year = string.IsNullOrEmpty(wareki.year) ? "" : wareki.year + "年";
                var month = string.IsNullOrEmpty(wareki.month) ? "" : wareki.month + "月";
                var day = string.IsNullOrEmpty(wareki.date) ? "" : wareki.date + "日";

                reportMain.ReplaceWordsDict.Add(key + "和暦_漢数字_年", Kansuuzi.CnvKanjiNum(year));
                reportMain.ReplaceWordsDict.Add(key + "和暦_漢数字_月", Kansuuzi.CnvKanjiNum(month));
                reportMain.ReplaceWordsDict.Add(key + "和暦_漢数字_日", Kansuuzi.CnvKanjiNum(day));
                reportMain.ReplaceWordsDict.Add(key + "曜日", gokiInfo.曜日);
            }


            // The dictionary must be complete before this point, since the file is exported,
            // handed to ExportWord, selected in Explorer and opened, in that order.
            var filePath = ReportMain.ExportReportItemFile(reportItem, foloderPath, "");
            var exportWord = new ExportWord(reportMain, filePath, "");
            ReportMain.SelectFileInExplorer(filePath);
            exportWord.OpenWordFile();
            // Clears any wait cursor the caller set, returning to the normal cursor.
            Mouse.OverrideCursor = null;
        }

        [Conditional("EVMETO")]
        internal static void AddReplaceWordsDict(ReportMain reportMain)
        {
            // Requires the keys 自_郵便番号, 自_住所1, 自_住所2, 自_電話, 自_携帯電話 and 自_FAX to exist, or the
            // indexer throws KeyNotFoundException; a second call throws on the duplicate Add.
            reportMain.ReplaceWordsDict.Add("郵便番号_漢数字", Kansuuzi.Num2KanjiNum2(reportMain.ReplaceWordsDict["自_郵便番号"]));
            reportMain.ReplaceWordsDict.Add("住所1_漢数字", Kansuuzi.Num2KanjiNum2(reportMain.ReplaceWordsDict["自_住所1"]));
            reportMain.ReplaceWordsDict.Add("住所2_漢数字", Kansuuzi.Num2KanjiNum2(reportMain.ReplaceWordsDict["自_住所2"]));
            reportMain.ReplaceWordsDict.Add("電話_漢数字", Kansuuzi.Num2KanjiNum2(reportMain.ReplaceWordsDict["自_電話"]));
            reportMain.ReplaceWordsDict.Add("携帯電話_漢数字", Kansuuzi.Num2KanjiNum2(reportMain.ReplaceWordsDict["自_携帯電話"]));
            reportMain.ReplaceWordsDict.Add("FAX_漢数字", Kansuuzi.Num2KanjiNum2(reportMain.ReplaceWordsDict["自_FAX"]));
        }

        /// <summary>
        /// Appends the unit only to a non-empty value: ("三", "年") gives "三年", while null or ""
        /// gives "".
        /// </summary>
        public static string Set年月日(string s, string addS)
        {
            if (!string.IsNullOrEmpty(s)) return s + addS;
            return "";
        }

        /// <summary>
        /// Example: "令和5年3月12日" returns ("令和", "5", "3", "12"); null or "" returns four empty
        /// strings, not nulls.
        /// </summary>
        public static (string? wa, string? year, string? month, string? date) SetWarekiVal(string wareki)
        {
            if (string.IsNullOrEmpty(wareki))
            {
                return ("", "", "", "");
            }

            string? year = "";
            string? month = "";
            string? date = "";

            int yearInt = wareki.IndexOf('年');
            int monthInt = wareki.IndexOf('月');
            int dateInt = wareki.IndexOf('日');
            year = Microsoft.VisualBasic.Strings.Left(wareki, yearInt);
            year = Regex.Replace(year, @"[^0-9]", "");
            // In "令和元年5月1日" the digit strip leaves "", so "元" is set here and wa becomes the text
            // before "元年", "令和".
            if (wareki.IndexOf("元年") >= 0)
            {
                year = "元";
            }
            // The era is cut before "1" is replaced by "元", so "令和1年" still finds "1年" and gives
            // "令和".
            string wa = Microsoft.VisualBasic.Strings.Left(wareki, wareki.IndexOf(year + "年"));
            if (year == "1")
            {
                year = "元";
            }

            if (monthInt != -1)
            {
                // Mid is 1-based, so start yearInt + 1 begins at 年 itself; for "令和5年3月12日" it
                // takes "年3", stripped to "3".
                month = Microsoft.VisualBasic.Strings.Mid(wareki, yearInt + 1, monthInt - yearInt);

                // 閏 is kept so a leap month such as "閏4" survives the digit filter.
                month = Regex.Replace(month, @"[^閏0-9]", "");
            }

            if (dateInt != -1)
            {
                // For "令和5年3月12日" this takes "月12", stripped to "12".
                date = Microsoft.VisualBasic.Strings.Mid(wareki, monthInt + 1, dateInt - monthInt);

                date = Regex.Replace(date, @"[^0-9]", "");
            }
            return (wa, year, month, date);
        }

        internal void ExportNenkiCSV(ReportMain reportMain, ReportItem reportItem, List<int> checkBaseIds, string foloderPath, Table Table)
        {
            var designedExportMain = new DesignedExportMain();

        }

        internal static string ExportNenkiCSV(ReportItem reportItem, string foloderPath, string csvFilePath)
        {
            return "";
        }
    }
    public static class EvmetoReportUtils
    {
        /// <summary>
        /// Scans HeaderRecord with an exact, case-sensitive string comparison and returns the first
        /// matching index, or -1 if none matches; the header must have been read first.
        /// </summary>
        public static int GetTargetColumnIdx(CsvReader csv, string headerName)
        {
            var headers = csv.HeaderRecord.ToList();
            for(var idx = 0; idx < headers.Count; idx++)
            {
                if (headers[idx] == headerName)
                {
                    return idx;
                }
            }
            return -1;
        }

        public static List<dynamic> InsertBlankRow(List<dynamic> orderedRecords, Dictionary<string, object>rowForAdd, string baseColumn)
        {
            // An empty list makes the [0] access throw ArgumentOutOfRangeException; each record
            // must be an IDictionary keyed by column name, as CsvHelper's dynamic records are.
            ArgumentNullException.ThrowIfNull(orderedRecords);
            //見出しは挿入しないと考えて、先頭行のKEY列情報を保持しておく
            var currentValue = (orderedRecords[0] as IDictionary<string, object>)[baseColumn].ToString() ?? "";

            //orderedRecordsはdynamic型の為、List<dynamic>に変換するとruntime例外になる。
            //ここに結果を格納する。
            List<dynamic> dynamicOrderedRecords = [];

            // Key values A, A, B, C give A, A, blank, B, blank, C: one blank goes before each
            // record whose key differs from the previous one.
            for (var idx = 0; idx < orderedRecords.Count; idx++)
            {
                var baseValue = (orderedRecords[idx] as IDictionary<string, object>)[baseColumn].ToString() ?? "";

                if(currentValue != baseValue)
                {
                    // The same rowForAdd instance is inserted every time, not a copy.
                    dynamicOrderedRecords.Add(rowForAdd);
                    currentValue = baseValue;
                }

                dynamicOrderedRecords.Add(orderedRecords[idx]);
            }

            return dynamicOrderedRecords;
        }

        /// <summary>
        /// viの中に空白の行を入れていく
        /// </summary>
        /// <param name="orderedRecords">CSVレコード</param>
        /// <param name="rowForAdd">挿入するレコード</param>
        /// <param name="baseColumn">基準となる列名</param>
        /// <param name="確定行数">空白行を挿入した場合に、開エンドユーザ側のデザイナで「１ページあたりの行数」に設定している行数</param>
        public static List<dynamic> InsertBlankRow行数確定(List<dynamic> orderedRecords, Dictionary<string, object> rowForAdd, string baseColumn, int 確定行数)
        {
            // As in InsertBlankRow, the list must be non-empty and 確定行数 must be positive, or the
            // modulo below throws DivideByZeroException at the first key change.
            ArgumentNullException.ThrowIfNull(orderedRecords);
            //見出しは挿入しないと考えて、先頭行のKEY列情報を保持しておく
            var currentValue = (orderedRecords[0] as IDictionary<string, object>)[baseColumn].ToString() ?? "";

            int 白行挿入数 = 1;
            int 現在基準行数 = 1;

            //orderedRecordsはdynamic型の為、List<dynamic>に変換するとruntime例外になる。
            //ここに結果を格納する。
            List<dynamic> dynamicOrderedRecords = [];
            // The first record is added before the loop, so the loop starts at index 1 with its
            // group already counted as one row.
            dynamicOrderedRecords.Add(orderedRecords[0]);

            for (var idx = 1; idx < orderedRecords.Count; idx++)
            {
                var baseValue = (orderedRecords[idx] as IDictionary<string, object>)[baseColumn].ToString() ?? "";

                // A key change closes the previous group; with 確定行数 3, a two-row group gets 1
                // blank and a four-row group gets 2, so each group fills whole pages.
                if(currentValue != baseValue)
                {
                    //今のAGGP情報を処理し終わった。次のAGGP情報の前にモデュロの計算。
                    var modulo = 現在基準行数 % 確定行数;
                    //現在のAGGP情報がC+m行で終わっていれば。C(僧名)、G(年忌)、P(薦名)は１行出力、Wはm行
                    if (modulo != 0)
                    {
                        // Fills the remaining rows of the page; a group that already ends on a
                        // page boundary gets no blank.
                        var needBlankCount = 確定行数 - modulo;
                        for(int blankRowCount = 0; blankRowCount < needBlankCount; blankRowCount++)
                        {
                            dynamicOrderedRecords.Add(rowForAdd);
                        }

                        //今のAGGP情報の最後に空白行が不足分、追加する。AはC+m行、GGはGは１行、Pは１行に対応するには空行を挿入して、足りない分を埋めにいかないといけない。
                        白行挿入数 += needBlankCount + 1;

                    }
                    else
                    {
                        白行挿入数++;
                    }

                    //保持してた基準行を更新。
                    dynamicOrderedRecords.Add(orderedRecords[idx]);
                    currentValue = baseValue;
                    // The row count restarts at 1 because the new group's first record has just
                    // been added.
                    現在基準行数 = 1;
                }
                else
                {
                    dynamicOrderedRecords.Add(orderedRecords[idx]);
                    白行挿入数++;
                    // Same key: the record joins the current group and the group's row count grows
                    // by one.
                    現在基準行数++;
                }
            }

            // Padding happens only when a new key appears, so the last group is returned without
            // trailing blank rows.
            return dynamicOrderedRecords;
        }

    }
}
