/*
 * Fills in new rows for the category grid and bulk-adds categories from clipboard text. The grid's
 * adding-new-item handler creates an instance of the current category type and gives it default
 * values stamped with the login user. Paste splits the clipboard into lines, asks the user to
 * confirm, then passes each line to AddNewItem.
 */
using C1.WPF.DataGrid;
using C1.WPF.DataGrid.Filters.Primitives;
using Prisarix.Orders;
using Prisarix.RenewalManageObi;
using Npgsql;
using Reactive.Bindings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using MessageBox = System.Windows.MessageBox;

namespace Prisarix.Category
{
    /// <summary>
    /// CategoryView.xaml の相互作用ロジック
    /// </summary>
    public partial class CategoryView : Window, INotifyPropertyChanged
    {
        private void CategoryDataGrid_AddingNewItem(object sender, AddingNewItemEventArgs e)
        {
            // The time is read once so the created and updated stamps on the new row are
            // identical.
            var now = Utils.GetDateTimeNowShort();

            // The row type follows CurrentCategoryType, so members are set through dynamic
            // binding, and a type lacking any of them throws at run time.
            dynamic newItem = Activator.CreateInstance(CurrentCategoryType);
            newItem.説明 = "";
            newItem.ふりがな = "";
            newItem.名前 = "";
            newItem.Style = "";
            newItem.Color = "";
            newItem.IsEnable = true;
            newItem.UpdatedAt = now;
            newItem.UpdatedBy = LoginUser.Name;
            newItem.CreatedBy = LoginUser.Name;
            newItem.CreatedAt = now;
            newItem.IsUsedCount = 0;
            newItem.IsAvailable利用 = true;

            e.NewItem = newItem;
        }

        private void Paste()
        {
            if (SelectedButton.Value == "500")
            {
                MessageEx.ShowDialog("該当年では利用できません。", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation, null);
                return;
            }

            // For example, "A\r\n\r\nB\r\n" splits into A, "", B, "" and the removal leaves A and
            // B.
            var itemNames = new List<string>(System.Windows.Clipboard.GetText().Split(new[] { Environment.NewLine }, StringSplitOptions.None));
            itemNames.RemoveAll(s => s == "");

            if (itemNames.Count == 0)
            {
                MessageEx.ShowDialog("クリップボードに文字列がありません", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation, null);
                return;
            }

            var dialogResult = MessageEx.ShowDialog($"{itemNames.Count()}個の分類を追加しますか？", string.Join("\r\n", itemNames), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question, null);
            if (dialogResult == System.Windows.MessageBoxResult.No) return;

            // Lines are added in clipboard order, including duplicates.
            foreach (var itemName in itemNames)
            {
                AddNewItem(itemName);
            }
        }
    }
}
