/*
 * Holds static, process-wide paging values that any code can read or change: start rows for two
 * views (default 1) and a fetch count (default 2).
 */
using System.Windows;

namespace Prisarix
{
    /// <summary>
    /// ユーティリティ共通
    /// </summary>
    public class UtilInfo
    {
        /// <summary>
        /// Global Data
        /// </summary>
        public static int GlobalStartRow_Home { get; set; } = 1;
        public static int GlobalStartRow_Family { get; set; } = 1;
        public static int GlobalFetchRows { get; set; } = 2;

    }
}
