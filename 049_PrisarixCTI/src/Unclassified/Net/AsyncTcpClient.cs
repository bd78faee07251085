/*
 * Runs one TCP connection at a time. RunAsync either adopts a socket handed over by a listener
 * through ServerTcpClient, or dials HostName or IPAddress with a connect timeout that grows after
 * each failed try. Once connected, it starts a background read loop that appends each received
 * chunk to ByteBuffer and awaits OnReceivedAsync before reading again, while OnConnectedAsync runs
 * alongside it. When the peer closes or the socket fails, the loop completes closedTcs, which
 * IsClosing, ClosedTask and WaitAsync all share, and calls OnClosed. closedTcs starts completed,
 * so an unconnected client reads as closed. With AutoReconnect on and no server socket, RunAsync
 * dials again after each close.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Prisarix.CTI;
using Unclassified.Util;

namespace Unclassified.Net
{
    /// <summary>
    /// 非同期処理TCPクライアント。
    /// </summary>
    public class AsyncTcpClient : IDisposable
    {
        // 通信用TcpClientクラスのインスタンス
        public TcpClient tcpClient;

        /// <summary>
        /// TCP通信のストリーム
        /// </summary>
        private NetworkStream stream;

        /// <summary>
        /// 接続終了のTask
        /// </summary>
        private TaskCompletionSource<bool> closedTcs = new TaskCompletionSource<bool>();

        /// <summary>
        /// サーバー接続のタイムアウト開始時間。
        /// </summary>
        public TimeSpan ConnectTimeout { get; set; } = TimeSpan.FromSeconds(5);

        /// <summary>
        /// サーバー接続のタイムアウト最大時間。
        /// </summary>
        public TimeSpan MaxConnectTimeout { get; set; } = TimeSpan.FromMinutes(1);

        /// <summary>
        /// 受信バイトバッファー。
        /// </summary>
        public ByteBuffer ByteBuffer { get; private set; } = new ByteBuffer();

        /// <summary>
        /// TcpServerで起動するときのTcpClient。
        /// </summary>
        public TcpClient ServerTcpClient { get; set; }

        /// <summary>
        /// サーバー接続エラーが発生した場合の再試行の有無。
        /// </summary>
        public bool AutoReconnect { get; set; }

        /// <summary>
        /// サーバーのホスト名もしくは IP アドレス。
        /// </summary>
        public string HostName { get; set; }

        /// <summary>
        /// サーバーの IP アドレス。
        /// </summary>
        public IPAddress IPAddress { get; set; }

        /// <summary>
        /// サーバーのポート番号。
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// 接続終了のTask。
        /// </summary>
        public Task ClosedTask => closedTcs.Task;

        /// <summary>
        /// サーバーの接続が終了しつつあるか、終了しているかを取得する。
        /// </summary>
        public bool IsClosing => ClosedTask.IsCompleted;

        /// <summary>
        /// サーバー接続完了時の処理設定。
        /// </summary>
        public Func<AsyncTcpClient, bool, Task> ConnectedCallback { get; set; }

        /// <summary>
        /// サーバー接続終了時の処理設定。
        /// </summary>
        public Action<AsyncTcpClient, bool> ClosedCallback { get; set; }

        /// <summary>
        /// サーバー応答時の処理設定。
        /// </summary>
        public Func<AsyncTcpClient, int, Task> ReceivedCallback { get; set; }

        /// <summary>
        /// 非同期処理コネクタークラスを初期化します。
        /// </summary>
        public AsyncTcpClient()
        {
            // 最初はサーバーに接続されていない状態から始まるので
            // 接続終了時の処理が止められないようTask.IsCompletedをtrueにしておく
            this.closedTcs.SetResult(true);
        }

        /// <summary>
        /// メッセージのイベント。
        /// </summary>
        public event EventHandler<AsyncTcpEventArgs> Message;

        /// <summary>
        /// The read loop raises this after closedTcs has been completed and OnClosed has run, once
        /// per closed connection.
        /// </summary>
        public event EventHandler<AsyncTcpEventArgs> ClosedProcess;

        /// <summary>
        /// 指定されたサーバーに TCP 接続し、非同期通信処理を行います。
        /// </summary>
        public async Task RunAsync()
        {
            // 接続処理と受信処理を永久ループで管理する
            bool isReconnected = false;  // 初回値
            // Starts at -1 so that the first increment makes the first attempt try 0, which uses
            // the plain ConnectTimeout.
            int reconnectTry = -1;  // 初回値
            do
            {
                // Counts failed attempts since the last success. The timeout below rises from
                // ConnectTimeout by one twentieth of the gap to MaxConnectTimeout per try and
                // stops growing at try 20. With the defaults of 5 s and 1 min the step is 2.75 s,
                // so try 0 waits 5 s, try 4 waits 16 s, and try 20 or later waits 60 s.
                reconnectTry++;

                //  Reconnectのたびに初期化する処理を移動
                this.ByteBuffer = new ByteBuffer();

                // A fresh ByteBuffer was made just above, so leftovers from an earlier connection
                // never reach this one. A socket handed over by the listener is already connected,
                // so dialing and the timeout are skipped.
                if (this.ServerTcpClient != null)
                {
                    this.tcpClient = ServerTcpClient;
                }
                else
                {
                    // 接続タイムアウト時間（最大値を超えないように）
                    var connectTimeout = TimeSpan.FromTicks(ConnectTimeout.Ticks + ((MaxConnectTimeout.Ticks - ConnectTimeout.Ticks) / 20 * Math.Min(reconnectTry, 20)));

                    //  Change from IPV4 to IPV6
                    this.tcpClient = new TcpClient(AddressFamily.InterNetworkV6);
                    // DualMode lets this IPv6 socket also reach IPv4 hosts through IPv4-mapped
                    // addresses.
                    this.tcpClient.Client.DualMode = true;

                    this.Message?.Invoke(this, new AsyncTcpEventArgs("Connecting to server"));
                    // サーバーに接続するTaskを作る
                    var connectTask = !string.IsNullOrWhiteSpace(this.HostName) ? this.tcpClient.ConnectAsync(this.HostName, this.Port) : this.tcpClient.ConnectAsync(this.IPAddress, this.Port);

                    // タイムアウトを待つTaskを作る
                    var timeoutTask = Task.Delay(connectTimeout);

                    // 接続とタイムアウトのどちらか最初に終了した方を積む
                    var completedTask = await Task.WhenAny(connectTask, timeoutTask);
                    // On timeout the pending connect is left behind. continue jumps to the while
                    // condition, so without AutoReconnect RunAsync simply ends here.
                    if (completedTask == timeoutTask)
                    {
                        this.Message?.Invoke(this, new AsyncTcpEventArgs("Connection timeout"));
                        continue;
                    }

                    // タイムアウト前に接続処理が終了したら、念のため終了状態をチェック
                    try
                    {
                        // Awaiting the finished task is what rethrows its connect error, even
                        // though WhenAny has already returned it.
                        await connectTask;  // TCPサーバーへの接続エラーがあった場合はここで例外(System.Net.Sockets.SocketException)が発生
                    }
                    catch (Exception e)
                    {
                        //  SocketException以外の例外もこちらで捕まえることになるが、直前にエラーのログを残している
                        this.Message?.Invoke(this, new AsyncTcpEventArgs("Error connecting to remote host", e));

                        //  ここでawaitするので、再接続時はタイムアウト時間分待つことになる
                        await timeoutTask;
                        // As with a timeout, continue ends RunAsync here unless AutoReconnect is
                        // set.
                        continue;
                    }
                }

                //--------------------------------------------------
                // 接続完了時の処理
                reconnectTry = -1;  // 接続できたらリトライは最初からの設定に戻す

                // ストリームを取得してコールバックを呼び出す
                this.stream = tcpClient.GetStream();

                //--------------------------------------------------
                //  切断されたときの状態
                //  whileの下だと切断終了後に実行されるので
                //  切断前に再度接続されたときに実行されて
                //  index.html側が更新されてしまう。
                //  つまりTask.IsCompletedがonになる場所が違う
                // Made before the read task starts, so a close that the task sees at once
                // completes this one and not the previous connection's.
                this.closedTcs = new TaskCompletionSource<bool>();

                //--------------------------------------------------
                // 非同期TCPクライアント受信処理
                var networkReadTask = Task.Run(async () =>
                {
                    // One 10240-byte buffer is reused for every read, so only the first count
                    // bytes of each read are meaningful.
                    var buffer = new byte[10240];
                    while (true)
                    {
                        //  ネットワーク通信バッファーに受信する場合のコード
                        var count = -1;
                        try
                        {
                            count = await this.stream.ReadAsync(buffer, 0, buffer.Length);  // 受信データの長さ（切断されているとき0、取消されたとき-1）
                        }
                        catch (System.IO.IOException e) when ((e.InnerException as SocketException)?.ErrorCode == 995)
                        {
                            this.Message?.Invoke(this, new AsyncTcpEventArgs("Connection closed locally", e));  // ログ用
                            // Both this case and the aborted case below map to -1, which OnClosed
                            // reports as not remote.
                            count = -1;
                        }
                        catch (System.IO.IOException e) when ((e.InnerException as SocketException)?.ErrorCode == 10053)
                        {
                            this.Message?.Invoke(this, new AsyncTcpEventArgs("Connection aborted", e));  // ログ用
                            count = -1;
                        }
                        catch (System.IO.IOException e) when ((e.InnerException as SocketException)?.ErrorCode == 10054)
                        {
                            this.Message?.Invoke(this, new AsyncTcpEventArgs("Connection reset remotely", e));  // ログ用
                            // A remote reset maps to -2 and is reported as a remote close. Any
                            // other IOException is not caught: it fails the read task and is
                            // rethrown where RunAsync awaits that task, which ends RunAsync.
                            count = -2;
                        }

                        if (count <= 0)  // 切断されていたら終了する（取消されたとき-1、タイムアウトで切断されたとき-2）
                        {
                            if (count == 0)
                            {
                                this.Message?.Invoke(this, new AsyncTcpEventArgs("Connection closed remotely"));  // ログ用
                            }

                            // Completing closedTcs first wakes WaitAsync callers and makes
                            // IsClosing true before the close callbacks run; TrySetResult does
                            // nothing if the task is already complete.
                            this.closedTcs.TrySetResult(true);
                            // remote is true for 0 (the peer closed) and -2 (a reset), and false
                            // for -1 (a local or aborted close).
                            this.OnClosed(count != -1);
                            this.Message?.Invoke(this, new AsyncTcpEventArgs("■Connection closed remotely　return前"));  // ログ用
                            this.ClosedProcess?.Invoke(this, new AsyncTcpEventArgs("■Connection closed remotely　return前"));  // ログ用
                            // Returning ends networkReadTask, which lets RunAsync go on to close
                            // the socket.
                            return;
                        }

                        this.Message?.Invoke(this, new AsyncTcpEventArgs("■segment前"));  // ログ用
                        //  ネットワーク通信バッファーに受信したデータ以外は無視する
                        var segment = new ArraySegment<byte>(buffer, 0, count);  // 受信専用バッファに受信したデータだけのセグメント

                        //  受信したデータをバイトバッファーに格納してからイベントを呼ぶのがセオリーっぽい
                        this.Message?.Invoke(this, new AsyncTcpEventArgs("■ByteBuffer.Enqueue(segment);前"));  // ログ用
                        this.ByteBuffer.Enqueue(segment);

                        // 受信完了時の処理を呼び出す
                        this.Message?.Invoke(this, new AsyncTcpEventArgs("■OnReceivedAsync前"));  // ログ用
                        // This is awaited before the next read, so receive handlers for one
                        // connection never overlap, and a slow handler delays further reads.
                        await this.OnReceivedAsync(count);
                    }
                });

                //--------------------------------------------------
                // 別スレッドでサーバー通信をして、非同期クラスはベースクラスのの処理を継続して行う
                await this.OnConnectedAsync(isReconnected);

                // サーバーが終了するのを待つ
                this.Message?.Invoke(this, new AsyncTcpEventArgs("■await networkReadTask前"));  // ログ用
                // RunAsync reaches this point only after OnConnectedAsync has returned; the task
                // completes when the read loop sees a close.
                await networkReadTask;

                // 切断する
                this.Message?.Invoke(this, new AsyncTcpEventArgs("■ tcpClient.Close()前"));  // ログ用
                // The socket is closed after every finished connection, including one handed over
                // by the listener.
                this.tcpClient.Close();
                // From here on, OnConnectedAsync is told that the connection is a reconnect.
                isReconnected = true;
            } while (this.AutoReconnect && this.ServerTcpClient == null); // 自動再接続ONのときは終了指示があるまでリトライを繰り返す
        }

        //--------------------------------------------------

        /// <summary>
        /// サーバー側から切断する。
        /// 
        /// 切断完了メッセージを受け取るにはRunAsyncを走らせ続ける必要がある。
        /// </summary>
        public void Disconnect()
        {
            // サーバーに切断する
            this.tcpClient.Client.Disconnect(false);
        }

        /// <summary>
        /// サーバー接続有無の状態監視を終了し、オブジェクトを解放する。
        /// </summary>
        public void Dispose()
        {
            // 自動再接続を無効にして、ネットワーク ストリームを解放する
            this.AutoReconnect = false;
            // AutoReconnect is cleared first so that, once the current connection ends, the
            // do-while condition stops RunAsync from dialing again.
            this.tcpClient?.Dispose();
            this.stream = null;
        }

        //--------------------------------------------------
        //  受信処理

        /// <summary>
        /// 接続が終了するか受信するのを待つ。
        /// </summary>
        /// <param name="cancellationToken">キャンセルレクエスト。</param>
        /// <returns>true = 正常（受信あり）、false = 切断。</returns>
        public async Task<bool> WaitAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            // 受信するか切断するのを待つ
            var task = await Task.WhenAny(this.ByteBuffer.WaitAsync(cancellationToken), this.closedTcs.Task);
            // Before the first connection closedTcs is already complete, so this returns without
            // waiting for data.
            return task != this.closedTcs.Task;
        }

        //  Sendにも適用
        public async Task Send(ArraySegment<byte> data)
        {
            //  切断されているときは送信しない
            //  サーバー側がAutoReconnectで接続しようとするのでこれだけでは非接続時に送信しない
            if (this.tcpClient.Client.Connected)
            {
                // Data is silently dropped when the socket reports it is not connected, and a null
                // tcpClient makes this throw.
                await this.stream.WriteAsync(data.Array, data.Offset, data.Count);
            }
        }

        //--------------------------------------------------
        //  イベント処理

        protected virtual Task OnConnectedAsync(bool isReconnected)
        {
            // Subclasses override these hooks. The base versions forward to the matching callback
            // property, or return a completed task when none is set.
            return ConnectedCallback != null ? ConnectedCallback(this, isReconnected) : Task.CompletedTask;
        }

        protected virtual void OnClosed(bool remote)
        {
            ClosedCallback?.Invoke(this, remote);
        }

        protected virtual Task OnReceivedAsync(int count)
        {
            return ReceivedCallback != null ? ReceivedCallback(this, count) : Task.CompletedTask;
        }
    }
}
