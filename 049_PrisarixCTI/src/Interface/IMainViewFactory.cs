/*
 * Creates a MainView for the given CTINaviIndex.
 */
using Prisarix.CTI.Core;
using Prisarix.CTI.Main;

namespace Prisarix.CTI.Interface
{
    internal interface IMainViewFactory
    {
        MainView Create(CTINaviIndex ctiNaviIndex);
    }
}
