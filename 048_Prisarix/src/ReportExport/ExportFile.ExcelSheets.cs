/*
 * Fills a template Excel workbook with group, person, info and memo records from GroupData, using
 * ClosedXML. ExportGroupToExcel opens the template stream, looks up the sheets named G, P, A, B
 * and M, and hands each sheet that exists its record list through an InsertDataIntoWorksheet
 * method. Each of those methods writes a header row at row 1. It then turns every record into a
 * flat export object through a Write…Excel method, which numbers rows with a running counter
 * passed by ref, and inserts the objects from row 2. The workbook is saved to the target path
 * several times along the way, and the last save, after the memo sheet, holds the complete result.
 */
using System;
using System.Linq;
using ClosedXML.Excel;
using System.Collections.Generic;
using System.IO;

namespace Prisarix.ReportExport
{
    public partial class ExportFile
    {
        //宛名
        private void InsertDataIntoWorksheetG(IXLWorksheet wsG, List<Grp> grps)
        {
            // Rows are collected here first and written with a single InsertData call after the
            // loop, so a failure part way through still leaves the rows built so far to be
            // written.
            List<GroupExcelExport> list = new List<GroupExcelExport>();
            List<string[]> headers = new List<string[]>();

            // One string array in a list forms the single header row. Its order must match, column
            // by column, the values InsertData produces from each GroupExcelExport: group columns
            // first, then person columns. A property added to the export type needs its header
            // added here at the same position.
            headers.Add(new string[]{
                "連番",
                "団体有り", "No", "GroupID", "団体種別", "代表姓名", "代表姓名フリガナ", "団体名", "団体名フリガナ", "部署", "役職", "敬称", "印刷住所", "印刷宛名", "印刷連名",
                "分類000", "分類010", "分類020", "分類030", "分類040", "分類050",
                "郵便番号", "都道府県", "市区町村", "住所1", "住所2",
                "連名1", "連名2", "連名3", "連名敬称1", "連名敬称2", "連名敬称3",
                "TEL1", "TEL2", "携帯電話", "FAX", "URL", "Email", "SNS", "TEL1memo", "TEL2memo", "携帯電話memo", "FAXmemo",
                "団体チェック1", "団体チェック2", "団体チェック3", "団体チェック4", "団体チェック5",
                "団体日付1", "団体日付2", "団体日付3", "団体数値1", "団体数値2", "団体数値3", "団体テキスト1", "団体テキスト2", "団体テキスト3", "団体テキスト4", "団体テキスト5", "団体テキスト6", "団体テキスト7",
                "団体修正日時", "団体修正者", "団体作成日時", "団体作成者",
                "個人順番", "PersonID", "PersonGrpID",
                "分類100", "分類110", "分類120", "分類130", "分類140",
                "姓", "名", "姓フリガナ", "名フリガナ", "性別", "個人TEL1", "個人携帯電話", "個人Email", "個人URL", "個人誕生日", "個人誕生月", "個人年齢",
                "個人チェック1", "個人チェック2", "個人チェック3", "個人チェック4",
                "個人日付1", "個人日付2", "個人日付3", "個人日付4", "個人数値1", "個人数値2", "個人数値3", "個人数値4", "個人テキスト1", "個人テキスト2", "個人テキスト3", "個人テキスト4",
                "個人修正日時", "個人修正者", "個人作成日時", "個人作成者"});

            // Any SystemException while building rows ends the loop, for example a
            // NullReferenceException from a record whose category is null. The message goes to the
            // console, and the header and the rows collected before the failure are still written.
            try
            {
                // Running row number shared with WriteGroupExcel by ref. It starts at 1 and grows
                // by one per emitted row, not per group, so a group with three people uses three
                // numbers.
                var 連番 = 1; //for文番号

                foreach (Grp grp in grps)
                {
                    this.WriteGroupExcel(grp, ref 連番, ref list);
                }
            }
            catch (SystemException ex)
            {
                Console.WriteLine(ex.Message);
            }

            // The header goes in at A1 and data starts at A2 directly under it; with an empty list
            // only the header row is written.
            wsG.Cell(1, 1).Value = headers;
            wsG.Cell(2, 1).InsertData(list.AsEnumerable());
        }

