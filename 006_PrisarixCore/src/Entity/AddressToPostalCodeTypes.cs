/*
 * Lookup source choices; JapanPostAPI is 0 and therefore the default.
 */
namespace Prisarix.Core.Entity {
    public enum AddressToPostalCodeTypes {
        JapanPostAPI,
        ExternalAPI1
    }
}
