/*
 * Report output formats: CSV, several Excel and Word modes, and FlexReport; None is 0, the
 * default.
 */
namespace Prisarix.Core.Entity {
    public enum ReportExportTypes {
        None,//ExportOnly
        CSV,
        CSVFiles,
        ExcelNewFile,//サーバー・ローカル共通で新規ファイル作成
        ExcelAddOneSheet,//サーバー・ローカル共通で新規ファイル作成
        ExcelAddSheets,
        ExcelReplaceMerge,//通常はこれを選択する
        ExcelClosedXMLMerge,//表示画面設定では用意しない
        WordReplace,
        WordMailMerge,//表示画面設定では用意しない
        FlexReport
    }
}
