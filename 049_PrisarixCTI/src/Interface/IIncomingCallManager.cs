/*
 * Contract for a bindable history of IncomingCall records that can be loaded, appended to and
 * cleared.
 */
using Prisarix.CTI.Models;
using Prisarix.CTIComunication;
using System.Collections.ObjectModel;

namespace Prisarix.CTI.Interface
{
    public interface IIncomingCallManager
    {
        ObservableCollection<IncomingCall> IncomingCallList { get; set; }
        void LoadHistory();
        void AddIncomingRecord(IncomingCall r);
        void ClearIncomingRecord();
    }
}
