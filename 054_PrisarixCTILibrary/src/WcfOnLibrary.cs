/*
 * Holds a single client-side WCF connection to the host as static state, shared by every
 * CTIManager. StartWCFAsClient builds a duplex channel factory over an unsecured named pipe, with
 * a new CallbackB as the callback target, and creates a channel. RegisterClientToHost sends the
 * registration message over that channel and rebuilds the connection once if the send fails.
 * CloseWCF shuts the factory down.
 */
using System;
using System.ServiceModel;
using System.Runtime.InteropServices;
using System.Windows;

namespace Prisarix.CTI.Library
{
    [ComVisible(false)]
    public static class WcfOnLibrary
    {
        private static IHostB HostB { get; set; }
        private static CallbackB callbackb { get; set; } // コールバック・インスタンス
        private static DuplexChannelFactory<IHostB> factory { get; set; }

        public static void StartWCFAsClient()
        {
            // コールバック・インスタンスを生成
            callbackb = new CallbackB();
            // NetNamedPipeSecurityMode.None turns off transport security. The host's binding must
            // use the same setting or the connection fails.
            NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);

            // コールバック・インスタンスを引数にDuplexChannelFactoryを生成。
            factory = new DuplexChannelFactory<IHostB>(new InstanceContext(callbackb), binding);
            factory.Endpoint.Binding = binding;
            factory.Endpoint.Contract.ContractType = typeof(IHostB);

            // The client and the host must agree on this pipe address.
            factory.Endpoint.Address = new EndpointAddress("net.pipe://localhost/wcfPrisarixCommunicationB");

            // The channel opens on its first call and not here, so connection errors surface in
            // RegisterClientToHost.
            HostB = factory.CreateChannel();
        }

        public static void CloseWCF()
        {
            try
            {
                // Close waits for a graceful shutdown and can throw if the channel has faulted.
                // Abort then tears it down immediately.
                factory.Close();
            }
            catch(Exception ex)
            {
                factory.Abort();
            }
        }

        public static void StartWCPServiceHostB()
        {
        }

        public static void CloseServiceHostB()
        {
        }

        public static bool ReCreateHost()
        {
            return false;
        }


        /// <summary>
        /// 接続を登録する
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool RegisterClientToHost(string data)
        {
            // Returns false when StartWCFAsClient has never run.
            if (HostB == null)
                return false;

            try
            {
                HostB.RegisterClient(data);
            }
            catch (Exception)
            {
                // Makes one retry: the factory and channel are rebuilt from scratch and
                // registration is tried again. A second failure propagates to the caller.
                try
                {
                    StartWCFAsClient();
                    HostB.RegisterClient(data);

                }
                catch (Exception)
                {
                    throw;
                }
            }
            // True means the one-way message was sent, not that the host processed it.
            return true;
        }
    }
}