        //人
        private void InsertDataIntoWorksheetP(IXLWorksheet wsP, List<Person> people)
        {
            // Same pattern as the group sheet but with one row per person, each person also
            // carrying a few columns from its own group.
            List<PersonExcelExport> list = new List<PersonExcelExport>();
            List<string[]> hs = new List<string[]>();
            // Header order must match the property order of PersonExcelExport: serial number, the
            // person fields, then the six group columns filled from p.Grp.
            hs.Add(new string[]{
                "連番",
                "個人順番", "PersonID", "PersonGrpID",
                "分類100", "分類110", "分類120", "分類130", "分類140",
                "姓", "名", "姓フリガナ", "名フリガナ", "性別", "個人TEL1", "個人携帯電話", "個人Email", "個人URL", "個人誕生日", "個人誕生月", "個人年齢",
                "個人チェック1", "個人チェック2", "個人チェック3", "個人チェック4",
                "個人日付1", "個人日付2", "個人日付3", "個人日付4", "個人数値1", "個人数値2", "個人数値3", "個人数値4", "個人テキスト1", "個人テキスト2", "個人テキスト3", "個人テキスト4",
                "個人修正日時", "個人修正者", "個人作成日時", "個人作成者",
                "No", "団体種別", "代表姓名", "代表姓名フリガナ", "団体名", "団体名フリガナ" });

            try
            {
                var 連番 = 1; //for文番号
                // Input order is kept as given; the caller has already sorted each group's people
                // by 順番.
                foreach (Person p in people)
                {
                    WritePersonExcel(p, ref 連番, ref list);
                }
            }
            catch (SystemException ex)
            {
                Console.WriteLine(ex.Message);
            }
            wsP.Cell(1, 1).Value = hs;
            wsP.Cell(2, 1).InsertData(list.AsEnumerable());
        }

        //情報A
        private void InsertDataIntoWorksheetA(IXLWorksheet wsA, List<InfoA> infoAs)
        {
            // InfoA rows use InfoExcelExport, the same type used for InfoB, so its property order
            // has to fit both header arrays.
            List<InfoExcelExport> list = new List<InfoExcelExport>();
            List<string[]> headers = new List<string[]>();
            // These headers differ from the B sheet only in their labels (情報A, categories 200 to
            // 240); the column positions are identical.
            headers.Add(new string[]{
                "連番",
                "InfoAID", "InfoAGrpID",
                "情報A名前",
                "分類200","分類210","分類220","分類230","分類240",
                "日付未設定", "該当年",
                "情報Aチェック1", "情報Aチェック2", "情報Aチェック3", "情報Aチェック4",
                "情報A日付1", "情報A日付2", "情報A日付3", "情報A日付4",
                "情報A数値1", "情報A数値2", "情報A数値3", "情報A数値4",
                "情報Aテキスト1", "情報Aテキスト2", "情報Aテキスト3", "情報Aテキスト4", "情報Aテキスト5", "情報Aテキスト6",
                "情報A修正日時", "情報A修正者", "情報A作成日時", "情報A作成者",
                "No", "団体種別", "代表姓名", "代表姓名フリガナ", "団体名", "団体名フリガナ",
                "部署", "役職", "敬称", "郵便番号", "都道府県", "市区町村", "住所1", "住所2"});

            try
            {
                var 連番 = 1; //for文番号
                foreach (InfoA infoA in infoAs)
                {
                    // Each call adds exactly one row and advances 連番 by one, so 連番 equals the
                    // row's position in the list.
                    WriteInfoAExcel(infoA, ref 連番, ref list);
                }
            }
            catch (SystemException ex)
            {
                Console.WriteLine(ex.Message);
            }

            wsA.Cell(1, 1).Value = headers;
            wsA.Cell(2, 1).InsertData(list.AsEnumerable());
        }

