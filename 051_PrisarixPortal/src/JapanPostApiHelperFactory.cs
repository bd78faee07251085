/*
 * Builds a JapanPostApiHelper from a client id, secret key and IP address and returns it as
 * object.
 */
using Prisarix.InterfaceLibrary;
using Prisarix.PostalCode.JapanPostAPIHelper;

namespace Prisarix.Portal;

public class JapanPostApiHelperFactory : IJapanPostApiHelperFactory
{
    public object Create(string clientId, string secretKey, string ipAddress)
    {
        return new JapanPostApiHelper(clientId, secretKey, ipAddress);
    }
}
