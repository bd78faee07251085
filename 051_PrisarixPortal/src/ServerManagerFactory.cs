/*
 * Creates a new ServerManager on each call; only a non-null, non-empty windowGuid is written to
 * its DialogService, otherwise its default stays.
 */
using Prisarix.Config.Server;
using Prisarix.InterfaceLibrary;

namespace Prisarix.Portal;

public class ServerManagerFactory : IServerManagerFactory
{
    public IServerManager Create(string windowGuid = "")
    {
        var result = new ServerManager();
        // 値が設定されている場合は、指定したウインドウの配下に表示する
        if (!string.IsNullOrEmpty(windowGuid))
        {
            result.DialogService.WindowGuid = windowGuid;
        }
        return result;
    }
}
