/*
 * Exposes the settings of a TabViewConfigMain model as two-way synchronized reactive properties
 * and routes every command to the model, catching each exception and showing it in an error
 * dialog. Choosing a tab item writes through to the model's selection, and the subscription on
 * that selection then calls Model.ChangeTabItemConfig. The model calls back through ReloadAction,
 * which recomputes the enabled and checked flags for the main and combination property toggles and
 * runs the view's UpdateBindingAction. Every subscription is collected in one CompositeDisposable.
 * Dispose releases that collection, detaches both callbacks and disposes the model.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.Reactive.Disposables;

namespace Prisarix.Config.TabViewConfig;
public class TabViewConfigViewModel : NotifyBase, IDisposable
{
    public TabViewConfigMain Model { get; }
    /// <summary>
    /// Resolved from the container when the view model is constructed.
    /// </summary>
    public TableMain TableMainInstance { get; } = ContainerLocator.Container.Resolve<TableMain>();
    /// <summary>
    /// These initial instances are replaced in the constructor by properties synchronized with the
    /// model.
    /// </summary>
    public ReactivePropertySlim<TabViewRootSetting> TabViewRootSetting { get; set; } = new();
    public ReactivePropertySlim<TabItemCommon> TabItemCommonMain { get; set; } = new();
    public ReactivePropertySlim<TabItemCommon> TabItemCommonCombination { get; set; } = new();
    public ReactivePropertySlim<TabItemConfig> SelectedTabItemConfig { get; set; } = new();
    public ReactiveCommand SaveCommand { get; } = new();
    public ReactiveCommand<TabItemConfig> ShowTabItemConfigCommand { get; } = new();
    public ReactivePropertySlim<bool> IsCheckedTabItemPropertyMain { get; set; } = new();
    public ReactivePropertySlim<bool> IsCheckedTabItemPropertyCombination { get; set; } = new();
    public ReactivePropertySlim<bool> IsEnableTabItemPropertyMain { get; set; } = new();
    public ReactivePropertySlim<bool> IsEnableTabItemPropertyCombination { get; set; } = new();
    public Action UpdateBindingAction { get; set; }
    public ReactiveCommand HelpCommand { get; } = new();
    public ReactiveCommand ImportCommand { get; } = new();
    public ReactiveCommand ExportCommand { get; } = new();

    public TabViewConfigViewModel(TabViewConfigMain model)
    {
        Model = model;
        // The ??= keeps a ReloadAction that is already set on the model.
        Model.ReloadAction ??= () => { Reload(); };

        // Each property is kept in sync with the matching model property in both directions,
        // through the model's change notifications.
        TabViewRootSetting = Model.ToReactivePropertySlimAsSynchronized(x => x.TabViewRootSetting).AddTo(Disposable);
        TabItemCommonMain = Model.ToReactivePropertySlimAsSynchronized(x => x.TabItemCommonMain).AddTo(Disposable);
        TabItemCommonCombination = Model.ToReactivePropertySlimAsSynchronized(x => x.TabItemCommonCombination).AddTo(Disposable);
        SelectedTabItemConfig = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedTabItemConfig).AddTo(Disposable);

        // By default, ReactivePropertySlim pushes its current value on subscribe, so
        // ChangeTabItemConfig runs once during construction.
        SelectedTabItemConfig.Subscribe(_ => { ChangeTabItemConfig(); }).AddTo(Disposable);

        SaveCommand.Subscribe(_ => Save()).AddTo(Disposable);
        ShowTabItemConfigCommand.Subscribe(x => ShowTabItemConfig(x)).AddTo(Disposable);

        HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
        ImportCommand.Subscribe(x => Import()).AddTo(Disposable);
        ExportCommand.Subscribe(x => Export()).AddTo(Disposable);

        // Runs last, so the flags reflect whatever item is selected initially.
        SetVisibility();
    }

    private void Reload()
    {
        SetVisibility();

        UpdateBindingAction?.Invoke();
    }

    private void SetVisibility()
    {
        var item = SelectedTabItemConfig.Value;
        // With no selection, the previous flag values are left unchanged.
        if (item == null)
        {
            return;
        }

        // The enabled and checked flags both track presence. For example, an item with a main
        // property but no combination property gives true, false, true, false.
        IsEnableTabItemPropertyMain.Value = (item.TabItemPropertyMain != null);
        IsEnableTabItemPropertyCombination.Value = (item.TabItemPropertyCombination != null);
        IsCheckedTabItemPropertyMain.Value = (item.TabItemPropertyMain != null);
        IsCheckedTabItemPropertyCombination.Value = (item.TabItemPropertyCombination != null);
    }

    private void ShowTabItemConfig(TabItemConfig x)
    {
        try
        {
            // Setting Value fires the selection subscription. ChangeTabItemConfig reports its own
            // exceptions, so this catch only covers the assignment and the sync.
            SelectedTabItemConfig.Value = x;
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    private void ChangeTabItemConfig()
    {
        try
        {
            Model.ChangeTabItemConfig();
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    public void Save()
    {
        try
        {
            Model.PreSave();
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }


    public void ToggleCreateRemoveProperty(object x)
    {
        try
        {
            // The view passes the property name, so ToString yields that name.
            Model.ToggleCreateRemoveProperty(x.ToString());
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    private void Export()
    {
        try
        {
            Model.Export();
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    private void Import()
    {
        try
        {
            Model.Import();
        }
        catch (Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    private static void Help()
    {
        // Opens the help page in the browser.
        CoreUtil.OpenBrowser("https://help.example/customer/help2/tabview-config/");
    }

    /// <summary>
    /// ウィンドウが閉じる前に実行される
    /// </summary>
    public void Closing()
    {
        // Forwards to the model before the window closes.
        Model.Closing();
    }


    private CompositeDisposable Disposable { get; } = [];

    private bool disposedValue;

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                // Subscriptions are disposed first, so no sync or command can reach the model
                // while it is being torn down.
                Disposable.Dispose();

                UpdateBindingAction = null;
                // Detaching ReloadAction stops the model from calling back into this disposed view
                // model.
                Model.ReloadAction = null;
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
