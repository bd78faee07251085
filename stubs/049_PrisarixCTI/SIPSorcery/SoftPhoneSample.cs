// Stand-in for the classes of SIPSorcery's softphone example that 049's SoftPhone (namespace
// SIPSorcery.SoftPhone) builds on: SIPTransportManager, SIPClient, SoftphoneSTUNClient and
// SIPSoftPhoneState. Device side, with no network: the transport opens no channel, so no call
// comes in and no call is made.
using System;
using System.Net;
using System.Threading.Tasks;
using SIPSorcery.SIP;

namespace SIPSorcery.SoftPhone
{
    public static class SIPSoftPhoneState
    {
        public static string STUNServerHostname { get; set; } = "";
        public static IPAddress PublicIPAddress { get; set; }
    }

    public class SIPTransportManager
    {
        public SIPTransport SIPTransport { get; private set; }

        public event Func<SIPRequest, bool> IncomingCall;

        public Task InitialiseSIP()
        {
            SIPTransport = new SIPTransport();
            return Task.CompletedTask;
        }

        public void Shutdown()
        {
            SIPTransport?.Shutdown();
        }
    }

    public class SIPClient
    {
        public event Action<SIPClient> CallAnswer;
        public event Action<SIPClient> CallEnded;
        public event Action<SIPClient, string> StatusMessage;
        public event Action<SIPClient> RemotePutOnHold;
        public event Action<SIPClient> RemoteTookOffHold;

        public bool IsCallActive { get; private set; }
        public bool IsOnHold { get; private set; }

        public SIPClient(SIPTransport sipTransport)
        {
        }

        public Task<bool> Answer() => Task.FromResult(false);

        public void Shutdown()
        {
        }
    }

    public class SoftphoneSTUNClient
    {
        public event Action<IPAddress> PublicIPAddressDetected;

        public SoftphoneSTUNClient(string stunServerHostname)
        {
        }

        public void Run()
        {
        }

        public void Stop()
        {
        }
    }
}
