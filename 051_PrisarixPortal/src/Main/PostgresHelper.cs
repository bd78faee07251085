/*
 * Starts, stops and checks a PostgreSQL installation laid out under PsFolderPath, with binaries in
 * App\PgSQL\bin and the cluster in Data\data. It also reads or toggles the current user's Run
 * registry entry. OpenCommand prepares the shell by setting PGPORT, PGDATA and PGLOG and changing
 * into the bin folder. InitilizePostgres runs initdb only while the data folder is absent, and
 * StartPostgres then issues pg_ctl start. ClosePostgres ends that shell, which lets the next
 * OpenCommand discard it and open one with the current settings. Status checks bypass the shell
 * and run pg_ctl status directly.
 */
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Microsoft.Win32;
using System.Diagnostics;
using System.Reflection;
using System.Text.Json;

namespace Prisarix.Portal.Main
{
    /// <summary>
    /// Drives PostgreSQL through one long-lived hidden cmd.exe. Commands are written to its
    /// standard input and not awaited; a stop waits for the cmd to exit.
    /// </summary>
    public class PostgresHelper
    {
        /// <summary>
        /// Null until the first OpenCommand. After ClosePostgres it still refers to the exited
        /// process until OpenCommand clears it.
        /// </summary>
        public Process? PostgresCommandPromptProcess { get; set; }
        /// <summary>
        /// Kept apart from the portal model's copy. It is set by LoadSettingOrInitializeSetting,
        /// which StartPostgres calls while this is still null.
        /// </summary>
        public PortalSetting? PortalSetting { get; set; }
        /// <summary>
        /// For example, PsFolderPath "D:\Tools\PG15" gives "D:\Tools\PG15\Data\data". With no
        /// settings it is "", so Directory.Exists on it returns false.
        /// </summary>
        private string PGDataPath
        {
            get
            {
                if (PortalSetting == null) return "";
                return Path.Combine(PortalSetting.PsFolderPath ?? "", @"Data\data");
            }
        }

        /// <summary>
        /// For example, "D:\Tools\PG15\App\PgSQL\bin". initdb.exe and pg_ctl.exe are run from this
        /// folder.
        /// </summary>
        private string PGAppBinPath
        {
            get
            {
                if (PortalSetting == null) return "";
                return Path.Combine(PortalSetting.PsFolderPath??"", @"App\PgSQL\bin");
            }
        }
        public PostgresHelper()
        {
        }
        /// <summary>
        /// 設定を読み込む
        /// </summary>
        public void LoadSettingOrInitializeSetting()
        {
            //設定を読み込む
            string settingJson = Properties.Settings.Default.PortalSetting;
            //設定の初期化
            if (string.IsNullOrEmpty(settingJson))
            {
                // Defaults are a loopback host and port 54322. The folder is filled in just below.
                var portalSetting = new PortalSetting
                {
                    PsHost = "127.0.0.1",
                    PsPort = 54322,
                    PsFolderPath = "",
                };
                // GetPathRoot of the system folder gives the Windows drive, for example "C:\". The
                // folder then becomes "C:\Prisarix\PG15".
                var driveLetter = System.IO.Path.GetPathRoot(Environment.SystemDirectory) ?? "";
                portalSetting.PsFolderPath = driveLetter + @"Prisarix\PG15";
                // Persisted at once so later loads, including the portal model's next LoadSetting,
                // find valid JSON.
                Properties.Settings.Default.PortalSetting = JsonSerializer.Serialize(portalSetting, Globals.JsonOptions);
                Properties.Settings.Default.Save();
                PortalSetting = portalSetting;
                // With true this adds the Run value when it is absent, but removes one that
                // already exists. Its exceptions propagate out of this method.
                CheckOrRegistStartup(true);
                return;
            }
            // Non-empty JSON replaces the in-memory copy, which is how values saved by the portal
            // reach this helper.
            PortalSetting = JsonSerializer.Deserialize<PortalSetting>(settingJson, Globals.JsonOptions);
        }
        private void OpenCommand()
        {
            // An exited shell is disposed and dropped first, so the check below falls through to
            // starting a new one.
            if (PostgresCommandPromptProcess != null && PostgresCommandPromptProcess.HasExited)
            {
                CloseCommand();
            }
            // A live shell is reused with the environment it already holds. Settings changed since
            // it was opened do not reach it until it exits.
            if (PostgresCommandPromptProcess != null
                && !string.IsNullOrEmpty(PostgresCommandPromptProcess.ProcessName))
            {
                return;
            }

            var processStartInfo = new ProcessStartInfo("cmd.exe")
            {
                CreateNoWindow = !Globals.IsSafeMode, // コンソール ウィンドウを開かない
                WindowStyle = Globals.IsSafeMode ? ProcessWindowStyle.Normal: ProcessWindowStyle.Hidden,
                RedirectStandardOutput = false,
                RedirectStandardInput = true,
                UseShellExecute = false,
            };
            // If Process.Start returns null, SetArgs returns without writing anything.
            PostgresCommandPromptProcess = Process.Start(processStartInfo);
            SetArgs();
        }

