using Prisarix.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Prisarix.ReportExport
{
    /// <summary>
    /// Only the constructor and Update change the column set or rows; every other member either
    /// reads the table or moves the cursor.
    /// </summary>
    public class GroupDataSource : C1.WPF.FlexReport.IC1FlexReportRecordset
    {
        /// <summary>
        /// Zero-based row index into _data. It starts at 0 and is never clamped, so it can go to -1
        /// or to Count; callers rely on BOF and EOF to know when to stop.
        /// </summary>
        private int _position;
        /// <summary>
        /// Read inside Update for each row, so it must be set before Update is called; changing it
        /// afterwards has no effect on rows already built.
        /// </summary>
        public bool IsShowNo { get; set; } = true;
        /// <summary>
        /// Column order here matches the enumeration order of _fields, which is what lets
        /// GetFieldValue index by the same position as GetFieldNames.
        /// </summary>
        private DataTable _data;
        /// <summary>
        /// Field name to column type. Only 連番 is int; every other column is string, because Update
        /// writes every other value as text.
        /// </summary>
        private Dictionary<string, Type> _fields;

        public GroupDataSource()
        {
            // Key order sets both the DataTable column order and the arrays returned by
            // GetFieldNames and GetFieldTypes. A new field needs an entry here and a matching
            // SetField in Update; otherwise its column stays DBNull in every row.
            _fields = new Dictionary<string, Type>
            {
                {"連番",typeof(int)}, {"No",typeof(string)},{"団体種別",typeof(string)},
                {"代表姓名",typeof(string)}, {"代表姓名フリガナ",typeof(string)},{"団体名",typeof(string)},
                {"団体名フリガナ",typeof(string)},{"部署",typeof(string)},{"役職",typeof(string)},
                {"敬称",typeof(string)},{"印刷住所",typeof(string)},{"印刷宛名",typeof(string)},
                {"印刷連名",typeof(string)},{"分類000",typeof(string)},{"分類010",typeof(string)},
                {"分類020",typeof(string)},{"分類030",typeof(string)},{"分類040",typeof(string)},
                {"分類050",typeof(string)},{"郵便番号",typeof(string)},{"都道府県",typeof(string)},
                {"市区町村",typeof(string)},{"住所1",typeof(string)},{"住所2",typeof(string)},
                {"連名1",typeof(string)},{"連名2",typeof(string)},{"連名3",typeof(string)},
                {"連名敬称1",typeof(string)},{"連名敬称2",typeof(string)},{"連名敬称3",typeof(string)},
                {"TEL1",typeof(string)}, {"TEL2",typeof(string)}, {"携帯電話",typeof(string)},
                {"FAX",typeof(string)},{"URL",typeof(string)},{"Email",typeof(string)},
                {"SNS",typeof(string)},{"TEL1memo",typeof(string)},{"TEL2memo",typeof(string)},
                {"携帯電話memo",typeof(string)},{"FAXmemo",typeof(string)}, {"団体チェック1",typeof(string)},
                {"団体チェック2",typeof(string)}, {"団体チェック3",typeof(string)},{"団体チェック4",typeof(string)},
                {"団体チェック5",typeof(string)},{"団体日付1",typeof(string)}, {"団体日付2",typeof(string)},
                {"団体日付3",typeof(string)},{"団体数値1",typeof(string)}, {"団体数値2",typeof(string)},
                {"団体数値3",typeof(string)},{"団体テキスト1",typeof(string)},{"団体テキスト2",typeof(string)},
                {"団体テキスト3",typeof(string)},{"団体テキスト4",typeof(string)},{"団体テキスト5",typeof(string)},
                {"団体テキスト6",typeof(string)},{"団体テキスト7",typeof(string)}, {"団体修正日時",typeof(string)},
                {"団体修正者",typeof(string)},{"個人順番",typeof(string)}, {"分類100",typeof(string)},
                {"分類110",typeof(string)},{"分類120",typeof(string)},{"分類130",typeof(string)},
                {"分類140",typeof(string)}, {"姓",typeof(string)},{"名",typeof(string)},
                {"姓フリガナ",typeof(string)},{"名フリガナ",typeof(string)}, {"性別",typeof(string)},
                {"個人チェック1",typeof(string)}, {"個人チェック2",typeof(string)},{"個人チェック3",typeof(string)},
                {"個人チェック4",typeof(string)}, {"個人数値1",typeof(string)}, {"個人数値2",typeof(string)},
                {"個人数値3",typeof(string)}, {"個人数値4",typeof(string)}, {"個人日付1",typeof(string)},
                {"個人日付2",typeof(string)},{"個人日付3",typeof(string)},{"個人日付4",typeof(string)},
                {"個人TEL1",typeof(string)},{"個人携帯電話",typeof(string)},{"個人Email",typeof(string)},
                {"個人URL",typeof(string)}, {"個人誕生日",typeof(string)},{"個人誕生月",typeof(string)},
                {"個人年齢",typeof(string)},{"個人テキスト1",typeof(string)},{"個人テキスト2",typeof(string)},
                {"個人テキスト3",typeof(string)},{"個人テキスト4",typeof(string)},{"個人修正日時",typeof(string)},
                {"個人修正者",typeof(string)},{"郵便番号_左",typeof(string)},{"郵便番号_右",typeof(string)},
                {"振込名前",typeof(string)},{"団体_選択期間",typeof(string)},{"団体_選択期間_計算値1合計",typeof(string)},
                {"団体_全ての期間_計算値1合計",typeof(string)},{"団体_選択期間_下限",typeof(string)},
                {"団体_選択期間_上限",typeof(string)},{"amount",typeof(string)},
                {"A1",typeof(string)}, {"A2",typeof(string)}, {"A3",typeof(string)}, {"A4",typeof(string)},{"A5",typeof(string)},
                {"A6",typeof(string)}, {"A7",typeof(string)}, {"A8",typeof(string)},
                {"団体_選択期間_計算値1明細",typeof(string)},{"団体_全ての期間_計算値1明細",typeof(string)},
            };

            // Built once per instance; Update clears only rows, so the schema stays the same for
            // the object's lifetime.
            _data = new DataTable();
            foreach (var item in _fields.Keys)
            {
                // Each column takes its type from the dictionary, so SetField<int> on 連番 and
                // SetField<string> elsewhere match the column types.
                _data.Columns.Add(new DataColumn(item, _fields[item]));
            }
        }
        /// <summary>
        /// Includes the repeated copies made by Update, e.g. 3 groups with repeatNumber 2 gives 6.
        /// </summary>
        public int Count { get => _data.Rows.Count; }

        /// <summary>
        /// Uses &lt;= rather than ==, so a cursor moved below the first row by MovePrevious still
        /// reports BOF.
        /// </summary>
        public bool BOF() => _position <= 0;
        /// <summary>
        /// On an empty table, BOF and EOF are both true at position 0, which tells the reader there
        /// is nothing to read.
        /// </summary>
        public bool EOF() => _position >= _data.Rows.Count;
        /// <summary>
        /// The bookmark is just the row index, so it stays valid only until the next Update
        /// replaces the rows.
        /// </summary>
        public int GetBookmark() => _position;
        public string[] GetFieldNames() => _fields.Keys.ToArray();
        public Type[] GetFieldTypes() => _fields.Values.ToArray();

        /// <summary>
        /// Indexes the row at _position and the column at fieldIndex in table order, which matches
        /// GetFieldNames. The caller must check EOF and BOF first, because an index outside
        /// 0..Count-1 makes the row lookup throw.
        /// </summary>
        public object GetFieldValue(int fieldIndex)
        {
            return _data.Rows[_position][fieldIndex];
        }

        /// <summary>
        /// Update does not reset the cursor, so a reader must call this (or SetBookmark) before
        /// each pass over refreshed rows.
        /// </summary>
        public void MoveFirst() => _position = 0;
        /// <summary>
        /// Puts the cursor on the last row, at Count - 1.
        /// </summary>
        public void MoveLast() => _position = _data.Rows.Count - 1;
        /// <summary>
        /// No bounds check; after the last row the cursor equals Count and EOF turns true.
        /// </summary>
        public void MoveNext() => _position++;
        public void MovePrevious() => _position--;
        /// <summary>
        /// Accepts any value without checking; a value from GetBookmark restores that row index.
        /// </summary>
        public void SetBookmark(int bkmk) => _position = bkmk;

        /// <summary>
        /// Rebuilds every row from list. Each group is written repeatNumber times in a row, so
        /// groups [G1, G2] with repeatNumber 2 give rows G1, G1, G2, G2. A repeatNumber of 0 or
        /// less, or an empty list, leaves the table empty.
        /// </summary>
        internal void Update(List<Grp> list, int repeatNumber = 1)
        {
            // Clearing first keeps rows from a previous call out of the new result; the cursor is
            // left where it was.
            _data.Rows.Clear();

            // One counter for the whole table, so copies get distinct numbers: in the example
            // above, 連番 runs 1, 2, 3, 4 and does not restart for each group.
            int count = 1;
            foreach (var g in list)
            {
                for (int i = 0; i < repeatNumber; i++)
                {
                    DataRow row = this._data.NewRow();
                    // The only int column. It numbers rows, not groups, so duplicates of one group
                    // have different values.
                    row.SetField<int>("連番", count);
                    // When IsShowNo is false, the column gets an empty string rather than DBNull,
                    // so the report still receives a text value.
                    if (IsShowNo)
                    {
                        row.SetField<string>("No", g.No.ToCsvValue());
                    }
                    else
                    {
                        row.SetField<string>("No", "");
                    }
                    row.SetField<string>("団体種別", g.団体種別.ToCsvValue());

                    row.SetField<string>("代表姓名", g.代表姓名.ToCsvValue());
                    row.SetField<string>("代表姓名フリガナ", g.代表姓名フリガナ.ToCsvValue());
                    row.SetField<string>("団体名", g.団体名.ToCsvValue());
                    row.SetField<string>("団体名フリガナ", g.団体名フリガナ.ToCsvValue());
                    row.SetField<string>("部署", g.部署.ToCsvValue());
                    row.SetField<string>("役職", g.役職.ToCsvValue());
                    row.SetField<string>("敬称", g.敬称.ToCsvValue());

                    // The three printing texts come from one helper call on the whole group, not
                    // from single fields, so they are written from its out values instead of
                    // through ToCsvValue.
                    Utils.Get印刷住所宛名(g, out string 印刷住所, out string 印刷宛名, out string 印刷連名);

                    row.SetField<string>("印刷住所", 印刷住所);
                    row.SetField<string>("印刷宛名", 印刷宛名);
                    row.SetField<string>("印刷連名", 印刷連名);

                    row.SetField<string>("分類000", g.Category000.名前.ToCsvValue());
                    row.SetField<string>("分類010", g.Category010.名前.ToCsvValue());
                    row.SetField<string>("分類020", g.Category020.名前.ToCsvValue());
                    row.SetField<string>("分類030", g.Category030.名前.ToCsvValue());
                    row.SetField<string>("分類040", g.Category040.名前.ToCsvValue());
                    row.SetField<string>("分類050", g.Category050.名前.ToCsvValue());

                    row.SetField<string>("郵便番号", g.郵便番号.ToCsvValue());
                    row.SetField<string>("都道府県", g.都道府県.ToCsvValue());
                    row.SetField<string>("市区町村", g.市区町村.ToCsvValue());
                    row.SetField<string>("住所1", g.住所1.ToCsvValue());
                    row.SetField<string>("住所2", g.住所2.ToCsvValue());
                    row.SetField<string>("連名1", g.連名1.ToCsvValue());
                    row.SetField<string>("連名2", g.連名2.ToCsvValue());
                    row.SetField<string>("連名3", g.連名3.ToCsvValue());
                    row.SetField<string>("連名敬称1", g.連名敬称1.ToCsvValue());
                    row.SetField<string>("連名敬称2", g.連名敬称2.ToCsvValue());
                    row.SetField<string>("連名敬称3", g.連名敬称3.ToCsvValue());
                    row.SetField<string>("TEL1", g.TEL1.ToCsvValue());
                    row.SetField<string>("TEL2", g.TEL2.ToCsvValue());
                    row.SetField<string>("携帯電話", g.携帯電話.ToCsvValue());
                    row.SetField<string>("FAX", g.FAX.ToCsvValue());
                    row.SetField<string>("URL", g.URL.ToCsvValue());
                    row.SetField<string>("Email", g.Email.ToCsvValue());
                    row.SetField<string>("SNS", g.SNS.ToCsvValue());
                    row.SetField<string>("TEL1memo", g.TEL1memo.ToCsvValue());
                    row.SetField<string>("TEL2memo", g.TEL2memo.ToCsvValue());
                    row.SetField<string>("携帯電話memo", g.携帯電話memo.ToCsvValue());
                    row.SetField<string>("FAXmemo", g.FAXmemo.ToCsvValue());

                    row.SetField<string>("団体チェック1", g.団体チェック1.ToCsvValue());
                    row.SetField<string>("団体チェック2", g.団体チェック2.ToCsvValue());
                    row.SetField<string>("団体チェック3", g.団体チェック3.ToCsvValue());
                    row.SetField<string>("団体チェック4", g.団体チェック4.ToCsvValue());
                    row.SetField<string>("団体チェック5", g.団体チェック5.ToCsvValue());

                    row.SetField<string>("団体日付1", g.団体日付1.ToCsvValue());
                    row.SetField<string>("団体日付2", g.団体日付2.ToCsvValue());
                    row.SetField<string>("団体日付3", g.団体日付3.ToCsvValue());

                    row.SetField<string>("団体数値1", g.団体数値1.ToCsvValue());
                    row.SetField<string>("団体数値2", g.団体数値2.ToCsvValue());
                    row.SetField<string>("団体数値3", g.団体数値3.ToCsvValue());

                    row.SetField<string>("団体テキスト1", g.団体テキスト1.ToCsvValue());
                    row.SetField<string>("団体テキスト2", g.団体テキスト2.ToCsvValue());
                    row.SetField<string>("団体テキスト3", g.団体テキスト3.ToCsvValue());
                    row.SetField<string>("団体テキスト4", g.団体テキスト4.ToCsvValue());
                    row.SetField<string>("団体テキスト5", g.団体テキスト5.ToCsvValue());
                    row.SetField<string>("団体テキスト6", g.団体テキスト6.ToCsvValue());
                    row.SetField<string>("団体テキスト7", g.団体テキスト7.ToCsvValue());

                    row.SetField<string>("団体修正日時", g.UpdatedAt.ToCsvValue());
                    row.SetField<string>("団体修正者", g.UpdatedBy.ToCsvValue());

                    // Only the first person of the group feeds the person columns; later people
                    // are not shown in this row.
                    Person p = g.People.FirstOrDefault();
                    // Everything in this block is skipped when the group has no people. That
                    // includes the postal-code split, 振込名前, the period and amount columns and
                    // A1–A8, even though some use only group data, so in such rows those columns
                    // stay DBNull.
                    if (p != null)
                    {
                        row.SetField<string>("個人順番", p.順番.ToCsvValue());
                        row.SetField<string>("分類100", p.Category100.名前.ToCsvValue());
                        row.SetField<string>("分類110", p.Category110.名前.ToCsvValue());
                        row.SetField<string>("分類120", p.Category120.名前.ToCsvValue());
                        row.SetField<string>("分類130", p.Category130.名前.ToCsvValue());
                        row.SetField<string>("分類140", p.Category140.名前.ToCsvValue());
                        row.SetField<string>("姓", p.姓.ToCsvValue());
                        row.SetField<string>("名", p.名.ToCsvValue());
                        row.SetField<string>("姓フリガナ", p.姓フリガナ.ToCsvValue());
                        row.SetField<string>("名フリガナ", p.名フリガナ.ToCsvValue());
                        row.SetField<string>("性別", p.性別.ToCsvValue());
                        row.SetField<string>("個人チェック1", p.個人チェック1.ToCsvValue());
                        row.SetField<string>("個人チェック2", p.個人チェック2.ToCsvValue());
                        row.SetField<string>("個人チェック3", p.個人チェック3.ToCsvValue());
                        row.SetField<string>("個人チェック4", p.個人チェック4.ToCsvValue());

                        row.SetField<string>("個人数値1", p.個人数値1.ToCsvValue());
                        row.SetField<string>("個人数値2", p.個人数値2.ToCsvValue());
                        row.SetField<string>("個人数値3", p.個人数値3.ToCsvValue());
                        row.SetField<string>("個人数値4", p.個人数値4.ToCsvValue());

                        row.SetField<string>("個人日付1", p.個人日付1.ToCsvValue());
                        row.SetField<string>("個人日付2", p.個人日付2.ToCsvValue());
                        row.SetField<string>("個人日付3", p.個人日付3.ToCsvValue());
                        row.SetField<string>("個人日付4", p.個人日付4.ToCsvValue());

                        row.SetField<string>("個人TEL1", p.個人TEL1.ToCsvValue());
                        row.SetField<string>("個人携帯電話", p.個人携帯電話.ToCsvValue());
                        row.SetField<string>("個人Email", p.個人Email.ToCsvValue());
                        row.SetField<string>("個人URL", p.個人URL.ToCsvValue());

                        row.SetField<string>("個人誕生日", p.個人誕生日.ToCsvValue());
                        row.SetField<string>("個人誕生月", p.個人誕生月.ToCsvValue());
                        row.SetField<string>("個人年齢", p.個人年齢.ToCsvValue());

                        row.SetField<string>("個人テキスト1", p.個人テキスト1.ToCsvValue());
                        row.SetField<string>("個人テキスト2", p.個人テキスト2.ToCsvValue());
                        row.SetField<string>("個人テキスト3", p.個人テキスト3.ToCsvValue());
                        row.SetField<string>("個人テキスト4", p.個人テキスト4.ToCsvValue());

                        row.SetField<string>("個人修正日時", p.UpdatedAt.ToCsvValue());
                        row.SetField<string>("個人修正者", p.UpdatedBy.ToCsvValue());

                        // Splits at each hyphen. For "123-4567" the left part is "123" and the
                        // right part is "4567"; for "1234567" the left part is the whole value and
                        // the right part is empty.
                        string[] s = g.郵便番号.Split('-');
                        // Only the first two parts are used, so a value with a second hyphen loses
                        // everything after it.
                        string s2 = s.Length > 1 ? s[1] : "";
                        row.SetField<string>("郵便番号_左", s[0].ToCsvValue());
                        row.SetField<string>("郵便番号_右", s2.ToCsvValue());

                        // An exact string comparison: only a 団体種別 equal to "団体" uses 団体名; any
                        // other value, empty included, falls back to 代表姓名.
                        string 振込名前 = g.団体種別 == "団体" ? g.団体名 : g.代表姓名;
                        row.SetField<string>("振込名前", 振込名前.ToCsvValue());

                        int? minYear = null;
                        int? maxYear = null;
                        string 団体_選択期間計算値1合計 = "";
                        string 団体_選択期間計算値1明細 = "";
                        string 団体_全ての期間計算値1合計 = "";
                        string 団体_全ての期間計算値1明細 = "";
                        string 団体計算数値1 = "";

                        // The year range and the totals are computed only for this one setting
                        // value. With any other value, the totals and details stay empty strings,
                        // minYear and maxYear stay null, and amount and A1–A8 fall to the
                        // eight-space case.
                        if (SettingInfo.GetInstance.団体計算数値1表示範囲選択 == 団体計算数値1Enum.情報Aの分類210と数値1を利用)
                        {
                            minYear = SettingInfo.GetInstance.団体計算数値MinYear;
                            maxYear = SettingInfo.GetInstance.団体計算数値MaxYear;
                            // The group method fills the four totals and details through ref and
                            // returns the amount string that drives the amount and A1–A8 columns.
                            団体計算数値1 = g.Get団体計算数値1(minYear.Value, maxYear.Value, ref 団体_選択期間計算値1合計, ref 団体_選択期間計算値1明細, ref 団体_全ての期間計算値1合計, ref 団体_全ての期間計算値1明細);
                        }
                        // Written from settings whatever the branch above, so this column has a
                        // value even when no calculation ran.
                        row.SetField<string>("団体_選択期間", SettingInfo.GetInstance.団体計算数値集計範囲.ToCsvValue());
                        row.SetField<string>("団体_選択期間_計算値1合計", 団体_選択期間計算値1合計.ToCsvValue());
                        row.SetField<string>("団体_全ての期間_計算値1合計", 団体_全ての期間計算値1合計.ToCsvValue());
                        // Null when the calculation branch did not run; the nullable int is passed
                        // to ToCsvValue as it is.
                        row.SetField<string>("団体_選択期間_下限", minYear.ToCsvValue());
                        row.SetField<string>("団体_選択期間_上限", maxYear.ToCsvValue());

                        row.SetField<string>("amount", 団体計算数値1.ToCsvValue());

                        // A string of width eight whose characters go to A1–A8 one digit per
                        // column. Shorter amounts appear to be padded on the left with spaces, so
                        // the digits line up on the right.
                        string amount_8digits;
                        // No amount, e.g. when the calculation branch was skipped, gives eight
                        // spaces, so every A column holds one space.
                        if (団体計算数値1 == "")
                        {
                            amount_8digits = "        ";
                        }
                        else if (団体計算数値1.Length > 8)
                        {
                            // An amount longer than eight characters, e.g. "123456789", is
                            // replaced by all nines instead of being cut, since eight columns
                            // cannot hold it.
                            amount_8digits = "99999999";
                        }
                        else
                        {
                            // Eight spaces go in front before Right(8), so any amount of 1 to 8
                            // characters has enough padding. For example, "12345" becomes a
                            // 13-character string, and taking the right eight keeps three spaces
                            // and then 12345.
                            amount_8digits = $"{"        " + 団体計算数値1}".Right(8);
                        }
                        // Positions 1 through 8 are passed to Mid for A1 through A8, one character
                        // each, so the count of A columns must stay equal to the width of eight
                        // used above.
                        row.SetField<string>("A1", amount_8digits.Mid(1, 1).ToCsvValue());
                        row.SetField<string>("A2", amount_8digits.Mid(2, 1).ToCsvValue());
                        row.SetField<string>("A3", amount_8digits.Mid(3, 1).ToCsvValue());
                        row.SetField<string>("A4", amount_8digits.Mid(4, 1).ToCsvValue());
                        row.SetField<string>("A5", amount_8digits.Mid(5, 1).ToCsvValue());
                        row.SetField<string>("A6", amount_8digits.Mid(6, 1).ToCsvValue());
                        row.SetField<string>("A7", amount_8digits.Mid(7, 1).ToCsvValue());
                        row.SetField<string>("A8", amount_8digits.Mid(8, 1).ToCsvValue());
                        row.SetField<string>("団体_選択期間_計算値1明細", 団体_選択期間計算値1明細.ToCsvValue());
                        row.SetField<string>("団体_全ての期間_計算値1明細", 団体_全ての期間計算値1明細.ToCsvValue());
                    }

                    // The row joins the table only here, after all of its fields are set; a field
                    // set after this line would not change the row that was added.
                    _data.Rows.Add(row);
                    // Incremented once per added row, inside the repeat loop, which is what keeps
                    // 連番 unique across copies.
                    count++;
                }
            }
        }
    }
}