        //情報B
        private void InsertDataIntoWorksheetB(IXLWorksheet wsB, List<InfoB> infoBs)
        {
            // Mirrors the A sheet; only the source record type and the header labels change.
            List<InfoExcelExport> list = new List<InfoExcelExport>();
            List<string[]> headers = new List<string[]>();
            headers.Add(new string[]{
                "連番",
                "InfoBID", "InfoBGrpID",
                "情報B名前",
                "分類300","分類310","分類320","分類330","分類340",
                "日付未設定", "該当年",
                "情報Bチェック1", "情報Bチェック2", "情報Bチェック3", "情報Bチェック4",
                "情報B日付1", "情報B日付2", "情報B日付3", "情報B日付4",
                "情報B数値1", "情報B数値2", "情報B数値3", "情報B数値4",
                "情報Bテキスト1", "情報Bテキスト2", "情報Bテキスト3", "情報Bテキスト4", "情報Bテキスト5", "情報Bテキスト6",
                "情報B修正日時", "情報B修正者", "情報B作成日時", "情報B作成者",
                "No", "団体種別", "代表姓名", "代表姓名フリガナ", "団体名", "団体名フリガナ",
                "部署", "役職", "敬称", "郵便番号", "都道府県", "市区町村", "住所1", "住所2"});

            try
            {
                var 連番 = 1; //for文番号
                foreach (InfoB infoB in infoBs)
                {
                    WriteInfoBExcel(infoB, ref 連番, ref list);
                }
            }
            catch (SystemException ex)
            {
                Console.WriteLine(ex.Message);
            }

            wsB.Cell(1, 1).Value = headers;
            wsB.Cell(2, 1).InsertData(list.AsEnumerable());
        }

        //団体メモ
        private void InsertDataIntoWorksheetM(IXLWorksheet wsM, List<GroupMemo> memos)
        {
            // Memo rows carry the memo fields plus the six group identification columns, with no
            // address columns.
            List<MemoExcelExport> list = new List<MemoExcelExport>();
            List<string[]> hs = new List<string[]>();
            hs.Add(new string[]{
                "連番",
                "MemoID", "MemoGrpID",
                "団体メモ名前",
                "分類400",
                "団体メモ日付1", "団体メモテキスト1",
                "団体メモ修正日時", "団体メモ修正者", "団体メモ作成日時", "団体メモ作成者",
                "No", "団体種別", "代表姓名", "代表姓名フリガナ", "団体名", "団体名フリガナ" });

            try
            {
                var 連番 = 1; //for文番号
                foreach (GroupMemo m in memos)
                {
                    WriteMemoExcel(m, ref 連番, ref list);
                }
            }
            catch (SystemException ex)
            {
                Console.WriteLine(ex.Message);
            }

            wsM.Cell(1, 1).Value = hs;
            wsM.Cell(2, 1).InsertData(list.AsEnumerable());
        }

