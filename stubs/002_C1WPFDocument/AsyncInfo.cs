// Stand-in for the asynchronous-operation interface and status that C1.WPF.Document's
// AsyncOperation implements (the shape of the Windows Runtime IAsyncInfo/AsyncStatus pair): the
// members AsyncOperation provides.
using System;

namespace C1.WPF.Document
{
    internal enum AsyncStatus
    {
        Started,
        Completed,
        Canceled,
        Error,
    }

    internal interface IAsyncInfo
    {
        uint Id { get; }
        AsyncStatus Status { get; }
        Exception ErrorCode { get; }
        void Cancel();
        void Close();
    }
}
