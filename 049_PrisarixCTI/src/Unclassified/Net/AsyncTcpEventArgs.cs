using System;

namespace Unclassified.Net
{
    /// <summary>
    /// AsyncTcpで発生するイベントの引数のクラス。
    /// </summary>
    public class AsyncTcpEventArgs : EventArgs
    {
        /// <summary>
        /// 現在ステータスのメッセージ。
        /// </summary>
        public string Message { get; }

        /// <summary>
        /// 例外が有れば格納する。
        /// </summary>
        public Exception Exception { get; }

        /// <summary>
        /// Message, Exception のコンストラクタ。
        /// </summary>
        public AsyncTcpEventArgs(string message, Exception exception = null)
        {
            // Exception stays null for plain status messages; in AsyncTcpClient only connect
            // failures and the three handled socket read errors pass one.
            Message = message;
            Exception = exception;
        }
    }
}