        /// <summary>
        /// Flattens one group into rows. With no people it emits a single group-only row; otherwise
        /// it emits one row per person in 順番 order, and only the first row carries the group
        /// columns. Example: with 連番 at 4 and a group of two people, rows 4 and 5 are produced. Row
        /// 4 holds the group and the first person, row 5 only the second person, and 連番 leaves at
        /// 6.
        /// </summary>
        private void WriteGroupExcel(Grp d, ref int 連番, ref List<GroupExcelExport> groupExcelExportList)
        {
            // Sorting here fixes the order of the person rows and decides which person shares the
            // row with the group data.
            List<Person> people = d.People.OrderBy(x => x.順番).ToList();

            // Group-only row: 団体有り gets "*" through SetGroupData, and every person column stays at
            // the export type's default.
            if (people.Count() == 0)
            {
                //団体のみ、複数行記入しない
                GroupExcelExport e = new GroupExcelExport();
                e.連番 = 連番;
                連番++;

                SetGroupData(d, e);

                groupExcelExportList.Add(e);
            }
            else//方針1
            {
                // The flag makes the group columns, including the "*" in 団体有り, appear only on the
                // first person's row. Later rows of the same group leave them at their defaults,
                // so the marker shows where each group begins.
                bool 団体_書き込み済み = false;
                foreach (Person person in people)
                {
                    GroupExcelExport e = new GroupExcelExport();
                    e.連番 = 連番;
                    連番++;

                    if (団体_書き込み済み == false)
                    {
                        // 最初だけ
                        SetGroupData(d, e);
                    }
                    団体_書き込み済み = true;

                    // Person columns are filled on every row, including the first, which also
                    // holds the group data.
                    e.順番 = person.順番;
                    e.PersonID = person.ID;
                    e.PersonGrpID = person.GroupID;
                    // The category objects are dereferenced to read their names; a null category
                    // throws, and the caller's catch then ends the sheet early.
                    e.Category100 = person.Category100.名前;
                    e.Category110 = person.Category110.名前;
                    e.Category120 = person.Category120.名前;
                    e.Category130 = person.Category130.名前;
                    e.Category140 = person.Category140.名前;

                    e.姓 = person.姓;
                    e.名 = person.名;
                    e.姓フリガナ = person.姓フリガナ;
                    e.名フリガナ = person.名フリガナ;
                    e.性別 = person.性別;
                    e.個人TEL1 = person.個人TEL1;
                    e.個人携帯電話 = person.個人携帯電話;
                    e.個人Email = person.個人Email;
                    e.個人URL = person.個人URL;
                    e.個人誕生日 = person.個人誕生日;
                    e.個人誕生月 = person.個人誕生月;
                    e.個人年齢 = person.個人年齢;
                    e.個人チェック1 = person.個人チェック1;
                    e.個人チェック2 = person.個人チェック2;
                    e.個人チェック3 = person.個人チェック3;
                    e.個人チェック4 = person.個人チェック4;
                    e.個人数値1 = person.個人数値1;
                    e.個人数値2 = person.個人数値2;
                    e.個人数値3 = person.個人数値3;
                    e.個人数値4 = person.個人数値4;
                    e.個人日付1 = person.個人日付1;
                    e.個人日付2 = person.個人日付2;
                    e.個人日付3 = person.個人日付3;
                    e.個人日付4 = person.個人日付4;
                    e.個人テキスト1 = person.個人テキスト1;
                    e.個人テキスト2 = person.個人テキスト2;
                    e.個人テキスト3 = person.個人テキスト3;
                    e.個人テキスト4 = person.個人テキスト4;
                    e.PersonUpdatedAt = person.UpdatedAt;
                    e.PersonUpdatedBy = person.UpdatedBy;
                    e.PersonCreatedAt = person.CreatedAt;
                    e.PersonCreatedBy = person.CreatedBy;

                    groupExcelExportList.Add(e);
                }
            }
        }
        /// <summary>
        /// Copies every group-level column into one export row and marks it with "*" in 団体有り. This
        /// includes the three print strings derived by Utils.Get印刷住所宛名.
        /// </summary>
        static private void SetGroupData(Grp d, GroupExcelExport data)
        {
            string 印刷住所 = "";
            string 印刷宛名 = "";
            string 印刷連名 = "";
            // The empty-string initializers never reach the row, because an out parameter must be
            // assigned by the callee before it returns.
            Utils.Get印刷住所宛名(d, out 印刷住所, out 印刷宛名, out 印刷連名);

            // This is the only place 団体有り is set, so it tells rows that carry group data apart
            // from continuation rows.
            data.団体有り = "*";
            data.No = d.No;
            data.GroupID = d.ID;
            data.団体種別 = d.団体種別;
            data.代表姓名 = d.代表姓名;
            data.代表姓名フリガナ = d.代表姓名フリガナ;
            data.団体名 = d.団体名;
            data.団体名フリガナ = d.団体名フリガナ;
            data.部署 = d.部署;
            data.役職 = d.役職;
            data.敬称 = d.敬称;
            data.印刷住所 = 印刷住所;
            data.印刷宛名 = 印刷宛名;
            data.印刷連名 = 印刷連名;
            data.Category000 = d.Category000.名前;
            data.Category010 = d.Category010.名前;
            data.Category020 = d.Category020.名前;
            data.Category030 = d.Category030.名前;
            data.Category040 = d.Category040.名前;
            data.Category050 = d.Category050.名前;
            data.郵便番号 = d.郵便番号;
            data.都道府県 = d.都道府県;
            data.市区町村 = d.市区町村;
            data.住所1 = d.住所1;
            data.住所2 = d.住所2;
            data.連名1 = d.連名1;
            data.連名2 = d.連名2;
            data.連名3 = d.連名3;
            data.連名敬称1 = d.連名敬称1;
            data.連名敬称2 = d.連名敬称2;
            data.連名敬称3 = d.連名敬称3;
            data.TEL1 = d.TEL1;
            data.TEL2 = d.TEL2;
            data.携帯電話 = d.携帯電話;
            data.FAX = d.FAX;
            data.URL = d.URL;
            data.Email = d.Email;
            data.SNS = d.SNS;
            data.TEL1memo = d.TEL1memo;
            data.TEL2memo = d.TEL2memo;
            data.携帯電話memo = d.携帯電話memo;
            data.FAXmemo = d.FAXmemo;
            data.団体チェック1 = d.団体チェック1;
            data.団体チェック2 = d.団体チェック2;
            data.団体チェック3 = d.団体チェック3;
            data.団体チェック4 = d.団体チェック4;
            data.団体チェック5 = d.団体チェック5;
            data.団体日付1 = d.団体日付1;
            data.団体日付2 = d.団体日付2;
            data.団体日付3 = d.団体日付3;
            data.団体数値1 = d.団体数値1;
            data.団体数値2 = d.団体数値2;
            data.団体数値3 = d.団体数値3;
            data.団体テキスト1 = d.団体テキスト1;
            data.団体テキスト2 = d.団体テキスト2;
            data.団体テキスト3 = d.団体テキスト3;
            data.団体テキスト4 = d.団体テキスト4;
            data.団体テキスト5 = d.団体テキスト5;
            data.団体テキスト6 = d.団体テキスト6;
            data.団体テキスト7 = d.団体テキスト7;
            data.GroupUpdatedAt = d.UpdatedAt;
            data.GroupUpdatedBy = d.UpdatedBy;
            data.GroupCreatedAt = d.CreatedAt;
            data.GroupCreatedBy = d.CreatedBy;
        }

