/*
 * Contract for launching a process with a received call's data, receiver number and title; a
 * factory is included.
 */
using Prisarix.CTIComunication;

namespace Prisarix.CTI.Interface
{
    interface IOpenProcessManager {
        public void OpenProcess(string receiverTel, string receiverTelTitle, NotifyData noftifyDataShow);
    }

    interface IOpenProcessManagerFactory
    {
        IOpenProcessManager Instance();
    }
}
