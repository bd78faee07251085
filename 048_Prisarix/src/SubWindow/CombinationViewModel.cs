/*
 * Backs the combination window. It holds a CombinationMain and that object's InfoAZ record, turns
 * user actions into model calls, and shows any exception from save, reload or parent display as an
 * error dialog instead of letting it escape. ShowParentCommand is wired in the constructor. Window
 * events (closing, focus, closed) pass straight to the model. Disposing releases the command
 * subscription and then the model.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Utilities;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Reactive.Disposables;
using System.Windows.Input;

namespace Prisarix.SubWindow;

public class CombinationViewModel : NotifyBase, IDisposable
{
    /// <summary>
    /// Resolved from the container once per instance; Save reads the login role's input permission
    /// from it.
    /// </summary>
    private readonly IAccountMain? _account = DryIoc.Resolver.Resolve<IAccountMain>(ContainerLocator.Container);
    public ReactiveCommand ShowParentCommand { get; } = new ReactiveCommand();
    private CompositeDisposable Disposable { get; } = [];
    public CombinationMain Model { get; }
    public InfoInterface Info { get; }

    public CombinationViewModel(CombinationMain model)
    {
        Model = model;
        // Construction fails when the model has no InfoAZ, so Info is never null afterwards.
        Info = Model.InfoAZ ?? throw new Exception("コンビ画面を表示しようとしましたが、InfoAZがnullでした。");

        ShowParentCommand.Subscribe(_ =>
        {
            ShowParent();
        }).AddTo(Disposable);
    }

    #region DB変更処理

    public void Save()
    {
        try
        {
            // Returns without saving when the role forbids input. If _account is null the
            // comparison is false, so the save goes ahead.
            if (_account?.LoginAccount.Role.Securables.Input == false) return;
            // The wait cursor is cleared in finally, so a failed save does not leave it stuck.
            Mouse.OverrideCursor = Cursors.Wait;
            Model.Save();
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
        finally
        {
            Mouse.OverrideCursor = null;
        }
    }

    #endregion

    #region View操作処理

    public void Reload()
    {
        try
        {
            Model.ReloadOnCombinationView();
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    private void ShowParent()
    {
        try
        {
            Mouse.OverrideCursor = Cursors.Wait;
            Model.ShowParent();
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
        finally
        {
            Mouse.OverrideCursor = null;
        }
    }

    public bool Closing()
    {
        // The model's answer is returned unchanged to the code handling the window close.
        return Model.Closing();
    }

    public void GotFocus()
    {
        Model.GotFocus();
    }

    public void Closed()
    {
        Model.Closed();
    }

    #endregion

    #region IDisposable Support

    private bool disposedValue;

    protected virtual void Dispose(bool disposing)
    {
        // The flag makes every Dispose call after the first do nothing.
        if (!disposedValue)
        {
            if (disposing)
            {
                Disposable.Dispose();
                Model.Dispose();
            }

            disposedValue = true;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
