/*
 * Adds and deletes category rows for the window's current category type, and updates the label
 * when the category tab changes. AddNewItem builds an instance of CurrentCategoryType at runtime,
 * places it after the highest existing 順番, and registers it both in _currentItems and in the
 * context's set for that entity type. The row-deleted handler removes rows from the context only
 * when their IsUsedCount is zero, and does nothing while _isDragging is set. The tab handler calls
 * SelectTab first, because the label text depends on the CurrentCategoryType that SelectTab is
 * expected to set.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Prisarix
{
    /// <summary>
    /// CateSettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class CateSettingWindow : Window
    {
        // 現在選択中の分類を指定した新しい分類を作成
        private void AddNewItem()
        {

            // 現在日時を取得
            var now = Utils.GetDateTimeNowShort();
            // 新規追加された分類 
            dynamic newItem = Activator.CreateInstance(this.CurrentCategoryType);

            // 新規追加された分類に各属性を設定
            newItem.説明 = "（新規登録）";
            newItem.ふりがな = ""; ;
            newItem.名前 = ""; ;

            // 新規追加された分類の順番を表示順の最後に設定
            int order = 0;
            // order starts at 0, so an empty list gives the new item 1; with orders 1, 3, 2 the
            // loop keeps 3 and the new item gets 4.
            foreach (dynamic item in _currentItems)
            {
                order = (item.順番 > order) ? item.順番 : order; // 最も大きい順番の値を取得
            }

            newItem.順番 = order + 1; // 取得した順番+1をセット

            newItem.Style = "";//初期色設定
            newItem.Color = "";//初期色設定
            newItem.IsEnable = true;
            newItem.UpdatedAt = now;
            newItem.UpdatedBy = "Admin";
            newItem.CreatedBy = "Admin";
            newItem.CreatedAt = now;
            newItem.IsUsedCount = 0;
            newItem.IsAvailable利用 = true;
            _currentItems.Add(newItem); // 表示中で利用できる分類に新規追加された分類を登録
            // ObjectContext.GetObjectType maps a proxy type to its entity type, so the set matches
            // the entity and the new item is tracked as Added.
            this.context.Set(ObjectContext.GetObjectType(CurrentCategoryType)).Add(newItem);
        }

        private void CategoryDataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        { 
        }

        /// <summary>
        /// Data削除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void categoryDataGrid_RowsDeleted(object sender, C1.WPF.DataGrid.DataGridRowsDeletedEventArgs e)
        {
            // While a drag is in progress, deleted rows are not removed from the context.
            if (this._isDragging)
            {
                return;
            }

            // 行が削除された場合
            foreach (C1.WPF.DataGrid.DataGridRow row in e.DeletedRows)
            {
                var dataItem = row.DataItem;
                var obj = dataItem as dynamic;
                // 分類が使用中でなかったら
                if (obj.IsUsedCount == 0)
                {
                    // Rows still in use leave the grid but stay in the context.
                    this.context.Set(ObjectContext.GetObjectType(CurrentCategoryType)).Remove(dataItem); // データベースから削除
                }
            }

        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a routed event that also bubbles up from nested selectors, so
            // only changes raised by the tab control itself go on.
            if (e.OriginalSource != this.categoryTabControl)
            {
                return;
            }

            if (this.context == null)
            {
                return;
            }

            // 選択タブ取得
            var indexName = (((sender as TabControl).SelectedItem) as TabItem).Name;

            // 選択タブの分類選択
            if (!SelectTab(indexName)) // 分類が選択できなかったら
            {
                e.Handled = false;
                return; // 処理終了
            }

            // 分類が選択できた場合
            var lebel = "";
            if (CurrentCategoryType != typeof(Category500))
            {
                // For example, a type named Category100 is shown as 分類100; Category500 gets a
                // fixed message instead.
                lebel = CurrentCategoryType.Name.Replace("Category", "分類");
            }
            else // 該当年の場合
            {
                lebel = "該当年　：　該当年は、順序の変更・新規追加は出来ません。";
            }

            this.表示中分類Label.Content = lebel; // 表示ラベルに分類名の文字列をセットする
        }

    }
}
