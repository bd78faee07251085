/*
 * Follows today's log files in the application-data Logs folder and asks ICTIMain to reconnect
 * when too many SendInitialRegister exceptions appear outside a connect-all run. Initilize must
 * run before Start or Stop, because it records how far the current log has already been read and
 * creates FileWatcher. Each Changed event rereads the whole file through ReadUnreadLinesOfLog,
 * which handles only the lines past currentLineOfLog and signals a reconnect by throwing
 * ObjectDisposedException. The connecting flag and the error count are static, so all instances
 * share them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DryIoc;
using Prisarix.Core.Service;
using Prisarix.CTI.Interface;

namespace Prisarix.CTI.Log
{
    public class LogWatcher : ILogWatcher
    {
        #region private field


        private string syslogPath = "";
        /// <summary>
        /// Number of lines of currentFileName already handled; lines before this index are skipped
        /// on the next read.
        /// </summary>
        private int currentLineOfLog = 0;
        /// <summary>
        /// Name of the file that currentLineOfLog refers to; a Changed event for any other file
        /// resets the count to zero.
        /// </summary>
        private string currentFileName = "";
        //ファイル操作などが失敗する時に再実行する回数
        private const int NumberOfRetries = 3;
        //NumberOfRetries回再試行するまでの待ち時間
        private const int DelayOnRetry = 1000;

        /// <summary>
        /// True between the connect-all start and end markers in the log; while it is set,
        /// SendInitialRegister exceptions are not counted.
        /// </summary>
        private static bool IsAllConnecting = false;
        private static int ExceptionSendInitialRegisterCount = 0;

        #endregion private field

        #region public method
        /// <summary>
        /// 初期設定をする
        /// </summary>
        public void Initilize()
        {
            //最初に読み込んだら無限ループして何度も起動してしまう
            SetCurrentLineOfLog();

            //FileSystemWatcherのセットは実行ファイル名が分かってから
            FileSystemWatcher();
        }

        /// <summary>
        /// 監視を開始する
        /// </summary>
        public void Start()
        {
            FileWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// 監視を終了する
        /// </summary>
        public void Stop()
        {
            FileWatcher.EnableRaisingEvents = false;
        }

        #endregion public method

        #region private method

        private void SetCurrentLineOfLog()
        {
            // syslogPath is set before the early return, so the watcher still gets its directory
            // when today's log does not exist yet.
            syslogPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Prisarix\\Customer\\Logs\\");
            // This takes the first file whose name ends with today's date. If no such file exists
            // yet, there is no starting position to set.
            string latestFile = Directory.GetFiles(Path.GetDirectoryName(syslogPath), "*" + DateTime.Now.ToString("yyyyMMdd") + ".log").FirstOrDefault();
            if (latestFile == null)
            {
                return;
            }
            currentFileName = Path.GetFileName(latestFile);

            try
            {
                // Reading here moves currentLineOfLog to the end of the file, so lines already
                // present are not treated as new. A threshold reached during this read is
                // swallowed and does not cause a reconnect.
                ReadUnreadLinesOfLog(latestFile);
            }
            catch (ObjectDisposedException)
            {
                //無視
            }
            catch (Exception)
            {
                //無視
            }
        }


        public FileSystemWatcher FileWatcher { get; set; }

        private void FileSystemWatcher()
        {
            FileWatcher = new FileSystemWatcher();
            // GetDirectoryName removes the trailing separator, which leaves the Logs folder
            // itself.
            FileWatcher.Path = Path.GetDirectoryName(syslogPath) ?? "";
            FileWatcher.Filter = "*.log";
            FileWatcher.NotifyFilter
               = NotifyFilters.FileName
               | NotifyFilters.DirectoryName
               | NotifyFilters.LastWrite
               | NotifyFilters.LastAccess;

            // Only Changed is handled, so creating, renaming or deleting a file does not by itself
            // start a read.
            FileWatcher.Changed += new FileSystemEventHandler(Watcher_Changed);
        }


        private void Watcher_Changed(object sender, FileSystemEventArgs e)
        {
            // A change in a different file, such as the next day's log, restarts counting from
            // that file's first line.
            if (e.Name != currentFileName)
            {
                currentFileName = e.Name;
                currentLineOfLog = 0;
            }

            bool reboot = false;

            try
            {

                ReadUnreadLinesOfLog(e.FullPath);
            }
            catch (ObjectDisposedException)
            {
                // Ex. SIPSorcery.Sys.SIPUDPChannel
                // Cannot access a disposed object.
                // Object name: 'SIPUDPChannel'.
                reboot = true;
            }
            catch (Exception)
            {
                //ログ設置してないので 無視
            }
            // The reconnect happens only after the read has finished and its exception has been
            // caught.
            if (reboot)
            {
                ContainerLocator.Container.Resolve<ICTIMain>().全て接続();
            }
        }

        public bool ReadUnreadLinesOfLog(string path)
        {
            List<string> readAll = new List<string>();

            // Up to three attempts are made. After an IOException the loop waits one second and
            // tries again. After the third failure the loop ends without rethrowing.
            for (int i = 1; i <= NumberOfRetries; ++i)
            {
                try
                {
                    // FileShare.ReadWrite allows the file to be opened while the writer still
                    // holds it open.
                    using (FileStream fs = new FileStream(
                        path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 4096, FileOptions.SequentialScan))
                    {
                        using (StreamReader sr = new StreamReader(fs, System.Text.Encoding.UTF8))
                        {
                            string line;
                            while ((line = sr.ReadLine()) != null)
                            {
                                readAll.Add(line);
                            }
                        }
                    }
                }
                catch (IOException) when (i <= NumberOfRetries)
                {
                    Thread.Sleep(DelayOnRetry);
                    continue;
                }
                catch(Exception)
                {
                    throw;
                }
                break;
            }


            var lineOfRead = readAll.Count();
            if (lineOfRead == 0)
            {
                return false;
            }

            var sinceLastLine = currentLineOfLog;
            var sinceLastCount = lineOfRead - sinceLastLine;
            // The count is clamped to zero, so a file shorter than currentLineOfLog yields no new
            // lines instead of a negative count.
            sinceLastCount = sinceLastCount < 0 ? 0 : sinceLastCount;

            if (sinceLastCount == 0)
            {
                //ファイル移動ではエラーになるので
                return false;
            }

            var newLines = readAll.Skip(sinceLastLine).Take(sinceLastCount);
            // The position is updated before scanning, so lines that follow a thrown threshold are
            // not scanned again on the next event.
            currentLineOfLog = lineOfRead;

            //Exception SendInitialRegisterの回数をカウント
            foreach (var line in newLines)
            {
                if (line.Contains("■全て接続を開始します。"))
                {
                    IsAllConnecting = true;
                    ExceptionSendInitialRegisterCount = 0;
                }
                else if (line.Contains("■全て接続を終了しました。"))
                {
                    IsAllConnecting = false;
                    ExceptionSendInitialRegisterCount = 0;
                }
                else if (!IsAllConnecting && line.Contains("Exception SendInitialRegister"))
                {
                    ExceptionSendInitialRegisterCount += 1;
                    // Example: with AllowableErrorCount set to 3, the fourth counted exception
                    // resets the count and throws.
                    if (ExceptionSendInitialRegisterCount > ContainerLocator.Container.Resolve<ISettingManager>().Setting.AllowableErrorCount)
                    {
                        ExceptionSendInitialRegisterCount = 0;
                        // Watcher_Changed turns this exception into a reconnect; here it does not
                        // come from a disposed object.
                        throw new ObjectDisposedException("SIPUDPChannel");
                    }
                }
            }

            // True means that new lines were found and scanned.
            return true;

        }

        #endregion private method
    }
}
