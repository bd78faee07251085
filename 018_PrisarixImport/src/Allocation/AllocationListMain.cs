/*
 * Holds the state behind the allocation list window: the AllocationMain that opens a setting view,
 * and a dialog service resolved from the container at construction. Showing a root is passed
 * straight to AllocationMain.ShowSetting, and closing does nothing.
 */
using System.Reactive.Disposables;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Service;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Reactive.Bindings;
using DryIoc;

namespace Prisarix.Import.Allocation
{
    public class AllocationListMain : NotifyBase
    {
        public AllocationMain AllocationMain { get; }

        #region プロパティ
        public IDialogService DialogService { get; set; }

        #endregion

        #region コンストラクタ
        public AllocationListMain(AllocationMain allocationMain)
        {
            AllocationMain = allocationMain;
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
        }
        #endregion

        #region 表示メソッド

        public void ShowAllocationView(AllocationRoot allocationRoot)
        {
            AllocationMain.ShowSetting(allocationRoot);
        }

        #endregion

        #region Window制御メソッド

        public void Closing() { }

        #endregion

    }
}
