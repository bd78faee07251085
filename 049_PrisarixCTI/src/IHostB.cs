/*
 * Declares WCF service contracts for a duplex host: IHost is paired with the ICallback callback,
 * and the public IHostB is paired with ICallbackB, whose three notification methods take the same
 * parameters as IHostB's send methods. Every operation is one-way, so a caller gets no return
 * value or fault back and does not wait for the other side to finish.
 */
using System;
using System.ServiceModel;

namespace Prisarix.CTI
{
    [ServiceContract]
    interface ICallback
    {
        /// <summary>
        /// One-way, so the server continues without waiting for the client to handle the message.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendClient(string message);
    }

    [ServiceContract]
    interface ICallbackB
    {
        //サーバーからクライアントへの通知。
        [OperationContract(IsOneWay = true)]
        void SendClientB(string message);

        [OperationContract(IsOneWay = true)]
        void SendCTIInfo(string no, DateTime dt, string Tel, string FormedTel, string ReceiverTel);

        [OperationContract(IsOneWay = true)]
        void SendCTIDetailList(string obj);
    }

    [ServiceContract(CallbackContract = typeof(ICallback))]
    interface IHost
    {
        [OperationContract(IsOneWay = true)]
        void SendHost(CTICallBackData message);

    }

    /// <summary>
    ///  通知用の公開WCFインターフェース
    /// </summary>
    [ServiceContract(CallbackContract = typeof(ICallbackB))]
    public interface IHostB
    {
        //クライアントへの登録をリクエスト
        [OperationContract(IsOneWay = true)]
        void RegisterClient(string message);

        //サーバーからクライアントへ通知
        [OperationContract(IsOneWay = true)]
        void SendToClient(string text);

        ///CTIデータ送信用処理-->CTIInfoView
        [OperationContract(IsOneWay = true)]
        void SendCTIInfoFromHost(string no, DateTime dt, string Tel, string FormedTel, string ReceiverTel);

        ///CTIデータ送信用処理-->CTIInfoViewDetailList.csvの追記
        [OperationContract(IsOneWay = true)]
        void SendCTIDetailListFromHost(string obj);


    }
}