        private void CloseCommand()
        {
            if (PostgresCommandPromptProcess == null) return;

            try
            {
                PostgresCommandPromptProcess?.CloseMainWindow();
                PostgresCommandPromptProcess?.Dispose();
                // Clearing the field lets the next OpenCommand start a fresh shell.
                PostgresCommandPromptProcess = null;
            }
            catch (InvalidOperationException)
            {
            }
        }

        public void SetArgs()
        {
            if (PostgresCommandPromptProcess == null || PortalSetting == null) return;
            // The quoted set form keeps spaces in paths inside the value. For example, port 54322
            // writes set "PGPORT=54322".
            PostgresCommandPromptProcess.StandardInput.WriteLine("set \"PGPORT=" + PortalSetting.PsPort + "\"");
            PostgresCommandPromptProcess.StandardInput.WriteLine("set \"PGDATA=" + PGDataPath + "\"");
            // cmd expands this later in the start command. It is the same file the portal's
            // ShowLog and ClearLog use.
            PostgresCommandPromptProcess.StandardInput.WriteLine("set \"PGLOG=" + Path.Combine(PortalSetting.PsFolderPath, @"Data\log.txt") + "\"");
            // "D:\Tools\PG15" has root "D:\", which gives "D:". That drive switch is written on
            // its own line because CD alone does not change the current drive in cmd.
            var driveLetter = Path.GetPathRoot(PortalSetting.PsFolderPath)?.Substring(0, 2);
            PostgresCommandPromptProcess.StandardInput.WriteLine($"{driveLetter}");
            PostgresCommandPromptProcess.StandardInput.WriteLine($"CD \"{PGAppBinPath}\"");
        }

        /// <summary>
        /// コマンドプロンプトを開き、初回のみデータベースを初期化する
        /// </summary>
        /// <returns></returns>
        private bool InitilizePostgres()
        {
            // The shell is opened before the checks, so it is ready for StartPostgres even when no
            // initialisation is needed.
            OpenCommand();
            //最初に起動する時はイニシャライズする
            if (Directory.Exists(PGDataPath)) return false;
            if (!Directory.Exists(PGAppBinPath)) return false;
            if (PostgresCommandPromptProcess == null) return false;
            // initdb reads PGDATA from the shell environment, with superuser postgres, trust
            // authentication, UTF8 and the C locale. cmd runs its input lines in order, so the
            // pg_ctl start written next runs after initdb ends.
            PostgresCommandPromptProcess.StandardInput.WriteLine("initdb.exe -U postgres -A trust -E utf8 --locale=C");
            return true;
        }

        public bool StartPostgres()
        {
            if (PortalSetting == null)
            {
                LoadSettingOrInitializeSetting();
            }

            // The result is ignored, and the checks below are repeated independently.
            InitilizePostgres();

            if (!Directory.Exists(PGAppBinPath)) return false;
            if (PostgresCommandPromptProcess == null) return false;
            // -w makes pg_ctl wait inside the shell, not in this method, and -l sends the server
            // log to PGLOG. The method returns true once the line is written, not once the server
            // is running.
            PostgresCommandPromptProcess.StandardInput.WriteLine("pg_ctl.exe -w start -l \"%PGLOG%\"");
          
            return true;
        }

