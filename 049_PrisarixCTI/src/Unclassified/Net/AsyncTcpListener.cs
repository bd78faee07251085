/*
 * For each accepted socket, creates a TClient bound to it through ServerTcpClient and registers it
 * under its remote endpoint. It then sets the used-license count to the registry size and returns
 * that client's RunAsync task. Because the socket is handed over, that task skips dialing, never
 * reconnects and ends when the client disconnects.
 */
using System.Net.Sockets;
using System.Threading.Tasks;
using DryIoc;
using Prisarix.Core.Service;
using Prisarix.CTI.Interface;

namespace Unclassified.Net
{
    /// <summary>
    /// 非同期処理TCPクライアント用のリスナー。
    /// </summary>
    public class AsyncTcpListener<TClient>
        : AsyncTcpListener
        where TClient : AsyncTcpClient, new()
    {
        public AsyncTcpListener()
        {
        }

        /// <summary>
        /// クライアントからの通信があったときにクライアントの通信終了まで返ってこない。
        /// </summary>
        protected override Task OnClientConnected(TcpClient tcpClient)
        {
            var asyncTcpClient = new TClient { ServerTcpClient = tcpClient };
            AsyncTcpClientListOnServer.Add(tcpClient.Client.RemoteEndPoint.ToString(), asyncTcpClient);

            //  ココに記載すると無料版クライアントの総数を表示できる
            ContainerLocator.Container.Resolve<ICTIMain>().UsedLicensedCount = AsyncTcpClientListOnServer.Count;
            return asyncTcpClient.RunAsync();
        }
    }
}
