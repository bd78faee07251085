/*
 * Holds one imported row for a member of a group. Every column is an auto property holding raw
 * text that defaults to null, with no parsing or checks of its own.
 */
namespace Prisarix
{
    /// <summary>
    /// 団体所属者 インポートデータ
    /// </summary>
    public class ImportGroupPerson
    {
        /// <summary>
        /// Held as text like every other column. Reading it as a flag is up to the code that
        /// consumes this object.
        /// </summary>
        public string 団体有り { get; set; }

        public string No { get; set; }

        /// <summary>
        /// Category000 to Category050 sit among the group columns and Category100 to Category140
        /// among the person columns, numbered in steps of ten.
        /// </summary>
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

        public string TEL1 { get; set; }

        public string TEL2 { get; set; }

        public string 携帯電話 { get; set; }

        public string FAX { get; set; }

        public string TEL1memo { get; set; }

        public string TEL2memo { get; set; }

        public string 携帯電話memo { get; set; }

        public string FAXmemo { get; set; }

        public string URL { get; set; }

        public string Email { get; set; }

        public string SNS { get; set; }

        public string 敬称 { get; set; }

        public string 団体種別 { get; set; }

        public string 団体名 { get; set; }

        public string 団体名フリガナ { get; set; }

        public string 代表姓名 { get; set; }

        public string 代表姓名フリガナ { get; set; }

        public string 連名1 { get; set; }

        public string 連名2 { get; set; }

        public string 連名3 { get; set; }

        public string 連名敬称1 { get; set; }

        public string 連名敬称2 { get; set; }

        public string 連名敬称3 { get; set; }

        public string 部署 { get; set; }

        public string 役職 { get; set; }

        /// <summary>
        /// The check, date and number columns are all strings, so converting them to bool, DateTime
        /// or numbers is up to the code that reads them.
        /// </summary>
        public string 団体チェック1 { get; set; }

        public string 団体チェック2 { get; set; }

        public string 団体チェック3 { get; set; }

        public string 団体チェック4 { get; set; }

        public string 団体チェック5 { get; set; }

        public string 団体テキスト1 { get; set; }

        public string 団体テキスト2 { get; set; }

        public string 団体テキスト3 { get; set; }

        public string 団体テキスト4 { get; set; }

        public string 団体テキスト5 { get; set; }

        public string 団体テキスト6 { get; set; }

        public string 団体テキスト7 { get; set; }

        public string 団体日付1 { get; set; }

        public string 団体日付2 { get; set; }

        public string 団体日付3 { get; set; }

        public string 団体数値1 { get; set; }

        public string 団体数値2 { get; set; }

        public string 団体数値3 { get; set; }

        /// <summary>
        /// GroupID is text as well, so it must be converted before it can be matched to a numeric
        /// key.
        /// </summary>
        public string GroupID { get; set; }

        public string Category100 { get; set; }

        public string Category110 { get; set; }

        public string Category120 { get; set; }

        public string Category130 { get; set; }

        public string Category140 { get; set; }

        /// <summary>
        /// 順番 is kept as text, so sorting on it as a string puts "10" before "9".
        /// </summary>
        public string 順番 { get; set; }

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
        /// The birthday and the birth month are separate columns, so a row can hold either one
        /// without the other.
        /// </summary>
        public string 個人誕生日 { get; set; }

        public string 個人誕生月 { get; set; }

        public string 個人テキスト1 { get; set; }

        public string 個人テキスト2 { get; set; }

        public string 個人テキスト3 { get; set; }

        public string 個人テキスト4 { get; set; }

        public string 個人日付1 { get; set; }

        public string 個人日付2 { get; set; }

        public string 個人日付3 { get; set; }

        public string 個人日付4 { get; set; }

        /// <summary>
        /// The 個人 check, date and number columns mirror the 団体 ones but have four of each, while
        /// the 団体 columns have five checks and three dates and numbers.
        /// </summary>
        public string 個人チェック1 { get; set; }

        public string 個人チェック2 { get; set; }

        public string 個人チェック3 { get; set; }

        public string 個人チェック4 { get; set; }

        public string 個人数値1 { get; set; }

        public string 個人数値2 { get; set; }

        public string 個人数値3 { get; set; }

        public string 個人数値4 { get; set; }

    }

}
