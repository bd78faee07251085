/*
 * Runs one named pipe shared through a single static instance. The server side turns any incoming
 * message into a request to open the main application. The client side connects to that pipe on
 * the local machine to send one. Each Start method returns early if its side already exists.
 */
using System.Windows;
using DryIoc;
using Prisarix.Core.Service;
using NamedPipeWrapper;

namespace Prisarix.Portal;

public class ProcessComunication
{
    public const string PIPE_NAME_A = "pipePrisarixPortalCommunicationA";
    public static ProcessComunication Instance => instance;
    private static readonly ProcessComunication instance = new();
    public NamedPipeServer<string> ServerA { get; private set; }
    public NamedPipeClient<string> ClientA { get; private set; }

    // サーバーパイプ起動（他のアプリケーションから情報を受け取る）
    internal void StartServerA()
    {
        if (ServerA != null) return;
        ServerA = new(PIPE_NAME_A);
        ServerA.ClientConnected += conn => { };
        // The message text is ignored; Dispatcher.Invoke runs StartPrisarix on the UI thread,
        // whichever thread raises the event.
        ServerA.ClientMessage += (conn, data) =>
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                ContainerLocator.Container.Resolve<StartupHelper>().StartPrisarix();
            });
        };
        ServerA.Start();
    }

    // サーバーパイプの停止
    internal void StopServerA()
    {
        if (ServerA == null) return;
        ServerA.Stop();
    }

    // 他のアプリケーションに情報を送るクライアントパイプを起動
    internal void StartClientPipeA()
    {
        if (ClientA != null) return;
        ClientA = new(PIPE_NAME_A, ".");
        ClientA.Start();
        // Waits at most 10,000 ms for the server side to accept.
        ClientA.WaitForConnection(10_000);
    }

    // クライアントパイプで情報を送る
    internal void PushMessageFromClient(string cTIComunicationData)
    {
        ClientA?.PushMessage(cTIComunicationData);
    }
}
