// Stand-in for NamedPipeWrapper's NamedPipeServer<T>: listens on a local named pipe, accepts any
// number of clients, raises their messages and pushes a message to every connected client.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;

namespace NamedPipeWrapper
{
    public class NamedPipeServer<T> where T : class
    {
        public event ConnectionEventHandler<T, T> ClientConnected;
        public event ConnectionEventHandler<T, T> ClientDisconnected;
        public event ConnectionMessageEventHandler<T, T> ClientMessage;

        public int ConnectionsCount
        {
            get { lock (_connections) return _connections.Count; }
        }

        private readonly string _pipeName;
        private readonly List<NamedPipeConnection<T, T>> _connections = new List<NamedPipeConnection<T, T>>();
        private CancellationTokenSource _cancel;
        private int _nextId;

        public NamedPipeServer(string pipeName)
        {
            _pipeName = pipeName;
        }

        public void Start()
        {
            if (_cancel != null) return;
            _cancel = new CancellationTokenSource();
            var token = _cancel.Token;
            Task.Run(() => ListenAsync(token));
        }

        /// <summary>
        /// The library also has a PushMessage overload that targets one client by name; this stub
        /// only broadcasts.
        /// </summary>
        public void PushMessage(T message)
        {
            NamedPipeConnection<T, T>[] connections;
            lock (_connections) connections = _connections.ToArray();
            foreach (var connection in connections)
            {
                connection.PushMessage(message);
            }
        }

        public void Stop()
        {
            _cancel?.Cancel();
            _cancel = null;
            NamedPipeConnection<T, T>[] connections;
            lock (_connections) connections = _connections.ToArray();
            foreach (var connection in connections)
            {
                connection.Close();
            }
        }

        /// <summary>
        /// The library's server uses this pipe only to give each client the name of its own data
        /// pipe; here a client stays on the instance it connected to.
        /// </summary>
        private async Task ListenAsync(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                var stream = new NamedPipeServerStream(_pipeName, PipeDirection.InOut,
                    NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                try
                {
                    await stream.WaitForConnectionAsync(token).ConfigureAwait(false);
                }
                catch (Exception ex) when (ex is OperationCanceledException || ex is IOException || ex is ObjectDisposedException)
                {
                    stream.Dispose();
                    if (token.IsCancellationRequested) return;
                    continue;
                }

                var id = Interlocked.Increment(ref _nextId);
                var connection = new NamedPipeConnection<T, T>(id, "Client " + id, stream);
                connection.ReceiveMessage += (c, message) => ClientMessage?.Invoke(c, message);
                connection.Disconnected += c =>
                {
                    lock (_connections) _connections.Remove(c);
                    ClientDisconnected?.Invoke(c);
                };
                lock (_connections) _connections.Add(connection);
                ClientConnected?.Invoke(connection);
                connection.Open();
            }
        }
    }
}
