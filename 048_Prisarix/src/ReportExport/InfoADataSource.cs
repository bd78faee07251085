/*
 * Exposes report rows to C1 FlexReport through an in-memory DataTable whose columns are built from
 * the _fields dictionary. Update rebuilds every row from a list of InfoA items and each item's
 * Grp. It also derives extra columns for a payment slip: postcode halves, a payee name and eight
 * single-character amount columns. The report engine then moves the shared _position cursor with
 * the Move and bookmark methods, and GetFieldValue reads the row at that cursor. Update must run
 * before reading, or the table has no rows and EOF is true at once.
 */
using C1.WPF.FlexReport;
using Prisarix.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Prisarix.ReportExport
{
    /// <summary>
    /// Recordset adapter over _data. Field order, field types and DataTable column order all come
    /// from the same _fields instance, so a field index means the same column in every method.
    /// </summary>
    public class InfoADataSource : IC1FlexReportRecordset
    {
        /// <summary>
        /// Zero-based row index shared by all navigation methods and GetFieldValue. It starts at 0
        /// and is never clamped, so it can reach -1 or Count.
        /// </summary>
        private int _position;
        /// <summary>
        /// Holds the rows written by Update. Its columns are added once in the constructor and are
        /// never changed afterwards.
        /// </summary>
        private DataTable _data;

        // フィールド名 <>> フィールドの型
        private readonly Dictionary<string, Type> _fields = new Dictionary<string, Type>()
        {
            { "連番", typeof(int) },
            { "分類200", typeof(string) },
            { "分類210", typeof(string) },
            { "分類220", typeof(string) },
            { "分類230", typeof(string) },
            { "分類240", typeof(string) },
            { "Is日付未設定", typeof(string) },
            { "該当年", typeof(string) },
            { "情報Aチェック1", typeof(string) },
            { "情報Aチェック2", typeof(string) },
            { "情報Aチェック3", typeof(string) },
            { "情報Aチェック4", typeof(string) },
            { "情報A日付1", typeof(string) },
            { "情報A日付2", typeof(string) },
            { "情報A日付3", typeof(string) },
            { "情報A日付4", typeof(string) },
            { "情報A数値1", typeof(string) },
            { "情報A数値2", typeof(string) },
            { "情報A数値3", typeof(string) },
            { "情報A数値4", typeof(string) },
            { "情報Aテキスト1", typeof(string) },
            { "情報Aテキスト2", typeof(string) },
            { "情報Aテキスト3", typeof(string) },
            { "情報Aテキスト4", typeof(string) },
            { "情報Aテキスト5", typeof(string) },
            { "情報Aテキスト6", typeof(string) },
            { "情報A修正日時", typeof(string) },
            { "情報A修正者", typeof(string) },

            { "No", typeof(string) },
            { "団体種別", typeof(string) },
            { "代表姓名", typeof(string) },
            { "代表姓名フリガナ", typeof(string) },
            { "団体名", typeof(string) },
            { "団体名フリガナ", typeof(string) },
            { "部署", typeof(string) },
            { "役職", typeof(string) },
            { "敬称", typeof(string) },
            { "印刷住所", typeof(string) },
            { "印刷宛名", typeof(string) },
            { "印刷連名", typeof(string) },
            { "郵便番号", typeof(string) },
            { "都道府県", typeof(string) },
            { "市区町村", typeof(string) },
            { "住所1", typeof(string) },
            { "住所2", typeof(string) },
            { "TEL1", typeof(string) },
            { "TEL2", typeof(string) },
            { "携帯電話", typeof(string) },

            { "郵便番号_左", typeof(string) },
            { "郵便番号_右", typeof(string) },

            { "振込名前", typeof(string) },

            { "amount", typeof(string) },
            { "A1", typeof(string) },
            { "A2", typeof(string) },
            { "A3", typeof(string) },
            { "A4", typeof(string) },
            { "A5", typeof(string) },
            { "A6", typeof(string) },
            { "A7", typeof(string) },
            { "A8", typeof(string) },
        };

        /// <summary>
        /// Adds one typed column per _fields entry, in key enumeration order. GetFieldNames and
        /// GetFieldTypes enumerate the same dictionary, so their positions match the column
        /// indexes.
        /// </summary>
        public InfoADataSource()
        {
            _data = new DataTable();
            foreach (var fieldName in _fields.Keys)
            {
                _data.Columns.Add(new DataColumn(fieldName, _fields[fieldName]));
            }
        }

        public int Count => _data.Rows.Count;

        /// <summary>
        /// True on the first row as well as before it, because the test is &lt;= 0 rather than &lt;
        /// 0.
        /// </summary>
        public bool BOF()
        {
            return _position <= 0;
        }

        /// <summary>
        /// True once the cursor passes the last row. On an empty table it is true at position 0.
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
        /// Reads column fieldIndex of the current row. The cursor must lie between 0 and Count - 1,
        /// so callers check EOF and BOF before reading.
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
        /// No bound check. Moving past the last row leaves the cursor at Count, which EOF reports.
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
        /// Restores a position taken from GetBookmark. The value is stored without any range check.
        /// </summary>
        public void SetBookmark(int bkmk)
        {
            _position = bkmk;
        }

        /// <summary>
        /// _dataを更新する
        /// </summary>
        /// <param name="list"></param>
        internal void Update(List<InfoA> list, int repeatNumber=1)
        {
            // Replaces all earlier rows, so each call holds only the latest list. _position is
            // left unchanged.
            _data.Rows.Clear();
            // 連番 runs from 1 over every generated row, including repeats. For example, 2 items
            // with repeatNumber 3 give 6 rows numbered 1 to 6.
            var index = 1;
            foreach (var item in list)
            {
                // Writes each item repeatNumber times. A value of 0 or less adds no rows for that
                // item.
                for (int i = 0; i < repeatNumber; i++)
                {
                    DataRow row = _data.NewRow();

                    row.SetField("連番", index);
                    row.SetField("分類200", Utils.ToCsvValue(item.Category200.名前));
                    row.SetField("分類210", Utils.ToCsvValue(item.Category210.名前));
                    row.SetField("分類220", Utils.ToCsvValue(item.Category220.名前));
                    row.SetField("分類230", Utils.ToCsvValue(item.Category230.名前));
                    row.SetField("分類240", Utils.ToCsvValue(item.Category240.名前));
                    row.SetField("Is日付未設定", Utils.ToCsvValue(item.Is日付未設定));
                    row.SetField("該当年", Utils.ToCsvValue(item.該当年));
                    row.SetField("情報Aチェック1", Utils.ToCsvValue(item.情報Aチェック1));
                    row.SetField("情報Aチェック2", Utils.ToCsvValue(item.情報Aチェック2));
                    row.SetField("情報Aチェック3", Utils.ToCsvValue(item.情報Aチェック3));
                    row.SetField("情報Aチェック4", Utils.ToCsvValue(item.情報Aチェック4));
                    row.SetField("情報A日付1", Utils.ToCsvValue(item.情報A日付1));
                    row.SetField("情報A日付2", Utils.ToCsvValue(item.情報A日付2));
                    row.SetField("情報A日付3", Utils.ToCsvValue(item.情報A日付3));
                    row.SetField("情報A日付4", Utils.ToCsvValue(item.情報A日付4));
                    row.SetField("情報A数値1", Utils.ToCsvValue(item.情報A数値1));
                    row.SetField("情報A数値2", Utils.ToCsvValue(item.情報A数値2));
                    row.SetField("情報A数値3", Utils.ToCsvValue(item.情報A数値3));
                    row.SetField("情報A数値4", Utils.ToCsvValue(item.情報A数値4));
                    row.SetField("情報Aテキスト1", Utils.ToCsvValue(item.情報Aテキスト1));
                    row.SetField("情報Aテキスト2", Utils.ToCsvValue(item.情報Aテキスト2));
                    row.SetField("情報Aテキスト3", Utils.ToCsvValue(item.情報Aテキスト3));
                    row.SetField("情報Aテキスト4", Utils.ToCsvValue(item.情報Aテキスト4));
                    row.SetField("情報Aテキスト5", Utils.ToCsvValue(item.情報Aテキスト5));
                    row.SetField("情報Aテキスト6", Utils.ToCsvValue(item.情報Aテキスト6));
                    row.SetField("情報A修正日時", Utils.ToCsvValue(item.UpdatedAt));
                    row.SetField("情報A修正者", Utils.ToCsvValue(item.UpdatedBy));

                    // Group data shared by the address, contact and payment-slip columns below.
                    var grp = item.Grp;

                    row.SetField("No", Utils.ToCsvValue(grp.No));
                    row.SetField("団体種別", Utils.ToCsvValue(grp.団体種別));
                    row.SetField("代表姓名", Utils.ToCsvValue(grp.代表姓名));
                    row.SetField("代表姓名フリガナ", Utils.ToCsvValue(grp.代表姓名フリガナ));
                    row.SetField("団体名", Utils.ToCsvValue(grp.団体名));
                    row.SetField("団体名フリガナ", Utils.ToCsvValue(grp.団体名フリガナ));
                    row.SetField("部署", Utils.ToCsvValue(grp.部署));
                    row.SetField("役職", Utils.ToCsvValue(grp.役職));
                    row.SetField("敬称", Utils.ToCsvValue(grp.敬称));

                    string sendPrintJusho = "";
                    string sendPrintName = "";
                    string sendPrintRenmei = "";
                    // The three print strings come back through out parameters and are stored as
                    // returned, without passing through ToCsvValue.
                    Utils.Get印刷住所宛名(grp, out sendPrintJusho, out sendPrintName, out sendPrintRenmei);
                    row.SetField("印刷住所", sendPrintJusho);
                    row.SetField("印刷宛名", sendPrintName);
                    row.SetField("印刷連名", sendPrintRenmei);

                    row.SetField("郵便番号", Utils.ToCsvValue(grp.郵便番号));
                    row.SetField("都道府県", Utils.ToCsvValue(grp.都道府県));
                    row.SetField("市区町村", Utils.ToCsvValue(grp.市区町村));
                    row.SetField("住所1", Utils.ToCsvValue(grp.住所1));
                    row.SetField("住所2", Utils.ToCsvValue(grp.住所2));
                    row.SetField("TEL1", Utils.ToCsvValue(grp.TEL1));
                    row.SetField("TEL2", Utils.ToCsvValue(grp.TEL2));
                    row.SetField("携帯電話", Utils.ToCsvValue(grp.携帯電話));

                    // 以下は「振込依頼書」のために用意

                    // 郵便番号_左/郵便番号_右 の分割
                    var zipFormat = grp.郵便番号.Split('-');
                    // Only the first two hyphen-separated parts are used. "123-4567" gives left
                    // "123" and right "4567". A postcode with no hyphen goes wholly into the left
                    // column, and the right column is empty.
                    var zipRight = zipFormat.Length > 1 ? zipFormat[1] : "";
                    row.SetField("郵便番号_左", Utils.ToCsvValue(zipFormat[0]));
                    row.SetField("郵便番号_右", Utils.ToCsvValue(zipRight));

                    // 団体の場合は団体名、個人の場合は代表者名
                    var name = grp.団体種別 == "団体" ? grp.団体名 : grp.代表姓名;
                    // The test is an exact string comparison. Any other 団体種別 value, including
                    // null, uses 代表姓名.
                    row.SetField("振込名前", Utils.ToCsvValue(name));

                    // Carries the same source value as 情報A数値1, kept under a separate field name
                    // for the slip.
                    row.SetField("amount", Utils.ToCsvValue(item.情報A数値1));

                    // 払込報告書記入用
                    string activ;
                    // activ always ends up as an 8-character value, and the A1 to A8 columns read
                    // one character of it each.
                    if (item.情報A数値1 == null)
                    {
                        // 金額が空欄の場合、空欄を表す8桁の空白（半角）とする
                        activ = "        ";   
                    }
                    else
                    {
                        // 支払いなどの数値欄1
                        // 4バイトのSingle型にCastすると丸め誤差が起こる
                        int intValue;
                        // decimal.ToInt32 truncates toward zero, so 1234.9 becomes 1234. Only
                        // values up to 8 characters long are padded and cut to 8. For example,
                        // 123456789 has 9 digits and becomes "99999999". A minus sign counts
                        // toward the 8 characters, so -1234567 still fits.
                        if (TryConvertToInt32(item.情報A数値1.Value, out intValue))
                        {
                            // 整数（4バイト）に変換した数値が必要桁数を超えていた場合は範囲外エラー回避を兼ねて 99999999 を設定
                            activ = (intValue.ToString().Length <= 8) ? ("        " + intValue).Right(8) : "99999999";
                        }
                        else
                        {
                            // 説明は TryConvertToInt32() を参照のこと
                            activ = "99999999";
                        }
                    }
                    // Column An takes Mid(n, 1) of activ, so A1 to A8 follow the eight positions
                    // of the amount in order.
                    row.SetField("A1", Utils.ToCsvValue(activ.Mid(1, 1)));
                    row.SetField("A2", Utils.ToCsvValue(activ.Mid(2, 1)));
                    row.SetField("A3", Utils.ToCsvValue(activ.Mid(3, 1)));
                    row.SetField("A4", Utils.ToCsvValue(activ.Mid(4, 1)));
                    row.SetField("A5", Utils.ToCsvValue(activ.Mid(5, 1)));
                    row.SetField("A6", Utils.ToCsvValue(activ.Mid(6, 1)));
                    row.SetField("A7", Utils.ToCsvValue(activ.Mid(7, 1)));
                    row.SetField("A8", Utils.ToCsvValue(activ.Mid(8, 1)));

                    // index advances only after a row is added, which keeps 連番 gap-free.
                    _data.Rows.Add(row);
                    index++;
                }
            }
        }

        /// <summary>
        /// decimal型の値を int型に変換する（例外スローがないため、オーバーフロー対策用）
        /// </summary>
        /// <param name="val"></param>
        /// <param name="intval"></param>
        /// <returns></returns>
        public static bool TryConvertToInt32(decimal val, out int intval)
        {
            // Values outside the int range would make decimal.ToInt32 throw, so they return false
            // here instead. For example, 3000000000 is above int.MaxValue (2147483647). Update
            // ignores intval when the result is false and writes "99999999" itself.
            if (val > int.MaxValue || val < int.MinValue)
            {
                intval = 99999999;
                return false;
            }
            // Within range, the fractional part is dropped toward zero, so -5.7 gives -5.
            intval = decimal.ToInt32(val);
            return true;
        }
    }
}
