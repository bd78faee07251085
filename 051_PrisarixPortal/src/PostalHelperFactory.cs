/*
 * Builds a PostalHelper from an InfoInterface plus the postal code and address parts, passed on
 * unchanged, and returns it as object.
 */
using Prisarix.Core.Entity;
using Prisarix.InterfaceLibrary;
using Prisarix.PostalCode;

namespace Prisarix.Portal;

public class PostalHelperFactory : IPostalHelperFactory
{
    public object Create(InfoInterface info, string postalCode, string prefecture, string city, string address1, string address2)
    {
        return new PostalHelper(info, postalCode, prefecture, city, address1, address2);
    }
}
