/*
 * Declares one call that saves the layout being edited as a report file.
 */
namespace Prisarix.InterfaceLibrary
{
    /// <summary>
    /// 書類出力（レイアウト編集から、レポートファイルを保存する）
    /// </summary>
    public interface IReportMain
    {
        bool SaveFlexReport(string filePath);
    }
}
