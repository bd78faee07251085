// Stand-in for NamedPipeWrapper's NamedPipeConnection<TRead, TWrite> and its event delegates:
// one end of a pipe carrying length-prefixed JSON messages (System.Text.Json) in both directions.
using System;
using System.IO;
using System.IO.Pipes;
using System.Text.Json;
using System.Threading;

namespace NamedPipeWrapper
{
    public delegate void ConnectionEventHandler<TRead, TWrite>(NamedPipeConnection<TRead, TWrite> connection)
        where TRead : class where TWrite : class;

    public delegate void ConnectionMessageEventHandler<TRead, TWrite>(NamedPipeConnection<TRead, TWrite> connection, TRead message)
        where TRead : class where TWrite : class;

    public class NamedPipeConnection<TRead, TWrite> where TRead : class where TWrite : class
    {
        public int Id { get; }
        public string Name { get; }
        public bool IsConnected => _stream.IsConnected && !_closed;

        public event ConnectionEventHandler<TRead, TWrite> Disconnected;
        public event ConnectionMessageEventHandler<TRead, TWrite> ReceiveMessage;

        private readonly PipeStream _stream;
        private readonly object _writeLock = new object();
        private int _closedFlag;
        private bool _closed => _closedFlag != 0;

        internal NamedPipeConnection(int id, string name, PipeStream stream)
        {
            Id = id;
            Name = name;
            _stream = stream;
        }

        internal void Open()
        {
            new Thread(ReadLoop) { IsBackground = true, Name = "NamedPipeConnection " + Name }.Start();
        }

        public void PushMessage(TWrite message)
        {
            if (_closed) return;
            // The library serializes messages with BinaryFormatter; this stub writes JSON with
            // System.Text.Json, so only public properties are carried and its frames are not what
            // the library sends.
            var payload = JsonSerializer.SerializeToUtf8Bytes(message);
            var frame = new byte[4 + payload.Length];
            BitConverter.TryWriteBytes(frame.AsSpan(0, 4), payload.Length);
            payload.CopyTo(frame, 4);
            try
            {
                // The library queues messages for a writer thread; here the caller's thread writes
                // the frame itself and blocks until it is flushed.
                lock (_writeLock)
                {
                    _stream.Write(frame, 0, frame.Length);
                    _stream.Flush();
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is InvalidOperationException)
            {
                Close();
            }
        }

        public void Close()
        {
            if (Interlocked.Exchange(ref _closedFlag, 1) != 0) return;
            try { _stream.Dispose(); } catch (IOException) { }
            Disconnected?.Invoke(this);
        }

        private void ReadLoop()
        {
            var header = new byte[4];
            try
            {
                while (!_closed)
                {
                    if (!ReadExactly(header)) break;
                    var length = BitConverter.ToInt32(header, 0);
                    var payload = new byte[length];
                    if (!ReadExactly(payload)) break;
                    var message = JsonSerializer.Deserialize<TRead>(payload);
                    ReceiveMessage?.Invoke(this, message);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is InvalidOperationException)
            {
            }
            Close();
        }

        private bool ReadExactly(byte[] buffer)
        {
            var read = 0;
            while (read < buffer.Length)
            {
                var n = _stream.Read(buffer, read, buffer.Length - read);
                if (n == 0) return false;
                read += n;
            }
            return true;
        }
    }
}
