/*
 * Declares the server manager's entry points for starting a backup or a restore.
 */
namespace Prisarix.InterfaceLibrary
{
    /// <summary>
    /// バックアップと復元
    /// </summary>
    public interface IServerManager
    {
        /// <summary>
        /// isWaitForExit defaults to false when the caller omits it.
        /// </summary>
        void PreBackup(bool isBackupAs, bool isWaitForExit = false);
        bool PreRestore();
    }
}
