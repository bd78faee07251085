/*
 * Binds add, remove, save and help commands to the replacement list model. Each subscription goes
 * into Disposable, so Dispose detaches them all. Each handler calls the model and catches any
 * exception, showing its full text in an error dialog. Save and Closing both end in the model's
 * PreSave, which asks the user only when something has changed.
 */
using Prisarix.Core;
using Prisarix.Core.Utils;
using Prisarix.Utilities;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;

namespace Prisarix.Report;

public class ReplacementListViewModel : NotifyBase, IDisposable
{
    public ReplacementListMain Model { get; }
    private CompositeDisposable Disposable { get; } = new CompositeDisposable();

    // Command
    public ReactiveCommand AddCommand { get; } = new ReactiveCommand();
    public ReactiveCommand<ReplacementItem> RemoveCommand { get; } = new ReactiveCommand<ReplacementItem>();
    public ReactiveCommand SaveCommand { get; } = new ReactiveCommand();

    public ReactiveCommand HelpCommand { get; } = new ReactiveCommand();

    public ReplacementListViewModel(ReplacementListMain model)
    {
        Model = model;
        // コマンド
        AddCommand.Subscribe(x => Add()).AddTo(Disposable);
        // The command parameter is the rule to remove, passed straight to the model.
        RemoveCommand.Subscribe(x => Remove(x)).AddTo(Disposable);
        SaveCommand.Subscribe(_ => Save()).AddTo(Disposable);
        HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
    }

    private void Add()
    {
        try
        {
            Model.Add();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }
    private void Remove(ReplacementItem x)
    {
        try
        {
            Model.Remove(x);
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }
    /// <summary>
    /// 置換設定を保存する
    /// </summary>
    public void Save()
    {
        try
        {
            // This saves through PreSave, which renumbers the rules, writes the JSON and asks for
            // confirmation before SaveChanges.
            Model.PreSave();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    private static void Help()
    {
        // This opens a fixed help page through CoreUtil.OpenBrowser.
        CoreUtil.OpenBrowser("https://support.example/customer/help2/report-replace-config/");
    }

    // 画面閉じるタイミング
    public void Closing()
    {
        try
        {
            // ウィンドウが閉じるタイミング
            Model.Closing();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
        }
    }

    #region IDisposable Support
    private bool disposedValue = false;


    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                // Disposing the composite unsubscribes all four command handlers.
                Disposable.Dispose();
            }

            disposedValue = true;
        }
    }

    public void Dispose()
    {
        // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
