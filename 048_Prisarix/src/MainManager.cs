/*
 * Holds the dialog service for a main window, resolved from the global container when the manager
 * is constructed.
 */
using DryIoc;
using Prisarix.Core.Service;
using Prisarix.InterfaceLibrary;

namespace Prisarix
{
    public class MainManager
    {
        public MainManager()
        {
            this.DialogService= ContainerLocator.Container.Resolve<IDialogService>();
        }

        /// <summary>
        /// ダイアログ関連のサービスです。
        /// </summary>
        public IDialogService DialogService { get; set; }
    }
}
