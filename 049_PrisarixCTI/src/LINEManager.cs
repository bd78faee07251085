/*
 * Posts incoming-call notifications to LINE Notify for up to three configured tokens. LINENotify
 * fills the configured LINEBody template through CTIMain.ReplaceOpenString and can fall back to
 * mail, while PushLineNotify builds a fixed layout from the NoftifyDataShow and 受信側電話番号名称
 * properties, which must be set first. Both hand the text to PublishLINEMessage, an async void
 * method the callers do not await, so they return before any HTTP response arrives.
 */
using Prisarix.CTI.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Windows;

namespace Prisarix.CTI
{
    class LINEManager
    {

        public string 受信側電話番号 { get; set; }
        public string 受信側電話番号名称 { get; set; }

        public NotifyData NoftifyDataShow { get; set; }

        /// <summary>
        /// The parameters shadow the properties of the same names, so this method reads only its
        /// arguments.
        /// </summary>
        public void LINENotify(string 受信側電話番号, string 受信側電話番号名称, NotifyData NoftifyDataShow)
        {
            //設定ファイルから送信するメッセージを作成
            string message = CTIMain.ReplaceOpenString(CTIMain.Setting.LINEBody, NoftifyDataShow);
            try
            {
                // Each token gets its own post, and an empty token is skipped inside
                // PublishLINEMessage.
                PublishLINEMessage(message, CTIMain.Setting.LINEToken1);
                PublishLINEMessage(message, CTIMain.Setting.LINEToken2);
                PublishLINEMessage(message, CTIMain.Setting.LINEToken3);
                Console.WriteLine("LINEに通知しました。");
            }
            catch (Exception)
            {
                if (CTIMain.Setting.IsSendMailOnError == true)
                {
                    Console.WriteLine("LINEに通知が完了しませんでした。メールを送信します。");
                    MailManager mm = new MailManager();
                    mm.SendMail(受信側電話番号, 受信側電話番号名称, NoftifyDataShow, "LINEに通知が完了しませんでした。");
                }
            }
        }

        /// <summary>
        /// LINEのみの表示
        /// </summary>
        public void PushLineNotify()
        {
            //送付メッセージを作成
            StringBuilder sb = new StringBuilder();

            // A caller number of "Anonymous" is shown as 非通知, both here and in place of the name
            // in the header line.
            string 電話番号 = NoftifyDataShow.発信者電話番号== "Anonymous" ? "非通知" : NoftifyDataShow.発信者電話番号;
            sb.Append("\r\n" + (NoftifyDataShow.発信者電話番号 == "Anonymous" ? "非通知" : NoftifyDataShow.名前 )+ "\r\n\r\n");
            sb.Append("No:" + NoftifyDataShow.No + "\r\n");
            sb.Append("分類:" + NoftifyDataShow.団体分類 + "\r\n");
            sb.Append("団体:" + NoftifyDataShow.団体名 + "\r\n");
            sb.Append("住所:" + NoftifyDataShow.表示住所 +"\r\n");
            sb.Append("電話番号:" + 電話番号 + "\r\n\r\n");
            sb.Append(CTIMain.ReplaceOpenString(CTIMain.Setting.OpenTelNumber, NoftifyDataShow) + "\r\n");
            sb.Append(DateTime.Now.ToLongTimeString());
            // An empty name adds nothing, but a null name is not equal to "", so "  / " is still
            // appended with nothing after it.
            sb.Append(受信側電話番号名称 == "" ? "": "  / " + 受信側電話番号名称);

            string message = sb.ToString();

            PublishLINEMessage(message, CTIMain.Setting.LINEToken1);
            PublishLINEMessage(message, CTIMain.Setting.LINEToken2);
            PublishLINEMessage(message, CTIMain.Setting.LINEToken3);

        }
        /// <summary>
        /// LINE通知
        /// </summary>
        /// <param name="message"></param>
        /// <param name="token"></param>
        private static async void PublishLINEMessage(string message, string token) {

            // Only the empty string is skipped; a null token still goes on to the request.
            if (token == "") return;
            string postUrl = "https://notify-api.line.me/api/notify";
            string accessToken = token;

            using (HttpClient client = new HttpClient()) {
                var content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                { "message", message },
                });

                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                try
                {
                    // The response status is not read, so only thrown exceptions such as network
                    // errors reach the log.
                    var response = await client.PostAsync(postUrl, content);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("LINEに通知が完了しませんでした。" + ex.Message);
                }
            }
            
        }

    }
}
