/*
 * Builds a CTIItemEdit bound to a given MainViewManager.
 */
using Prisarix.CTI.Main;
using Prisarix.CTI.Models;

namespace Prisarix.CTI.Interface
{
    internal interface ICTIItemEditFactory
    {
        CTIItemEdit Create(MainViewManager mainViewManager);
    }
}