        /// <summary>
        /// Builds one person-sheet row: serial number, the same person fields as on the group
        /// sheet, and identifying fields taken from p.Grp.
        /// </summary>
        private void WritePersonExcel(Person p, ref int 連番, ref List<PersonExcelExport> personExcelExportList)
        {
            PersonExcelExport e = new PersonExcelExport();
            e.連番 = 連番;
            連番++;

            // 順番 is copied as stored, so the sheet shows each person's position within its group.
            e.順番 = p.順番;
            e.PersonID = p.ID;
            e.PersonGrpID = p.GroupID;
            e.Category100 = p.Category100.名前;
            e.Category110 = p.Category110.名前;
            e.Category120 = p.Category120.名前;
            e.Category130 = p.Category130.名前;
            e.Category140 = p.Category140.名前;

            e.姓 = p.姓;
            e.名 = p.名;
            e.姓フリガナ = p.姓フリガナ;
            e.名フリガナ = p.名フリガナ;
            e.性別 = p.性別;
            e.個人TEL1 = p.個人TEL1;
            e.個人携帯電話 = p.個人携帯電話;
            e.個人Email = p.個人Email;
            e.個人URL = p.個人URL;
            e.個人誕生日 = p.個人誕生日;
            e.個人誕生月 = p.個人誕生月;
            e.個人年齢 = p.個人年齢;
            e.個人チェック1 = p.個人チェック1;
            e.個人チェック2 = p.個人チェック2;
            e.個人チェック3 = p.個人チェック3;
            e.個人チェック4 = p.個人チェック4;
            e.個人数値1 = p.個人数値1;
            e.個人数値2 = p.個人数値2;
            e.個人数値3 = p.個人数値3;
            e.個人数値4 = p.個人数値4;
            e.個人日付1 = p.個人日付1;
            e.個人日付2 = p.個人日付2;
            e.個人日付3 = p.個人日付3;
            e.個人日付4 = p.個人日付4;
            e.個人テキスト1 = p.個人テキスト1;
            e.個人テキスト2 = p.個人テキスト2;
            e.個人テキスト3 = p.個人テキスト3;
            e.個人テキスト4 = p.個人テキスト4;
            e.PersonUpdatedAt = p.UpdatedAt;
            e.PersonUpdatedBy = p.UpdatedBy;
            e.PersonCreatedAt = p.CreatedAt;
            e.PersonCreatedBy = p.CreatedBy;

            // Reading p.Grp needs each person's related group to be present; a null Grp throws and
            // ends the person sheet early through the caller's catch.
            e.No = p.Grp.No;
            e.団体種別 = p.Grp.団体種別;
            e.代表姓名 = p.Grp.代表姓名;
            e.代表姓名フリガナ = p.Grp.代表姓名フリガナ;
            e.団体名 = p.Grp.団体名;
            e.団体名フリガナ = p.Grp.団体名フリガナ;

            personExcelExportList.Add(e);
        }

