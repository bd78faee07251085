/*
 * Contract for a listen-and-notify component that loads parameters, opens and stops the listening
 * and notify connections, and sends notification text. Its factory reports whether an instance
 * exists.
 */
using System.Windows;

namespace Prisarix.CTI.Interface
{
    interface IListenNotifyMain
    {
        void LoadParameters();
        void StartListen();
        void StopListenConnection();
        void OpenNotifyConnection();
        void StopNotifyConnection();
        void Notify(string data);
        void TryNotify();
    }

    interface IListenNotifyMainFactory
    {
        bool IsExsitsInstance { get; }
        IListenNotifyMain Instance();
    }
}
