/*
 * Numbered from 1, so the default value 0 matches no member; each member carries a display text
 * through DescriptionAttribute.
 */
using System.ComponentModel;

namespace Prisarix.CTI.Models
{
    /// <summary>
    /// 外部プログラムにデータを送信するタイミング
    /// </summary>
    public enum ExternalPushTimings
    {
        [Description("通知しない")]
        NoPush = 1,
        [Description("着信があった時")]
        OnReceived = 2,
        [Description("ポップアップが操作されず自動で閉じられた時")]
        AfterNoProcessing = 3,
    }
}
