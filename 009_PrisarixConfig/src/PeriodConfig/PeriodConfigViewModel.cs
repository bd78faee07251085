/*
 * Exposes the type, month and day of the model's PeriodSetting as reactive properties kept in
 * two-way sync with it, and saves through the model when SaveCommand fires. Dispose, which the
 * window calls from its Closed handler, ends the synchronisation and the command subscription
 * together.
 */
using System;
using System.Reactive.Disposables;
using Prisarix.Core.Entity;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;

namespace Prisarix.Config.PeriodConfig;

public class PeriodConfigViewModel : IDisposable
{
    public PeriodConfigMain Model { get; }

    public ReactivePropertySlim<PeriodTypes> PeriodType { get; }
    public ReactivePropertySlim<int> Month { get; }
    public ReactivePropertySlim<int> Day { get; }
    public ReactiveCommand SaveCommand { get; } = new();

    private CompositeDisposable Disposable { get; } = new();

    public PeriodConfigViewModel(PeriodConfigMain model)
    {
        Model = model;
        var setting = Model.PeriodMain.PeriodSetting;
        PeriodType = setting.ToReactivePropertySlimAsSynchronized(x => x.PeriodType).AddTo(Disposable);
        Month = setting.ToReactivePropertySlimAsSynchronized(x => x.Month).AddTo(Disposable);
        Day = setting.ToReactivePropertySlimAsSynchronized(x => x.Day).AddTo(Disposable);
        SaveCommand.Subscribe(_ => Save()).AddTo(Disposable);
    }

    private void Save()
    {
        try
        {
            Model.Save();
        }
        catch (Exception ex)
        {
            // The failure is shown in a dialog instead of being rethrown, so the window stays open
            // and keeps the values the user edited.
            Model.DialogService.ShowErrorDialogOnWindow("保存できませんでした。", ex.Message);
        }
    }

    public void Dispose() => Disposable.Dispose();
}
