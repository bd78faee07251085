using System.Windows;

namespace Prisarix
{
    /// <summary>
    /// Locking
    /// </summary>
    public class Locking
    {
        // 起動フラグ（複数起動かどうかの判定）
        public static bool IsLock = false;
    }
}
