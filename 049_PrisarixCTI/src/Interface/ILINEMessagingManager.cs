/*
 * Contract for sending a call notification through LINE messaging for a receiver number and title,
 * returning a string asynchronously.
 */
using Prisarix.CTIComunication;
using System.Threading.Tasks;

namespace Prisarix.CTI.Interface
{
    interface ILINEMessagingManager {
        public Task<string> LINEMessagingAsync(string receiverTel, string receiverTelTitle, NotifyData noftifyDataShow);
    }

    interface ILINEMessagingManagerFactory
    {
        ILINEMessagingManager Instance();
    }
}
