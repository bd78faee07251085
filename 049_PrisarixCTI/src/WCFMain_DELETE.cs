/*
 * Hosts a named-pipe server on a fixed pipe name and keeps the names of connected clients in a
 * set. Data of type CTIComunicationData is sent out through that server.
 */
using Prisarix.CTIComunication;

using NamedPipeWrapper;

using System.Collections.Generic;

namespace Prisarix.CTI;

public class WCFMain_DELETE
{
    public const string PIPE_NAME = "pipePrisarixCommunicationA";

    /// <summary>
    /// The server is created when the object is built, but it does not listen until
    /// WCFStartAsClient calls Start.
    /// </summary>
    private readonly NamedPipeServer<CTIComunicationData> _server = new(PIPE_NAME);
    private readonly ISet<string> _clients = new HashSet<string>();

    private void WCFStartAsClient()
    {
        // The handlers are attached before Start, so no connect, disconnect or message event is
        // missed.
        _server.ClientConnected += OnClientConnected;
        _server.ClientDisconnected += OnClientDisconnected;
        _server.ClientMessage += (client, message) => AddLine(message);
        _server.Start();

    }

    private void OnClientConnected(NamedPipeConnection<CTIComunicationData, CTIComunicationData> connection)
    {
        // Names are kept in a HashSet, so a repeated connection name is stored only once, and
        // removing an unknown name does nothing.
        _clients.Add(connection.Name);
        UpdateClientList();
    }
    private void OnClientDisconnected(NamedPipeConnection<CTIComunicationData, CTIComunicationData> connection)
    {
        _clients.Remove(connection.Name);
        UpdateClientList();
    }
    private void AddLine(CTIComunicationData message)
    {
    }

    private void SendDataToGange(CTIComunicationData data)
    {
        _server.PushMessage(data);
    }

    private void UpdateClientList()
    {
    }

    private void UpdateClientListImpl()
    {
    }
}
