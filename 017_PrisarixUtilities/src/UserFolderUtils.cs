using System.IO;
using Prisarix.Core.Entity;

namespace Prisarix.Utilities
{
    /// <summary>
    /// 情報のユーザーフォルダ
    /// The folder name comes from the table's user folder expression; each line of its result
    /// is one folder level below the user folder path.
    /// </summary>
    public class UserFolderUtils
    {
        /// <summary>
        /// ユーザーフォルダ名（ユーザーフォルダパスからの相対パス）
        /// </summary>
        public string GetUserFolderName(InfoInterface info, Table table)
        {
            var expression = CalcExpression.GetCompiledExpression(table.Ex.UserFolderSetting.UserFolderPathExpression ?? "");
            var value = CalcExpression.GetValue(null, expression, info, null)?.ToString() ?? "";

            var invalidChars = Path.GetInvalidFileNameChars();
            var folderNames = value.Split(["\r\n", "\n"], StringSplitOptions.None)
                .Select(x => new string(x.Where(c => !invalidChars.Contains(c)).ToArray()).Trim())
                .Where(x => x != "")
                .ToArray();

            return Path.Combine(folderNames);
        }

        /// <summary>
        /// ユーザーフォルダパスと、情報のユーザーフォルダ名を合わせたパス
        /// </summary>
        public string ResolveUserFolderPath(InfoInterface info, Table table, string folderPath)
        {
            return Path.Combine(folderPath, GetUserFolderName(info, table));
        }
    }
}
