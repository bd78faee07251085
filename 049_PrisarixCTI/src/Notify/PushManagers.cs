/*
 * Sends one incoming call out over several channels: mail, opening a URL, LINE push messages, a
 * Chatwork room, a text file and a named pipe. Each sender fills its templates from the current
 * settings through ReplaceOpenString with the call data, the receiving number and its title, and
 * the serial number. When the URL, LINE or Chatwork step throws and the settings ask for it, a
 * mail goes out with a subject suffix naming that step; LINE and Chatwork then rethrow, while the
 * URL step swallows the error. The pipe sender holds records back while a pipe it has just started
 * waits for its first client.
 */
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using NamedPipeWrapper;
using Prisarix.CTI.Interface;
using Prisarix.CTI.Models;
using Prisarix.CTI.Remote;
using Prisarix.CTI.Utils;
using Prisarix.CTIComunication;
using Prisarix.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace Prisarix.CTI.Notify
{
    /// <summary>
    /// 着信をメールで知らせます（設定のMailSettingClass）。
    /// </summary>
    internal class MailManager : IMailManager
    {
        private readonly ISettingManager _settingManager;
        private readonly NotifyDataUtils _notifyDataUtils;

        public MailManager(ISettingManager settingManager, NotifyDataUtils notifyDataUtils)
        {
            _settingManager = settingManager;
            _notifyDataUtils = notifyDataUtils;
        }

        /// <summary>
        /// Any failure in parsing an address, connecting, authenticating or sending propagates to
        /// the caller.
        /// </summary>
        public async Task<string> SendMail(string receiverTel, string receiverTelTitle, NotifyData noftifyDataShow, string subjectAddText = "")
        {
            var setting = _settingManager.Setting;
            var mail = setting.MailSettingClass;
            var message = new MimeMessage();
            message.From.Add(new MailboxAddress(mail.FromName, mail.From));
            // Recipients may be separated by commas or semicolons; each piece is trimmed, and
            // empty pieces, such as after a trailing separator, are skipped.
            foreach (var to in mail.To.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                message.To.Add(MailboxAddress.Parse(to.Trim()));
            }
            // The suffix is added after the template is filled, so it is never itself treated as a
            // template.
            message.Subject = _notifyDataUtils.ReplaceOpenString(mail.Subject, noftifyDataShow, receiverTel, receiverTelTitle, setting.SerialNumber) + subjectAddText;
            message.Body = new TextPart("plain") { Text = _notifyDataUtils.ReplaceOpenString(mail.Body, noftifyDataShow, receiverTel, receiverTelTitle, setting.SerialNumber) };

            // Any value other than the four listed falls back to Auto, which lets MailKit choose
            // from the port.
            var secureSocket = mail.SecureSocket switch
            {
                SecureSocketType.None => SecureSocketOptions.None,
                SecureSocketType.SslOnConnect => SecureSocketOptions.SslOnConnect,
                SecureSocketType.StartTls => SecureSocketOptions.StartTls,
                SecureSocketType.StartTlsWhenAvailable => SecureSocketOptions.StartTlsWhenAvailable,
                _ => SecureSocketOptions.Auto,
            };
            using var client = new SmtpClient();
            await client.ConnectAsync(mail.Host, mail.Port, secureSocket);
            if (mail.IsAuthentication)
            {
                await client.AuthenticateAsync(mail.UserName, mail.PassWord);
            }
            var result = await client.SendAsync(message);
            // Passing true sends QUIT to the server before closing.
            await client.DisconnectAsync(true);
            Console.WriteLine("メールを送信しました。");
            return result;
        }

        public Task<string> SendMailOnError(string receiverTel, string receiverTelTitle, NotifyData noftifyDataShow, string subjectAddText = "")
        {
            return SendMail(receiverTel, receiverTelTitle, noftifyDataShow, subjectAddText);
        }
    }

    /// <summary>
    /// 着信時にURL（設定のOpenURL）を開きます。
    /// </summary>
    internal class URLManager : IURLManager
    {
        private readonly ISettingManager _settingManager;
        private readonly IMailManagerFactory _mailManager;
        private readonly NotifyDataUtils _notifyDataUtils;

        public URLManager(ISettingManager settingManager, IMailManagerFactory mailManager, NotifyDataUtils notifyDataUtils)
        {
            _settingManager = settingManager;
            _mailManager = mailManager;
            _notifyDataUtils = notifyDataUtils;
        }

        public void OpenURL(string receiverTel, string receiverTelTitle, NotifyData noftifyDataShow)
        {
            try
            {
                var url = _notifyDataUtils.ReplaceOpenString(_settingManager.Setting.OpenURL, noftifyDataShow, receiverTel, receiverTelTitle, _settingManager.Setting.SerialNumber);
                // UseShellExecute hands the text to the operating system's default handler, which
                // is how a URL reaches the browser; without it Process.Start would try to run it
                // as a program.
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                Console.WriteLine("URLを開くが実行されました。");
            }
            catch (Exception)
            {
                if (_settingManager.Setting.IsSendMailOnError)
                {
                    // The mail is started but not awaited, so OpenURL returns without waiting for
                    // it to be sent.
                    _mailManager.Instance().SendMail(receiverTel, receiverTelTitle, noftifyDataShow, "URLを開くが完了しませんでした。");
                }
            }
        }
    }

    /// <summary>
    /// LINE（Messaging API）で最大3つの宛先に着信を送ります。
    /// </summary>
    internal class LINEMessagingManager : ILINEMessagingManager
    {
        /// <summary>
        /// One HttpClient is shared by all instances and calls, so connections are reused rather
        /// than opened for each message.
        /// </summary>
        private static readonly HttpClient httpClient = new HttpClient();
        private readonly ISettingManager _settingManager;
        private readonly IMailManagerFactory _mailManager;
        private readonly NotifyDataUtils _notifyDataUtils;

        public LINEMessagingManager(ISettingManager settingManager, IMailManagerFactory mailManager, NotifyDataUtils notifyDataUtils)
        {
            _settingManager = settingManager;
            _mailManager = mailManager;
            _notifyDataUtils = notifyDataUtils;
        }

        public async Task<string> LINEMessagingAsync(string receiverTel, string receiverTelTitle, NotifyData noftifyDataShow)
        {
            var setting = _settingManager.Setting;
            var text = _notifyDataUtils.ReplaceOpenString(setting.LINEBody, noftifyDataShow, receiverTel, receiverTelTitle, setting.SerialNumber);
            var targets = new[]
            {
                (setting.LINEChannelAccessToken1, setting.LINEUserId1),
                (setting.LINEChannelAccessToken2, setting.LINEUserId2),
                (setting.LINEChannelAccessToken3, setting.LINEUserId3),
            };
            try
            {
                // A slot with an empty token or user id is skipped; if all are empty, no request
                // is sent and the success text is still returned. Slots are sent one after
                // another, so the first failure stops the rest.
                foreach (var (token, userId) in targets.Where(x => x.Item1 != "" && x.Item2 != ""))
                {
                    // The anonymous type's property names become the JSON keys of a push body
                    // holding one text message.
                    var json = JsonSerializer.Serialize(new { to = userId, messages = new[] { new { type = "text", text } } });
                    using var request = new HttpRequestMessage(HttpMethod.Post, "https://api.line.me/v2/bot/message/push")
                    {
                        Content = new StringContent(json, Encoding.UTF8, "application/json"),
                    };
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    using var response = await httpClient.SendAsync(request);
                    // A non-success status throws here and sends control to the catch block.
                    response.EnsureSuccessStatusCode();
                }
                Console.WriteLine("LINEに通知しました。");
                return "LINEに通知しました。";
            }
            catch (Exception)
            {
                if (setting.IsSendMailOnError)
                {
                    await _mailManager.Instance().SendMail(receiverTel, receiverTelTitle, noftifyDataShow, "LINEに通知が完了しませんでした。");
                }
                // Rethrows after the mail, so the caller still sees the failure.
                throw;
            }
        }
    }

    /// <summary>
    /// チャットワークのルームに着信を送ります。
    /// </summary>
    internal class ChatworkManager : IChatworkManager
    {
        private static readonly HttpClient httpClient = new HttpClient();
        private readonly ISettingManager _settingManager;
        private readonly IMailManagerFactory _mailManager;
        private readonly NotifyDataUtils _notifyDataUtils;

        public ChatworkManager(ISettingManager settingManager, IMailManagerFactory mailManager, NotifyDataUtils notifyDataUtils)
        {
            _settingManager = settingManager;
            _mailManager = mailManager;
            _notifyDataUtils = notifyDataUtils;
        }

        public async Task<string> SendChatworkAsync(string receiverTel, string receiverTelTitle, NotifyData noftifyDataShow)
        {
            var setting = _settingManager.Setting;
            // Only the first token and room are used; if either is empty, nothing is sent and an
            // empty string is returned.
            if (setting.ChatworkToken1 == "" || setting.ChatworkRoomID1 == "") return "";
            var body = _notifyDataUtils.ReplaceOpenString(setting.ChatworkBody, noftifyDataShow, receiverTel, receiverTelTitle, setting.SerialNumber);
            try
            {
                // The room id is escaped, so characters such as a slash cannot change the request
                // path.
                using var request = new HttpRequestMessage(HttpMethod.Post, $"https://api.chatwork.com/v2/rooms/{Uri.EscapeDataString(setting.ChatworkRoomID1)}/messages")
                {
                    Content = new FormUrlEncodedContent(new[] { new System.Collections.Generic.KeyValuePair<string, string>("body", body) }),
                };
                request.Headers.Add("X-ChatWorkToken", setting.ChatworkToken1);
                using var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync();
            }
            catch (Exception)
            {
                if (setting.IsSendMailOnError)
                {
                    await _mailManager.Instance().SendMail(receiverTel, receiverTelTitle, noftifyDataShow, "チャットワークに通知が完了しませんでした。");
                }
                throw;
            }
        }
    }

    /// <summary>
    /// 着信をファイル（設定のExportFilePathにExportFileBody）に書き出します。
    /// </summary>
    internal class ExportFileManger : IExportFileManger
    {
        private readonly ISettingManager _settingManager;
        private readonly NotifyDataUtils _notifyDataUtils;

        public ExportFileManger(ISettingManager settingManager, NotifyDataUtils notifyDataUtils)
        {
            _settingManager = settingManager;
            _notifyDataUtils = notifyDataUtils;
        }

        public async Task<string> PushExportFileAsync(string 受信側電話番号, string 受信側電話番号名称, NotifyData noftifyDataShow)
        {
            var setting = _settingManager.Setting;
            // The path is a template too, so each call can go to its own file.
            var path = _notifyDataUtils.ReplaceOpenString(setting.ExportFilePath, noftifyDataShow, 受信側電話番号, 受信側電話番号名称, setting.SerialNumber);
            var body = _notifyDataUtils.ReplaceOpenString(setting.ExportFileBody, noftifyDataShow, 受信側電話番号, 受信側電話番号名称, setting.SerialNumber);
            DirectoryUtils.SafeCreateDirectory(Path.GetDirectoryName(path) ?? "");
            // Overwrites any existing file; UTF8Encoding(false) writes no byte-order mark.
            await File.WriteAllTextAsync(path, body, new UTF8Encoding(false));
            return path;
        }
    }

    /// <summary>
    /// ご縁帳への通知。ご縁帳の記録（ClickTypeがEvmetoOpenURL、Ex1がご縁帳でのID）を、ライブラリ連携の
    /// パイプ（pipePrisarixCommunicationB、必要なら開始します）のクライアントへ送ります。受け取るのは
    /// ご縁帳のプログラムです。パイプは接続済みのクライアントにだけ書くので、ここで開始したパイプでは、
    /// 記録は最初のクライアントの接続を待って送ります（最大10秒。呼び出し元のスレッドは待たせません）。
    /// </summary>
    internal class EvmetoManager : IEvmetoManager
    {
        /// <summary>
        /// How long records wait for the first client of a pipe started here before they are pushed
        /// anyway.
        /// </summary>
        private static readonly TimeSpan ConnectTimeout = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Guards pending and pendingServer, which are static and so shared by every instance.
        /// </summary>
        private static readonly object pendingLock = new object();
        // The records waiting for the first client of the pipe B started here (pendingServer), pushed in order.
        private static Task pending = Task.CompletedTask;
        /// <summary>
        /// The pipe B that pending waits on; compared with the current ServerB to tell whether
        /// queued records still belong to it.
        /// </summary>
        private static NamedPipeServer<CTIComunicationData>? pendingServer;

        public void SendEvmeto(string 受信側電話番号, string 受信側電話番号名称, NotifyData NoftifyDataShow)
        {
            if (NoftifyDataShow.ClickType != Prisarix.CTIComunication.TitleClickMethods.EvmetoOpenURL) return;
            var notifyDataList = new List<NotifyInvokeData>
            {
                new NotifyInvokeData()
                {
                    // The time is taken when the record is built, not when it is finally pushed.
                    No = NoftifyDataShow.Value3,
                    Category = NoftifyDataShow.Value4,
                    Group = NoftifyDataShow.Value2,
                    Name = NoftifyDataShow.Value1,
                    Address = NoftifyDataShow.Value5,
                    Ex1 = NoftifyDataShow.Ex1,
                    dt = DateTime.Now,
                    Tel = NoftifyDataShow.Tel,
                    FormedTel = NoftifyDataShow.FormedTel,
                    ReceiverTel = 受信側電話番号,
                },
            };
            var comunication = ProcessComunication.Instance;
            lock (pendingLock)
            {
                // Starting the pipe here also starts the wait for its first client, saved together
                // with the server it belongs to.
                if (comunication.ServerB is null)
                {
                    comunication.StartServerB();
                    pending = WaitForFirstClient(pendingServer = comunication.ServerB!);
                }
                var server = comunication.ServerB;
                // While that wait runs on the same pipe, each record is chained behind the ones
                // already queued, so they go out in arrival order. Once the wait has finished, or
                // if the pipe was started elsewhere, the record skips the queue and is pushed
                // straight away after the lock.
                if (!pending.IsCompleted && server == pendingServer)
                {
                    pending = pending.ContinueWith(_ =>
                    {
                        // Only on the pipe B that the record waited for: stopped meanwhile (ライブラリ連携を停止), it is dropped.
                        if (comunication.ServerB != server) return;
                        comunication.PushMessageFromServerB(notifyDataList);
                        Console.WriteLine("ご縁帳通知:" + NoftifyDataShow.Ex1);
                    }, TaskScheduler.Default);
                    return;
                }
            }
            // Pushed outside the lock, so a slow write does not hold up other callers.
            comunication.PushMessageFromServerB(notifyDataList);
            Console.WriteLine("ご縁帳通知:" + NoftifyDataShow.Ex1);
        }

        /// <summary>
        /// Completes when a client has connected to the server, or after ConnectTimeout.
        /// </summary>
        private static Task WaitForFirstClient(NamedPipeServer<CTIComunicationData> server)
        {
            // RunContinuationsAsynchronously keeps the queued pushes off the thread that raises
            // the connection event.
            var connected = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            ConnectionEventHandler<CTIComunicationData, CTIComunicationData> onConnected = _ => connected.TrySetResult();
            // Subscribed before ConnectionsCount is checked, so a client connecting between the
            // two is still caught.
            server.ClientConnected += onConnected;
            if (server.ConnectionsCount > 0) connected.TrySetResult();
            // Finishes on whichever comes first, a client or the timeout. The returned task is the
            // continuation that unsubscribes, so queued records run only after the handler is
            // removed.
            return Task.WhenAny(connected.Task, Task.Delay(ConnectTimeout))
                .ContinueWith(_ => server.ClientConnected -= onConnected, TaskScheduler.Default);
        }
    }
}
