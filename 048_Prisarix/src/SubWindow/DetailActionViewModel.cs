/*
 * Binds the detail-action bar to a DetailActionMain. The constructor routes each ReactiveCommand
 * to a private handler. It mirrors the model's folder caption and copy text, and the combination's
 * HasChanged flag, as two-way properties, and picks visibilities from IsAddChild. Each handler
 * wraps its model call in a try/catch that shows the exception message in an error dialog. Remove,
 * move, duplicate and save first return silently when the login role lacks input permission. All
 * subscriptions go into one CompositeDisposable, released together with the model on Dispose.
 */
using Prisarix.Core.Setting;
using Prisarix.Core;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Input;
using Prisarix.Core.Entity;
using DryIoc;
using Prisarix.Core.Service;

namespace Prisarix.SubWindow;

public class DetailActionViewModel : NotifyBase, IDisposable
{
    public ReactiveCommand RemoveCommand { get; } = new ReactiveCommand();
    public ReactiveCommand UserFolderCommand { get; } = new ReactiveCommand();
    public ReactivePropertySlim<string> UserFolderButtonContent { get; set; } = new ReactivePropertySlim<string>();
    public ReactiveCommand TextCopyCommand { get; } = new ReactiveCommand();
    public ReactivePropertySlim<string> TextCopy { get; set; } = new ReactivePropertySlim<string>();
    public ReactiveCommand ShowParentCommand { get; } = new ReactiveCommand();
    public ReactiveCommand ExportDataCommand { get; } = new ReactiveCommand();
    public ReactiveCommand MoveCommand { get; } = new ReactiveCommand();
    public ReactiveCommand DuplicateCommand { get; } = new ReactiveCommand();
    public ReactiveCommand ReloadCommand { get; } = new ReactiveCommand();
    public ReactiveCommand SaveCommand { get; } = new ReactiveCommand();
    public ReactiveCommand CloseCommand { get; } = new ReactiveCommand();
    public ReactiveCommand CancelCommand { get; } = new ReactiveCommand();
    public ReactiveCommand AddChildrenCommand { get; } = new ReactiveCommand();
    public ReactiveProperty<InfoInterface?> SelectedInfo { get; set; } = new ReactiveProperty<InfoInterface?>();
    public ReactivePropertySlim<Visibility> DetailActionVisibility { get; set; } = new ReactivePropertySlim<Visibility>(Visibility.Visible);
    public ReactivePropertySlim<bool> HasChanged { get; set; } = new ReactivePropertySlim<bool>();
    public ReactivePropertySlim<Visibility> AddChildrenOnCheckVisibility { get; set; } = new ReactivePropertySlim<Visibility>(Visibility.Visible);
    public ReactivePropertySlim<Visibility> MoveButtonVisibility { get; set; } = new ReactivePropertySlim<Visibility>(Visibility.Visible);
    public ReactivePropertySlim<Visibility> DuplicateButtonVisibility { get; set; } = new ReactivePropertySlim<Visibility>(Visibility.Visible);
    public InfoTypes InfoType { get; }
    /// <summary>
    /// Resolved from the container at construction; the permission checks read
    /// LoginAccount.Role.Securables.Input from it.
    /// </summary>
    public IAccountMain AccountMainInstance { get; } = DryIoc.Resolver.Resolve<IAccountMain>(ContainerLocator.Container);

    public DetailActionViewModel(DetailActionMain model)
    {
        Model = model;
        // Each subscription is added to Disposable so it ends when the view model is disposed.
        RemoveCommand.Subscribe(x =>
        {
            Remove();
        }).AddTo(Disposable);
        UserFolderCommand.Subscribe(x =>
        {
            OpenUserFolder();
        }).AddTo(Disposable);
        // Replaces the instance created by the initializer with one kept in sync with the model
        // property in both directions. TextCopy below is handled the same way.
        UserFolderButtonContent = Model.ToReactivePropertySlimAsSynchronized(x => x.UserFolderButtonContent).
            AddTo(Disposable);
        TextCopyCommand.Subscribe(x =>
        {
            ShowTextCopy();
        }).AddTo(Disposable);
        TextCopy = Model.ToReactivePropertySlimAsSynchronized(x => x.TextCopy).
            AddTo(Disposable);
        ShowParentCommand.Subscribe(x =>
        {
            ShowParent();
        }).AddTo(Disposable);
        MoveCommand.Subscribe(x =>
        {
            Move();
        }).AddTo(Disposable);
        DuplicateCommand.Subscribe(x =>
        {
            Duplicate();
        }).AddTo(Disposable);
        ExportDataCommand.Subscribe(x =>
        {
            ExportData();
        }).AddTo(Disposable);
        ReloadCommand.Subscribe(x =>
        {
            Reload();
        }).AddTo(Disposable);
        SaveCommand.Subscribe(x =>
        {
            Save();
        }).AddTo(Disposable);
        CloseCommand.Subscribe(x =>
        {
            Close();
        }).AddTo(Disposable);
        CancelCommand.Subscribe(x =>
        {
            Cancel();
        }).AddTo(Disposable);
        AddChildrenCommand.Subscribe(x =>
        {
            AddChildren();
        }).AddTo(Disposable);

        // In add-child mode the normal action area is collapsed and the add-children button shown;
        // otherwise the reverse.
        DetailActionVisibility.Value = Model.CombinationMain.IsAddChild ? Visibility.Collapsed : Visibility.Visible;
        // Tracks CombinationMain.HasChanged directly, not through DetailActionMain.
        HasChanged = Model.CombinationMain.ToReactivePropertySlimAsSynchronized(x => x.HasChanged).AddTo(Disposable);
        AddChildrenOnCheckVisibility.Value = Model.CombinationMain.IsAddChild ? Visibility.Visible : Visibility.Collapsed;
    }
    public DetailActionMain Model { get; }

