/*
 * Implements both sides of the duplex contract. HostB is a service implementation whose operations
 * do nothing here. CallbackB is the client's callback object that WCF calls when the host pushes
 * data. It forwards call details and registrant lists to the static CTIManager instance, which
 * raises the matching events.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;

using Prisarix.CTI.Library;
using System.Runtime.InteropServices;

namespace Prisarix.CTI.Library
{
    [ComVisible(false)]
    public class HostB : IHostB
    {
        /// <summary>
        /// 接続を登録
        /// </summary>
        /// <param name="message"></param>
        public void RegisterClient(string message)
        {
        }

        public void SendToClient(string text)
        {
        }

        public void SendCTIInfoFromHost(string no, DateTime dt, String Tel, String FormedTel, String ReceiverTel)
        {
        }
        public void SendCTIDetailListFromHost(string obj)
        {
        }
    }

    class CallbackB : ICallbackB
    {
        /// <summary>
        /// サーバーからTextを受信したセッションで処理
        /// </summary>
        /// <param name="message"></param>
        public void SendClientB(string message)
        {
            // Writes the text to the console and nothing more; plain text messages raise no event.
            Console.WriteLine("CTI Client received: " + message);
        }
        /// <summary>
        /// サーバーから電話情報を受信したセッションで処理
        /// </summary>
        /// <param name="dt"></param>
        public void SendCTIInfo(string no, DateTime dt, String tel, string FormedTel, String ReceiverTel)
        {
            // Needs CTIManager.ctiManagerClass to be set, that is, a manager must have been
            // constructed before the host calls back.
            CTIManager.ctiManagerClass.RaiseCTIInfo(no, dt, tel, FormedTel, ReceiverTel);
        }
        /// <summary>
        /// サーバーから登録者情報を受信したセッションで処理
        /// </summary>
        /// <param name="json"></param>
        public void SendCTIDetailList(string json)
        {
            // The JSON must be an array of objects whose members match NotifyInvokeData, for
            // example [{"No":"1","Name":"A"}]. A malformed string throws out of the callback.
            IList<NotifyInvokeData> list = WCFUtil.Deserialize<IList<NotifyInvokeData>>(json);
            
            // Copied into a List because RaiseCTIDetailList takes a List and not an IList.
            List<NotifyInvokeData> dataList = new List<NotifyInvokeData>(list);
            CTIManager.ctiManagerClass.RaiseCTIDetailList(dataList);
        }
    }
}
