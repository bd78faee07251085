/*
 * Contract for opening a URL for a received call, given the receiver number, title and NotifyData.
 */
using Prisarix.CTIComunication;

namespace Prisarix.CTI.Interface
{
    interface IURLManager {
        public void OpenURL(string receiverTel, string receiverTelTitle, NotifyData noftifyDataShow);
    }

    interface IURLManagerFactory
    {
        IURLManager Instance();
    }
}
