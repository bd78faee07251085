/*
 * Forwards the two commands of the selector window. SetCommand runs the model's Set and turns any
 * exception into an error dialog on the window. HelpCommand opens a help page in the browser. Both
 * subscriptions are collected in one CompositeDisposable, which Dispose releases once; the model
 * itself is not disposed here.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Prisarix.Core;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;

namespace Prisarix.Selector;

public class BothManyManySelectorViewModel : NotifyBase, IDisposable
{
    public BothManyManySelectorMain Model { get; }
    private bool disposedValue;

    public ReactiveCommand SetCommand { get; } = new();
    public ReactiveCommand HelpCommand { get; } = new();

    private CompositeDisposable Disposable { get; } = new();

    public BothManyManySelectorViewModel(BothManyManySelectorMain model)
    {
        Model = model;

        SetCommand.Subscribe(_ => Set()).AddTo(Disposable);
        HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
    }

    private void Set()
    {
        try
        {
            // The window stays open after Set, whether it succeeded or failed, because this view
            // model has no close action.
            Model.Set();
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("設定できませんでした。", e.ToString());
        }
    }

    private static void Help()
    {
        CoreUtil.OpenBrowser("https://help.example/customer/help2/manymany-selector/");
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                // Disposing the composite ends both command subscriptions, so later command
                // executions do nothing here.
                Disposable.Dispose();
            }

            disposedValue = true;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
