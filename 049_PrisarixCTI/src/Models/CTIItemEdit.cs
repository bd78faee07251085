/*
 * Edits the line list of the settings shown on screen. The collection is taken from
 * mainViewManager.Setting, so adds and removes change that settings object directly and raise
 * collection-change notifications.
 */
using Prisarix.CTI.Main;
using Prisarix.Core;
using System.Collections.ObjectModel;

namespace Prisarix.CTI.Models
{
    /// <summary>
    /// 回線の一覧（設定画面で編集中の設定のもの）を編集します。
    /// </summary>
    public class CTIItemEdit : NotifyBase
    {
        private CTIItem _selectedCTIItem;

        public ObservableCollection<CTIItem> CTIItemList { get; }

        public CTIItem SelectedCTIItem
        {
            get => _selectedCTIItem;
            set => SetField(ref _selectedCTIItem, value);
        }

        public CTIItemEdit(MainViewManager mainViewManager)
        {
            CTIItemList = mainViewManager.Setting.CTIItemList;
        }

        /// <summary>
        /// A record that is not in the list leaves the list unchanged.
        /// </summary>
        public void RemoveRecord(CTIItem record)
        {
            CTIItemList.Remove(record);
        }

        public void AddNewRecord()
        {
            // New entries start as SIP汎用 with empty credentials, so 全て接続 would treat them as SIP
            // lines.
            CTIItemList.Add(new CTIItem { Name = "新規回線" });
        }
    }
}
