/*
 * Launches the external program configured in settings. The configured argument template is filled
 * in from the notification data, the receiver and the serial number, and the result is passed to
 * the program as a single quoted command-line argument. If the launch throws, a mail is sent only
 * when mailing on error is enabled; otherwise the failure is silently ignored.
 */
using Prisarix.CTI.Interface;
using Prisarix.CTI.Utils;
using Prisarix.CTIComunication;
using System;
using System.Diagnostics;
using System.Text;

namespace Prisarix.CTI.Models
{
    internal class OpenProcessManager : IOpenProcessManager
    {
        private readonly ISettingManager _settingManager;
        private readonly IMailManagerFactory _mailManager;
        private readonly NotifyDataUtils _notifyDataUtils;

        public OpenProcessManager(ISettingManager settingManager, IMailManagerFactory mailManager, NotifyDataUtils notifyDataUtils)
        {
            _settingManager = settingManager;
            _mailManager = mailManager;
            _notifyDataUtils = notifyDataUtils;
        }

        public void OpenProcess(string receiverTel, string receiverTelTitle, NotifyData noftifyDataShow)
        {

            try
            {
                var replacedArgs = _notifyDataUtils.ReplaceOpenString(_settingManager.Setting.OpenProcessArgs, noftifyDataShow, receiverTel, receiverTelTitle, _settingManager.Setting.SerialNumber);
                // UseShellExecute lets the shell resolve the configured path, for example a
                // document or a program on PATH.
                Process.Start(new ProcessStartInfo
                {
                    FileName = _settingManager.Setting.OpenProcessPath,
                    Arguments = QuoteArgument(replacedArgs),
                    UseShellExecute = true
                });

                Console.WriteLine("OpenProcessが実行されました。");
                return;
            }
            catch (Exception)
            {
                // The exception is swallowed either way, so callers never learn whether the launch
                // failed.
                if (_settingManager.Setting.IsSendMailOnError)
                {
                    Console.WriteLine("プログラムを実行が完了しませんでした。メールを送信します。");
                    _mailManager.Instance().SendMail(receiverTel, receiverTelTitle, noftifyDataShow, "プログラムを実行が完了しませんでした。");
                }
            }
        }

        /// <summary>
        /// Wraps the whole string in double quotes so that the target program receives it as one
        /// argument. Backslashes are counted and written only when the next character shows whether
        /// they need doubling. Example: a\"b becomes "a\\\"b", and C:\dir\ becomes "C:\dir\\".
        /// </summary>
        private static string QuoteArgument(string? value)
        {
            var sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    // Backslashes that come before a quote are doubled, and one more backslash is
                    // added to escape the quote itself.
                    sb.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    // Backslashes that are not followed by a quote are literal and are written
                    // unchanged.
                    sb.Append('\\', backslashes);
                }
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled so that the last one cannot escape the closing
            // quote.
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }
    }
}
