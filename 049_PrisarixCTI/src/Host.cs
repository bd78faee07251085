/*
 * Sends record-display data (a group ID and a person ID) to another process over a WCF named pipe.
 * WCFMain keeps one static IHost channel, and WCFStartAsClient must run before the first send,
 * because WCFデータを送る returns false at once while that channel is null. Once the channel is set, a
 * failed send rebuilds it on the same pipe address and retries a single time. Host and Callback
 * are WCF endpoints that only write what they receive to the console.
 */
using System;
using System.ServiceModel;

namespace Prisarix.CTI
{
    public class CTICallBackData {
        public int? GrpID { get; set; } = null;
        public int? PersonID { get; set; } = null;
    }

    public class Host : IHost
    {
        /// <summary>
        /// CTIデータ送付
        /// </summary>
        /// <param name="message"></param>
        public void SendHost(CTICallBackData message)
        {
            // A null GrpID prints as an empty string through Nullable ToString, so the logged line
            // ends right after the colon.
            Console.WriteLine("CTI Host received: " + message.GrpID.ToString());
        }
    }

    class Callback : ICallback
    {
        /// <summary>
        /// CTIデータ受領
        /// </summary>
        /// <param name="message"></param>
        public void SendClient(string message)
        {
            Console.WriteLine("CTI Client received: " + message);
        }
    }


    /// <summary>
    /// CTIでガンジスを開いた時に見せるデータをWCFで送る
    /// </summary>
    public static class WCFMain
    {

        /// <summary>
        /// This one channel is shared by every send and is replaced on each reconnect.
        /// </summary>
        static IHost Host { get; set; } = null;

        /// <summary>
        /// クライアントモードで起動する
        /// </summary>
        public static void WCFStartAsClient()
        {
            //NetNamedPipeBindingをnew
            NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);

            //DuplexChannelFactoryのインスタンスを作成
            //引数１：InstanceContextにコールバックのServiceを渡す
            //引数２：上で作ったNetNamedPipeBindingを渡す
            //引数３：EndPointのAddressを渡す
            Host = DuplexChannelFactory<IHost>.CreateChannel(
                 new InstanceContext(new Callback()), binding, new EndpointAddress("net.pipe://localhost/wcfPrisarixCommunicationA"));
        }

        #region WCF
        /// <summary>
        /// HOSTにWCFデータを送る。ダメだったらクライアントで起動して送る
        /// 送信するHostがあるかどうかの結果を返す
        /// </summary>
        /// <param name="data"></param>
        public static bool WCFデータを送る(CTICallBackData data)
        {

            //送信して戻値がなかったら、送信するHostがない、falseを返す
            if (Host == null) return false;

            try
            {
                Host.SendHost(data);
            }
            catch (Exception)
            {
                // The broken channel is replaced with a new one on the same pipe and the data is
                // sent once more; a second failure returns false.
                try
                {
                    //CTIからガンジス起動している場合診は、CTIがホストなので、ガンジスはクライアントとして起動する。
                    WCFStartAsClient();
                    Host.SendHost(data);
                }
                catch (Exception)
                {
                    //送信しようとしたが送信できなかった場合はfalse
                    return false;
                }
            }

            // True only means that SendHost returned without throwing on one of the two attempts.
            return true;
        }

        /// <summary>
        /// The success flag is discarded, so a failed display request goes unreported to the
        /// caller.
        /// </summary>
        public static void ShowRecordInPrisarix(int? grpID, int? personID)
        {
            //ガンジスで該当レコードを表示するために送る
            WCFデータを送る(new CTICallBackData() { GrpID = grpID, PersonID = personID });
        }

        #endregion
    }
}
