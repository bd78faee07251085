/*
 * Creates WindowPositionUtils instances on request.
 */
using Prisarix.CTI.Utils;

namespace Prisarix.CTI.Interface
{
    public interface IWindowPositionUtilsFactory
    {
        WindowPositionUtils Create();
    }
}
