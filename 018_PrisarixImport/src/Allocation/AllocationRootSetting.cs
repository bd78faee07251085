/*
 * Top-level settings object: a version number that defaults to 1, and a list of AllocationRoot
 * entries that starts empty.
 */
using System.Collections.Generic;

namespace Prisarix.Import.Allocation
{
    // JSONファイルに保存するクラス
    // JSONファイルのトップレベルにあるオブジェクト
    public class AllocationRootSetting
    {
        public int AllocationSettingVersion { get; set; } = 1;

        // このファイルに保存する一括割付設定
        public List<AllocationRoot> AllocationSettingList { get; set; } = new();
    }
}