        /// <summary>
        /// Maps InfoA's A-specific field names onto InfoExcelExport's generic 情報… properties, so
        /// the A and B sheets share one export type.
        /// </summary>
        private void WriteInfoAExcel(InfoA d, ref int 連番, ref List<InfoExcelExport> infoExcelExportList)
        {

            InfoExcelExport e = new InfoExcelExport();
            e.連番 = 連番;
            連番++;

            e.InfoID = d.ID;
            e.GroupID = d.GroupID;
            e.情報名前 = d.情報A名前;
            // Categories 200 to 240 land in CategoryX00 to CategoryX40; InfoB puts categories 300
            // to 340 into the same slots.
            e.CategoryX00 = d.Category200.名前;
            e.CategoryX10 = d.Category210.名前;
            e.CategoryX20 = d.Category220.名前;
            e.CategoryX30 = d.Category230.名前;
            e.CategoryX40 = d.Category240.名前;
            // Is日付未設定 and 該当年 are copied straight from the record, with no date logic applied
            // here.
            e.Is日付未設定 = d.Is日付未設定;
            e.該当年 = d.該当年;
            e.情報チェック1 = d.情報Aチェック1;
            e.情報チェック2 = d.情報Aチェック2;
            e.情報チェック3 = d.情報Aチェック3;
            e.情報チェック4 = d.情報Aチェック4;
            e.情報日付1 = d.情報A日付1;
            e.情報日付2 = d.情報A日付2;
            e.情報日付3 = d.情報A日付3;
            e.情報日付4 = d.情報A日付4;
            e.情報数値1 = d.情報A数値1;
            e.情報数値2 = d.情報A数値2;
            e.情報数値3 = d.情報A数値3;
            e.情報数値4 = d.情報A数値4;
            e.情報テキスト1 = d.情報Aテキスト1;
            e.情報テキスト2 = d.情報Aテキスト2;
            e.情報テキスト3 = d.情報Aテキスト3;
            e.情報テキスト4 = d.情報Aテキスト4;
            e.情報テキスト5 = d.情報Aテキスト5;
            e.情報テキスト6 = d.情報Aテキスト6;
            e.UpdatedAt = d.UpdatedAt;
            e.UpdatedBy = d.UpdatedBy;
            e.CreatedAt = d.CreatedAt;
            e.CreatedBy = d.CreatedBy;

            // Info rows also carry the group's department, title, honorific and postal address,
            // which person and memo rows do not.
            e.No = d.Grp.No;
            e.団体種別 = d.Grp.団体種別;
            e.代表姓名 = d.Grp.代表姓名;
            e.代表姓名フリガナ = d.Grp.代表姓名フリガナ;
            e.団体名 = d.Grp.団体名;
            e.団体名フリガナ = d.Grp.団体名フリガナ;
            e.部署 = d.Grp.部署;
            e.役職 = d.Grp.役職;
            e.敬称 = d.Grp.敬称;
            e.郵便番号 = d.Grp.郵便番号;
            e.都道府県 = d.Grp.都道府県;
            e.市区町村 = d.Grp.市区町村;
            e.住所1 = d.Grp.住所1;
            e.住所2 = d.Grp.住所2;
            infoExcelExportList.Add(e);
        }

