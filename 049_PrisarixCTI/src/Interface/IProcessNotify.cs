/*
 * Contract used by AlohaClient for each received call: ProcessReceivedTel takes the caller text
 * and a receiver number.
 */
using Prisarix.CTI.Notify;
using System.Threading.Tasks;

namespace Prisarix.CTI.Interface
{
    interface IProcessNotifyManager
    {
        Task ProcessReceivedTel(string incomingTel, string receiverTel);
    }

    interface IProcessNotifyManagerFactory
    {
        IProcessNotifyManager Create();
    }
}
