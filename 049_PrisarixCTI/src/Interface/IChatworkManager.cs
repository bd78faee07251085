/*
 * Contract for sending a call notification to Chatwork for a receiver number and title, returning
 * a string asynchronously.
 */
using Prisarix.CTIComunication;
using System.Threading.Tasks;

namespace Prisarix.CTI.Interface
{
    interface IChatworkManager
    {
        public Task<string> SendChatworkAsync(string receiverTel, string receiverTelTitle, NotifyData noftifyDataShow);
    }

    interface IChatworkManagerFactory
    {
        IChatworkManager Instance();
    }
}
