/*
 * Creates a folder, and any missing parent folders, only when the path does not already exist.
 */
using System.IO;

namespace Prisarix.Utilities
{
    public static class DirectoryUtils
    {
        /// <summary>
        /// フォルダが無い場合だけ、作成します（途中のフォルダも作成）。
        /// </summary>
        public static void SafeCreateDirectory(string path)
        {
            if (Directory.Exists(path)) return;
            Directory.CreateDirectory(path);
        }
    }
}
