/*
 * Starts the configured program with a single argument built from the OpenProcessArgs template and
 * the call data, and mails an error report when the start throws and IsSendMailOnError is true.
 */
using Prisarix.CTI.Models;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;

namespace Prisarix.CTI
{
    class OpenProcessManager
    {
        public void OpenProcess(string 受信側電話番号, string 受信側電話番号名称, NotifyData NoftifyDataShow)
        {
            
            string args = CTIMain.ReplaceOpenString(CTIMain.Setting.OpenProcessArgs, NoftifyDataShow);

            var startInfo = new ProcessStartInfo();
            startInfo.FileName = CTIMain.Setting.OpenProcessPath;
            startInfo.Arguments = QuoteArgument(args);

            try
            {
                System.Diagnostics.Process.Start(startInfo);
                Console.WriteLine("OpenProcessが実行されました。");
            }
            catch (Exception)
            {
                if (CTIMain.Setting.IsSendMailOnError == true)
                {
                    Console.WriteLine("プログラムを実行が完了しませんでした。メールを送信します。");
                    MailManager mm = new MailManager();
                    mm.SendMail(受信側電話番号, 受信側電話番号名称, NoftifyDataShow, "プログラムを実行が完了しませんでした。");
                }
            }

        }

        /// <summary>
        /// 1つの引数として渡すために引用符で囲み、内部の引用符と末尾の円記号をエスケープする
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // Backslashes just before a quote are doubled and the quote is escaped, so a\"b
            // becomes a\\\"b; a null value becomes empty.
            string escaped = Regex.Replace(value ?? "", "(\\\\*)\"", m => m.Groups[1].Value + m.Groups[1].Value + "\\\"");
            // Trailing backslashes are doubled so that they cannot escape the closing quote:
            // C:\dir\ ends up as "C:\dir\\".
            escaped = Regex.Replace(escaped, "(\\\\+)$", m => m.Groups[1].Value + m.Groups[1].Value);
            return "\"" + escaped + "\"";
        }
    }
}
