// Stand-in for C1.WPF.Core's DispatcherEx: queuing an action on a dispatcher, as the docking and
// grid controls call it.
using System;
using System.Windows.Threading;

namespace C1.WPF.Core
{
    internal static class DispatcherEx
    {
        /// <summary>
        /// Queues <paramref name="action"/> on <paramref name="dispatcher"/> (the current one when null) at
        /// <paramref name="priority"/>.
        /// </summary>
        internal static DispatcherOperation BeginInvoke(Dispatcher dispatcher, Action action, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            return (dispatcher ?? Dispatcher.CurrentDispatcher).BeginInvoke(action, priority);
        }
    }
}
