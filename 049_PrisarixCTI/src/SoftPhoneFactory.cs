/*
 * Three factories produce the main view and two edit models. Each Create call passes its argument
 * to a Func resolved from the container, which then supplies the rest of the dependencies.
 */
using DryIoc;
using Prisarix.CTI.Core;
using Prisarix.CTI.Interface;
using Prisarix.CTI.Main;
using Prisarix.Core.Service;
using System;
namespace Prisarix.CTI
{
    internal class MainViewFactory : IMainViewFactory
    {
        public MainView Create(CTINaviIndex ctiNaviIndex)
        {
            // Chains three resolved factories: the navigation index builds the view manager, the
            // manager builds the view model, and the view model builds the returned view.
            var bookmarkViewManager = ContainerLocator.Container.Resolve<Func<CTINaviIndex, MainViewManager>>()(ctiNaviIndex);
            var bookmarkViewModel = ContainerLocator.Container.Resolve<Func<MainViewManager, MainViewModel>>()(bookmarkViewManager);
            return ContainerLocator.Container.Resolve<Func<MainViewModel, MainView>>()(bookmarkViewModel);
        }
    }
    internal class CTIItemEditFactory : ICTIItemEditFactory
    {
        public Models.CTIItemEdit Create(Main.MainViewManager mainViewManager)
        {
            return ContainerLocator.Container.Resolve<Func<Main.MainViewManager, Models.CTIItemEdit>>()(mainViewManager);
        }
    }
    internal class ReceiverEditFactory : IReceiverEditFactory
    {
        public Models.ReceiverEdit Create(Main.MainViewManager mainViewManager)
        {
            return ContainerLocator.Container.Resolve<Func<Main.MainViewManager, Models.ReceiverEdit>>()(mainViewManager);
        }
    }
}
