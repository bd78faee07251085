/*
 * Builds a ReceiverEdit bound to a given MainViewManager.
 */
using Prisarix.CTI.Main;
using Prisarix.CTI.Models;

namespace Prisarix.CTI.Interface
{
    internal interface IReceiverEditFactory
    {
        ReceiverEdit Create(MainViewManager mainViewManager);
    }
}
