using Prisarix.CTI.Notify;

namespace Prisarix.CTI.Interface
{
    interface IProcessNotifyManager
    {
        /// <summary>
        /// AlohaClient calls this with an empty receiverTel.
        /// </summary>
        void ProcessReceivedTel(string incomingTel, string receiverTel);
    }

    interface IProcessNotifyManagerFactory
    {
        IProcessNotifyManager Create();
    }
}
