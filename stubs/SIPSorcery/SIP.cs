// Stand-in for SIPSorcery's SIP stack (SIPSorcery.SIP, SIPSorcery.SIP.App, SIPSorcery.Sys): the
// types and members that Prisarix.CTI's softphone names. A plain device-side stand-in: it opens no
// channel and sends no request, so no call ever comes in.
using System.Collections.Generic;
using System.Net;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace SIPSorcery.SIP
{
    /// <summary>
    /// In this stub the paramsAndHeaders argument is ignored, whereas SIPSorcery's SIPURI parses
    /// the parameters and headers given there.
    /// </summary>
    public enum SIPSchemesEnum
    {
        sip,
        sips,
    }

    public class SIPURI
    {
        public SIPSchemesEnum Scheme { get; set; } = SIPSchemesEnum.sip;
        public string User { get; set; }
        public string Host { get; set; }

        public SIPURI(string user, string host, string paramsAndHeaders)
        {
            User = user;
            Host = host;
        }

        public SIPURI(SIPSchemesEnum scheme, IPAddress address, int port)
        {
            Scheme = scheme;
            Host = new IPEndPoint(address, port).ToString();
        }

        public override string ToString() => $"{Scheme}:{(string.IsNullOrEmpty(User) ? "" : User + "@")}{Host}";
    }

    public class SIPEndPoint
    {
        public string ChannelID { get; set; }
        public IPEndPoint EndPoint { get; set; } = new IPEndPoint(IPAddress.Any, 0);

        public SIPEndPoint CopyOf() => new SIPEndPoint { ChannelID = ChannelID, EndPoint = EndPoint };

        public override string ToString() => "udp:" + EndPoint;
    }

    public class SIPChannel
    {
        public SIPEndPoint ListeningSIPEndPoint { get; set; } = new SIPEndPoint();
    }

    public class SIPTransport
    {
        /// <summary>
        /// In this stub this always returns an empty list, whereas SIPSorcery's SIPTransport
        /// returns the channels added to it.
        /// </summary>
        public List<SIPChannel> GetSIPChannels() => new List<SIPChannel>();

        public void Shutdown()
        {
        }
    }

    public class SIPFromHeader
    {
        public string FromURI { get; set; } = "";

        public string FriendlyDescription() => FromURI;
    }

    public class SIPHeader
    {
        public SIPFromHeader From { get; set; } = new SIPFromHeader();
    }

    public class SIPRequest
    {
        public SIPHeader Header { get; set; } = new SIPHeader();
    }
}

namespace SIPSorcery.SIP.App
{
    using SIPSorcery.SIP;

    public class SIPRegistrationUserAgent
    {
        public SIPRegistrationUserAgent(SIPTransport sipTransport, SIPEndPoint outboundProxy, SIPURI sipAccountAOR,
            string authUsername, string password, string realm, string registrarHost, SIPURI contactURI, int expiry,
            string[] customHeaders, int registerFailureRetryInterval, int maxRegistrationAttemptTimeout,
            int maxRegisterAttempts, bool exitOnUnequivocalFailure)
        {
        }

        /// <summary>
        /// Does nothing in this stub, whereas SIPSorcery's agent starts sending REGISTER requests
        /// to the registrar.
        /// </summary>
        public void Start()
        {
        }

        public void Stop()
        {
        }
    }
}

namespace SIPSorcery.Sys
{
    public static class LogFactory
    {
        public static ILogger<T> CreateLogger<T>() => NullLogger<T>.Instance;
    }

    public static class TypeExtensions
    {
        public static bool IsNullOrBlank(this string s) => s == null || s.Trim().Length == 0;
    }
}
