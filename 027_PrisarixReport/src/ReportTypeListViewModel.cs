/*
 * Binds the report type list window's commands to ReportTypeListMain. Add and Save first ask the
 * view, through FinishRowEditing, to commit any row being edited. This lets the model see the
 * latest cell values before adding a row or serializing the list. Every handler shows exceptions
 * in an error dialog, and Dispose releases the command subscriptions.
 */
using Prisarix.Core;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.Reactive.Disposables;

namespace Prisarix.Report;

public class ReportTypeListViewModel : NotifyBase, IDisposable
{
    #region フィールド

    private bool disposedValue;
    #endregion フィールド

    #region プロパティ

    /// <summary>
    /// モデル
    /// </summary>
    public ReportTypeListMain Model { get; }
    /// <summary>
    /// Supplied by the view and null until then, in which case Add and Save skip the commit step.
    /// </summary>
    public System.Action? FinishRowEditing { get; set; }

    public ReactiveCommand AddCommand { get; } = new ReactiveCommand();
    public ReactiveCommand<ReportTypeItem> RemoveCommand { get; } = new ReactiveCommand<ReportTypeItem>();
    public ReactiveCommand SaveCommand { get; } = new ReactiveCommand();
    public ReactiveCommand HelpCommand { get; } = new ReactiveCommand();


    #endregion プロパティ

    #region IDisposable
    private CompositeDisposable Disposable { get; } = [];

    #endregion IDisposable

    public ReportTypeListViewModel(ReportTypeListMain model)
    {
        Model = model;

        AddCommand
            .Subscribe(x => Add())
            .AddTo(Disposable);

        // The command parameter is the row to remove, and the model decides whether removal is
        // allowed.
        RemoveCommand
            .Subscribe(x => Remove(x))
            .AddTo(Disposable);

        SaveCommand
            .Subscribe(_ => Save())
            .AddTo(Disposable);

        HelpCommand
            .Subscribe(_ => Help())
            .AddTo(Disposable);
    }

    private void Add()
    {
        try
        {
            FinishRowEditing?.Invoke();
            Model.Add();
        }
        catch (System.Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    private void Remove(ReportTypeItem x)
    {
        try
        {
            Model.Remove(x);
        }
        catch (System.Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }


    public void Save()
    {
        try
        {
            FinishRowEditing?.Invoke();
            // PreSave renumbers, serializes and asks before saving, so this may end without
            // writing anything when the user cancels.
            Model.PreSave();
        }
        catch (System.Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    private static void Help()
    {
        CoreUtil.OpenBrowser("https://help.example/customer/help2/report-type-config/");
    }

    public void Closing()
    {
        try
        {
            // Unlike Save, this path does not commit a pending row edit first.
            Model.Closing();
        }
        catch (System.Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    #region IDisposable

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                Disposable.Dispose();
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
