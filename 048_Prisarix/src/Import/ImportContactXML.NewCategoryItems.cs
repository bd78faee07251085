/*
 * Adds any names not already stored in the Category000 or Category100 table to the data context as
 * new rows, each ordered after the current highest 順番. AddNewItem chooses the table from a string
 * key, then reads that table's existing rows and names. It creates each new row from the table's
 * type and fills its fields dynamically. The rows are only added to the context's set, and nothing
 * here saves them.
 */
using Prisarix.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity.Core.Objects;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Prisarix.Import
{
    partial class ImportContactXML
    {
        /// <summary>
        /// ドロップダウンリスト要素の新規項目がある場合、新規追加処理を行う(ドロップダウンリスト要素用)
        /// </summary>
        private void AddNewItem(List<string> nameList, string tgtCategory)
        {
            ObservableCollection<object> list = new ObservableCollection<object>();
            // 要素設定用のクラスを取得（ジェネリック）
            System.Type model = null;
            // 追加対象が既存の要素と一致するかの確認用
            List<string> checklist = new List<string>();
            // 既存のカテゴリ一覧を取得
            if (tgtCategory == "Category000")
            {
                list = new ObservableCollection<object>(context.Category000.OrderBy(x => x.順番).ToList());
                model = typeof(Category000);
                checklist = context.Category000.Select(x => x.名前).ToList();
            }
            // If the key matches neither table, model stays null and checklist stays empty.
            if (tgtCategory == "Category100")
            {
                list = new ObservableCollection<object>(context.Category100.OrderBy(x => x.順番).ToList());
                model = typeof(Category100);
                checklist = context.Category100.Select(x => x.名前).ToList();
            }
            // 日時取得
            DateTime timeNow = Utils.GetDateTimeNowShort();
            foreach (var name in nameList)
            {
                // The match is exact and case-sensitive. checklist is built once before the loop.
                if (!checklist.Contains(name))
                {
                    dynamic newData = Activator.CreateInstance(model);
                    newData.説明 = "";
                    newData.ふりがな = "";
                    newData.名前 = name;
                    // 既に要素が登録されている場合は、その要素のすぐ下になるように調整
                    var orderNo = 0;
                    // This takes the maximum 順番 across list, which also holds rows added earlier
                    // in this call. For example, with existing orders 1, 2 and 5, two new names
                    // get 6 and then 7.
                    foreach (dynamic item in list)
                    {
                        orderNo = (((item.順番 > orderNo)) ? (item.順番) : (orderNo));
                    }
                    newData.順番 = orderNo + 1;
                    newData.Style = "";
                    newData.Color = "";
                    newData.IsEnable = true;
                    newData.UpdatedAt = timeNow;
                    newData.UpdatedBy = "Admin";
                    newData.CreatedBy = "Admin";
                    newData.CreatedAt = timeNow;
                    newData.IsUsedCount = 0;
                    newData.IsAvailable利用 = true;
                    // Adding the new row to list raises the maximum for the next name.
                    list.Add(newData);
                    context.Set(ObjectContext.GetObjectType(model)).Add(newData);
                }
            }

        }

        /// <summary>
        /// Reloads the category settings and clears the shared 置換用語 value.
        /// </summary>
        private void CategorySettings更新()
        {
            Categorys categorysSettings = new Categorys();
            categorysSettings.LoadCategory();
            SettingInfo.GetInstance.置換用語 = null;
        }
    }
}
