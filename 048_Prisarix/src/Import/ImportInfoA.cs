/*
 * Defines the shape of one CSV row for the 情報A import: CsvHelper's GetRecord<ImportInfoA>() fills
 * one instance per data row, and ImportInfoAData validates and converts it. Every column is kept
 * as raw text so that each value can be checked and reported before any parsing. The "" defaults
 * matter because the validation and conversion code compares values with "".
 */
using CsvHelper;
using CsvHelper.Configuration.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Prisarix.Import
{
    /// <summary>
    /// Holds the unconverted text of one row. No selects the Grps row the record is attached to,
    /// and the five 分類 columns carry category names that are later turned into IDs.
    /// </summary>
    public class ImportInfoA
    {
        /// <summary>連番</summary>
        public string 連番 { get; set; } = "";

        /// <summary>情報A名前</summary>
        public string 情報A名前 { get; set; } = "";

        // 分類

        /// <summary>分類200の用語</summary>
        public string 分類200 { get; set; } = "";

        /// <summary>分類210の用語</summary>
        public string 分類210 { get; set; } = "";

        /// <summary>分類220の用語</summary>
        public string 分類220 { get; set; } = "";

        /// <summary>分類230の用語</summary>
        public string 分類230 { get; set; } = "";

        /// <summary>分類240の用語</summary>
        public string 分類240 { get; set; } = "";

        // ---------------------------------------------------
        // 情報A

        /// <summary>日付未設定</summary>
        public string 日付未設定 { get; set; } = "";

        /// <summary>該当年</summary>
        public string 該当年 { get; set; } = "";

        /// <summary>情報Aチェック1</summary>
        public string 情報Aチェック1 { get; set; } = "";

        /// <summary>情報Aチェック2</summary>
        public string 情報Aチェック2 { get; set; } = "";

        /// <summary>情報Aチェック3</summary>
        public string 情報Aチェック3 { get; set; } = "";

        /// <summary>情報Aチェック4</summary>
        public string 情報Aチェック4 { get; set; } = "";

        /// <summary>情報A日付1</summary>
        public string 情報A日付1 { get; set; } = "";

        /// <summary>情報A日付2</summary>
        public string 情報A日付2 { get; set; } = "";

        /// <summary>情報A日付3</summary>
        public string 情報A日付3 { get; set; } = "";

        /// <summary>情報A日付4</summary>
        public string 情報A日付4 { get; set; } = "";

        // 情報A数値

        /// <summary>情報A数値1</summary>
        public string 情報A数値1 { get; set; } = "";

        /// <summary>情報A数値2</summary>
        public string 情報A数値2 { get; set; } = "";

        /// <summary>情報A数値3</summary>
        public string 情報A数値3 { get; set; } = "";

        /// <summary>情報A数値4</summary>
        public string 情報A数値4 { get; set; } = "";

        // 情報Aテキスト

        /// <summary>情報Aテキスト1</summary>
        public string 情報Aテキスト1 { get; set; } = "";

        /// <summary>情報Aテキスト2</summary>
        public string 情報Aテキスト2 { get; set; } = "";

        /// <summary>情報Aテキスト3</summary>
        public string 情報Aテキスト3 { get; set; } = "";

        /// <summary>情報Aテキスト4</summary>
        public string 情報Aテキスト4 { get; set; } = "";

        /// <summary>情報Aテキスト5</summary>
        public string 情報Aテキスト5 { get; set; } = "";

        /// <summary>情報Aテキスト6</summary>
        public string 情報Aテキスト6 { get; set; } = "";

        // ---------------------------------------------------
        // 作成者・修正者

        /// <summary>情報A作成日時</summary>
        public string 情報A作成日時 { get; set; } = "";

        /// <summary>情報A作成者</summary>
        public string 情報A作成者 { get; set; } = "";

        /// <summary>情報A修正日時</summary>
        public string 情報A修正日時 { get; set; } = "";

        /// <summary>情報A修正者</summary>
        public string 情報A修正者 { get; set; } = "";

        // 家団体番号

        /// <summary>家団体のNo</summary>
        public string No { get; set; } = "";

    }

}
