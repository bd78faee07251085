/*
 * Gets the row of the grid cell that raised a UI event and passes it, with a column name, to the
 * model's SetCursor delegate.
 */
using Prisarix.Core.Interface;

namespace Prisarix.Utilities
{
    /// <summary>
    /// C1FlexGrid用共通処理
    /// </summary>
    public static class FlexGridUtils
    {
        /// <summary>
        /// 現在フォーカスのあるセルの列名からカーソルを変更。
        /// </summary>
        /// <param name="infoGridModel">InfoGridViewモデル</param>
        /// <param name="obj">イベント<see cref="T:C1.WPF.Grid.GridControlCellView"/>パラム</param>
        /// <param name="columnName">IInfoMasterモデルの<see cref="T:Prisarix.Core.Interface.IInfoMaster"/>格納カラ名</param>
        /// <remarks><see cref="T:Prisarix.Utilities.FlexGridUtils.SetCursor"/>と<see cref="T:Prisarix.InterfaceLibrary.IInfoMaster.SetCursor"/>はほぼ同じだが、こちらはGridControlCellView固有。</remarks>
        public static void SetCursor(IInfoGridModel infoGridModel, object obj, string columnName)
        {
            // Casting fails unless obj is a FrameworkElement whose Parent is a
            // GridControlCellView.
            var r = ((C1.WPF.Grid.GridControlCellView)((System.Windows.FrameworkElement)obj).Parent).Range;
            int row = r.Row;

            infoGridModel.SetCursor.Invoke(row, columnName);
        }
    }
}