        public bool ClosePostgres(bool isShowMessage = false)
        {
            // Returns false only when no shell exists. Otherwise the result is true even if
            // writing the commands failed.
            if (PostgresCommandPromptProcess == null) return false;
            try
            {
                // When the bin folder is missing, nothing is sent and the shell stays open.
                if (Directory.Exists(PGAppBinPath))
                {
                    // exit ends the cmd process once the server has stopped; waiting for it lets the
                    // next start open a new one with current settings. Write errors are swallowed.
                    PostgresCommandPromptProcess.StandardInput.WriteLine("pg_ctl.exe -w stop");
                    PostgresCommandPromptProcess.StandardInput.WriteLine("exit");
                    // Has no timeout, so the caller blocks until the stop and exit commands have
                    // finished.
                    PostgresCommandPromptProcess.WaitForExit();
                }
            }
            catch (Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// 指定したパスで、PostgreSQLに接続し起動しているか確認する
        /// </summary>
        /// <returns></returns>
        public string IsConnectedPostgres()
        {
            // Uses the executable directly, so this works even when no shell has been opened.
            var commandFilePath = System.IO.Path.Combine(PGAppBinPath, "pg_ctl.exe");
            if (!File.Exists(commandFilePath))
            {
                return commandFilePath + "\r\nファイルが見つかりませんでした。";
            }

            var psi = new ProcessStartInfo(commandFilePath);
            // PGDATA is set only inside the shell, so the data folder is passed explicitly, e.g.
            // status -D "D:\Tools\PG15\Data\data".
            psi.Arguments = "status -D \"" + PGDataPath + "\"";
            psi.CreateNoWindow = true; // コンソール ウィンドウを開かない
            psi.WindowStyle = ProcessWindowStyle.Hidden; // コンソール ウィンドウを非表示にする
            psi.RedirectStandardOutput = true; // 外部プロセルの標準出力を読み取れるようにする
            psi.RedirectStandardInput = true; // 外部プロセルの標準入力を読み取れるようにする        
            psi.UseShellExecute = false; //シェル機能を使用しない
            string message = "";
            using (Process? process = Process.Start(psi))
            {
                if (process == null)
                {
                    return "pg_ctl.exeのプロセスを開始できませんでした。";
                }
                //結果を読み取る
                message = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
            // Returned verbatim as the status text, whether the server is running or not. Error
            // output is not redirected, so it is not included.
            return message;
        }

        public void CloseApplication()
        {
            ClosePostgres(false);
        }

        /// <summary>
        /// スタートアップに登録されているかどうかを返す
        /// </summary>
        /// <returns></returns>
        public bool CheckOrRegistStartup(bool isRegist)
        {
            try
            {
                // 現在のユーザーの実行時にプログラムを起動するレジストリキーを取得
                using (RegistryKey? key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
                {
                    if (key == null)
                    {
                        throw new Exception("レジストリのサブキーを開けませんでした。");
                    }
                    //自分のアプリケーション名を取得
                    var currentAssembly = Assembly.GetExecutingAssembly();
                    var appName = "PrisarixPortal";
                    var directoryPath = Path.GetDirectoryName(currentAssembly.Location); ;
                    // The opening quote joins the folder and the closing quote joins the file
                    // name, so the stored value is the whole executable path wrapped in quotes,
                    // e.g. "C:\App\<exe>".
                    string exePath = Path.Combine("\"" + directoryPath, @"Prisarix.Portal.exe""");

                    // Only the presence of this value name is tested, not whether its data matches
                    // exePath.
                    var value = key.GetValue(appName);
                    if (!isRegist) //チェックだけの場合
                    {
                        return (value != null);  //すでに登録されていればtrue
                    }

                    // With isRegist true this toggles: an existing value is deleted (false),
                    // otherwise it is written (true).
                    if (value != null)
                    {
                        key.DeleteValue(appName);
                        return false;
                    }
                    key.SetValue(appName, exePath);
                    return true;
                }
            }
            catch (Exception e)
            {
                // Every failure, including a Run key that cannot be opened, is rethrown as
                // InvalidOperationException with the original as the inner exception.
                throw new InvalidOperationException("スタートアップ登録の確認または変更に失敗しました。", e);
            }
        }
    }

}
