// Stand-in for NamedPipeWrapper's NamedPipeClient<T>: connects to a named pipe server (waiting
// for it to appear, and again after it goes away until stopped), raises the server's messages
// and sends messages to it.
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;

namespace NamedPipeWrapper
{
    /// <summary>
    /// The library's client has an AutoReconnect switch and an Error event; this one always
    /// reconnects until Stop.
    /// </summary>
    public class NamedPipeClient<T> where T : class
    {
        public event ConnectionMessageEventHandler<T, T> ServerMessage;
        public event ConnectionEventHandler<T, T> Disconnected;

        private readonly string _pipeName;
        private readonly string _serverName;
        private readonly ManualResetEventSlim _connected = new ManualResetEventSlim(false);
        private CancellationTokenSource _cancel;
        private NamedPipeConnection<T, T> _connection;

        public NamedPipeClient(string pipeName, string serverName = ".")
        {
            _pipeName = pipeName;
            _serverName = serverName;
        }

        public void Start()
        {
            if (_cancel != null) return;
            _cancel = new CancellationTokenSource();
            var token = _cancel.Token;
            Task.Run(() => ConnectAsync(token));
        }

        public void WaitForConnection(int millisecondsTimeout)
        {
            _connected.Wait(millisecondsTimeout);
        }

        public void PushMessage(T message)
        {
            _connection?.PushMessage(message);
        }

        public void Stop()
        {
            _cancel?.Cancel();
            _cancel = null;
            _connection?.Close();
        }

        /// <summary>
        /// The library reads a per-client pipe name from this pipe and moves to it; this stub keeps
        /// messages on the pipe it first joins.
        /// </summary>
        private async Task ConnectAsync(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                var stream = new NamedPipeClientStream(_serverName, _pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
                try
                {
                    await stream.ConnectAsync(Timeout.Infinite, token).ConfigureAwait(false);
                }
                catch (Exception ex) when (ex is OperationCanceledException || ex is IOException || ex is TimeoutException)
                {
                    stream.Dispose();
                    if (token.IsCancellationRequested) return;
                    await Task.Delay(200).ConfigureAwait(false);
                    continue;
                }

                var closed = new TaskCompletionSource<bool>();
                var connection = new NamedPipeConnection<T, T>(1, _pipeName, stream);
                connection.ReceiveMessage += (c, message) => ServerMessage?.Invoke(c, message);
                connection.Disconnected += c =>
                {
                    _connected.Reset();
                    Disconnected?.Invoke(c);
                    closed.TrySetResult(true);
                };
                _connection = connection;
                _connected.Set();
                connection.Open();
                using (token.Register(() => closed.TrySetResult(true)))
                {
                    await closed.Task.ConfigureAwait(false);
                }
            }
        }
    }
}
