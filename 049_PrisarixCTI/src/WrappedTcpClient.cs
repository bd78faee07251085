/*
 * Treats each received chunk as UTF-8 JSON describing an incoming call. Unless this machine runs
 * the CTI server, it passes the caller number, the receiver number and the notify list to a
 * manager resolved from the container. OnConnectedAsync keeps RunAsync parked until the connection
 * is closing, while OnReceivedAsync takes the count bytes that the read loop has just queued.
 */
using DryIoc;
using Prisarix.Core.Service;
using Prisarix.CTI.Interface;
using Prisarix.CTI.Notify;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Unclassified.Net;

namespace Prisarix.CTI
{
    /// <summary>
    /// 非同期処理TCPクライアント。
    /// </summary>
    public class WrappedTcpClient : AsyncTcpClient
    {
        public event EventHandler<AsyncTcpEventArgs> ShowWindow;

        /// <summary>
        /// サーバー接続完了時の処理。
        /// </summary>
        protected override async Task OnConnectedAsync(bool isReconnected)
        {
            // クライアントがまだ受信バッファーにデータを貯めていない場合は少し待つ（テスト用？）
            await this.WaitAsync();
            await Task.Delay(50);

            // 受信があったら処理して戻ってくる（切断されるなどで状態が変化してもら）
            do
            {
                // バルクデータになっている場合もあるのでデータを受け取ったらすぐに抜けてはいけないらしい
                // 切断されるなどでも戻ってくるはず
                // バイトバッファーに受信データがあるか切断されるまで待つ
                await this.ByteBuffer.WaitAsync();

            } while (!this.IsClosing);  // 切断されていない間は受信待ちを繰り返す
        }

        /// <summary>
        /// サーバー応答時の処理。
        /// </summary>
        protected override Task OnReceivedAsync(int count)
        {
            // バイトバッファーから処理するデータを取得する
            var bytes = this.ByteBuffer.Dequeue(count);

            // Each read is decoded and parsed on its own, so a message split across reads fails to
            // parse and is dropped.
            string data = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            System.Console.WriteLine("Client: received: " + data);

            // ShowWindow fires for every chunk, whether or not the notification below runs.
            ShowWindow?.Invoke(this, new AsyncTcpEventArgs("Client: received: " + data));

            //--------------------------------------------------
            if (!ContainerLocator.Container.Resolve<ICTIMain>().IsCTIServerOn)
            {
                // CTIサーバが立ってる場合は、クライアントの通知処理は行わない。（サーバ側で行う）
                ProcessReceivedData(data);
            }

            return Task.CompletedTask;
        }

        protected override void OnClosed(bool remote)
        {
            this.ClosedCallback?.Invoke( this, remote );
        }

        private void ProcessReceivedData(string data)
        {
            NotifySendData notifyData = new NotifySendData();

            try
            {
                notifyData = JsonConvert.DeserializeObject<NotifySendData>(data);
            }
            catch (Exception)
            {
                // エラーの場合は無視する
                return;
            }

            // The manager takes the receiver list, popup time and sound from the settings.
            var notifyManager = ContainerLocator.Container.Resolve<INotifyManagerFactory>().Create();
            notifyManager.電話番号 = notifyData.電話番号;
            notifyManager.受信側電話番号1 = notifyData.受信側電話番号;
            
            // This call is not awaited, so the read loop goes on reading while the notification
            // runs, and errors from it are not observed here.
            _ = notifyManager.ProcessReceivedTelAsync(notifyData.NofityDataList);
        }
    }
}
