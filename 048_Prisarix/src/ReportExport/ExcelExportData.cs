/*
 * Builds report data for a C1 FlexReport from a list of InfoB records and defines flat row classes
 * for group, person, memo and info exports. InfoBDataSource works as a cursor over an in-memory
 * DataTable. The constructor creates one column for each entry in _fields. Update refills the
 * rows, and the report engine then moves through them with MoveFirst/MoveNext, checking BOF/EOF
 * and reading cells by index through GetFieldValue. Field names, field types and table columns all
 * come from the same _fields dictionary, so a field index from GetFieldNames is also the column
 * index in _data. The remaining classes are plain property bags with no logic.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prisarix.ReportExport {
    using Prisarix.DAO;
    using C1.WPF.FlexReport;
    using System.Data;
    using Utility;

    /// <summary>
    /// 帳票に使用するIC1FlexReportRecordset実装クラス
    /// </summary>
    public class InfoBDataSource : IC1FlexReportRecordset {
        // -------- fields

        private int _position;
        /// <summary>
        /// One row per emitted record, filled by Update. _position indexes into these rows and is
        /// the only cursor state; the table is shared by every navigation and read method.
        /// </summary>
        private DataTable _data;

        /// <summary>
        /// Maps column name to column type and is the single source of the schema. Only 連番 is int;
        /// every other column is typed string.
        /// </summary>
        Dictionary<string, Type> _fields;

        // -------- ctor

        /// <summary>
        /// 情報Bをソースにした帳票用データを作るためのクラス。
        /// </summary>
        public InfoBDataSource() {
            // Every name used in a SetField call in Update must appear here. DataRow access by an
            // unknown column name throws ArgumentException, so adding a column to Update without
            // adding it here fails at run time.
            this._fields = new Dictionary<string, Type>
            {
                ["連番"] = typeof(int),

                ["分類300"] = typeof(string),
                ["分類310"] = typeof(string),
                ["分類320"] = typeof(string),
                ["分類330"] = typeof(string),
                ["分類340"] = typeof(string),

                ["Is日付未設定"] = typeof(string),
                ["該当年"] = typeof(string),
                ["情報Bチェック1"] = typeof(string),
                ["情報Bチェック2"] = typeof(string),
                ["情報Bチェック3"] = typeof(string),
                ["情報Bチェック4"] = typeof(string),
                ["情報B日付1"] = typeof(string),
                ["情報B日付2"] = typeof(string),
                ["情報B日付3"] = typeof(string),
                ["情報B日付4"] = typeof(string),
                ["情報B数値1"] = typeof(string),
                ["情報B数値2"] = typeof(string),
                ["情報B数値3"] = typeof(string),
                ["情報B数値4"] = typeof(string),
                ["情報Bテキスト1"] = typeof(string),
                ["情報Bテキスト2"] = typeof(string),
                ["情報Bテキスト3"] = typeof(string),
                ["情報Bテキスト4"] = typeof(string),
                ["情報Bテキスト5"] = typeof(string),
                ["情報Bテキスト6"] = typeof(string),
                ["情報B修正日時"] = typeof(string),
                ["情報B修正者"] = typeof(string),

                ["No"] = typeof(string),
                ["団体種別"] = typeof(string),
                ["代表姓名"] = typeof(string),
                ["代表姓名フリガナ"] = typeof(string),
                ["団体名"] = typeof(string),
                ["団体名フリガナ"] = typeof(string),
                ["部署"] = typeof(string),
                ["役職"] = typeof(string),
                ["敬称"] = typeof(string),
                ["印刷住所"] = typeof(string),
                ["印刷宛名"] = typeof(string),
                ["印刷連名"] = typeof(string),
                ["郵便番号"] = typeof(string),
                ["都道府県"] = typeof(string),
                ["市区町村"] = typeof(string),
                ["住所1"] = typeof(string),
                ["住所2"] = typeof(string),
                ["TEL1"] = typeof(string),
                ["TEL2"] = typeof(string),
                ["携帯電話"] = typeof(string),
            };
            // The table starts with no rows, so Count is 0 and EOF is true until Update has run.
            _data = new DataTable();

            // data table定義
            foreach (var key in _fields.Keys) {
                // Columns are added while enumerating _fields.Keys. GetFieldNames and
                // GetFieldTypes enumerate the same unchanged dictionary, so column i, field name i
                // and field type i all describe the same field.
                _data.Columns.Add(new DataColumn(key, _fields[key]));
            }
        }

        #region IC1FlexReportRecordset members

        /// <summary>
        /// Gets the number of records in the recordset.
        /// </summary>
        public int Count {
            // Counts emitted rows, not source items. For example, 3 InfoB items with repeatNumber
            // 2 give a Count of 6.
            get { return _data.Rows.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether the recordset position is at the beginning of the recordset.
        /// </summary>
        /// <returns>A <see cref="System.Boolean"/> value indicating whether the recordset position is at the beginning of the recordset.</returns>
        public bool BOF() {
            // Returns true at position 0 as well as below it. The first real row therefore reports
            // BOF, and so does the position -1 that MovePrevious can produce.
            return _position <= 0;
        }

        /// <summary>
        /// Gets a value indicating whether the recordset position is after the end of the recordset.
        /// </summary>
        /// <returns>A <see cref="System.Boolean"/> value indicating whether the recordset position is after the end of the recordset.</returns>
        public bool EOF() {
            // Position equal to the row count is one past the last row. With an empty table,
            // position 0 gives EOF true immediately, which is how a reader sees there is nothing
            // to print.
            return _position >= _data.Rows.Count;
        }

        /// <summary>
        /// Gets a bookmark corresponding to the current position in the recordset.
        /// </summary>
        /// <returns>A bookmark corresponding to the current position in the recordset.</returns>
        public int GetBookmark() {
            // The bookmark is just the row index. It refers to the same record only until Update
            // clears and refills the table.
            return _position;
        }

        /// <summary>
        /// This method returns the names of recordset fields.
        /// </summary>
        /// <returns>An array of field names.</returns>
        public string[] GetFieldNames() {
            // Order matches the DataTable column order, because both come from enumerating
            // _fields; GetFieldValue depends on that match.
            return _fields.Keys.ToArray();
        }

        /// <summary>
        /// This method returns the types of recordset fields.
        /// </summary>
        /// <returns>An array of field types.</returns>
        public Type[] GetFieldTypes() {
            // Values enumerate in the same order as Keys, so the type at index i belongs to the
            // name at index i. Only index 0 (連番) is int; the rest are string.
            return _fields.Values.ToArray();
        }

        /// <summary>
        /// Gets the value of the specified field in the current record.
        /// </summary>
        /// <param name="fieldIndex">The index of the field to get its value.</param>
        /// <returns>The value of the specified field in the current record.</returns>
        public object GetFieldValue(int fieldIndex) {
            // No bounds check is done here. Position must be within 0..Count-1, so callers test
            // EOF (and BOF for negative positions) before reading. Otherwise the DataRowCollection
            // indexer throws for a position like -1 or Count.
            return _data.Rows[_position][fieldIndex];
        }

        /// <summary>
        /// Moves the position of the recordset to its first record.
        /// </summary>
        public void MoveFirst() {
            // Sets 0 whatever the row count is. On an empty table this leaves EOF true, so a
            // reader loop ends without reading.
            _position = 0;
        }

        /// <summary>
        /// Moves the position of the recordset to its last record.
        /// </summary>
        public void MoveLast() {
            // Puts the position on the last row, at Count - 1.
            _position = _data.Rows.Count - 1;
        }

        /// <summary>
        /// Moves the position of the recordset to its next record.
        /// </summary>
        public void MoveNext() {
            // There is no upper clamp. With 2 rows, positions go 0, 1, 2, and at 2 EOF becomes
            // true; the caller must check EOF before calling GetFieldValue.
            _position++; // allow moving one record past the end
        }

        /// <summary>
        /// Moves the position of the recordset to its previous record.
        /// </summary>
        public void MovePrevious() {
            // There is no lower clamp. Stepping back from 0 gives -1, which BOF reports as true.
            _position--; // allow moving one record before the start
        }

        /// <summary>
        /// Sets the position of the recordset to a position corresponding to a specified bookmark.
        /// </summary>
        /// <param name="bkmk">The bookmark for the new position.</param>
        public void SetBookmark(int bkmk) {
            // Any int is accepted unchanged. Passing back a value from GetBookmark restores that
            // row, provided Update has not run in between.
            _position = bkmk;
        }
        #endregion

        // -------- internals

        /// <summary>
        /// 情報Bの一覧から帳票用の行データを作成する（各情報BをrepeatNumber回ずつ追加）
        /// </summary>
        internal void Update(List<InfoB> list, int repeatNumber = 1) {
            // Only rows are removed; the constructor's columns stay. _position is not reset here,
            // so a reader that had already moved through earlier data must call MoveFirst again.
            _data.Rows.Clear();
            // The serial number counts emitted rows across all items, not items. Two items with
            // repeatNumber 3 give 連番 values 1 to 6, and each item's copies share its data but get
            // consecutive numbers.
            int count = 1;

            // An empty list leaves the table empty and Count 0. Items are emitted in list order.
            foreach (var item in list) {

                // With repeatNumber 0 or below, the inner loop never runs, so no rows are added
                // for any item and the table ends up empty.
                for (int i = 0; i < repeatNumber; i++) {

                    // NewRow gives a row with this table's schema that is not yet part of Rows. It
                    // only counts once Rows.Add is called below.
                    var newRow = _data.NewRow();

                    // Stored as the int counter, matching the int type declared for 連番 in _fields.
                    newRow.SetField("連番", count);

                    // Category300 through Category340 are dereferenced directly to read 名前, so
                    // each item must carry non-null category objects for these five columns.
                    newRow.SetField("分類300", Utils.ToCsvValue(item.Category300.名前));
                    newRow.SetField("分類310", Utils.ToCsvValue(item.Category310.名前));
                    newRow.SetField("分類320", Utils.ToCsvValue(item.Category320.名前));
                    newRow.SetField("分類330", Utils.ToCsvValue(item.Category330.名前));
                    newRow.SetField("分類340", Utils.ToCsvValue(item.Category340.名前));


                    // Flags, year, dates and numbers go through Utils.ToCsvValue just like the
                    // text fields, so their columns hold its result rather than the raw bool, date
                    // or number values.
                    newRow.SetField("Is日付未設定", Utils.ToCsvValue(item.Is日付未設定));
                    newRow.SetField("該当年", Utils.ToCsvValue(item.該当年));
                    newRow.SetField("情報Bチェック1", Utils.ToCsvValue(item.情報Bチェック1));
                    newRow.SetField("情報Bチェック2", Utils.ToCsvValue(item.情報Bチェック2));
                    newRow.SetField("情報Bチェック3", Utils.ToCsvValue(item.情報Bチェック3));
                    newRow.SetField("情報Bチェック4", Utils.ToCsvValue(item.情報Bチェック4));
                    newRow.SetField("情報B日付1", Utils.ToCsvValue(item.情報B日付1));
                    newRow.SetField("情報B日付2", Utils.ToCsvValue(item.情報B日付2));
                    newRow.SetField("情報B日付3", Utils.ToCsvValue(item.情報B日付3));
                    newRow.SetField("情報B日付4", Utils.ToCsvValue(item.情報B日付4));
                    newRow.SetField("情報B数値1", Utils.ToCsvValue(item.情報B数値1));
                    newRow.SetField("情報B数値2", Utils.ToCsvValue(item.情報B数値2));
                    newRow.SetField("情報B数値3", Utils.ToCsvValue(item.情報B数値3));
                    newRow.SetField("情報B数値4", Utils.ToCsvValue(item.情報B数値4));
                    newRow.SetField("情報Bテキスト1", Utils.ToCsvValue(item.情報Bテキスト1));
                    newRow.SetField("情報Bテキスト2", Utils.ToCsvValue(item.情報Bテキスト2));
                    newRow.SetField("情報Bテキスト3", Utils.ToCsvValue(item.情報Bテキスト3));
                    newRow.SetField("情報Bテキスト4", Utils.ToCsvValue(item.情報Bテキスト4));
                    newRow.SetField("情報Bテキスト5", Utils.ToCsvValue(item.情報Bテキスト5));
                    newRow.SetField("情報Bテキスト6", Utils.ToCsvValue(item.情報Bテキスト6));
                    // The item's UpdatedAt and UpdatedBy feed the 情報B修正日時 and 情報B修正者 columns.
                    newRow.SetField("情報B修正日時", Utils.ToCsvValue(item.UpdatedAt));
                    newRow.SetField("情報B修正者", Utils.ToCsvValue(item.UpdatedBy));

                    // The group is read once per row and used for all remaining columns, so
                    // item.Grp must be non-null.
                    var temp = item.Grp;
                    // The group columns from No through 敬称 copy group fields one to one through
                    // Utils.ToCsvValue.
                    newRow.SetField("No", Utils.ToCsvValue(temp.No));
                    newRow.SetField("団体種別", Utils.ToCsvValue(temp.団体種別));
                    newRow.SetField("代表姓名", Utils.ToCsvValue(temp.代表姓名));
                    newRow.SetField("代表姓名フリガナ", Utils.ToCsvValue(temp.代表姓名フリガナ));
                    newRow.SetField("団体名", Utils.ToCsvValue(temp.団体名));
                    newRow.SetField("団体名フリガナ", Utils.ToCsvValue(temp.団体名フリガナ));
                    newRow.SetField("部署", Utils.ToCsvValue(temp.部署));
                    newRow.SetField("役職", Utils.ToCsvValue(temp.役職));
                    newRow.SetField("敬称", Utils.ToCsvValue(temp.敬称));
                    // The empty initial values are replaced by the out arguments of Get印刷住所宛名,
                    // which computes all three print fields from the group in one call.
                    string 印刷住所 = "", 印刷宛名 = "", 印刷連名 = "";
                    Utils.Get印刷住所宛名(temp, out 印刷住所, out 印刷宛名, out 印刷連名);
                    // These three print values are stored as returned by Get印刷住所宛名, without going
                    // through Utils.ToCsvValue like the other columns.
                    newRow.SetField("印刷住所", 印刷住所);
                    newRow.SetField("印刷宛名", 印刷宛名);
                    newRow.SetField("印刷連名", 印刷連名);
                    // Postal code, address parts and phone numbers go back to copying group fields
                    // through Utils.ToCsvValue.
                    newRow.SetField("郵便番号", Utils.ToCsvValue(temp.郵便番号));
                    newRow.SetField("都道府県", Utils.ToCsvValue(temp.都道府県));
                    newRow.SetField("市区町村", Utils.ToCsvValue(temp.市区町村));
                    newRow.SetField("住所1", Utils.ToCsvValue(temp.住所1));
                    newRow.SetField("住所2", Utils.ToCsvValue(temp.住所2));
                    newRow.SetField("TEL1", Utils.ToCsvValue(temp.TEL1));
                    newRow.SetField("TEL2", Utils.ToCsvValue(temp.TEL2));
                    newRow.SetField("携帯電話", Utils.ToCsvValue(temp.携帯電話));

                    // Adding the row attaches it to the table and makes it visible to Count, EOF
                    // and GetFieldValue.
                    _data.Rows.Add(newRow);
                    // Incremented after each added row, so the next copy or item gets the next
                    // serial number.
                    count++;
                }

            }
        }
    }

    /// <summary>
    /// One flat export row that combines a group's fields with one person's fields. The group
    /// checks are plain bool, while the person IDs, order and checks are nullable, so a row can
    /// carry a group with the person part left empty.
    /// </summary>
    public class GroupExcelExport {
        public int 連番 { get; set; }
        /// <summary>
        /// A string flag column in the export row; its values are set outside this class.
        /// </summary>
        public string 団体有り { get; set; }

        // group
        public string No { get; set; }
        /// <summary>
        /// Nullable, unlike the IDs in MemoExcelExport and InfoExcelExport.
        /// </summary>
        public int? GroupID { get; set; }
        public string 団体種別 { get; set; }
        public string 代表姓名 { get; set; }
        public string 代表姓名フリガナ { get; set; }
        public string 団体名 { get; set; }
        public string 団体名フリガナ { get; set; }
        public string 部署 { get; set; }
        public string 役職 { get; set; }
        public string 敬称 { get; set; }
        /// <summary>
        /// These three print fields hold the same kind of values that InfoBDataSource gets from
        /// Utils.Get印刷住所宛名.
        /// </summary>
        public string 印刷住所 { get; set; }
        public string 印刷宛名 { get; set; }
        public string 印刷連名 { get; set; }
        public string Category000 { get; set; }
        public string Category010 { get; set; }
        public string Category020 { get; set; }
        public string Category030 { get; set; }
        public string Category040 { get; set; }
        public string Category050 { get; set; }
        public string 郵便番号 { get; set; }
        public string 都道府県 { get; set; }
        public string 市区町村 { get; set; }
        public string 住所1 { get; set; }
        public string 住所2 { get; set; }
        public string 連名1 { get; set; }
        public string 連名2 { get; set; }
        public string 連名3 { get; set; }
        public string 連名敬称1 { get; set; }
        public string 連名敬称2 { get; set; }
        public string 連名敬称3 { get; set; }
        public string TEL1 { get; set; }
        public string TEL2 { get; set; }
        public string 携帯電話 { get; set; }
        public string FAX { get; set; }
        public string URL { get; set; }
        public string Email { get; set; }
        public string SNS { get; set; }

        /// <summary>
        /// Memo texts for the matching phone and fax fields above.
        /// </summary>
        public string TEL1memo { get; set; }
        public string TEL2memo { get; set; }
        public string 携帯電話memo { get; set; }
        public string FAXmemo { get; set; }

        /// <summary>
        /// The group check flags are non-nullable and default to false when not set.
        /// </summary>
        public bool 団体チェック1 { get; set; }
        public bool 団体チェック2 { get; set; }
        public bool 団体チェック3 { get; set; }
        public bool 団体チェック4 { get; set; }
        public bool 団体チェック5 { get; set; }
        public DateTime? 団体日付1 { get; set; }
        public DateTime? 団体日付2 { get; set; }
        public DateTime? 団体日付3 { get; set; }
        public decimal? 団体数値1 { get; set; }
        public decimal? 団体数値2 { get; set; }
        public decimal? 団体数値3 { get; set; }
        public string 団体テキスト1 { get; set; }
        public string 団体テキスト2 { get; set; }
        public string 団体テキスト3 { get; set; }
        public string 団体テキスト4 { get; set; }
        public string 団体テキスト5 { get; set; }
        public string 団体テキスト6 { get; set; }
        public string 団体テキスト7 { get; set; }
        public DateTime? GroupUpdatedAt { get; set; }
        public string GroupUpdatedBy { get; set; }
        public DateTime? GroupCreatedAt { get; set; }
        public string GroupCreatedBy { get; set; }

        // person
        public int? 順番 { get; set; }
        /// <summary>
        /// PersonID and PersonGrpID are nullable here, so the person half of the row can be absent.
        /// </summary>
        public int? PersonID { get; set; }
        public int? PersonGrpID { get; set; }

        public string Category100 { get; set; }
        public string Category110 { get; set; }
        public string Category120 { get; set; }
        public string Category130 { get; set; }
        public string Category140 { get; set; }
        public string 姓 { get; set; }
        public string 名 { get; set; }
        public string 姓フリガナ { get; set; }
        public string 名フリガナ { get; set; }
        public string 性別 { get; set; }
        public string 個人TEL1 { get; set; }
        public string 個人携帯電話 { get; set; }
        public string 個人Email { get; set; }
        public string 個人URL { get; set; }
        public DateTime? 個人誕生日 { get; set; }
        public int? 個人誕生月 { get; set; }
        public int? 個人年齢 { get; set; }
        /// <summary>
        /// The person checks are bool? here, whereas PersonExcelExport declares the same names as
        /// plain bool.
        /// </summary>
        public bool? 個人チェック1 { get; set; }
        public bool? 個人チェック2 { get; set; }
        public bool? 個人チェック3 { get; set; }
        public bool? 個人チェック4 { get; set; }
        public DateTime? 個人日付1 { get; set; }
        public DateTime? 個人日付2 { get; set; }
        public DateTime? 個人日付3 { get; set; }
        public DateTime? 個人日付4 { get; set; }
        public decimal? 個人数値1 { get; set; }
        public decimal? 個人数値2 { get; set; }
        public decimal? 個人数値3 { get; set; }
        public decimal? 個人数値4 { get; set; }
        public string 個人テキスト1 { get; set; }
        public string 個人テキスト2 { get; set; }
        public string 個人テキスト3 { get; set; }
        public string 個人テキスト4 { get; set; }
        public DateTime? PersonUpdatedAt { get; set; }
        public string PersonUpdatedBy { get; set; }
        public DateTime? PersonCreatedAt { get; set; }
        public string PersonCreatedBy { get; set; }
    }

    /// <summary>
    /// An export row keyed on one person, followed by a short identity block for that person's
    /// group (No through 団体名フリガナ). Unlike GroupExcelExport, its person IDs, order and checks are
    /// not nullable.
    /// </summary>
    public class PersonExcelExport {

        public int 連番 { get; set; }
        public int 順番 { get; set; }

        /// <summary>
        /// Non-nullable, so every row of this type stands for an existing person.
        /// </summary>
        public int PersonID { get; set; }
        public int PersonGrpID { get; set; }

        public string Category100 { get; set; }
        public string Category110 { get; set; }
        public string Category120 { get; set; }
        public string Category130 { get; set; }
        public string Category140 { get; set; }

        public string 姓 { get; set; }
        public string 名 { get; set; }
        public string 姓フリガナ { get; set; }
        public string 名フリガナ { get; set; }
        public string 性別 { get; set; }

        public string 個人TEL1 { get; set; }
        public string 個人携帯電話 { get; set; }
        public string 個人Email { get; set; }
        public string 個人URL { get; set; }


        /// <summary>
        /// The birthday, birth month and age are each nullable and stored separately; nothing in
        /// this class derives one from another.
        /// </summary>
        public DateTime? 個人誕生日 { get; set; }
        public int? 個人誕生月 { get; set; }
        public int? 個人年齢 { get; set; }
        /// <summary>
        /// Plain bool, so a missing value reads as false.
        /// </summary>
        public bool 個人チェック1 { get; set; }
        public bool 個人チェック2 { get; set; }
        public bool 個人チェック3 { get; set; }
        public bool 個人チェック4 { get; set; }
        public DateTime? 個人日付1 { get; set; }
        public DateTime? 個人日付2 { get; set; }
        public DateTime? 個人日付3 { get; set; }
        public DateTime? 個人日付4 { get; set; }
        public decimal? 個人数値1 { get; set; }
        public decimal? 個人数値2 { get; set; }
        public decimal? 個人数値3 { get; set; }
        public decimal? 個人数値4 { get; set; }
        public string 個人テキスト1 { get; set; }
        public string 個人テキスト2 { get; set; }
        public string 個人テキスト3 { get; set; }
        public string 個人テキスト4 { get; set; }

        public DateTime? PersonUpdatedAt { get; set; }
        public string PersonUpdatedBy { get; set; }
        public DateTime? PersonCreatedAt { get; set; }
        public string PersonCreatedBy { get; set; }

        // group
        public string No { get; set; }
        public string 団体種別 { get; set; }
        public string 代表姓名 { get; set; }
        public string 代表姓名フリガナ { get; set; }
        public string 団体名 { get; set; }
        public string 団体名フリガナ { get; set; }
    }

    /// <summary>
    /// An export row for one group memo, paired with the same group identity columns that
    /// PersonExcelExport uses.
    /// </summary>
    public class MemoExcelExport {
        public int 連番 { get; set; }

        // memo
        public int MemoID { get; set; }
        /// <summary>
        /// The owning group's ID; the group columns below describe that group.
        /// </summary>
        public int GroupID { get; set; }
        public string 団体メモ名前 { get; set; }
        public string Category400 { get; set; }
        public DateTime? 団体メモ日付1 { get; set; }
        public string 団体メモテキスト1 { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? CreatedAt { get; set; }
        public string CreatedBy { get; set; }

        // group
        public string No { get; set; }
        public string 団体種別 { get; set; }
        public string 代表姓名 { get; set; }
        public string 代表姓名フリガナ { get; set; }
        public string 団体名 { get; set; }
        public string 団体名フリガナ { get; set; }
    }

    /// <summary>
    /// An export row for one info record, with its group's identity and address columns.
    /// </summary>
    public class InfoExcelExport {
        public int 連番 { get; set; }

        // info
        public int InfoID { get; set; }
        public int GroupID { get; set; }
        public string 情報名前 { get; set; }
        public string CategoryX00 { get; set; }
        public string CategoryX10 { get; set; }
        public string CategoryX20 { get; set; }
        public string CategoryX30 { get; set; }
        public string CategoryX40 { get; set; }
        /// <summary>
        /// Is日付未設定 and 該当年 are a bool and an int here, while InfoBDataSource keeps columns of the
        /// same names as strings.
        /// </summary>
        public bool Is日付未設定 { get; set; }
        /// <summary>
        /// A non-nullable int, so an unset year reads as 0.
        /// </summary>
        public int 該当年 { get; set; }
        public bool 情報チェック1 { get; set; }
        public bool 情報チェック2 { get; set; }
        public bool 情報チェック3 { get; set; }
        public bool 情報チェック4 { get; set; }
        public DateTime? 情報日付1 { get; set; }
        public DateTime? 情報日付2 { get; set; }
        public DateTime? 情報日付3 { get; set; }
        public DateTime? 情報日付4 { get; set; }
        public decimal? 情報数値1 { get; set; }
        public decimal? 情報数値2 { get; set; }
        public decimal? 情報数値3 { get; set; }
        public decimal? 情報数値4 { get; set; }
        public string 情報テキスト1 { get; set; }
        public string 情報テキスト2 { get; set; }
        public string 情報テキスト3 { get; set; }
        public string 情報テキスト4 { get; set; }
        public string 情報テキスト5 { get; set; }
        public string 情報テキスト6 { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? CreatedAt { get; set; }
        public string CreatedBy { get; set; }

        // group
        public string No { get; set; }
        public string 団体種別 { get; set; }
        public string 代表姓名 { get; set; }
        public string 代表姓名フリガナ { get; set; }
        public string 団体名 { get; set; }
        public string 団体名フリガナ { get; set; }
        /// <summary>
        /// This class has more group columns than the memo and person rows: it adds department,
        /// title, honorific and postal address, but no print or phone fields.
        /// </summary>
        public string 部署 { get; set; }
        public string 役職 { get; set; }
        public string 敬称 { get; set; }
        public string 郵便番号 { get; set; }
        public string 都道府県 { get; set; }
        public string 市区町村 { get; set; }
        public string 住所1 { get; set; }
        public string 住所2 { get; set; }

    }
}
