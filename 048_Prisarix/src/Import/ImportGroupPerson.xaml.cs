/*
 * Holds one row of the combined group-and-person CSV import as plain strings, and provides static
 * helpers that validate and convert those strings. Every property starts as an empty string, so a
 * column left unset reads as "" rather than null. Each Check method takes a row number, a shared
 * StringBuilder, the value and a field name, and appends a one-line message when the value fails;
 * none of them throws for bad input or returns a result, so a caller can run many checks over a
 * row and then inspect the builder. The type checks accept an empty value, and GetBool converts
 * checkbox text using the same tokens that CheckBool accepts.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Prisarix.Import
{
    /// <summary>
    /// 汎用団体＋個人CSV取込形式。
    /// 2021/06時点では、ヘッダー無しのため、区別のためにパブリック変数に「団体」「個人」付き。
    /// ヘッダー無しのため、需要的に、数値及び日付、ブーリアンはすべて文字列で定義する。
    /// </summary>
    public class ImportGroupPerson
    {
        #region 基本汎用型　団体・個人用
        /// <summary>
        /// Like every other property, this defaults to "" so that a column missing from the row
        /// never leaves a null behind.
        /// </summary>
        public string 団体有り { get; set; } = "";
        /// <summary>ヘッダー項目名「団体一意項目」</summary>
        public string No { get; set; } = "";
        /// <summary>ヘッダー項目名「団体分類000」</summary>
        public string 分類000 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体分類010」</summary>
        public string 分類010 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体分類020」</summary>
        public string 分類020 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体分類030」</summary>
        public string 分類030 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体分類040」</summary>
        public string 分類040 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体分類050」</summary>
        public string 分類050 { get; set; } = "";
        /// <summary>ヘッダー項目名「郵便番号」</summary>
        public string 郵便番号 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体都道府県」</summary>
        public string 都道府県 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体市区町村」</summary>
        public string 市区町村 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体住所１」</summary>
        public string 住所1 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体住所２」</summary>
        public string 住所2 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体TEL1」</summary>
        public string TEL1 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体TEL2」</summary>
        public string TEL2 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体携帯電話」</summary>
        public string 携帯電話 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体FAX」</summary>
        public string FAX { get; set; } = "";
        /// <summary>ヘッダー項目名「団体TEL1memo」</summary>
        public string TEL1memo { get; set; } = "";
        /// <summary>ヘッダー項目名「団体TEL2memo」</summary>
        public string TEL2memo { get; set; } = "";
        /// <summary>ヘッダー項目名「団体携帯電話memo」</summary>
        public string 携帯電話memo { get; set; } = "";
        /// <summary>ヘッダー項目名「団体FAXmemo」</summary>
        public string FAXmemo { get; set; } = "";
        /// <summary>ヘッダー項目名「団体URL」</summary>
        public string URL { get; set; } = "";
        /// <summary>ヘッダー項目名「団体Email」</summary>
        public string Email { get; set; } = "";
        /// <summary>ヘッダー項目名「団体SNS」</summary>
        public string SNS { get; set; } = "";
        /// <summary>ヘッダー項目名「団体敬称」</summary>
        public string 敬称 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体種別」</summary>
        public string 団体種別 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体名」</summary>
        public string 団体名 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体名フリガナ」</summary>
        public string 団体名フリガナ { get; set; } = "";
        /// <summary>ヘッダー項目名「代表者姓名」</summary>
        public string 代表姓名 { get; set; } = "";
        /// <summary>ヘッダー項目名「代表者姓名フリガナ」</summary>
        public string 代表姓名フリガナ { get; set; } = "";
        /// <summary>ヘッダー項目名「連名1」</summary>
        public string 連名1 { get; set; } = "";
        /// <summary>ヘッダー項目名「連名2」</summary>
        public string 連名2 { get; set; } = "";
        /// <summary>ヘッダー項目名「連名3」</summary>
        public string 連名3 { get; set; } = "";
        /// <summary>ヘッダー項目名「連名敬称1」</summary>
        public string 連名敬称1 { get; set; } = "";
        /// <summary>ヘッダー項目名「連名敬称2」</summary>
        public string 連名敬称2 { get; set; } = "";
        /// <summary>ヘッダー項目名「連名敬称3」</summary>
        public string 連名敬称3 { get; set; } = "";
        /// <summary>ヘッダー項目名「部署」</summary>
        public string 部署 { get; set; } = "";
        /// <summary>ヘッダー項目名「役職」</summary>
        public string 役職 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体共通チェック項目1」</summary>
        public string 団体チェック1 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体共通チェック項目2」</summary>
        public string 団体チェック2 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体共通チェック項目3」</summary>
        public string 団体チェック3 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体共通チェック項目4」</summary>
        public string 団体チェック4 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体共通チェック項目5」</summary>
        public string 団体チェック5 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体テキスト1」</summary>
        public string 団体テキスト1 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体テキスト2」</summary>
        public string 団体テキスト2 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体テキスト3」</summary>
        public string 団体テキスト3 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体テキスト4」</summary>
        public string 団体テキスト4 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体テキスト5」</summary>
        public string 団体テキスト5 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体テキスト6」</summary>
        public string 団体テキスト6 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体テキスト7」</summary>
        public string 団体テキスト7 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体日付1」</summary>
        public string 団体日付1 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体日付2」</summary>
        public string 団体日付2 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体日付3」</summary>
        public string 団体日付3 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体数値1」</summary>
        public string 団体数値1 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体数値2」</summary>
        public string 団体数値2 { get; set; } = "";
        /// <summary>ヘッダー項目名「団体数値3」</summary>
        public string 団体数値3 { get; set; } = "";
        /// <summary>ヘッダー項目名「分類100」</summary>
        public string 分類100 { get; set; } = "";
        /// <summary>ヘッダー項目名「分類110」</summary>
        public string 分類110 { get; set; } = "";
        /// <summary>ヘッダー項目名「分類120」</summary>
        public string 分類120 { get; set; } = "";
        /// <summary>ヘッダー項目名「分類130」</summary>
        public string 分類130 { get; set; } = "";
        /// <summary>ヘッダー項目名「分類140」</summary>
        public string 分類140 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人順番」</summary>
        public string 個人順番 { get; set; } = "";
        /// <summary>ヘッダー項目名「姓」</summary>
        public string 姓 { get; set; } = "";
        /// <summary>ヘッダー項目名「名」</summary>
        public string 名 { get; set; } = "";
        /// <summary>ヘッダー項目名「姓フリガナ」</summary>
        public string 姓フリガナ { get; set; } = "";
        /// <summary>ヘッダー項目名「名フリガナ」</summary>
        public string 名フリガナ { get; set; } = "";
        /// <summary>ヘッダー項目名「性別」</summary>
        public string 性別 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人TEL1」</summary>
        public string 個人TEL1 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人携帯電話」</summary>
        public string 個人携帯電話 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人Email」</summary>
        public string 個人Email { get; set; } = "";
        /// <summary>ヘッダー項目名「個人URL」</summary>
        public string 個人URL { get; set; } = "";
        /// <summary>ヘッダー項目名「個人誕生日」</summary>
        public string 個人誕生日 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人誕生月」</summary>
        public string 個人誕生月 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人テキスト1」</summary>
        public string 個人テキスト1 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人テキスト2」</summary>
        public string 個人テキスト2 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人テキスト3」</summary>
        public string 個人テキスト3 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人テキスト4」</summary>
        public string 個人テキスト4 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人日付1」</summary>
        public string 個人日付1 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人日付2」</summary>
        public string 個人日付2 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人日付3」</summary>
        public string 個人日付3 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人日付4」</summary>
        public string 個人日付4 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人共通チェック項目1」</summary>
        public string 個人チェック1 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人共通チェック項目2」</summary>
        public string 個人チェック2 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人共通チェック項目3」</summary>
        public string 個人チェック3 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人共通チェック項目4」</summary>
        public string 個人チェック4 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人数値1」</summary>
        public string 個人数値1 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人数値2」</summary>
        public string 個人数値2 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人数値3」</summary>
        public string 個人数値3 { get; set; } = "";
        /// <summary>ヘッダー項目名「個人数値4」</summary>
        public string 個人数値4 { get; set; } = "";
        #endregion

    }

    /// <summary>
    /// 取込データのフォーマットチェック汎用クラス。
    /// </summary>
    public static class CheckUtils
    {
        /// <summary>
        /// 取込ファイルのチェックボックス用変換時の細かい条件分けを行う。
        /// "はい","1"はTrueに変換。
        /// 空文字,"いいえ","0"はFalseに変換。
        /// その他はBool解析（日本語はできないので日常は使わない）
        /// </summary>
        public static bool GetBool(string tgt)
        {
            // These tokens are tested before any parsing, so a null, blank, "いいえ" or "0" never
            // reaches bool.Parse and simply means unchecked.
            if (tgt == null || tgt == "" || tgt == "いいえ" || tgt == "0")
            {
                return false;
            }
            if (tgt == "はい" || tgt == "1")
            {
                return true;
            }
            // Any other text is lower-cased and handed to bool.Parse, so "TRUE" gives true, while
            // something like "yes" throws a FormatException; a value that passed CheckBool never
            // throws here because CheckBool screens with the same rule.
            return bool.Parse(tgt.ToLower());
        }
        /// <summary>
        /// 各取込データのBool値に変換できるかチェックを行い結果をチェック用メッセージに返す。
        /// </summary>
        /// <param name="rowNo"></param>
        /// <param name="resultMessage"></param>
        public static void CheckBool(int rowNo, System.Text.StringBuilder resultMessage, string tgt, string tgtName)
        {
            // A blank cell is valid, matching GetBool, which reads it as false.
            if (tgt == "")
            {
                return;
            }
            // The Japanese and digit tokens are accepted without parsing because bool.TryParse
            // would reject them.
            if (tgt == "はい" || tgt == "いいえ" || tgt == "1" || tgt == "0")
            {
                return;
            }
            bool BoolParse;
            // This mirrors GetBool's fallback of lower-casing and then parsing, so "True" or
            // "FALSE" pass while "yes" or "2" produce a message.
            if (!bool.TryParse(tgt.ToLower(), out BoolParse))
            {
                // The message carries the row number, field name and offending value, and ends
                // with CRLF so that several failures stack one per line in the builder.
                resultMessage.Append(string.Format("{0}行：{1}の「{2}」は、チェック有り(True)・チェック無し(False)に変換できません。\r\n", rowNo, tgtName, tgt));
            }
        }

        /// <summary>
        /// 各取込データの時間型に変換できるかチェックを行い結果をチェック用メッセージに返す。
        /// </summary>
        /// <param name="rowNo"></param>
        /// <param name="resultMessage"></param>
        public static void CheckDateTime(int rowNo, System.Text.StringBuilder resultMessage, string tgt, string tgtName)
        {
            // An empty value counts as "no date" and is allowed.
            if (tgt == "")
            {
                return;
            }
            DateTime Temp;
            // DateTime.TryParse with no format or culture argument follows the current culture, so
            // which date texts pass depends on the machine's regional settings.
            if (!System.DateTime.TryParse(tgt, out Temp))
            {
                resultMessage.Append(string.Format("{0}行：{1}の、「{2}」は、日付に変換できません。\r\n", rowNo, tgtName, tgt));
            }
        }

        /// <summary>
        /// 各取込データの整数型に変換できるかチェックを行い結果をチェック用メッセージに返す。
        /// </summary>
        /// <param name="rowNo"></param>
        /// <param name="resultMessage"></param>
        public static void CheckInt(int rowNo, System.Text.StringBuilder resultMessage, string tgt, string tgtName)
        {
            if (tgt == "")
            {
                return;
            }
            int IntParse;
            // int.TryParse with default styles rejects decimals such as "1.5", thousands
            // separators such as "3,000", and values out of Int32 range such as "3000000000".
            if (!int.TryParse(tgt, out IntParse))
            {
                resultMessage.Append(string.Format("{0}行：{1}の、「{2}」は、整数に変換できません。\r\n", rowNo, tgtName, tgt));
            }
        }

        /// <summary>
        /// 各取込データの数値型に変換できるかチェックを行い結果をチェック用メッセージに返す。
        /// </summary>
        /// <param name="rowNo"></param>
        /// <param name="resultMessage"></param>
        public static void CheckDecimal(int rowNo, System.Text.StringBuilder resultMessage, string tgt, string tgtName)
        {
            if (tgt == "")
            {
                return;
            }
            decimal DecimalParse;
            // decimal.TryParse with default styles allows a sign, a decimal point and group
            // separators under the current culture.
            if (!decimal.TryParse(tgt, out DecimalParse))
            {
                resultMessage.Append(string.Format("{0}行：{1}の、「{2}」は、数値に変換できません。\r\n", rowNo, tgtName, tgt));
                // The early return stops the scale and digit checks below from running on the
                // default zero left by a failed parse.
                return;
            }
            // 小数部の桁数が4桁を超えてないか　decimalのスケールが4より大きいかどうか確かめる
            if (BitConverter.GetBytes(decimal.GetBits(DecimalParse)[3])[2] > 4)
            {
                // Byte 2 of the flags element (index 3) from decimal.GetBits is the decimal's
                // scale, the count of digits after the point; parsing keeps trailing zeros, so
                // both "1.23456" and "1.00000" have scale 5 and get this message.
                resultMessage.Append(string.Format("{0}行：{1}の、「{2}」は、小数部の桁数が4桁を超えています。\r\n", rowNo, tgtName, tgt));
            }
            // 整数部分の桁数が14桁を超えてないか　整数部分の文字数が14より大きいか
            if (Math.Floor(Math.Abs(DecimalParse)).ToString().Length > 14)
            {
                // Math.Abs and Math.Floor drop the sign and the fraction before the digits are
                // counted, so "-123456789012345.5" becomes 123456789012345, which has 15 digits
                // and is reported, while 14 nines pass.
                resultMessage.Append(string.Format("{0}行：{1}の、「{2}」は、整数部の桁数が14桁を超えています。\r\n", rowNo, tgtName, tgt));
            }
        }

        /// <summary>
        /// レベル１のチェックで最大文字数を超えているかチェックを行い結果をチェック用メッセージに返す。
        /// </summary>
        /// <param name="rowNo"></param>
        /// <param name="resultMessage"></param>
        /// <param name="tgt"></param>
        /// <param name="MaxLength"></param>
        public static void CheckLength(int rowNo, System.Text.StringBuilder resultMessage, string tgt, string tgtName, int MaxLength)
        {
            // A value exactly MaxLength long passes, and string.Length counts UTF-16 code units,
            // so a character outside the Basic Multilingual Plane counts as two.
            if (tgt.Length <= MaxLength)
            {
                return;
            }
            // Unlike the type checks, this has no empty-value shortcut, but "" always passes
            // because its length is zero.
            resultMessage.Append(string.Format("{0}行：{1}の、「{2}」は、制限文字数{3}を超えています。\r\n", rowNo, tgtName, tgt, MaxLength));
        }

    }
}
