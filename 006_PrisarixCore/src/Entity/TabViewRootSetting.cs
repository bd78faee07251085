/*
 * Root object of the tab view settings: a version number, switches for the main and combination
 * tabs, the per-tab configuration list, and one common setting each for main and combination.
 */
namespace Prisarix.Core.Entity
{
    public class TabViewRootSetting : NotifyBase
    {
        public TabViewRootSetting()
        { }
        /// <summary>
        /// New instances start at 1. When the stored JSON contains the field, deserialization
        /// replaces it.
        /// </summary>
        public int TabViewSettingVersion { get; set; } = 1;

        //True時、メインタブ時を表示
        private bool _isEnabledTabMain;
        public bool IsEnabledTabMain { get => _isEnabledTabMain; set => SetField(ref _isEnabledTabMain, value); }

        //True時、コンビネーションタブを表示
        private bool _isEnabledTabCombination;
        public bool IsEnabledTabCombination { get => _isEnabledTabCombination; set => SetField(ref _isEnabledTabCombination, value); }

        //タブ設定リスト
        public List<TabItemConfig> TabItemConfigList { get; set; } = new List<TabItemConfig>();

        //共通設定 メイン
        public TabItemCommon TabItemCommonMain { get; set; }

        //共通設定　統合
        public TabItemCommon TabItemCommonCombination { get; set; }
    }
}
