/*
 * Backs the table list screen. Each ReactiveCommand is subscribed to a private handler that calls
 * the matching TableListMain operation inside a try/catch and reports failures through the model's
 * dialog service. SelectedInfoType is kept in two-way sync with the model's SelectedInfoType, and
 * the model's RefreshGrid is pointed at this view model's RefreshGrid, which is assigned from
 * outside the class. Copy works on SelectedTable, while Remove and the two config commands use the
 * table passed as the command parameter. Disposal releases every subscription and the synchronized
 * property, clears RefreshGrid and disposes the model.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.Reactive.Disposables;
using System.Reactive.Linq;

namespace Prisarix.Config.TableConfig;

public class TableListViewModel : Core.NotifyBase, IDisposable
{
    /// <summary>
    /// ビジネスロジック
    /// </summary>
    public TableListMain Model { get; }

    /// <summary>
    /// スキャンする席認識テーブル
    /// </summary>
    public TableMain TableMainInstance { get; } = ContainerLocator.Container.Resolve<TableMain>();

    /// <summary>
    /// つながり設定ボタン
    /// </summary>
    public ReactiveCommand<Table> ButtonShowTableConfig { get; } = new();

    /// <summary>
    /// 会計設定ボタン
    /// </summary>
    public ReactiveCommand<Table> ButtonShowTotalConfig { get; } = new();

    /// <summary>
    /// DategridSelectedItem
    /// </summary>
    public ReactivePropertySlim<Table> SelectedTable { get; set; } = new();

    /// <summary>
    /// Dategrid更新
    /// </summary>
    public Action RefreshGrid { get; set; }

    /// <summary>
    /// 通電種別
    /// </summary>
    public ReactivePropertySlim<InfoTypes> SelectedInfoType { get; set; } = new();

    /// <summary>
    /// 追加ボタン
    /// </summary>
    public ReactiveCommand ButtonAdd { get; } = new();

    /// <summary>
    /// 複製ボタン
    /// </summary>
    public ReactiveCommand<Table> ButtonCopy { get; } = new();

    /// <summary>
    /// 削除ボタン
    /// </summary>
    public ReactiveCommand<Table> ButtonRemove { get; } = new();

    /// <summary>
    /// 更新ボタン
    /// </summary>
    public ReactiveCommand ButtonSave { get; } = new();

    /// <summary>
    /// Import
    /// </summary>
    public ReactiveCommand ImportCommand { get; } = new();

    /// <summary>
    /// Export
    /// </summary>
    public ReactiveCommand ExportCommand { get; } = new();

    /// <summary>
    /// ヘルプコマンド
    /// </summary>
    public ReactiveCommand HelpCommand { get; } = new ReactiveCommand();

    public TableListViewModel(TableListMain model)
    {
        Model = model;

        // Disposable is declared further down, but its auto-property initializer runs before this
        // constructor body, so AddTo can already use it here.
        ButtonShowTableConfig.Subscribe(x => ShowTableConfig(x)).AddTo(Disposable);

        ButtonShowTotalConfig.Subscribe(x => ShowTotalConfig(x)).AddTo(Disposable);

        // The lambda reads RefreshGrid each time it is called, so this view model's RefreshGrid
        // must be assigned before the model asks for a refresh; a RefreshGrid the model already
        // has is kept.
        if (Model.RefreshGrid is null) Model.RefreshGrid = () => RefreshGrid();

        // 通電種別切替
        this.SelectedInfoType = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedInfoType).AddTo(Disposable);

        ButtonAdd.Subscribe(x => Add()).AddTo(Disposable);

        // The table passed with ButtonCopy is ignored; Copy reads SelectedTable instead.
        ButtonCopy.Subscribe(_ => Copy()).AddTo(Disposable);

        ButtonRemove.Subscribe(x => Remove(x)).AddTo(Disposable);

        ButtonSave.Subscribe(_ => Save()).AddTo(Disposable);

        ImportCommand.Subscribe(x => Import()).AddTo(Disposable);

        ExportCommand.Subscribe(x => Export()).AddTo(Disposable);

        HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
    }

    private void ShowTableConfig(Table table)
    {
        try
        {
            Model.ShowTableConfig(table);
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    private void ShowTotalConfig(Table table)
    {
        try
        {
            Model.ShowTotalConfig(table);
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    private void Add()
    {
        try
        {
            Model.Add();
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    private void Copy()
    {
        try
        {
            // With no row selected, Copy returns without doing anything and shows no message.
            if (this.SelectedTable.Value == null)
            {
                return;
            }

            Model.Copy(this.SelectedTable.Value);
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    private void Remove(Table x)
    {
        try
        {
            Model.Remove(x);
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    /// <summary>
    /// Public, unlike the other handlers, so Save can be called directly as well as through
    /// ButtonSave; it only runs the model's PreSave.
    /// </summary>
    public void Save()
    {
        try
        {
            Model.PreSave();
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    private void Export()
    {
        try
        {
            Model.Export();
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    private void Import()
    {
        try
        {
            Model.Import();
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    /// <summary>
    /// Help has no try/catch, unlike the other handlers, so an exception from OpenBrowser is not
    /// turned into an error dialog.
    /// </summary>
    private static void Help()
    {
        CoreUtil.OpenBrowser("https://docs.vendor.example/customer/help2/table-list/");
    }

    /// <summary>
    /// ウインドウを閉じる
    /// </summary>
    public void Closing()
    {
        // Passes the window's closing step on to the model.
        this.Model.Closing();
    }
    private CompositeDisposable Disposable { get; } = new();

    private bool disposedValue;

    protected virtual void Dispose(bool disposing)
    {
        if (!this.disposedValue)
        {
            if (disposing)
            {
                // Disposing the CompositeDisposable detaches every command handler and ends the
                // SelectedInfoType sync with the model.
                this.Disposable.Dispose();
                // RefreshGrid is cleared so this object no longer holds the delegate that was
                // assigned from outside.
                this.RefreshGrid = null;
                this.Model.Dispose();
            }
            // The flag is set even when disposing is false, so a second Dispose call does nothing.
            this.disposedValue = true;
        }
    }

    public void Dispose()
    {
        this.Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