    /// <summary>
    /// The initializer runs before the constructor body, so the AddTo calls above already have a
    /// target.
    /// </summary>
    private CompositeDisposable Disposable { get; } = new ();

    #region DB操作処理

    private void Remove()
    {
        try
        {
            // Returns without any dialog when the role lacks input permission.
            if (AccountMainInstance.LoginAccount.Role.Securables.Input == false) return;
            Model.Remove();
        }
        catch (Exception ex)
        {
            Model.CombinationMain.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    #endregion

    #region View操作処理

    private void OpenUserFolder()
    {
        try
        {
            Model.OpenUserFolder();
        }
        catch (Exception ex)
        {
            Model.CombinationMain.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// Public because the view's click handler calls it directly. Errors are shown here and not
    /// rethrown, so the caller carries on.
    /// </summary>
    public void ShowTextCopy()
    {
        try
        {
            Model.ShowTextCopy();
        }
        catch (Exception ex)
        {
            Model.CombinationMain.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    private void ShowParent()
    {
        try
        {
            // The OverrideCursor scope restores the cursor when disposed, even if ShowParent
            // throws.
            using (new OverrideCursor(Cursors.Wait))
            {
                Model.ShowParent();
            }
        }
        catch (Exception ex)
        {
            Model.CombinationMain.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    private void Move()
    {
        try
        {
            if (AccountMainInstance.LoginAccount.Role.Securables.Input == false) return;
            Model.Move();
        }
        catch (Exception ex)
        {
            Model.CombinationMain.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    private void Duplicate()
    {
        try
        {
            if(AccountMainInstance.LoginAccount.Role.Securables.Input == false) return;
            // Both values are read before asking, so the prompt matches the state at click time.
            bool hasChanged = Model.CombinationMain.HasChanged;
            bool isEnabledCloseOriginalInfo = Model.CombinationMain.Table.Ex.MoveDuplicateSetting.IsEnabledCloseOriginalInfo;
            string question = "複製しますか？";
            // There are three prompts. With close-after-duplicate on and unsaved changes, the text
            // adds that the original will close but will ask to save first. With it on and no
            // changes, it adds only that the original will close. With it off, just "複製しますか？" is
            // asked.
            if (isEnabledCloseOriginalInfo && hasChanged)
            {
                question += "\r\n複製後、このオリジナルの記録は閉じる設定になっています。\r\nただし、このオリジナルの記録は変更後に保存されていないため、閉じる前に保存の確認がされます。";
            }
            else if (isEnabledCloseOriginalInfo)
            {
                question += "\r\n複製後、このオリジナルの記録は閉じます。";
            }
            MessageBoxResult result =  Model.CombinationMain.DialogService.ShowQuestionOKCancelDialogOnWindow(question);
            // Any result but OK cancels without duplicating.
            if (result != MessageBoxResult.OK) return;
            using (new OverrideCursor(Cursors.Wait))
            {
                Model.Duplicate();
            }
        }
        catch (Exception ex)
        {
            Model.CombinationMain.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    private void ExportData()
    {
        try
        {
            Model.ExportData();
        }
        catch (Exception ex)
        {
            Model.CombinationMain.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    private void Reload()
    {
        try
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                // Reloads through DetailActionMain, which reloads the whole combination, under a
                // wait cursor.
                Model.Reload();
            }
        }
        catch (Exception ex)
        {
            Model.CombinationMain.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    private void Save()
    {
        try
        {
            if (AccountMainInstance.LoginAccount.Role.Securables.Input == false) return;
            // The cursor is set and cleared by hand here. The finally block clears it on error and
            // also after the permission return.
            Mouse.OverrideCursor = Cursors.Wait;
            Model.Save();
        }
        catch (Exception ex)
        {
            Model.CombinationMain.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
        finally
        {
            Mouse.OverrideCursor = null;
        }
    }

    private void Close()
    {
        try
        {
            Model.Close();
        }
        catch (Exception ex)
        {
            Model.CombinationMain.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    private void Cancel()
    {
        try
        {
            // Closes exactly as Close does; the add-child cancellation flag is left as it was.
            Model.Close();
        }
        catch (Exception ex)
        {
            Model.CombinationMain.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    private void AddChildren()
    {
        try
        {
            // Cleared before closing, so the flag reads as not cancelled once the window has
            // closed.
            Model.CombinationMain.IsCancelledForAddChild = false;
            Model.Close();
        }
        catch (Exception ex)
        {
            Model.CombinationMain.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    #endregion

    #region IDisposable Support

    private bool disposedValue;

    protected virtual void Dispose(bool disposing)
    {
        // Every call after the first does nothing.
        if (!disposedValue)
        {
            if (disposing)
            {
                // Subscriptions end first, then the DetailActionMain is disposed.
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
