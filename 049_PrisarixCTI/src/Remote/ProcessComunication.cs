/*
 * Keeps one shared set of named-pipe endpoints that exchange CTIComunicationData. Server A turns
 * each incoming message into a call to a freshly created notify manager, and it can also push
 * query and registration messages out. Server B only pushes call information and notify items out.
 * Client A listens on the same pipe as server A. Each Start method creates its endpoint at most
 * once and must run before the matching push methods. Pushes through A return quietly when A was
 * never started. Pushes through B and through the client need their endpoint to exist first.
 */
using Prisarix.CTI.Interface;
using Prisarix.CTIComunication;
using Prisarix.Core.Service;
using DryIoc;
using NamedPipeWrapper;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Prisarix.CTI.Remote
{
    /// <summary>
    /// CTI内での通信クラスです。
    /// </summary>
    internal class ProcessComunication
    {
        /// <summary>
        /// ServerA and ClientA both use this one pipe name, so the client connects to the pipe that
        /// server A listens on.
        /// </summary>
        public const string PIPE_NAME_A = "pipePrisarixCommunicationA";

        /// <summary>
        /// The instance is built when the class is first used, and that also resolves
        /// _notifyManager, so ContainerLocator.Container must already be set up by then.
        /// </summary>
        private static readonly ProcessComunication instance = new ProcessComunication();
        public static ProcessComunication Instance { get { return instance; } }

        /// <summary>
        /// 通知機能が有効であるときに案内を送信する。
        /// </summary>
        public NamedPipeServer<CTIComunicationData>? ServerA { get; private set; } = null;

        /// <summary>
        /// 通知機能のためのサーバークライアント。
        /// </summary>
        public NamedPipeClient<CTIComunicationData>? ClientA { get; private set; } = null;

        public NamedPipeServer<CTIComunicationData>? ServerB { get; private set; } = null;

        /// <summary>
        /// The factory is resolved once, but Create is called for each incoming message, so no
        /// notify manager is shared between messages.
        /// </summary>
        readonly INotifyManagerFactory _notifyManager =
           ContainerLocator.Container.Resolve<INotifyManagerFactory>();

        internal ProcessComunication()
        {
        }

        /// <summary>
        /// CTIサーバー起動
        /// </summary>
        internal void StartServerA()
        {
            // Guard against a second call, so only one server ever owns pipe A in this instance.
            if (ServerA is not null) { return; }
            ServerA = new NamedPipeServer<CTIComunicationData>(PIPE_NAME_A);
            // Connections are accepted with no per-client setup; all work happens in
            // ClientMessage.
            ServerA.ClientConnected += conn =>
            {
                return;
            };
            ServerA.ClientMessage += (conn, data) =>
            {
                var notifyManager = _notifyManager.Create();

                // A missing OriginalPhoneData or a missing field becomes an empty string, so the
                // manager never receives null numbers.
                notifyManager.電話番号 = data.OriginalPhoneData?.Tel ?? string.Empty;
                notifyManager.受信側電話番号1 = data.OriginalPhoneData?.ReceiverTel ?? string.Empty;
                notifyManager.FormedTel_DELETE = data.OriginalPhoneData?.FormedTel ?? string.Empty;
				// A null list is replaced by an empty one, so ProcessReceivedTelAsync always gets
				// a list.
				data.NotifyDataList ??= [];

                // The call is not awaited, so the handler returns before processing of the
                // received numbers finishes.
                notifyManager.ProcessReceivedTelAsync(data.NotifyDataList);

            };
            // Both handlers are attached before Start, so the first message already reaches
            // ClientMessage.
            ServerA.Start();
        }

        /// <summary>
        ///  サーバーの停止
        /// </summary>
        internal void StopServerA()
        {
            // Stopping a server that was never started does nothing.
            if (ServerA is null) { return; }
            ServerA.Stop();
        }

		/// <summary>
		/// クライアントにメッセージを送信する
		/// </summary>
		[ObsoleteAttribute("このメソッドは廃止されました。リモートでのシステムで、電話番号だけを送信することは有効な活動にみえない。", true)]
        internal void PushMessageFromServerA＿DELETE(string phoneNumber)
        {
            if (ServerA is null) { return; }
			ServerA.PushMessage(new()
			{
				CommunicatoinType = CommunicatoinTypes.sendPhoneData,
				OriginalPhoneData = new OriginalPhoneData() { Tel = phoneNumber }
			});
        }

        /// <summary>
        /// Sends a QUERY carrying the caller number, the receiving number and the formatted number
        /// together.
        /// </summary>
        internal void PushMessageFromServerA(string phoneNumber, string receiverTel, string formedTel)
        {
            if (ServerA is null) { return; }
            ServerA.PushMessage(new()
            {
                CommunicatoinType = CommunicatoinTypes.QUERY,
                OriginalPhoneData = new OriginalPhoneData() 
                { 
					Tel = phoneNumber,
					ReceiverTel = receiverTel,
                    FormedTel = formedTel
				}
            });
        }

        /// <summary>
        /// Only FormedTel is set in OriginalPhoneData here, so Tel and ReceiverTel arrive unset,
        /// next to the NotifyIds.
        /// </summary>
        internal void PushMessageFromServerA(NotifyIds notifyIds, string formedTel)
        {
            if (ServerA is null) { return; }
            ServerA.PushMessage(new()
            {
                CommunicatoinType = CommunicatoinTypes.NotifyOnRegistered,
                NotifyIds = notifyIds,
                OriginalPhoneData = new OriginalPhoneData()
                {
                    FormedTel = formedTel,
                }
            });
        }

        internal void StartServerB()
        {
            if (ServerB is not null) { return; }
            // Pipe B has its own name, so its clients are separate from those connected to pipe A.
            ServerB = new NamedPipeServer<CTIComunicationData>("pipePrisarixCommunicationB");
            ServerB.ClientConnected += conn =>
            {
                return;
            };
            ServerB.Start();
        }

        internal void StopServerB()
        {
            if (ServerB is null) { return; }
            ServerB.Stop();
            // Clearing the property lets a later StartServerB get past its guard and create a new
            // server.
            ServerB = null;
        }

        /// <summary>
        /// StartServerB must have run first, because ServerB is dereferenced with no null check.
        /// </summary>
        internal void PushMessageFromServerB(PhoneData phoneData)
        {
            ServerB.PushMessage(new ()
            {
                CommunicatoinType = CommunicatoinTypes.callInformation_Receipt,
                PhoneData = phoneData
            });
        }

        /// <summary>
        /// The notify list travels in Items, not in PhoneData, under the invokeNotify type.
        /// </summary>
        internal void PushMessageFromServerB(List<NotifyInvokeData> notifyDataList)
        {
            ServerB.PushMessage(new ()
            {
                CommunicatoinType = CommunicatoinTypes.invokeNotify,
                Items = notifyDataList
            });
        }

        /// <summary>
        /// 通知連携のためのAのクライアント。未実装。
        /// </summary>
        private void StartClientPipeA()
        {
            if (ClientA is not null) { return; }
            // "." names the local machine, so the client only reaches a pipe A server on this
            // computer.
            ClientA = new NamedPipeClient<CTIComunicationData>(PIPE_NAME_A, ".");
            ClientA.ServerMessage += (conn, data) =>
            {
                // Only the Tel of each server message is shown; all other fields are ignored.
                MessageBox.Show($"サーバーからのメッセージ: {data.OriginalPhoneData?.Tel}");
            };

            ClientA.Start();
        }

        internal void PushMessageFromClient(CTIComunicationData cTIComunicationData)
        {
            // ClientA is assigned only in StartClientPipeA, so that method must have run before
            // this call.
            ClientA.PushMessage(cTIComunicationData);
        }
    }
}
