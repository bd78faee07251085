/*
 * Service side of a second duplex WCF contract that pushes CTI caller information to a registered
 * client. RegisterClient captures the calling client's callback channel into a static field shared
 * by all HostB instances, and every send method returns silently until that has happened. When a
 * callback fails, the sends log to the console and rethrow; the two CTI-info sends call
 * WcfOnCTI.ReCreateHost first. CallbackB implements the callback contract with empty methods.
 */
using System;
using System.ServiceModel;

namespace Prisarix.CTI
{
    public class HostB : IHostB
    {
        /// <summary>
        /// クライアント側の「戻り値を受けるメソッド」（コールバック）にアクセスするためのインスタンス
        /// </summary>
        static ICallbackB callback = null;

        /// <summary>
        /// Must run inside a WCF operation so that OperationContext.Current exists; a later
        /// registration replaces the earlier client's channel.
        /// </summary>
        public void RegisterClient(string message)
        {
            Console.WriteLine("WCF Host received: " + message);
            // クライアント側の「戻り値を受けるメソッド」（コールバック）を取得します。
            callback = OperationContext.Current.GetCallbackChannel<ICallbackB>();
            callback.SendClientB("ガンジスCTI:登録できました");
        }

        /// <summary>
        /// WCFテスト
        /// </summary>
        /// <param name="text"></param>
        public void SendToClient(string text)
        {
            // With no client registered yet, the text is dropped without an error.
            if (callback == null) return;
            try
            {
                callback.SendClientB(text);
            }
            catch (Exception)
            {
                Console.WriteLine("クライアントに送信できませんでした。：" + text);
                // The rethrow keeps the original exception for the caller, and unlike the CTI
                // sends, no host recreation happens here.
                throw;
            }
        }

        /// <summary>
        /// WCF CTI情報送信
        /// </summary>
        public void SendCTIInfoFromHost(string no, DateTime dt, string Tel, string FormedTel, string ReceiverTel)
        {
            Console.WriteLine("SendCTIInfoFromHostが開始されました。");
            if (callback == null) return;
            try
            {
                callback.SendCTIInfo(no, dt, Tel, FormedTel, ReceiverTel);
            }
            catch (Exception)
            {
                // The host is recreated before the exception is rethrown, so the caller still sees
                // the failure.
                Console.WriteLine("クライアントに送信できませんでした。：RaiseCTIInfo");
                //ホスト再起動
                WcfOnCTI.ReCreateHost();
                throw;
            }
        }
        /// <summary>
        /// WCF CTI情報送信
        /// 紐づけられている電話番号が多い場合のため
        /// </summary>
        public void SendCTIDetailListFromHost(string obj)
        {
            Console.WriteLine("SendCTIDetailListFromHostが開始されました。");
            if (callback == null) return;
            try
            {
                callback.SendCTIDetailList(obj);
            }
            catch (Exception)
            {
                Console.WriteLine("クライアントに送信できませんでした。：SendCTIDetailListFromHost");
                //ホスト再起動
                WcfOnCTI.ReCreateHost();
                throw;
            }
        }
    }

    /// <summary>
    /// Every method is empty, so callbacks delivered to this object are discarded.
    /// </summary>
    class CallbackB : ICallbackB
    {
        /// <summary>
        /// WCFテスト
        /// </summary>
        /// <param name="message"></param>
        public void SendClientB(string message)
        {
        }
        /// <summary>
        /// CTI情報（発信者情報）送付
        /// </summary>
        public void SendCTIInfo(string no, DateTime dt, string Tel, string FormedTel, string ReceiverTel)
        {
        }
        /// <summary>
        /// CTI情報（発信者情報）送付
        /// 紐づけられている電話番号が多い場合のため
        /// </summary>
        public void SendCTIDetailList(string obj)
        {
        }

    }
}
