/*
 * Counts files under a folder tree and stops once 100 have been gathered. GetUserFolderFileCount
 * resets the shared static lists and counter, then FullDirList walks the tree depth-first, adding
 * files to files, visited subfolders to folders and raising filesCount. These fields are static,
 * so calling FullDirList without that reset adds to the previous walk's results.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.DataGrid;
using System.IO;
using System.Windows.Media.Effects;



namespace Prisarix
{
    /// <summary> 
    /// ファイルユーティリティ
    /// </summary>
    public class FileUtils
    {
        public static List<FileInfo> files = new List<FileInfo>();
        public static List<DirectoryInfo> folders = new List<DirectoryInfo>();
        /// <summary> 
        /// ファイルの件数
        /// </summary>
        public static int filesCount = 0;

        /// <summary> 
        /// ユーザーフォルダ内のファイル数を取得します。（最大:100件を返す）
        /// </summary>
        /// <param name="userFolderPath"></param>
        /// <returns></returns>
        public static int GetUserFolderFileCount(string userFolderPath)
        {
            if (!System.IO.Directory.Exists(userFolderPath))
            {
                return -1;
            }
            DirectoryInfo dir = new DirectoryInfo(userFolderPath);
            files = new List<FileInfo>();
            folders = new List<DirectoryInfo>();
            filesCount = 0;
            
            FullDirList(dir, "*");

            return filesCount;
        }

        /// <summary> 
        /// ユーザーフォルダをもとにフォルダ内の全ファイルとフォルダ内のフォルダを取得する。
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="searchPattern"></param>
        public static void FullDirList(DirectoryInfo dir, string searchPattern)
        {

            try
            {
                
                foreach (FileInfo f in dir.GetFiles(searchPattern))
                {
                    // The check runs before adding, so the count stops at 100. At 99 one more file
                    // is taken, and the next file then sees 100 and ends this folder.
                    if (filesCount > 99)
                    {
                        // 最大件数を取得した場合、処理を終了する。
                        return;
                    }
                    files.Add(f);
                    filesCount++;
                }
            }
            catch
            {
                // If listing this folder's files throws, its subfolders are skipped too, and the
                // walk moves on to the parent's next subfolder.
                return;
            }
            foreach (DirectoryInfo d in dir.GetDirectories())
            {
                // A4,A5フォルダを除外する。
                bool isExcludeFolder = !SettingInfo.GetInstance.IsExcludeA4A5Folder || (d.ToString() != "A4" && d.ToString() != "A5");
                // The flag is true when the setting is off, or when the subfolder's string form is
                // neither A4 nor A5. Only then is the subfolder recorded and searched.
                if (isExcludeFolder == true) {
                    folders.Add(d);

                    FullDirList(d, searchPattern);
                }

                // This is checked after each recursive call, so reaching the cap deep in the tree
                // also skips the remaining sibling subfolders.
                if (filesCount > 99)
                {
                    // 最大件数を取得した場合、処理を終了する。
                    return;
                }
            }
        }

    }
}
