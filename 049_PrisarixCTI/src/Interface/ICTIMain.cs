/*
 * Contract for the main CTI controller, which exposes connection-state flags, the used license
 * count and notify items to bindings through INotifyPropertyChanged. It covers starting CTI,
 * opening and stopping a TCP server and client, sending data to connected clients, connecting and
 * disconnecting singly or all at once, and toggling listen notifications.
 */
using Prisarix.CTI.Notify;
using System.Collections.Generic;
using System.ComponentModel;
using Unclassified.Net;

namespace Prisarix.CTI.Interface
{
    public interface ICTIMain : INotifyPropertyChanged
    {
        List<NotifyItem> NotifyItemList { get; set; }
        bool IsCTIConnected { get; set; }
        bool IsCTIServerOn { get; set; }
        bool IsCTIClientOn { get; set; }
        int UsedLicensedCount { get; set; }
        bool IsPrisarixOpend { get; set; }

        bool IsOnStartup { get; set; }

        void StartCTI();
        void OpenCTIServerAsync();
        void OpenCTIClientAsync();

        AsyncTcpListener<WrappedTcpServerClient> AsyncTcpListenerServer { get; }
        List<WrappedTcpClient> WrappedTcpClientList { get; }
        void TryCTIServerSend();
        void CTIServerSendtoClients(string data);
        void StopCTIClient(bool IsNoMessage = false);
        void StopCTIServer();
        void Connect();
        void Disconnect();
        void 全て接続();
        void 全て切断();

        void ListenNotifyOnOff();
    }
}