        /// <summary>
        /// Same mapping as WriteInfoAExcel but with the B-named fields. Keep the two in step, since
        /// they fill one export type under two header lists.
        /// </summary>
        private void WriteInfoBExcel(InfoB d, ref int 連番, ref List<InfoExcelExport> infoExcelExportList)
        {
            InfoExcelExport e = new InfoExcelExport();
            e.連番 = 連番;
            連番++;

            e.InfoID = d.ID;
            e.GroupID = d.GroupID;
            e.情報名前 = d.情報B名前;
            e.CategoryX00 = d.Category300.名前;
            e.CategoryX10 = d.Category310.名前;
            e.CategoryX20 = d.Category320.名前;
            e.CategoryX30 = d.Category330.名前;
            e.CategoryX40 = d.Category340.名前;
            e.Is日付未設定 = d.Is日付未設定;
            e.該当年 = d.該当年;
            e.情報チェック1 = d.情報Bチェック1;
            e.情報チェック2 = d.情報Bチェック2;
            e.情報チェック3 = d.情報Bチェック3;
            e.情報チェック4 = d.情報Bチェック4;
            e.情報日付1 = d.情報B日付1;
            e.情報日付2 = d.情報B日付2;
            e.情報日付3 = d.情報B日付3;
            e.情報日付4 = d.情報B日付4;
            e.情報数値1 = d.情報B数値1;
            e.情報数値2 = d.情報B数値2;
            e.情報数値3 = d.情報B数値3;
            e.情報数値4 = d.情報B数値4;
            e.情報テキスト1 = d.情報Bテキスト1;
            e.情報テキスト2 = d.情報Bテキスト2;
            e.情報テキスト3 = d.情報Bテキスト3;
            e.情報テキスト4 = d.情報Bテキスト4;
            e.情報テキスト5 = d.情報Bテキスト5;
            e.情報テキスト6 = d.情報Bテキスト6;
            e.UpdatedAt = d.UpdatedAt;
            e.UpdatedBy = d.UpdatedBy;
            e.CreatedAt = d.CreatedAt;
            e.CreatedBy = d.CreatedBy;

            e.No = d.Grp.No;
            e.団体種別 = d.Grp.団体種別;
            e.代表姓名 = d.Grp.代表姓名;
            e.代表姓名フリガナ = d.Grp.代表姓名フリガナ;
            e.団体名 = d.Grp.団体名;
            e.団体名フリガナ = d.Grp.団体名フリガナ;
            e.部署 = d.Grp.部署;
            e.役職 = d.Grp.役職;
            e.敬称 = d.Grp.敬称;
            e.郵便番号 = d.Grp.郵便番号;
            e.都道府県 = d.Grp.都道府県;
            e.市区町村 = d.Grp.市区町村;
            e.住所1 = d.Grp.住所1;
            e.住所2 = d.Grp.住所2;
            infoExcelExportList.Add(e);
        }

        /// <summary>
        /// One row per GroupMemo: memo ID, owning group ID, one category name, one date and one
        /// text field, the audit fields, then the six group identification columns.
        /// </summary>
        private void WriteMemoExcel(GroupMemo d, ref int 連番, ref List<MemoExcelExport> memoExcelExportList)
        {
            MemoExcelExport e = new MemoExcelExport();
            e.連番 = 連番;
            連番++;

            e.MemoID = d.ID;
            e.GroupID = d.GroupID;
            e.団体メモ名前 = d.団体メモ名前;
            e.Category400 = d.Category400.名前;
            e.団体メモ日付1 = d.団体メモ日付1;
            e.団体メモテキスト1 = d.団体メモテキスト1;
            e.UpdatedAt = d.UpdatedAt;
            e.UpdatedBy = d.UpdatedBy;
            e.CreatedAt = d.CreatedAt;
            e.CreatedBy = d.CreatedBy;

            // The same six group columns as on the person sheet, in the same order as the header's
            // tail.
            e.No = d.Grp.No;
            e.団体種別 = d.Grp.団体種別;
            e.代表姓名 = d.Grp.代表姓名;
            e.代表姓名フリガナ = d.Grp.代表姓名フリガナ;
            e.団体名 = d.Grp.団体名;
            e.団体名フリガナ = d.Grp.団体名フリガナ;

            memoExcelExportList.Add(e);
        }

