/*
 * Contract for a notify manager: caller and receiver numbers and display settings are set as
 * properties, then ProcessReceivedTelAsync handles a list of NotifyData. INotifyManagerFactory
 * creates the instances.
 */
using Prisarix.CTI.Notify;
using Prisarix.CTIComunication;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Prisarix.CTI.Interface
{
    interface INotifyManager
    {
        List<Models.ReceiverTel> ReceiverTelList { get; set; }
        List<Notify.NotifyItem> NotifyItemList { get; set; }
        int PopupTime { get; set; }
        bool IsPlaySound { get; set; }
        public string 電話番号 { get; set; }
        string FormedTel_DELETE { get; set; }
        public string 受信側電話番号1 { get; set; }

        Task ProcessReceivedTelAsync(List<NotifyData> list);
    }

    interface INotifyManagerFactory {
        INotifyManager Create();
    }
}
