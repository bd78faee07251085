/*
 * Contract for a watcher that is initialised, then started and stopped; its factory reports
 * whether an instance exists.
 */
namespace Prisarix.CTI.Interface
{
    interface ILogWatcher
    {
        void Initilize();
        void Start();
        void Stop();
    }

    interface ILogWatcherFactory
    {
        bool IsExsitsInstance { get; }
        ILogWatcher Instance();
    }
}
