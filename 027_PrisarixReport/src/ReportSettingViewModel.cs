/*
 * Connects a report setting dialog to its ReportSettingMain model. Each ReactiveCommand is
 * subscribed in the constructor to a handler that forwards to the model and shows any exception in
 * an error dialog, so no exception escapes. CurrentItem and ReportImage are replaced in the
 * constructor with properties kept in two-way sync with the model. The view supplies CloseAction
 * and UpdateBindingAction, which run after a successful remove and after a template file change.
 * The view also calls Closing and Closed around the window's shutdown, and Dispose tears down
 * every subscription and synced property together.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.ComponentModel;
using System.Reactive.Disposables;

namespace Prisarix.Report;

public class ReportSettingViewModel : NotifyBase, IDisposable
{
    #region フィールド
    /// <summary>
    /// Guards Dispose(bool) so that a second call does nothing.
    /// </summary>
    private bool disposedValue;
    #endregion フィールド

    #region プロパティ

    /// <summary>
    /// モデル
    /// </summary>
    public ReportSettingMain Model { get; }
    #endregion プロパティ

    /// <summary>
    /// Set by the view and invoked after the template file is uploaded or removed, so the view can
    /// refresh its bindings. It is cleared on dispose.
    /// </summary>
    public System.Action? UpdateBindingAction { get; set; }
    /// <summary>
    /// Set by the view and invoked only when Model.Remove reports success. It is cleared on
    /// dispose.
    /// </summary>
    public System.Action? CloseAction { get; set; }

    /// <summary>
    /// Resolved from the container when the view model is created, not passed in by the caller.
    /// </summary>
    public TableMain TableMainInstance { get; } = ContainerLocator.Container.Resolve<TableMain>();

    public ReactiveCommand ButtonRemove { get; } = new ReactiveCommand();
    public ReactiveCommand ButtonUploadFile { get; } = new ReactiveCommand();
    public ReactiveCommand ButtonSaveFile { get; } = new ReactiveCommand();
    public ReactiveCommand ButtonRemoveReportFile { get; } = new ReactiveCommand();
    public ReactiveCommand ButtonPasteImage { get; } = new ReactiveCommand();
    /// <summary>
    /// The initial empty instance is overwritten in the constructor by one synced with
    /// Model.CurrentItem, so bindings made before construction finishes would point at a discarded
    /// object.
    /// </summary>
    public ReactivePropertySlim<ReportItem> CurrentItem { get; set; } = new();
    public ReactivePropertySlim<object?> ReportImage { get; set; } = new ReactivePropertySlim<object?>();
    public ReactiveCommand<string> TryExpressionCommand { get; } = new ReactiveCommand<string>();
    public ReactiveCommand HelpCommand { get; } = new ReactiveCommand();

    #region IDisposable
    /// <summary>
    /// Collects every command subscription and synced property so that one Dispose call releases
    /// them all.
    /// </summary>
    private CompositeDisposable Disposable { get; } = [];

    #endregion IDisposable

    public ReportSettingViewModel(ReportSettingMain model)
    {
        Model = model;

        ButtonRemove
            .Subscribe(x => Remove())
            .AddTo(Disposable);

        ButtonUploadFile
            .Subscribe(_ => UploadFile())
            .AddTo(Disposable);

        ButtonSaveFile
            .Subscribe(_ => SaveFile())
            .AddTo(Disposable);

        ButtonRemoveReportFile
            .Subscribe(_ => RemoveReportFile())
            .AddTo(Disposable);

        // Two-way sync pushes changes on either side to the other, and the subscription is owned
        // by Disposable.
        CurrentItem = Model.ToReactivePropertySlimAsSynchronized(x => x.CurrentItem)
            .AddTo(Disposable);

        ButtonPasteImage
            .Subscribe(_ => PasteImage())
            .AddTo(Disposable);

        ReportImage = Model.ToReactivePropertySlimAsSynchronized(x => x.ReportImage).AddTo(Disposable);

        TryExpressionCommand
            .Subscribe(x => TryExpression(x))
            .AddTo(Disposable);

        HelpCommand
            .Subscribe(_ => Help())
            .AddTo(Disposable);
    }

    private void Remove()
    {
        try
        {
            // A false result means the model did not remove the item, so the window stays open and
            // CloseAction is not called.
            if (Model.Remove() == false)
            {
                return;
            }

            CloseAction?.Invoke();
        }
        catch (System.Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    public void PasteImage()
    {
        try
        {
            Model.PasteImage();
        }
        catch (System.Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    public void TryExpression(string tryExpression)
    {
        try
        {
            Model.TryExpression(tryExpression);
        }
        catch (System.Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }



    public void UploadFile()
    {
        try
        {
            Model.SelectAndUploadTemplateFile();

            // Runs only when the upload did not throw, so a failed upload leaves the bindings as
            // they were.
            UpdateBindingAction?.Invoke();
        }
        catch (System.Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    public void SaveFile()
    {
        try
        {
            Model.SaveTemplateFile();
        }
        catch (System.Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    public void RemoveReportFile()
    {
        try
        {
            Model.RemoveTemplateFile();

            // As with upload, the view is asked to refresh only after the model finished without
            // an exception.
            UpdateBindingAction?.Invoke();
        }
        catch (System.Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    private static void Help()
    {
        CoreUtil.OpenBrowser("https://help.example/customer/help2/report-config/");
    }


    public void Closing()
    {
        try
        {
            Model.Closing();
        }
        catch (System.Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }


    public void Closed()
    {
        try
        {
            Model.Closed();
        }
        catch (System.Exception ex)
        {
            Model.DialogService.ShowErrorDialog("エラーが発生しました。", ex.ToString());
        }
    }

    #region IDisposable

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                // Disposing the subscriptions first stops commands from reaching the handlers. The
                // two callbacks are then nulled so this object holds no delegates into the view.
                Disposable.Dispose();
                CloseAction = null;
                UpdateBindingAction = null;
            }

            disposedValue = true;
        }
    }

    public void Dispose()
    {
        // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
    #endregion IDisposable
}
