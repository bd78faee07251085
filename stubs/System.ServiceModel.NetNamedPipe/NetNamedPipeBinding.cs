// Stand-in for System.ServiceModel.NetNamedPipe's NetNamedPipeBinding and NetNamedPipeSecurityMode,
// named by PrisarixCTILibrary. A plain stand-in: it carries no named-pipe transport, so a channel
// built on it cannot be opened.
using System.ServiceModel.Channels;

namespace System.ServiceModel
{
    public enum NetNamedPipeSecurityMode
    {
        None,
        Transport,
    }

    public class NetNamedPipeBinding : Binding
    {
        public NetNamedPipeSecurityMode SecurityMode { get; }

        public NetNamedPipeBinding(NetNamedPipeSecurityMode securityMode)
        {
            SecurityMode = securityMode;
        }

        public override string Scheme => "net.pipe";

        public override BindingElementCollection CreateBindingElements() => new BindingElementCollection();
    }
}
