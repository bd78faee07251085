/*
 * View model that mirrors BulkUpdateMain's properties as two-way synchronized reactive properties,
 * so bindings write straight into the model. Changing the selected term runs SelectedExpression,
 * which loads category choices when the term is a category term. ExecuteUpdateCommand checks the
 * logged-in role's Input permission before asking the model to update. Errors from either step
 * appear in an error dialog instead of propagating. Every subscription goes into one
 * CompositeDisposable, which is disposed together with the model.
 */
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using DryIoc;
using Prisarix.Core.Service;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Reactive.Disposables;
using System.Windows;

namespace Prisarix.Import.BulkUpdate;

public class BulkUpdateViewModel : NotifyBase, IDisposable
{
    public BulkUpdateMain Model { get; }
    public ReactivePropertySlim<Core.Entity.Table> SelectedTargetTable { get; set; }
    public ReactivePropertySlim<Term> ExpressionFieldItem { get; set; }
    public ReactiveCommand ExecuteUpdateCommand { get; }
    public ReactiveProperty<string> Status { get; set; }
    public ReactivePropertySlim<Category> ParameterCategoryTerm { get; set; }
    public ReactivePropertySlim<DateTime?> ParameterDatePicked { get; set; }
    public ReactivePropertySlim<TimeSpan?> ParameterTimeSpan { get; set; }
    public ReactivePropertySlim<string> ParameterText { get; set; }
    public ReactivePropertySlim<decimal?> ParameterNumber { get; set; }
    public ReactivePropertySlim<string> ParameterCheckBox { get; set; }

    public ReactiveCommand HelpCommand { get; } = new();

    private readonly IAccountMain _account;

    public BulkUpdateViewModel(BulkUpdateMain model)
    {
        Model = model;
        // Must exist before the AddTo calls below, which register each property and subscription
        // in it.
        Disposable = new CompositeDisposable();
        _account = ContainerLocator.Container.Resolve<IAccountMain>();

        SelectedTargetTable = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedTargetTable).AddTo(Disposable);
        // Two-way sync: a selection in the view sets Model.SelectedTerm, and the subscription
        // below reacts to each change.
        ExpressionFieldItem = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedTerm).AddTo(Disposable);
        ExpressionFieldItem.Subscribe(_ => SelectedExpression()).AddTo(Disposable);
        Status = Model.ToReactivePropertyAsSynchronized(x => x.Status).AddTo(Disposable);
        ParameterCategoryTerm = Model.ToReactivePropertySlimAsSynchronized(x => x.ParameterCategoryTerm).AddTo(Disposable);
        ParameterDatePicked = Model.ToReactivePropertySlimAsSynchronized(x => x.ParameterDatePicked).AddTo(Disposable);
        ParameterTimeSpan = Model.ToReactivePropertySlimAsSynchronized(x => x.ParameterTimeSpan).AddTo(Disposable);
        ParameterText = Model.ToReactivePropertySlimAsSynchronized(x => x.ParameterText).AddTo(Disposable);
        ParameterNumber = Model.ToReactivePropertySlimAsSynchronized(x => x.ParameterNumber).AddTo(Disposable);
        ParameterCheckBox = Model.ToReactivePropertySlimAsSynchronized(x => x.ParameterCheckBox).AddTo(Disposable);

        ExecuteUpdateCommand = new ReactiveCommand().AddTo(Disposable);
        ExecuteUpdateCommand.Subscribe(_ => ExecuteUpdate()).AddTo(Disposable);
        HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
    }

    public void SelectedExpression()
    {
        try
        {
            // A null selection, such as the initial empty one, does nothing.
            if (ExpressionFieldItem.Value == null)
            {
                return;
            }

            // Only category terms reload the list; other types leave ExpressionCategoryList as it
            // was.
            if (ExpressionFieldItem.Value.TermType == TermTypes.Category)
            {
                Model.SetExpressionCategoryList();
            }
        }
        catch (Exception ex)
        {
            // ex.ToString() includes the exception type and stack trace, not just the message.
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    private void ExecuteUpdate()
    {
        try
        {
            // Without Input permission it returns silently, with no message.
            if (!_account.LoginAccount.Role.Securables.Input)
            {
                return;
            }

            Model.ExecuteUpdate();
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    private static void Help()
    {
        // Opens the bulk-update help page in a browser; it needs no instance state.
        CoreUtil.OpenBrowser(@"https://docs.example/customer/help2/bulkupdate/");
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
                // Subscriptions are disposed first so the sync with the model stops, and then the
                // model is disposed.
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
