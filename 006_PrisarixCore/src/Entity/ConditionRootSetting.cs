using System.Collections.Generic;

namespace Prisarix.Core.Entity
{
    /// <summary>
    /// 条件ルートの設定をファイルに読み書きするためのクラス
    /// </summary>
    public class ConditionRootSetting
    {
        /// <summary>
        /// 条件設定のバージョン
        /// </summary>
        public int ConditionSettingVersion { get; set; } = 1;

        /// <summary>
        /// 条件ルートのリスト
        /// </summary>
        public List<ConditionRoot> ConditionRootList { get; set; } = new List<ConditionRoot>();
    }
}
