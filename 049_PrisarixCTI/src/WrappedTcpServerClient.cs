using System.Threading.Tasks;
using Unclassified.Net;

namespace Prisarix.CTI
{
    /// <summary>
    /// CTIサーバー側で、接続してきたCTIクライアント1台を表します。サーバーは送るだけなので、
    /// 受け取ったデータは捨てます。
    /// </summary>
    public class WrappedTcpServerClient : AsyncTcpClient
    {
        protected override Task OnReceivedAsync(int count)
        {
            this.ByteBuffer.Dequeue(count);
            return Task.CompletedTask;
        }
    }
}
