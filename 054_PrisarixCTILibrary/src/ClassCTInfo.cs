/*
 * Defines the event-argument classes for the two CTI events: CTIInfo for one incoming call and
 * CTIDetail for one registrant row. Both implement read-only COM interfaces but keep public
 * setters for the .NET code that fills them.
 */
using System;
using System.Runtime.InteropServices;

namespace Prisarix.CTI.Library
{
    [ClassInterface(ClassInterfaceType.None)]
    public class CTIInfo : EventArgs, ICTIInfo
    {
        public string SerialNumber { get; set; }
        public DateTime DateTime { get; set; }
        public string Tel { get; set; }
        public string FormedTel { get; set; }
        public String ReceiverTel { get; set; }

    }

    /// <summary>
    /// Mirrors NotifyInvokeData with dt renamed to DateTime, and is filled by RaiseCTIDetailList.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CTIDetail : EventArgs, ICTIDetail
    {
        public string SerialNumber { get; set; }
        public string No { get; set; }
        public string Category { get; set; }
        public string Group { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Type { get; set; }
        public string Ex1 { get; set; }
        public DateTime DateTime { get; set; }
        public string Tel { get; set; }
        public string FormedTel { get; set; }
        public String ReceiverTel { get; set; }

    }
}
