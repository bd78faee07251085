/*
 * Declares the COM dispatch interfaces. ICTIManager gives callers StartCTI and StopCTI, and
 * IEvents is the source interface through which COM clients receive PhoneCalled and
 * PhoneDetailCalled.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Prisarix.CTI.Library
{
    [ComVisible(true)]
    [Guid("38CBCFE7-7F8C-43E3-9E61-0E60B3835FDC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICTIManager
    {
        /// <summary>
        /// Late-bound COM callers bind to these DispIds, so changing them breaks existing clients.
        /// </summary>
        [DispIdAttribute(1)]
        [Description("ガンジスCTIとの接続を開始します。")]
        void StartCTI();

        [DispIdAttribute(2)]
        [Description("ガンジスCTIとの接続を解除します。")]
        void StopCTI();
    }

    [ComVisible(true)]
    [Guid("D99676BB-8CD6-4CFE-887B-452825026231")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEvents
    {
        [DispIdAttribute(1)]
        void PhoneCalled(CTIManager sender, CTIInfo info);
        [DispIdAttribute(2)]
        void PhoneDetailCalled(CTIManager sender, CTIObj obj);
    }
}
