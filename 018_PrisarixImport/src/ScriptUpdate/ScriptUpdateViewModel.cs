/*
 * View model that keeps the target table, status and script text in two-way sync with
 * ScriptUpdateMain. TryScriptCommand compiles the text, and ExecuteUpdateCommand checks the Input
 * permission and then runs the update. Exceptions from either are caught and shown in an error
 * dialog. Every subscription goes into one CompositeDisposable, which is disposed together with
 * the model.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using DryIoc;
using Prisarix.Core.Service;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;

namespace Prisarix.Import.ScriptUpdate;

public class ScriptUpdateViewModel : NotifyBase, IDisposable
{
    public ScriptUpdateMain Model { get; }

    public IAccountMain AccountMainInstance { get; }

    public ReactivePropertySlim<Core.Entity.Table> SelectedTargetTable { get; set; }

    public ReactiveCommand ExecuteUpdateCommand { get; }

    public ReactiveProperty<string> Status { get; set; }

    public ReactivePropertySlim<string> ScriptText { get; set; }

    public ReactiveCommand<string> TryScriptCommand { get; }

    public ReactiveCommand HelpCommand { get; } = new ReactiveCommand();

    public ScriptUpdateViewModel(ScriptUpdateMain model)
    {
        Model = model;
        Disposable = new CompositeDisposable();
        AccountMainInstance = ContainerLocator.Container.Resolve<IAccountMain>();

        SelectedTargetTable = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedTargetTable).AddTo(Disposable);
        Status = Model.ToReactivePropertyAsSynchronized(x => x.Status).AddTo(Disposable);
        ScriptText = Model.ToReactivePropertySlimAsSynchronized(x => x.ScriptText).AddTo(Disposable);

        ExecuteUpdateCommand = new ReactiveCommand().AddTo(Disposable);
        ExecuteUpdateCommand.Subscribe(_ => ExecuteUpdate()).AddTo(Disposable);
        TryScriptCommand = new ReactiveCommand<string>().AddTo(Disposable);
        // The command parameter is ignored; TryScript passes ScriptText.Value.
        TryScriptCommand.Subscribe(_ => TryScript()).AddTo(Disposable);
        HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
    }

    private void TryScript()
    {
        try
        {
            Model.TryScript(ScriptText.Value);
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    private void ExecuteUpdate()
    {
        try
        {
            // Without Input permission it returns silently.
            if (!AccountMainInstance.LoginAccount.Role.Securables.Input)
            {
                return;
            }

            Model.ExecuteUpdate();
        }
        catch (Exception ex)
        {
            // Model.ExecuteUpdate can throw after setting the wait cursor, for example a
            // CompilationErrorException from the first record, so the cursor is cleared here.
            System.Windows.Input.Mouse.OverrideCursor = null;
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    private static void Help()
    {
        CoreUtil.OpenBrowser(@"https://docs.example/customer/help2/scriptupdate/");
    }

    private CompositeDisposable Disposable { get; }

    #region IDiposable Support

    private bool disposedValue;

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                // Subscriptions stop before the model is disposed.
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
