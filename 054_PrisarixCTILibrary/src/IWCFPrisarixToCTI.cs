/*
 * Defines the WCF duplex contract between this library and the host. IHostB holds the calls the
 * client makes, and ICallbackB holds the calls the host makes back on the client's CallbackB.
 * Every operation is one-way, so a call returns without waiting for a reply or a fault.
 */
using System;
using System.ServiceModel;
using System.Windows.Threading;

namespace Prisarix.CTI.Library
{
    [ServiceContract(CallbackContract = typeof(ICallbackB))]
    interface IHostB
    {
        [OperationContract(IsOneWay = true)]
        void RegisterClient(string message);
        [OperationContract(IsOneWay = true)]
        void SendToClient(string text);
        [OperationContract(IsOneWay = true)]
        void SendCTIInfoFromHost(string no, DateTime dt, String Tel, String FormedTel, String ReceiverTel);
        [OperationContract(IsOneWay = true)]
        void SendCTIDetailListFromHost(string obj);
    }
    [ServiceContract]
    interface ICallbackB
    {
        [OperationContract(IsOneWay = true)]
        void SendClientB(string message);
        [OperationContract(IsOneWay = true)]
        void SendCTIInfo(string no, DateTime dt, String Tel, String FormedTel, String ReceiverTel);
        [OperationContract(IsOneWay = true)]
        void SendCTIDetailList(string obj);
    }
}
