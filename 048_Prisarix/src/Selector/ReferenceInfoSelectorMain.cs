/*
 * Model for a dialog that picks a record of a given table to apply to the calling combination
 * screen. The constructor opens its own entity context, requires the caller's record, looks the
 * table up by id, and calls ShowAll on a new grid model for that table. The view and the view
 * model read BothManyManyInfoGridModel and DialogService from this model.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.InfoGrid;
using Prisarix.InterfaceLibrary;
using System;

namespace Prisarix.Selector
{
    public class ReferenceInfoSelectorMain : NotifyBase
    {
        public PrisarixEntities Context { get; private set; }

        internal InfoInterface CallerInfoAZ { get; }

        private Table _bothManyManyTable;
        public Table BothManyManyTable
        {
            get { return _bothManyManyTable; }
            set { SetField(ref _bothManyManyTable, value); }
        }

        public ICombinationMain CallerCombinationMain { get; }

        private InfoGridModel _bothManyManyInfoGridModel;
        public InfoGridModel BothManyManyInfoGridModel
        {
            get { return _bothManyManyInfoGridModel; }
            set { SetField(ref _bothManyManyInfoGridModel, value); }
        }

        private string _message;
        public string Message
        {
            get { return _message; }
            set { SetField(ref _message, value); }
        }

        public IDialogService DialogService { get; private set; }
            = ContainerLocator.Container.Resolve<IDialogService>();


        private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();

        public ReferenceInfoSelectorMain(InfoInterface? callerInfoAZ, int tableId, 
            IInfoGridModel infoGridModel, ICombinationMain callerCombinationMain)
        {
            Context = new PrisarixEntities();

            Message ="指定した記録の情報を反映させます。";

            // A null caller record throws InvalidOperationException before the table lookup, with
            // a message saying the record appears to have been deleted.
            CallerInfoAZ = callerInfoAZ ?? throw new InvalidOperationException(
                "このコンビ画面で表示している記録を取得できませんでした。この記録は、すでに削除されているようです。");
            // An id that is missing from TableDict throws here, so callers must pass the id of a
            // table that is in use.
            BothManyManyTable = _tableMain.TableDict[tableId];
            CallerCombinationMain = callerCombinationMain;
            BothManyManyInfoGridModel = new InfoGridModel(BothManyManyTable, "");
            BothManyManyInfoGridModel.ShowAll();
        }

        public void Cancel()
        {
        }

        public void Close()
        {
        }
    }
}
