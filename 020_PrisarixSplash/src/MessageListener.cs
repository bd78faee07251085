using System;
using System.Windows.Threading;
using Prisarix.InterfaceLibrary;

namespace Prisarix.Splash
{
    /// <summary>
    /// Shows the start-up messages on the splash window (Splasher.Splash). Start-up runs on the UI
    /// thread, so the dispatcher is let render the new text before the caller goes on.
    /// </summary>
    public class MessageListener : IMessageListener
    {
        public static MessageListener Instance { get; } = new MessageListener();

        public void ReceiveMessage(string message)
        {
            if (Splasher.Splash is not SplashScreen splash) return;

            splash.messageLabel.Content = message;
            splash.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));
        }
    }
}
