/*
 * Declares a call that opens the server settings screen.
 */
namespace Prisarix.InterfaceLibrary
{
    /// <summary>
    /// 画面の呼び出し（サーバー設定）
    /// </summary>
    public interface IViewController2
    {
        /// <summary>
        /// Takes its three strings as one named tuple: test text, start message and HTML path.
        /// </summary>
        void ShowServerConfig((string forTestText, string startMessage, string htmlPath) message);
    }
}
