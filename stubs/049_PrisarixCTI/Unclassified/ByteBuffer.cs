// Stand-in for Unclassified.Util.ByteBuffer (from the AsyncTcpClient library whose client class
// 049 holds in Unclassified/Net): a thread-safe byte queue whose WaitAsync completes when data
// has been enqueued.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Unclassified.Util
{
    public class ByteBuffer
    {
        private readonly object _lock = new object();
        private readonly Queue<byte> _bytes = new Queue<byte>();
        private TaskCompletionSource<bool> _dataAvailable = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        public int Count
        {
            get { lock (_lock) return _bytes.Count; }
        }

        public void Enqueue(ArraySegment<byte> segment)
        {
            lock (_lock)
            {
                foreach (var b in segment) _bytes.Enqueue(b);
                _dataAvailable.TrySetResult(true);
            }
        }

        public byte[] Dequeue(int maxCount)
        {
            lock (_lock)
            {
                var count = Math.Min(maxCount, _bytes.Count);
                var result = new byte[count];
                for (var i = 0; i < count; i++) result[i] = _bytes.Dequeue();
                if (_bytes.Count == 0 && _dataAvailable.Task.IsCompleted)
                {
                    _dataAvailable = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                }
                return result;
            }
        }

        public Task WaitAsync(CancellationToken cancellationToken = default)
        {
            Task task;
            lock (_lock) task = _dataAvailable.Task;
            return cancellationToken.CanBeCanceled ? task.WaitAsync(cancellationToken) : task;
        }
    }
}
