/*
 * Replaces characters that are not allowed in file names, and counts the files under a folder
 * tree, stopping at 100. The counting method resets the instance fields files, folders and
 * filesCount, then calls the recursive walker, which fills them. Calls on one instance share these
 * fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Prisarix.Utilities
{
    /// <summary>
    /// ファイル操作クラス
    /// </summary>
    public class FileUtils
    {
        /// <summary>
        /// ファイル名に禁則文字があったらアンダースコアに変換。
        /// </summary>
        public string MakeValidFileName(string name)
        {
            // Escaped so the characters can sit inside a regex character class.
            var invalidChars = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            // The first alternative matches trailing dots, with any invalid characters before
            // them. The second matches runs of invalid characters. Each match becomes one
            // underscore, so "a:b." becomes "a_b_".
            var invalidRegStr = string.Format(@"([{0}]*\.+$)|([{0}]+)", invalidChars);

            //禁則文字があったらアンダースコアに変換
            return Regex.Replace(name, invalidRegStr, "_");
        }

        /// <summary>
        /// ユーザーフォルダのファイル数をカウント
        /// </summary>
        /// <param name="userFolderPath">ユーザーフォルダパス</param>
        /// <param name="excludeFolderNames">除外指定フォルダ名の配列</param>
        /// <returns>ファイル数</returns>
        public int GetUserFolderFileCount(string userFolderPath, List<string> excludeFolderNames)
        {
            // -1 tells a missing folder apart from a folder with zero files.
            if (!Directory.Exists(userFolderPath))
            {
                // 存在しないフォルダは読み込まない。
                return -1;
            }
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(userFolderPath);
            // Reset here so repeated calls do not add to earlier results.
            this.files = new List<FileInfo>();
            this.folders = new List<DirectoryInfo>();
            this.filesCount = 0;

            FullDirList(di, "*", excludeFolderNames);
            return this.filesCount;
        }


        int filesCount = 0;
        private List<FileInfo> files = new List<FileInfo>();
        private List<System.IO.DirectoryInfo> folders = new List<DirectoryInfo>();
        /// <summary>
        ///  サブフォルダ含めてユーザーフォルダファイルをカウント (上限100件)
        ///  ※再帰処理
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="searchPattern"></param>
        /// <param name="excludeFolderNames">除外指定フォルダ名の配列</param>
        void FullDirList(DirectoryInfo dir, string searchPattern, List<string> excludeFolderNames)
        {
            try
            {
                foreach (System.IO.FileInfo f in dir.GetFiles(searchPattern))
                {
                    // Stops once 100 files are counted, so the result never exceeds 100.
                    if (filesCount > 99)
                    {
                        return;
                    }
                    this.files.Add(f);
                    filesCount++;
                }
            }
            catch
            {
                // If listing files fails, this folder's subfolders are skipped too.
                return;
            }

            foreach (System.IO.DirectoryInfo d in dir.GetDirectories())
            {
                // Matches the bare folder name exactly, at any depth.
                if (excludeFolderNames.Count <= 0 || !excludeFolderNames.Contains(d.Name.ToString()))
                {
                    this.folders.Add(d);
                    FullDirList(d, searchPattern, excludeFolderNames);
                }
                // Stops the loop once a child's recursion has reached the cap.
                if (filesCount > 99)
                {
                    return;
                }
            }
        }
    }
}
