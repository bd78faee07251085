/*
 * Contract for the serial caller-ID client: set COMPort and CTIType, call StartAlohaClient before
 * WriteData, and read IsALOHA_ND5_6 after a probe. IAlohaClientFactory creates the instances.
 */
using Prisarix.CTI.Models;
using Prisarix.CTI.Notify;
using System.Collections.Generic;

namespace Prisarix.CTI.Interface
{
    public interface IAlohaClient
    {
        bool IsALOHA_ND5_6 { get; set; }

        CTIType CTIType { get; set; }
        string COMPort { get; set; }
        List<ReceiverTel> ReceiverTelList { get; set; }
        List<NotifyItem> NotifyItemList { get; set; }
        int PopupTime { get; set; }
        bool IsPlaySound { get; set; }

        bool StartAlohaClient();
        void CloseAlohaClient();
        void WriteData(byte[] data);
    }
    public interface IAlohaClientFactory
    {
        IAlohaClient Create();
    }
}
