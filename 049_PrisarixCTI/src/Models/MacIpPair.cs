/*
 * A mutable pair of MAC and IP address strings; both are null by default.
 */
namespace Prisarix.CTI.Models
{
    /// <summary>
    /// ARPなどの時に使うデータ型
    /// </summary>
    public struct MacIpPair
    {
        public string MacAddress;
        public string IpAddress;
    }
}
