/*
 * Opens a record's user folder through the shell and, when the table enables it, also opens the
 * folder behind each shortcut inside it. OpenUserFolder checks the table's base folder and creates
 * it if needed, gets the record's own path from UserFolderUtils and starts it through
 * StartProcess. It then calls OpenShortcutTargetFolders on that same path. A failure in either
 * opening step is wrapped in a new Exception whose inner exception holds the cause.
 */
using System.Diagnostics;
using DryIoc;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Initializer;
using Prisarix.Utilities;
using System.IO;
using IWshRuntimeLibrary;

namespace Prisarix.Utils;

public class UserFolderHelper
{
    private readonly UserFolderUtils _userFolderUtils = ContainerLocator.Container.Resolve<UserFolderUtils>();

    /// <summary>
    /// ユーザーフォルダを開く
    /// </summary>
    /// <param name="info">情報</param>
    /// <param name="table">対象テーブルのテーブルインスタンス</param>
    /// <exception cref="InvalidOperationException">フォルダパスが指定されていない場合の例外</exception>
    /// <exception cref="DirectoryNotFoundException">フォルダパスが見当たらない場合の例外</exception>
    /// <exception cref="Exception">フォルダを開くことができない場合の例外</exception>
    public void OpenUserFolder(InfoInterface info, Table table)
    {
        // A null record returns silently, before any setting is checked.
        if (info == null) return;
        string folderPath = table.Ex.UserFolderSetting.UserFolderPath;
        if (string.IsNullOrWhiteSpace(folderPath))
        {
            throw new InvalidOperationException("フォルダパスが指定されていません。\r\n" +
                                                "テーブル設定で設定して下さい。");
        }

        // フォルダパスが存在しない時は生成を試みる
        DirectoryUtils.SafeCreateDirectory(folderPath);

        // This check covers only the base folder and runs after the create attempt, so it fails
        // only when that folder could not be made.
        if (!Directory.Exists(folderPath))
        {
            throw new DirectoryNotFoundException($"{folderPath}がありませんでした。");
        }
        
        var resolvedFolderPath = _userFolderUtils.ResolveUserFolderPath(info, table, folderPath);
        
        //情報のユーザーフォルダが存在しない場合でもフォルダを開く
        try
        {
            StartProcess(resolvedFolderPath);
        }
        catch (System.Exception ex)
        {
            throw new Exception("フォルダを開くことができませんでした。", ex);
        }
        
        //自動ショートカットオープン設定されている場合は、ショートカットが設定されたフォルダを開く
        try
        {
            if (table.Ex.UserFolderSetting.IsEnabledShortcutOpen)
            {
                // If the resolved folder does not exist, enumerating it throws, and the error
                // comes out with the shortcut message.
                OpenShortcutTargetFolders(resolvedFolderPath);
            }
        }
        catch (System.Exception ex)
        {
            throw new Exception("ショートカットのフォルダを開くことができませんでした。", ex);
        }
    }

    /// <summary>
    /// ショートカットの参照先フォルダまたはファイルを開く
    /// </summary>
    private void OpenShortcutTargetFolders(string folderPath)
    {
        // フォルダ内のファイル一覧取得
        IEnumerable<string> files = Directory.EnumerateFiles(folderPath, "*");
        // Only files directly in the folder are visited, not subfolders, and each shortcut to an
        // existing folder is started separately.
        foreach (var fileName in files)
        {
            // 拡張子が.lnkのファイルのみ処理
            if (!fileName.EndsWith(".lnk", StringComparison.OrdinalIgnoreCase))
                continue;

            // Windows スクリプトホストの WScript.Shell オブジェクトを取得
            var shell = new WshShell();
            // ショートカットのパスから WScript.Shell オブジェクトにより IWshShortcut オブジェクトを取得
            var wshShortcut = (IWshShortcut)shell.CreateShortcut(fileName);
            // リンク先のパスを取得
            var path = wshShortcut.TargetPath.ToString();
            // リンク先のフォルダが存在しない場合はスキップ
            if (!Directory.Exists(path))
                continue;
            // リンク先のパスの属性を判定し、フォルダの場合は処理を実施
            FileAttributes attr = System.IO.File.GetAttributes(path);
            // Directory.Exists above already skips targets that are files, so a shortcut to a file
            // is never opened.
            if (attr.HasFlag(FileAttributes.Directory))
            {
                // 指定したパスを Windows エクスプローラーで開く
                StartProcess(path);
            }
        }
    }

    /// <summary>
    /// 指定したパスを開く
    /// </summary>
    /// <param name="targetPath">開くパス</param>
    private void StartProcess(string targetPath)
    {
        // フォルダ・ファイル・URLを開く
        var p = new Process()
        {
            StartInfo = new ProcessStartInfo(targetPath)
            {
                UseShellExecute = true
            }
        };
        // UseShellExecute passes the path to the shell, so a folder opens in Explorer instead of
        // being run as a program, which would fail.
        p.Start();
    }
}
