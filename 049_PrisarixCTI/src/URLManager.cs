/*
 * Passes the OpenURL template, filled from the call data, to Process.Start, and when that throws
 * and IsSendMailOnError is true, mails an error report instead.
 */
using Prisarix.CTI.Models;
using System;
using System.Windows;

namespace Prisarix.CTI
{
    class URLManager
    {
        public void OpenURL(string 受信側電話番号, string 受信側電話番号名称, NotifyData NoftifyDataShow)
        {
            try
            {
                // The filled-in string is given to Process.Start as the file name, with no
                // argument quoting.
                System.Diagnostics.Process.Start(CTIMain.ReplaceOpenString(CTIMain.Setting.OpenURL, NoftifyDataShow));
                Console.WriteLine("URLを開くが実行されました。");
            }
            catch (Exception)
            {
                if (CTIMain.Setting.IsSendMailOnError == true)
                {
                    Console.WriteLine("URLを開くが完了しませんでした。メールを送信します。");
                    MailManager mm = new MailManager();
                    mm.SendMail(受信側電話番号, 受信側電話番号名称, NoftifyDataShow, "URLを開くが完了しませんでした。");
                }
            }
        }
    }
}
