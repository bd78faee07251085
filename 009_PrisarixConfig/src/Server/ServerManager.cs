/*
 * Backs up and restores a PostgreSQL database by starting pg_dump and pg_restore from the
 * configured bin folder, using the connection held by the resolved IServerMain. PreBackup picks a
 * target file, either a generated name inside the remembered backup folder or a file chosen in a
 * save dialog. It then calls Backup and records the backup time, and for a dialog save the folder,
 * in the user settings. PreRestore asks for confirmation, lets the user pick a file starting from
 * GetInitialDirectory, runs Restore and waits for it, then shuts the application down.
 * Dependencies are resolved from the global container when the object is built.
 */
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using DryIoc;
using System;
using System.Diagnostics;
using System.Windows;
using System.IO;
using Microsoft.Win32;

namespace Prisarix.Config.Server;

public class ServerManager : IServerManager
{
	#region 依存性の注入
	/// <summary>
	/// Resolved from the global container in field initializers, so the container must be set up
	/// before this class is created.
	/// </summary>
	public IDialogService DialogService { get; private set; }
		= ContainerLocator.Container.Resolve<IDialogService>();

	private readonly UserSettingMain _userSettingMain
		= ContainerLocator.Container.Resolve<UserSettingMain>();
	private readonly IServerMain _serverService
		= ContainerLocator.Container.Resolve<IServerMain>();

    #endregion

