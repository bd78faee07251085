/*
 * Exposes the registrant list to COM as a plain array rather than a generic collection.
 */
using System.Runtime.InteropServices;

namespace Prisarix.CTI.Library
{
    [ComVisible(true)]
    public interface ICTIObj
    {
        CTIDetail[] CTIDetailCollection { get; }
    }
}
