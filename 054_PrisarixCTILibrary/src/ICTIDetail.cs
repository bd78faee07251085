/*
 * Declares the COM-visible, read-only view of one registrant record, matching CTIDetail's
 * properties, so COM clients can read event data but not change it.
 */
using System;
using System.Runtime.InteropServices;

namespace Prisarix.CTI.Library
{
    [ComVisible(true)]
    public interface ICTIDetail
    {
        string SerialNumber { get; }
        string No { get; }
        string Category { get; }
        string Group { get; }
        string Name { get; }
        string Address { get; }
        string Type { get; }
        string Ex1 { get; }

        DateTime DateTime { get; }
        string Tel { get; }
        string FormedTel { get; }
        String ReceiverTel { get; }
    }
}
