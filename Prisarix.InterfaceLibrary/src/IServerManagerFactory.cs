/*
 * Declares how an IServerManager is obtained, optionally tied to a window by its GUID.
 */
namespace Prisarix.InterfaceLibrary
{
    /// <summary>
    /// IServerManagerを作る。windowGuidが空でなければ、そのウィンドウの配下にダイアログを表示する。
    /// </summary>
    public interface IServerManagerFactory
    {
        IServerManager Create(string windowGuid = "");
    }
}