        /// <summary>
        /// Fills the template workbook read from fileObjSr and writes the result to path. Each save
        /// overwrites the file at path with the workbook's state at that point.
        /// </summary>
        public void ExportGroupToExcel(string path, MemoryStream fileObjSr)
        {
            // The template's existing sheets are reused, so the sheet names come from the stream.
            // The workbook is opened with ClosedXML event tracking turned off.
            using (XLWorkbook wb = new XLWorkbook(fileObjSr, XLEventTracking.Disabled))
            {
                //ClosedXMLの確認はLoadではできないので、他を触る前に指定して保存しておく。

                wb.CalculateMode = XLCalculateMode.Manual;

                //for 宛名タブ
                var wsG = wb.Worksheets.Where(x => x.Name == "G").FirstOrDefault();
                // A sheet the template lacks is skipped without error, and its data is not written
                // anywhere.
                if (wsG != null)
                {
                    //データの挿入
                    this.InsertDataIntoWorksheetG(wsG, this.GroupData);
                }

                //for 人タブ
                var wsP = wb.Worksheets.Where(x => x.Name == "P").FirstOrDefault();
                // The person sheet is built from the same GroupData as the group sheet, so only
                // people reachable through those groups appear.
                if (wsP != null)
                {
                    //データの挿入
                    List<Person> people = new List<Person>();
                    // Groups are taken in GroupData order and each group's people are sorted by
                    // 順番, so the people of one group stay together.
                    foreach (Grp grp in this.GroupData)
                    {
                        people.AddRange(grp.People.OrderBy(x => x.順番).ToList());
                    }
                    this.InsertDataIntoWorksheetP(wsP, people);
                }

                //ClosedXMLの確認はLoadではできないので、他を触る前に指定して保存しておく。
                wb.CalculateMode = XLCalculateMode.Manual;
                // The first save holds the G and P sheets; later saves write over the same path
                // with more sheets filled in.
                wb.SaveAs(path);

                //for 情報Aタブ
                var wsA = wb.Worksheets.Where(x => x.Name == "A").FirstOrDefault();
                // Info records are flattened across all groups with SelectMany, in GroupData
                // order, keeping each group's own InfoAs order.
                if (wsA != null)
                {
                    //データの挿入
                    var infoAs = this.GroupData.SelectMany(x => x.InfoAs).ToList();
                    this.InsertDataIntoWorksheetA(wsA, infoAs);
                }

                //ClosedXMLの確認はLoadではできないので、他を触る前に指定して保存しておく。
                wb.CalculateMode = XLCalculateMode.Manual;
                wb.SaveAs(path);

                //for 情報Bタブ
                var wsB = wb.Worksheets.Where(x => x.Name == "B").FirstOrDefault();
                if (wsB != null)
                {
                    //データの挿入
                    var infoBs = this.GroupData.SelectMany(x => x.InfoBs).ToList();
                    this.InsertDataIntoWorksheetB(wsB, infoBs);
                }

                //シートの見た目を調整
                foreach (var worksheet in wb.Worksheets)
                {
                    // RangeUsed returns null for a sheet with no content, so the check keeps empty
                    // sheets from throwing. This loop runs before the memo sheet is filled, so
                    // memo rows inserted afterwards lie outside the centered range.
                    if (worksheet.RangeUsed() != null)
                    {
                        //中央寄せ
                        worksheet.RangeUsed().Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                    }
                }

                //ClosedXMLの確認はLoadではできないので、他を触る前に指定して保存しておく。
                wb.CalculateMode = XLCalculateMode.Manual;
                // This save holds the A and B sheets and the centering, but not yet the memo rows.
                wb.SaveAs(path);

                //for 団体メモタブ
                var wsM = wb.Worksheets.Where(x => x.Name == "M").FirstOrDefault();
                // Memos are gathered across all groups with SelectMany, in GroupData order.
                if (wsM != null)
                {
                    //データの挿入
                    var memos = this.GroupData.SelectMany(x => x.GroupMemoes).ToList();
                    this.InsertDataIntoWorksheetM(wsM, memos);
                }

                //ClosedXMLの確認はLoadではできないので、他を触る前に指定して保存しておく。
                wb.CalculateMode = XLCalculateMode.Manual;
                // Final save; only this one writes the memo sheet's rows, so the file at path is
                // complete only after this call.
                wb.SaveAs(path);

            }
        }
    }
}
