/*
 * Lets the user check one record in a parent table and makes it the BaseMany of the record shown
 * in the calling combination screen. The constructor opens its own PrisarixEntities context and
 * reloads the caller's record in it by Id and Type. Set therefore changes an entity this context
 * tracks, and SaveChanges writes it. The constructor then builds an InfoGridModel for the parent
 * table, with the select button and add-children-on-check off and the CUD panel hidden, and loads
 * all rows. The context lives until Dispose.
 */
using System;
using System.Linq;
using System.Windows;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InfoGrid;
using Prisarix.InterfaceLibrary;
using Microsoft.EntityFrameworkCore;

namespace Prisarix.Selector;

/// <summary>
/// 親直系側で１件チェックし、「この記録の子下系側」を変更するためのクラス。
/// </summary>
public class MovingSelectorMain : NotifyBase, IDisposable
{
    /// <summary>
    /// 新DbContext
    /// </summary>
    public PrisarixEntities Context { get; private set; }

    /// <summary>
    /// 直系側のコンビを開いた時の、直系側のコンビでチェックしている行の記録。
    /// </summary>
    internal InfoInterface CallerInfoAZ { get; }

    private Table _parentTable;

    /// <summary>
    /// 移動先の、表
    /// </summary>
    public Table ParentTable
    {
        get => _parentTable;
        set => SetField(ref _parentTable, value);
    }

    /// <summary>
    /// 直系側のコンビ画面のデータモデル
    /// </summary>
    public ICombinationMain CallerCombinationMain { get; }

    private InfoGridModel _parentInfoGridModel;

    public InfoGridModel ParentInfoGridModel
    {
        get => _parentInfoGridModel;
        set => SetField(ref _parentInfoGridModel, value);
    }

    private string _message;

    public string Message
    {
        get => _message;
        set => SetField(ref _message, value);
    }

    public IDialogService DialogService { get; private set; } = ContainerLocator.Container.Resolve<IDialogService>();

    private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public MovingSelectorMain(InfoInterface callerInfoAZ, int tableId, ICombinationMain callerCombinationMain)
    {
        Context = new PrisarixEntities();
        // The passed-in object is used only for its Id and Type; changes go to the reloaded copy.
        CallerInfoAZ = EntityUtils.GetInfoInterfaceOnId(Context, callerInfoAZ.Id, callerInfoAZ.Type);

        if (CallerInfoAZ == null)
        {
            // A missing record makes the constructor fail instead of leaving CallerInfoAZ null.
            throw new InvalidOperationException("このコンビ画面で表示している記録を取得できませんでした。この記録は、すでに削除されているようです。");
        }

        // tableId must be a key of TableDict.
        ParentTable = _tableMain.TableDict[tableId];

        CallerCombinationMain = callerCombinationMain;
        // A null CallerCombinationMain yields an empty title in the message rather than an
        // exception.
        Message = $"チェックした記録を親として、「{CallerCombinationMain?.Title}」をその子（1 - 複 の子）とします。";

        var infoGridConfig = new InfoGridModelConfiguration
            { IsEnabledSelectButton = false, IsSetCUDPanelVisibility = true, CUDPanelVisibility = Visibility.Hidden, IsSetIsEnabledAddChildrenOnCheck = true, IsEnabledAddChildrenOnCheck = false };

        ParentInfoGridModel = new InfoGridModel(ParentTable, "", infoGridConfig);
        ParentInfoGridModel.ShowAll();
    }

    public bool Set()
    {
        // Exactly one checked row is accepted. With none or two checked, a warning shows the count
        // 0 or 2 and the method returns false without saving.
        var mainBaseIds = ParentInfoGridModel.GetCheckedBaseIds();

        if (mainBaseIds.Count != 1)
        {
            DialogService.ShowWarningDialogOnWindow($"1つのみチェックして下さい。\r\nチェックされている数は、{mainBaseIds.Count}です。");
            return false;
        }

        // The base is looked up in the same context that holds CallerInfoAZ, so both entities come
        // from one context.
        var mainBase = Context.Bases.Find(mainBaseIds.First());

        CallerInfoAZ.BaseMany = mainBase;

        // Returning true lets the view model close the window; exceptions from SaveChanges
        // propagate to the view model.
        Context.SaveChanges();
        return true;
    }

    public void Cancel()
    {
    }

    public void Close()
    {
    }

    #region IDisposable Support

    private bool disposedValue;

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                // Context is created in the constructor and owned here, so it is disposed with
                // this object.
                Context.Dispose();
            }

            disposedValue = true;
        }
    }

    // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
    public void Dispose()
    {
        // このコードを変更しないでください。クリーンアップ コードを 上の Dispose(bool disposing) に記述します。
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
