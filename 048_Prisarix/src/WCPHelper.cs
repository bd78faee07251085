/*
 * Runs a WCF service over a named pipe so that another process can ask the main window to show a
 * group. The same class also holds client-side helpers for that endpoint. StartWCPServiceHost
 * closes any previous host and opens a ServiceHost for Host, and each incoming SendHost call then
 * drives MainWindow.StaticMainWindow. ConnectWPChost builds a duplex client channel whose
 * callbacks arrive at Callback. Button_Click_2 sends fixed sample IDs through that channel.
 */
using System;
using System.ServiceModel;
using System.Windows;

namespace Prisarix
{
    public static class WCFHelper
    {
        private static IHost Host { get; set; }
        public static ServiceHost serviceHost { get; set; }
        static void Button_Click()
        {
            ConnectWPChost();
        }

        static void ConnectWPChost()
        {
            // The client uses security mode None and the same address as StartWCPServiceHost, so
            // the two ends match.
            NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
            string address = "net.pipe://localhost/wcfPrisarixCommunicationA";
            var callback = new Callback();
            InstanceContext instanceContext = new InstanceContext(callback);
            Host = DuplexChannelFactory<IHost>.CreateChannel(instanceContext, binding, new EndpointAddress(address));
        }

        static void Button_Click_1()
        {
            var wnd = new Prisarix.CTI.MainWindow();
            wnd.Show();
        }

        static void Button_Click_2()
        {
            Prisarix.CTI.CTICallBackData tgtData = new Prisarix.CTI.CTICallBackData { GrpID = 2, PersonID = 1 }; ;
            // Host is set only by ConnectWPChost, so that method has to run before this one.
            Host.SendHost(tgtData);
        }

        static void Buttonホストとしてサービスを開始_Click()
        {
            StartWCPServiceHost();
        }

        public static void StartWCPServiceHost()
        {
            // Closing first means calling this again restarts the service instead of opening a
            // second host.
            CloseServiceHost();
            // Failures are shown in message boxes and not rethrown; an address already in use, for
            // example when the pipe is already hosted, gets its own message.
            try
            {
                NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
                serviceHost = new ServiceHost(typeof(Prisarix.Host));
                serviceHost.AddServiceEndpoint(typeof(IHost), binding, "net.pipe://localhost/wcfPrisarixCommunicationA");
                serviceHost.Open();
            }
            catch (AddressAlreadyInUseException)
            { MessageBox.Show("既にサービスは起動しています。"); }
            catch (Exception ex)
            { MessageBox.Show(ex.ToString()); }

        }
        /// <summary>
        /// Close can throw, for example on a faulted host; Abort then tears the host down without
        /// waiting, and the field is cleared either way.
        /// </summary>
        public static void CloseServiceHost()
        {
            if (serviceHost != null)
            {
                try
                {
                    serviceHost.Close();
                }
                catch (Exception)
                {
                    serviceHost.Abort();
                }
                finally
                {
                    serviceHost = null;
                }
            }
            serviceHost = null;
        }
    }
    public class Host : IHost
    {
        public MainWindow ParentMainWindow { get; set; }

        /// <summary>
        /// ServiceHost creates this object from its type, so SendHost works through the static
        /// MainWindow.StaticMainWindow.
        /// </summary>
        public void SendHost(Prisarix.CTI.CTICallBackData message)
        {
            Console.WriteLine("WCF Host received: " + message);
            try
            {
                // With a group ID, the group list page is shown and the group's detail record
                // opened, plus a group memo when CTI incoming recording is enabled. Without an ID,
                // only the list page is shown and the window restored. In both cases a current
                // GroupList page first gets ClearFocus and 移動前登録確認 before the page is shown.
                if (message.GrpID != null)
                {

                    if (MainWindow.StaticMainWindow.contentFrame1.Content is GroupList tgt)
                    {
                        tgt.ClearFocus();
                        tgt.移動前登録確認();
                    }
                    MainWindow.StaticMainWindow.Show団体リストPage();
                    Utils.ShowGroupRecordDetail((int)message.GrpID, MainWindow.StaticMainWindow);
                    if (SettingInfo.GetInstance.IsEnabledRecordIncomingOfCTI == true)
                    {
                        Utils.ShowOrCreateGroupMemo((int)message.GrpID, MainWindow.StaticMainWindow);
                    }
                }
                else
                {
                    if (MainWindow.StaticMainWindow.contentFrame1.Content is GroupList tgt)
                    {
                        tgt.ClearFocus();
                        tgt.移動前登録確認();
                    }
                    MainWindow.StaticMainWindow.Show団体リストPage();
                    MainWindow.StaticMainWindow.WindowState = WindowState.Normal;
                }
                // The main window is activated through its native window handle.
                Prisarix.Utility.Utils.ActiveWindow(new System.Windows.Interop.WindowInteropHelper(MainWindow.StaticMainWindow).Handle);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user here and not passed back to the calling process.
                MessageEx.Show("エラーが発生しました。", ex.Message, MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

    }

    class Callback : ICallback
    {
        /// <summary>
        /// Callback messages are only written to the console.
        /// </summary>
        public void SendClient(string message)
        {
            Console.WriteLine("WCFMain Client received Grep ID: " + message);
        }
    }
}
