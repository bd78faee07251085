/*
 * Call-control operations implemented once per line type, taking only a destination string where
 * one is needed and returning nothing.
 */
namespace SIPSorcery.SoftPhone
{
    /// <summary>
    /// CTIの種類で分けている共通操作
    /// </summary>
    public interface IVoIPClient
    {
        void Call(string destination);
        void Cancel();
        void Answer();
        void Reject();
        void Redirect(string destination);
        void Hangup();
        void Shutdown();
    }
}
