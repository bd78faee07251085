/*
 * Part of a category management window: it adds a new entry of the current category type and
 * switches which category is shown. A new entry goes into both the in-memory list and the data
 * context. Selecting "500" shows a separate view with a fixed header and turns removal off. Any
 * other value builds its header from a resource keyed by that value.
 */
namespace Prisarix.Category
{
    #region using

    using Prisarix.Common;
    using Prisarix.Models;
    using Prisarix.SearchCondition;
    using Prisarix.Validation;
    using System;
    using System.ComponentModel;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;

    #endregion using

    /// <summary>
    /// 分類の管理画面
    /// </summary>
    public partial class CategoryView : Window, INotifyPropertyChanged, IDisposable
    {
        #region 追加

        /// <summary>
        /// アイテムの追加
        /// </summary>
        private void AddNewItem(string 名前)
        {
            var d = Utils.GetDateTimeNowShort();
            // The entry is built from the runtime type CurrentCategoryType and set through
            // dynamic, so each property assigned below must exist on that type.
            dynamic x = Activator.CreateInstance(CurrentCategoryType);

            x.説明 = "";
            x.ふりがな = "";
            x.名前 = 名前;

            int order = 0;
            // 最後の順番に+1した値を指定するため
            foreach (dynamic i in _currentItems)
            {
                // The order is the highest existing 順番 plus one: orders 1, 4, 2 give 5, and an
                // empty list gives 1.
                order = i.順番 > order ? i.順番 : order;
            }
            x.順番 = order + 1;

            x.Style = "";
            x.Color = "";
            x.IsEnable = true;
            x.UpdatedAt = d;
            x.UpdatedBy = "Admin";
            x.CreatedBy = "Admin";
            x.CreatedAt = d;
            x.IsUsedCount = 0;
            x.IsAvailable利用 = true;
            // The entry is added to the list and to the context, so the display and the pending
            // insert stay in step.
            _currentItems.Add(x);

            // Contextに対して挿入処理
            context.Set(ObjectContext.GetObjectType(CurrentCategoryType)).Add(x);
        }

        #endregion 追加

        /// <summary>
        /// 選択アイテムの設定
        /// </summary>
        /// <param name="selectedItem">選択する分類</param>
        private void SelectItem(string selectedItem)
        {
            // When SelectTab returns false, nothing below runs, not even the SelectedButton
            // update.
            if (!SelectTab(selectedItem))
            {
                return;
            }

            SelectedButton.Value = selectedItem;

            IsCategory500Visible.Value = selectedItem == "500";
            IsCategorysVisible.Value = !IsCategory500Visible.Value;

            if (selectedItem != "500")
            {
                // 名称欄は差し替え
                Header.Value = Application.Current.Resources["分類" + selectedItem + "表記"].ToString() + "（" + headerSub + ":分類" + selectedItem + ")";
            }
            else
            {
                // 500の場合は削除不可
                Header.Value = "該当年";
                // This method only ever sets IsAvailableRemove to false; other selections leave it
                // unchanged.
                IsAvailableRemove.Value = false;
            }
        }

        /// <summary>
        /// 分類内でタブが切り替わった事を処理
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
    }
}
