/*
 * Binds a server-configuration window to a ServerConfigMain model. Two reactive properties are
 * kept in two-way sync with the model, and each command goes to a private handler that calls one
 * model method and turns any exception into an error dialog. Every subscription and synced
 * property is added to one CompositeDisposable, so Dispose removes them all together before it
 * disposes the model. Closing runs the other way: the model calls its CloseAction, which forwards
 * to this view model's CloseAction, and the view must assign that.
 */
using Prisarix.Core.Entity;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Reactive.Disposables;

namespace Prisarix.Config.Server;

public class ServerConfigViewModel : Core.NotifyBase, IDisposable
{
    public ServerConfigMain Model { get; }

    /// <summary>
    /// The initializer's instance is replaced in the constructor by one synced with
    /// Model.SelectedServerItem, so binding to the initial instance has no effect.
    /// </summary>
    public ReactivePropertySlim<ServerItem> SelectedServerItem { get; set; } = new();

    public ReactiveCommand AddCommand { get; } = new();
    public ReactiveCommand RemoveCommand { get; } = new();
    public ReactiveCommand TryConnectCommand { get; } = new ReactiveCommand();

    public ReactivePropertySlim<bool> NewConnectionEnabled { get; set; } = new(false);
    public ReactivePropertySlim<bool> RemoveConnectionEnabled { get; set; } = new(false);

    public ReactiveCommand ExportForDatabaseCommand { get; } = new();

    public ReactivePropertySlim<bool> IsRenumberId { get; set; } = new(false);
    public ReactiveCommand RestartIdsCommand { get; } = new();
	public ReactiveCommand HelpCommand { get; } = new();

    public ReactiveCommand SaveCommand { get; } = new();
    public ReactiveCommand CancelCommand { get; } = new();

    /// <summary>
    /// The view must assign this before the model asks to close, because the forwarding lambda set
    /// in the constructor calls it without a null check.
    /// </summary>
    public Action CloseAction { get; set; } = default!;

    public ServerConfigViewModel(ServerConfigMain model)
    {
        Model = model;

        //---------------------------------------------
        // Model から オブジェクトをもってくる
        //---------------------------------------------
        SelectedServerItem = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedServerItem).AddTo(Disposable);
        SelectedServerItem.Subscribe(e => SelectServerItem()).AddTo(Disposable);


        AddCommand.Subscribe(_ => AddServerSettingItem()).AddTo(Disposable);
        RemoveCommand.Subscribe(_ => Remove()).AddTo(Disposable);
        TryConnectCommand.Subscribe(_ => TryConnect()).AddTo(Disposable);
        ExportForDatabaseCommand.Subscribe(_ => ExportForDatabase()).AddTo(Disposable);

        IsRenumberId = Model.ToReactivePropertySlimAsSynchronized(x => x.IsRenumberId).AddTo(Disposable);
        RestartIdsCommand.Subscribe(_ => RestartIds()).AddTo(Disposable);
		HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);

        SaveCommand.Subscribe(_ => Save()).AddTo(Disposable);

        // ??= keeps any close action the model already has. Only when it is null is it pointed at
        // a lambda that reads CloseAction at call time, so the view can still assign CloseAction
        // after construction.
        Model.CloseAction ??= () => CloseAction();

        NewConnectionEnabled.Value = true;
        RemoveConnectionEnabled.Value = true;
    }

    public void SelectServerItem()
    {
        var id = SelectedServerItem.Value;
    }

    /// <summary>
    /// Each command handler follows this pattern: it calls one model method and shows any
    /// exception, with its stack trace from ToString, in an error dialog, so a failure never
    /// escapes the command subscription.
    /// </summary>
    private void AddServerSettingItem()
    {
        try
        {
            Model.PreAddServerSettingItem();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }
    private void Remove()
    {
        try
        {
            Model.Remove();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    private void TryConnect()
    {
        try
        {
            Model.TryConnect();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    private void Save()
    {
        try
        {
            Model.PreSave();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    private void ExportForDatabase()
    {
        try
        {
            Model.ExportForDatabase();
            // Brings the window back to the front only after a successful export; if the export
            // throws, this step is skipped.
            Model.SetWindowTopAction?.Invoke();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    private void RestartIds()
    {
        try
        {
            Model.RestartIds();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    private void Help()
    {
        try
        {
            CoreUtil.OpenBrowser("https://help.example/customer/help2/server-config/");
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    /// <summary>
    /// No command is bound to this; it only forwards to Model.Closing and is separate from Dispose.
    /// </summary>
    public void Closing()
    {
        Model.Closing();
    }

    /// <summary>
    /// Holds each subscription and synced property made in the constructor, so disposing it
    /// unsubscribes them all at once.
    /// </summary>
    CompositeDisposable Disposable { get; } = [];

    #region IDisposable
    private bool disposedValue;

    /// <summary>
    /// disposedValue turns repeat calls into no-ops. Disposable is disposed first so no command or
    /// property callback reaches the model while it is being disposed. Both close actions are
    /// cleared to drop the references between view, view model and model.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                Disposable.Dispose();
                CloseAction = default!;
                Model.CloseAction = default!;
                Model.Dispose();
            }

            disposedValue = true;
        }
    }

    public void Dispose()
    {
        // このコードを変更しないでください。Dispose(bool disposing) メソッドにクリーンアップ コードを記述します
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
