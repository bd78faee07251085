// Stand-in for Unclassified.Net.AsyncTcpListener (the listener of the AsyncTcpClient library whose
// generic subclass 049 holds in Unclassified/Net): accepts TCP clients on IPAddress:Port and hands
// each to OnClientConnected; AsyncTcpClientListOnServer holds the connected clients by remote
// end point until their connection ends.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Unclassified.Net
{
    public abstract class AsyncTcpListener
    {
        private TcpListener _tcpListener;

        public IPAddress IPAddress { get; set; } = IPAddress.IPv6Any;
        public int Port { get; set; }

        public Dictionary<string, AsyncTcpClient> AsyncTcpClientListOnServer { get; } = new Dictionary<string, AsyncTcpClient>();

        public event EventHandler<AsyncTcpEventArgs> Message;

        public async Task RunAsync()
        {
            _tcpListener = new TcpListener(IPAddress, Port);
            if (IPAddress.Equals(IPAddress.IPv6Any)) _tcpListener.Server.DualMode = true;
            _tcpListener.Start();
            Message?.Invoke(this, new AsyncTcpEventArgs("Waiting for connections on " + IPAddress + ":" + Port));
            try
            {
                while (true)
                {
                    var tcpClient = await _tcpListener.AcceptTcpClientAsync();
                    var endPoint = tcpClient.Client.RemoteEndPoint?.ToString() ?? "";
                    Message?.Invoke(this, new AsyncTcpEventArgs("Client connected from " + endPoint));
                    _ = Task.Run(async () =>
                    {
                        try
                        {
                            await OnClientConnected(tcpClient);
                        }
                        catch (Exception ex)
                        {
                            Message?.Invoke(this, new AsyncTcpEventArgs("Client " + endPoint + " failed", ex));
                        }
                        finally
                        {
                            lock (AsyncTcpClientListOnServer) AsyncTcpClientListOnServer.Remove(endPoint);
                        }
                    });
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException) when (_tcpListener == null)
            {
            }
        }

        public void Stop(bool closeClients)
        {
            var listener = _tcpListener;
            _tcpListener = null;
            listener?.Stop();
            if (!closeClients) return;
            AsyncTcpClient[] clients;
            lock (AsyncTcpClientListOnServer) clients = AsyncTcpClientListOnServer.Values.ToArray();
            foreach (var client in clients) client.Dispose();
        }

        protected abstract Task OnClientConnected(TcpClient tcpClient);
    }
}
