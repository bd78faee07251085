/*
 * Numbers the two navigation targets: Main as 0 and Incoming as 1.
 */
namespace Prisarix.CTI.Core
{
    public enum CTINaviIndex
    {
        Main = 0,
        Incoming = 1,
    }
}
