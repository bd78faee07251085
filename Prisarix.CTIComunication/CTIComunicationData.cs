using System;
using System.Collections.Generic;

namespace Prisarix.CTIComunication
{
    /// <summary>
    /// The kind of a pipe message, and so which of its members are filled.
    /// </summary>
    public enum CommunicatoinTypes
    {
        /// <summary>CTI → main program: who is calling (OriginalPhoneData).</summary>
        QUERY,
        /// <summary>Main program → CTI: the records found (NotifyDataList, OriginalPhoneData echoed).</summary>
        Reply,
        /// <summary>CTI → main program: show the record (NotifyIds).</summary>
        NotifyOnRegistered,
        /// <summary>CTI → main program: a number with no record.</summary>
        NotifyOnNotRegistered,
        sendPhoneData,
        deleteNotify,
        /// <summary>CTI → library clients: a call came in (PhoneData).</summary>
        callInformation_Receipt,
        /// <summary>CTI → library clients: the caller's records (Items).</summary>
        invokeNotify,
    }

    /// <summary>
    /// One message on the CTI pipes.
    /// </summary>
    public class CTIComunicationData
    {
        public CommunicatoinTypes CommunicatoinType { get; set; }
        public OriginalPhoneData? OriginalPhoneData { get; set; }
        public List<NotifyData>? NotifyDataList { get; set; }
        public NotifyIds? NotifyIds { get; set; }
        public PhoneData? PhoneData { get; set; }
        public List<NotifyInvokeData>? Items { get; set; }
    }

    /// <summary>
    /// The numbers of an incoming call as received.
    /// </summary>
    public class OriginalPhoneData
    {
        public string Tel { get; set; } = "";
        public string ReceiverTel { get; set; } = "";
        public string FormedTel { get; set; } = "";
    }

    /// <summary>
    /// The record to show: its table and base ids.
    /// </summary>
    public class NotifyIds
    {
        public int? TableId { get; set; }
        public int? BaseId { get; set; }
    }

    /// <summary>
    /// A received call as announced to library clients.
    /// </summary>
    public class PhoneData
    {
        public int SerialNumber { get; set; }
        public DateTime DateTime { get; set; }
        public string Tel { get; set; } = "";
        public string FormedTel { get; set; } = "";
        public string ReceiverTel { get; set; } = "";
    }

    /// <summary>
    /// One caller record as sent to library clients.
    /// </summary>
    public class NotifyInvokeData
    {
        public string SerialNumber { get; set; } = "";
        public string No { get; set; } = "";
        public string Category { get; set; } = "";
        public string Group { get; set; } = "";
        public string Name { get; set; } = "";
        public string Address { get; set; } = "";
        public string Ex1 { get; set; } = "";
        public DateTime dt { get; set; }
        public string Tel { get; set; } = "";
        public string FormedTel { get; set; } = "";
        public string ReceiverTel { get; set; } = "";
    }
}
