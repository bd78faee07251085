namespace Prisarix.InterfaceLibrary
{
    /// <summary>
    /// 起動中のメッセージを受け取って表示する
    /// </summary>
    public interface IMessageListener
    {
        void ReceiveMessage(string message);
    }
}
