/*
 * Contract for a window-level host: it exposes the data context and current records, change and
 * save flags, and reload, save and close operations.
 */
using Prisarix.Core.Entity;

namespace Prisarix.Core.Interface {
    public interface ICombinationMain {
        PrisarixEntities Context { get; }
        InfoInterface InfoAZ { get; }
        string Title { get; set; }
        InfoInterface InfoOnInfoGrid { get; }
        bool HasChanged { get; set; }
        bool HasSaved { get; set; }
        bool IsExecuteReloadOnClosed { get; set; }
        string DialogServiceWindowGuid { get; }
        void ReloadAll();
        bool Save();
        void Close();
        string GetWindowGuid();
        void ReloadHistoryView();
        void Dispose();
    }
}
