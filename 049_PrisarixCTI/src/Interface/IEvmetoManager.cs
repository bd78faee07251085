/*
 * Contract for a synchronous send of call data with the receiver number and name; its factory
 * supplies instances.
 */
using Prisarix.CTIComunication;

namespace Prisarix.CTI.Interface
{
    interface IEvmetoManager
    {
        public void SendEvmeto(string 受信側電話番号, string 受信側電話番号名称, NotifyData NoftifyDataShow);
    }

    interface IEvmetoManagerFactory
    {
        IEvmetoManager Instance();
    }
}
