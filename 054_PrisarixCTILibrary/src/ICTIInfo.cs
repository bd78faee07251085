/*
 * Declares the COM-visible, read-only view of an incoming-call record, which CTIInfo implements.
 */
using System;
using System.Runtime.InteropServices;

namespace Prisarix.CTI.Library
{
    [ComVisible(true)]
    public interface ICTIInfo
    {
        string SerialNumber { get; }
        DateTime DateTime { get; }
        string Tel { get; }
        string FormedTel { get; }
        String ReceiverTel { get; }
    }
}
