/*
 * Runs the Set and Help commands over MovingSelectorMain. Set closes the window through
 * CloseAction only when the model reports success. A false result keeps the window open for
 * another try, and an exception is shown as an error dialog. Dispose releases the command
 * subscriptions and also disposes the model, which ends its context.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Prisarix.Core;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;

namespace Prisarix.Selector;

public class MovingSelectorViewModel : NotifyBase, IDisposable
{
    public MovingSelectorMain Model { get; }
    private bool disposedValue;

    /// <summary>
    /// The null-conditional invoke in Set tolerates a missing action, for example after the view
    /// cleared it while disposing.
    /// </summary>
    public Action CloseAction { get; set; }

    public ReactiveCommand SetCommand { get; } = new();
    public ReactiveCommand HelpCommand { get; } = new();

    private CompositeDisposable Disposable { get; } = new();

    public MovingSelectorViewModel(MovingSelectorMain model)
    {
        Model = model;

        SetCommand.Subscribe(_ => Set()).AddTo(Disposable);
        HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
    }

    private void Set()
    {
        try
        {
            if (!Model.Set())
            {
                return;
            }
        }
        catch (Exception e)
        {
            Model.DialogService.ShowErrorDialogOnWindow("設定できませんでした。", e.ToString());
            return;
        }
        CloseAction?.Invoke();
    }

    private static void Help()
    {
        CoreUtil.OpenBrowser("https://help.example/customer/help2/reference-info-selector/");
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                Disposable.Dispose();

                // Once the subscriptions are gone, no command can reach CloseAction, and clearing
                // it drops the reference to the window.
                CloseAction = null;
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
}