	// バックアップ前の準備とバックアップファイルの保存先指定
	public void PreBackup(bool isBackupAs, bool isWaitForExit = false)
    {
        //PostgreSQLのデータベース名を取得
        var dbName = _serverService.ServerItem.PsDatabase;

        // 保存先を記憶している場合は、ダイアログでの指定を省略する
        if(!isBackupAs && Directory.Exists(_userSettingMain.UserSetting.BackupFolderPath))
        {
            // The name is the database name, then _Backup_, then the current time as
            // yyyyMMdd_HHmm, then .backup; the .backup extension makes Backup choose the custom
            // format.
            string strDBBckupFilespec = dbName + "_Backup_" + System.DateTime.Now.ToString("yyyyMMdd_HHmm") + ".backup";

            string backupFilePath = Path.Combine(_userSettingMain.UserSetting.BackupFolderPath, strDBBckupFilespec);

            Backup(backupFilePath, isWaitForExit);

            // Set once Backup returns. When isWaitForExit is false, that happens right after
            // pg_dump starts, not when it finishes.
            _userSettingMain.UserSetting.LastBackupDatetime = System.DateTime.Now;

            return;
        }

        var sfd = new Microsoft.Win32.SaveFileDialog();

        //はじめに表示されるフォルダを指定する
        if(Directory.Exists(_userSettingMain.UserSetting.LastSavedFolder))
        {
            sfd.InitialDirectory = _userSettingMain.UserSetting.LastSavedFolder;
        }
        else
        {
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        // The suggested name puts the timestamp first, followed by a space. The user can change
        // the extension, and that extension then selects the pg_dump format in Backup.
        sfd.FileName = System.DateTime.Now.ToString("yyyyMMdd HHmm") + " " + dbName + ".backup";
        sfd.Filter = "すべてのファイル|*.*|" +
                     "BACKUP ファイル|*.backup|" +
                     "SQL ファイル|*.sql|" +
                     "TAR ファイル|*.tar";
        // FilterIndex counts from 1, so 2 preselects the BACKUP filter rather than all files.
        sfd.FilterIndex = 2;
        //ダイアログを表示する
        if (sfd.ShowDialog() != true)
        {
            return;
        }

        //OKボタンがクリックされたとき、選択されたファイル名を取得する
        string filepath = sfd.FileName;

        string folderPath = Path.GetDirectoryName(filepath);

        Backup(filepath, isWaitForExit);

        _userSettingMain.UserSetting.LastBackupDatetime = System.DateTime.Now;

        // 保存時に開いたフォルダを開く
        Process.Start("EXPLORER.EXE", "\"" + Path.GetDirectoryName(filepath) + "\"");

        // Only a dialog-chosen backup updates LastSavedFolder; the automatic path above leaves it
        // unchanged.
        _userSettingMain.UserSetting.LastSavedFolder = folderPath;
    }

    // バックアップを実行する
    private void Backup(string backupFilePath, bool isWaitForExit)
    {
        // ---------------------------
        // バックアップ処理
        // ---------------------------

        if (String.IsNullOrEmpty(_serverService.ServerSetting.PsBinFolderPath))
        {
            throw new Exception("PsBinFolderPathが空です。");
        }

        var pgDumpExe = Path.Combine(_serverService.ServerSetting.PsBinFolderPath, "pg_dump.exe");

        var psPort = _serverService.ServerItem.PsPort;
        var psHost = _serverService.ServerItem.PsHost;
        var psUserName = _serverService.ServerItem.PsUserName;
        var psPassword = _serverService.ServerItem.PsPassword;
        var psDb = _serverService.ServerItem.PsDatabase;

        // Only the extension selects the format: .sql gives plain, .tar gives tar, and anything
        // else, including .backup or no extension, gives custom. The match is case-sensitive, so
        // .SQL falls through to custom.
        var extension = Path.GetExtension(backupFilePath);

        string format = extension switch
        {
            ".sql" => "--format=plain",
			".tar" => "--format=tar",
			_ => "--format=custom",
		};

        // ArgumentList quotes each element itself. The connection is passed as one postgresql URI,
        // with user, password and database percent-encoded so that characters such as @, : or / do
        // not split it; host and port are inserted as they are.
        var startInfo = new ProcessStartInfo($"\"{pgDumpExe}\"");
        startInfo.ArgumentList.Add($"--dbname=postgresql://{Uri.EscapeDataString(psUserName ?? "")}:{Uri.EscapeDataString(psPassword ?? "")}@{psHost}:{psPort}/{Uri.EscapeDataString(psDb ?? "")}");
        startInfo.ArgumentList.Add(format);
        startInfo.ArgumentList.Add("--blobs");
        startInfo.ArgumentList.Add("--verbose");
        startInfo.ArgumentList.Add("--file");
        startInfo.ArgumentList.Add(backupFilePath);

        Process process = new Process
        {
            StartInfo = startInfo
        };
        process.Start();
        // When not waiting, the method returns right after the process starts and the exit code is
        // never read, so a failed dump raises no exception here.
        if (isWaitForExit)
        {
            process.WaitForExit();
            if (process.ExitCode != 0)
            {
                throw new InvalidOperationException("データベースのバックアップに失敗しました。");
            }
        }
    }

    static void process_Exited(object? sender, EventArgs e)
    {
        MessageEx.ShowInformationDialog("バックアップが、終了しました。");
    }

    /// <summary>
    /// リストアを実行する
	/// 復元する前に、アプリケーションを終了させること！
    /// </summary>
    public bool PreRestore()
    {
		// Returns false without any change if the user does not confirm; a true result means the
		// restore ran and shutdown was requested.
		if (DialogService.ShowQuestionOKCancelDialogOnWindow("復元後、アプリケーションを終了します。復元しますか？","","https://help.example/customer/help2/restore/") != MessageBoxResult.OK)
		{
            return false;
        }

		var openFileDialog = new Microsoft.Win32.OpenFileDialog();

		openFileDialog.Title = "バックアップしたファイルを選択して下さい。";

		openFileDialog.Filter = "バックアップ ファイル(*.backup)|*.backup|全てのファイル(*.*)|*.*";
		// RestoreDirectory makes the dialog restore the process's current directory after it
		// closes.
		openFileDialog.RestoreDirectory = true;
		openFileDialog.InitialDirectory = GetInitialDirectory();

		string filePath;
		if (openFileDialog.ShowDialog() == true)
		{
			filePath = openFileDialog.FileName;
		}
		else
		{
			// キャンセル時は返ってくる
			return false;
		}

        // リストア処理
		Restore(filePath);

		DialogService.ShowInformationDialogOnWindow("データベースを復元しました。アプリケーションを終了します。");

		// Reached only if Restore did not throw; an exception goes to the caller without shutting
		// the application down.
		Application.Current.Shutdown();

		return true;
    }

	// 選択するディレクトリを決める
	private string GetInitialDirectory()
	{
		// Order of preference: the last folder chosen in the save dialog, then the automatic
		// backup folder, then My Documents. Each folder is checked for existence, so a deleted
		// folder is skipped.
		if (Directory.Exists(_userSettingMain.UserSetting.LastSavedFolder))
		{
			return _userSettingMain.UserSetting.LastSavedFolder;
		}
		if(Directory.Exists(_userSettingMain.UserSetting.BackupFolderPath))
		{
			return _userSettingMain.UserSetting.BackupFolderPath;
		}

		return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
	}

	// バックアップからのリストア
	private void Restore(string filePath)
	{
		// 引数チェック
		if (string.IsNullOrWhiteSpace(filePath))
		{
			throw new ArgumentException("バックアップファイルが選択されていません。");
		}

		// 事前チェック
		if (String.IsNullOrEmpty(_serverService.ServerSetting.PsBinFolderPath))
		{
			throw new InvalidOperationException("PsBinFolderPathが空です。");
		}

		// 接続情報
		var pgRestoreExe = Path.Combine(_serverService.ServerSetting.PsBinFolderPath, "pg_restore.exe");

        var psPort = _serverService.ServerItem.PsPort;
        var psHost = _serverService.ServerItem.PsHost;
        var psUserName = _serverService.ServerItem.PsUserName;
        var psPassword = _serverService.ServerItem.PsPassword;
        var psDb = _serverService.ServerItem.PsDatabase;

		var startInfo = new ProcessStartInfo($"\"{pgRestoreExe}\"");
		startInfo.ArgumentList.Add($"--dbname=postgresql://{Uri.EscapeDataString(psUserName ?? "")}:{Uri.EscapeDataString(psPassword ?? "")}@{psHost}:{psPort}/{Uri.EscapeDataString(psDb ?? "")}");
		// -c drops database objects before recreating them. --no-owner and --no-privileges skip
		// ownership and grant commands, so the restore does not need the roles named in the dump
		// to exist.
		startInfo.ArgumentList.Add("-c");
		startInfo.ArgumentList.Add("--no-owner");
		startInfo.ArgumentList.Add("--no-privileges");
		startInfo.ArgumentList.Add("--verbose");
		startInfo.ArgumentList.Add(filePath);

		Process process = new Process
        {
            StartInfo = startInfo
		};
		process.Start();
		// Unlike Backup, this always waits, because the caller shuts the application down right
		// after it returns, and a non-zero exit code must surface as an exception first.
		process.WaitForExit();

		if (process.ExitCode != 0)
		{
			throw new InvalidOperationException("データベースの復元に失敗しました。");
		}
    }
}
