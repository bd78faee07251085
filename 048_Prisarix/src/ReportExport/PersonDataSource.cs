/*
 * Feeds person rows to C1 FlexReport through an in-memory DataTable whose columns come from the
 * _fields dictionary. Update rebuilds the table from a list of Person items, copying each person's
 * own fields alongside the name, classification, contact and address fields of its Grp. The report
 * engine moves the shared _position cursor through the navigation methods, and GetFieldValue reads
 * whichever row the cursor is on. Update must fill the table before any reads.
 */
using C1.WPF.FlexReport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Prisarix.ReportExport
{
    /// <summary>
    /// Recordset adapter over _data. Field names, field types and column indexes all follow one
    /// enumeration of the same _fields instance.
    /// </summary>
    public class PersonDataSource : IC1FlexReportRecordset
    {
        /// <summary>
        /// Zero-based current row used by every navigation method and by GetFieldValue. It is never
        /// clamped, so it can reach -1 or Count.
        /// </summary>
        private int _position;
        /// <summary>
        /// Rows produced by Update. The column layout is fixed once in the constructor.
        /// </summary>
        private DataTable _data;

        // フィールド名 <>> フィールドの型
        private readonly Dictionary<string, Type> _fields = new Dictionary<string, Type>()
        {
            { "連番", typeof(int) },
            { "No", typeof(string) },
            { "順番", typeof(string) },
            { "姓", typeof(string) },
            { "名", typeof(string) },
            { "姓フリガナ", typeof(string) },
            { "名フリガナ", typeof(string) },
            { "性別", typeof(string) },
            { "個人誕生日", typeof(string) },
            { "個人誕生月", typeof(string) },
            { "個人年齢", typeof(string) },
            { "個人TEL1", typeof(string) },
            { "個人携帯電話", typeof(string) },
            { "個人Email", typeof(string) },
            { "個人URL", typeof(string) },
            { "団体名", typeof(string) },
            { "分類100", typeof(string) },
            { "分類110", typeof(string) },
            { "分類120", typeof(string) },
            { "分類130", typeof(string) },
            { "分類140", typeof(string) },
            { "個人チェック1", typeof(string) },
            { "個人チェック2", typeof(string) },
            { "個人チェック3", typeof(string) },
            { "個人チェック4", typeof(string) },
            { "個人数値1", typeof(string) },
            { "個人数値2", typeof(string) },
            { "個人数値3", typeof(string) },
            { "個人数値4", typeof(string) },
            { "個人日付1", typeof(string) },
            { "個人日付2", typeof(string) },
            { "個人日付3", typeof(string) },
            { "個人日付4", typeof(string) },
            { "個人テキスト1", typeof(string) },
            { "個人テキスト2", typeof(string) },
            { "個人テキスト3", typeof(string) },
            { "個人テキスト4", typeof(string) },
            { "個人修正日時", typeof(string) },
            { "個人修正者", typeof(string) },
            { "団体種別", typeof(string) },
            { "代表姓名", typeof(string) },
            { "代表姓名フリガナ", typeof(string) },
            { "郵便番号", typeof(string) },
            { "都道府県", typeof(string) },
            { "市区町村", typeof(string) },
            { "住所1", typeof(string) },
            { "住所2", typeof(string) },
            { "印刷住所", typeof(string) },
            { "印刷宛名", typeof(string) },
            { "印刷連名", typeof(string) },
        };

        /// <summary>
        /// Adds one typed column per _fields key, in the same order that GetFieldNames and
        /// GetFieldTypes return. That keeps field index i pointing at column i.
        /// </summary>
        public PersonDataSource()
        {
            _data = new DataTable();
            foreach (var fieldName in _fields.Keys)
            {
                _data.Columns.Add(new DataColumn(fieldName, _fields[fieldName]));
            }
        }

        public int Count => _data.Rows.Count;

        /// <summary>
        /// Also true while the cursor is on the first row, because the test is &lt;= 0.
        /// </summary>
        public bool BOF()
        {
            return _position <= 0;
        }

        /// <summary>
        /// Becomes true when the cursor moves past the last row. It is true immediately for an
        /// empty table.
        /// </summary>
        public bool EOF()
        {
            return _position >= _data.Rows.Count;
        }

        public int GetBookmark()
        {
            return _position;
        }

        public string[] GetFieldNames()
        {
            return _fields.Keys.ToArray();
        }

        public Type[] GetFieldTypes()
        {
            return _fields.Values.ToArray();
        }

        /// <summary>
        /// Indexes the current row by column position. The cursor must be between 0 and Count - 1,
        /// or the row lookup fails.
        /// </summary>
        public object GetFieldValue(int fieldIndex)
        {
            return _data.Rows[_position][fieldIndex];
        }

        public void MoveFirst()
        {
            _position = 0;
        }

        public void MoveLast()
        {
            // This sets the position to Count-1, the last valid row.
            _position = _data.Rows.Count - 1;
        }

        /// <summary>
        /// Has no upper bound. EOF is the only signal that the rows have run out.
        /// </summary>
        public void MoveNext()
        {
            _position++;
        }

        public void MovePrevious()
        {
            _position--;
        }

        /// <summary>
        /// Sets the cursor to a value previously taken from GetBookmark, without any range check.
        /// </summary>
        public void SetBookmark(int bkmk)
        {
            _position = bkmk;
        }

        /// <summary>
        /// _dataを更新する
        /// </summary>
        /// <param name="list"></param>
        internal void Update(List<Person> list, int repeatNumber=1)
        {
            // Drops the previous rows, so only the latest list is shown. The cursor position is
            // not reset here.
            _data.Rows.Clear();
            // 連番 counts every row written, starting at 1. For example, 3 people with repeatNumber
            // 2 produce rows 1 to 6.
            var index = 1;
            foreach (var item in list)
            {
                // Each person is written repeatNumber times in a row. A value of 0 or less writes
                // nothing for that person.
                for (int i = 0; i < repeatNumber; i++)
                {
                    DataRow row = _data.NewRow();

                    row.SetField("連番", index);
                    // Group-level fields are copied onto every person row, so people in the same
                    // Grp share these values.
                    row.SetField("No", Utils.ToCsvValue(item.Grp.No));
                    row.SetField("順番", Utils.ToCsvValue(item.順番));
                    row.SetField("姓", Utils.ToCsvValue(item.姓));
                    row.SetField("名", Utils.ToCsvValue(item.名));
                    row.SetField("姓フリガナ", Utils.ToCsvValue(item.姓フリガナ));
                    row.SetField("名フリガナ", Utils.ToCsvValue(item.名フリガナ));
                    row.SetField("性別", Utils.ToCsvValue(item.性別));
                    row.SetField("個人誕生日", Utils.ToCsvValue(item.個人誕生日));
                    row.SetField("個人誕生月", Utils.ToCsvValue(item.個人誕生月));
                    row.SetField("個人年齢", Utils.ToCsvValue(item.個人年齢));
                    row.SetField("個人TEL1", Utils.ToCsvValue(item.個人TEL1));
                    row.SetField("個人携帯電話", Utils.ToCsvValue(item.個人携帯電話));
                    row.SetField("個人Email", Utils.ToCsvValue(item.個人Email));
                    row.SetField("個人URL", Utils.ToCsvValue(item.個人URL));
                    row.SetField("団体名", Utils.ToCsvValue(item.Grp.団体名));
                    row.SetField("分類100", Utils.ToCsvValue(item.Category100.名前));
                    row.SetField("分類110", Utils.ToCsvValue(item.Category110.名前));
                    row.SetField("分類120", Utils.ToCsvValue(item.Category120.名前));
                    row.SetField("分類130", Utils.ToCsvValue(item.Category130.名前));
                    row.SetField("分類140", Utils.ToCsvValue(item.Category140.名前));
                    row.SetField("個人チェック1", Utils.ToCsvValue(item.個人チェック1));
                    row.SetField("個人チェック2", Utils.ToCsvValue(item.個人チェック2));
                    row.SetField("個人チェック3", Utils.ToCsvValue(item.個人チェック3));
                    row.SetField("個人チェック4", Utils.ToCsvValue(item.個人チェック4));
                    row.SetField("個人数値1", Utils.ToCsvValue(item.個人数値1));
                    row.SetField("個人数値2", Utils.ToCsvValue(item.個人数値2));
                    row.SetField("個人数値3", Utils.ToCsvValue(item.個人数値3));
                    row.SetField("個人数値4", Utils.ToCsvValue(item.個人数値4));
                    row.SetField("個人日付1", Utils.ToCsvValue(item.個人日付1));
                    row.SetField("個人日付2", Utils.ToCsvValue(item.個人日付2));
                    row.SetField("個人日付3", Utils.ToCsvValue(item.個人日付3));
                    row.SetField("個人日付4", Utils.ToCsvValue(item.個人日付4));
                    row.SetField("個人テキスト1", Utils.ToCsvValue(item.個人テキスト1));
                    row.SetField("個人テキスト2", Utils.ToCsvValue(item.個人テキスト2));
                    row.SetField("個人テキスト3", Utils.ToCsvValue(item.個人テキスト3));
                    row.SetField("個人テキスト4", Utils.ToCsvValue(item.個人テキスト4));
                    row.SetField("個人修正日時", Utils.ToCsvValue(item.UpdatedAt));
                    row.SetField("個人修正者", Utils.ToCsvValue(item.UpdatedBy));
                    row.SetField("団体種別", Utils.ToCsvValue(item.Grp.団体種別));
                    row.SetField("代表姓名", Utils.ToCsvValue(item.Grp.代表姓名));
                    row.SetField("代表姓名フリガナ", Utils.ToCsvValue(item.Grp.代表姓名フリガナ));
                    row.SetField("郵便番号", Utils.ToCsvValue(item.Grp.郵便番号));
                    row.SetField("都道府県", Utils.ToCsvValue(item.Grp.都道府県));
                    row.SetField("市区町村", Utils.ToCsvValue(item.Grp.市区町村));
                    row.SetField("住所1", Utils.ToCsvValue(item.Grp.住所1));
                    row.SetField("住所2", Utils.ToCsvValue(item.Grp.住所2));

                    string sendPrintJusho = "";
                    string sendPrintName = "";
                    string sendPrintRenmei = "";
                    // Builds the printed address, addressee and joint-name strings from the
                    // person's group.
                    Utils.Get印刷住所宛名(item.Grp, out sendPrintJusho, out sendPrintName, out sendPrintRenmei);

                    // These three values are stored exactly as returned, without passing through
                    // ToCsvValue.
                    row.SetField("印刷住所", sendPrintJusho);
                    row.SetField("印刷宛名", sendPrintName);
                    row.SetField("印刷連名", sendPrintRenmei);

                    // index increases only after each added row, so 連番 has no gaps.
                    _data.Rows.Add(row);
                    index++;
                }
            }
        }
    }
}
