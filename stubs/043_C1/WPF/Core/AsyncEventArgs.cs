// Stand-in for C1.WPF.Core's AsyncEventArgs: event data whose handlers may finish their work
// later; each takes a deferral and completes it, and the raiser awaits them all.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace C1.WPF.Core
{
    public class AsyncEventArgs : EventArgs
    {
        private readonly List<Deferral> _deferrals = new List<Deferral>();

        public AsyncEventArgs(CancellationToken cancellationToken)
        {
            CancellationToken = cancellationToken;
        }

        public CancellationToken CancellationToken { get; }

        /// <summary>
        /// Holds back the raiser until the returned deferral is completed.
        /// </summary>
        public Deferral GetDeferral()
        {
            var deferral = new Deferral();
            lock (_deferrals)
                _deferrals.Add(deferral);
            return deferral;
        }

        /// <summary>
        /// Completes when every deferral taken so far has been completed.
        /// </summary>
        public Task WaitDeferralsAsync()
        {
            Task[] tasks;
            lock (_deferrals)
                tasks = _deferrals.ConvertAll(d => d.Task).ToArray();
            return Task.WhenAll(tasks);
        }

        public class Deferral
        {
            private readonly TaskCompletionSource<bool> _completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

            internal Task Task => _completion.Task;

            public void Complete()
            {
                _completion.TrySetResult(true);
            }
        }
    }
}
