using Prisarix.CTI.Main;
using System.Collections.ObjectModel;

namespace Prisarix.CTI.Models
{
    /// <summary>
    /// 回線の一覧（設定画面で編集中の設定のもの）を編集します。
    /// </summary>
    public class CTIItemEdit
    {
        public ObservableCollection<CTIItem> CTIItemList { get; }

        public CTIItemEdit(MainViewManager mainViewManager)
        {
            CTIItemList = mainViewManager.Setting.CTIItemList;
        }
    }
}
