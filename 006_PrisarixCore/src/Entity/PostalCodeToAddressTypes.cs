/*
 * Lookup sources, with the same members and order as AddressToPostalCodeTypes.
 */
namespace Prisarix.Core.Entity {
    public enum PostalCodeToAddressTypes {
        JapanPostAPI,
        ExternalAPI1
    }
}
