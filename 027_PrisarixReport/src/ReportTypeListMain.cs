/*
 * Keeps the editable list of report types for the type list window. The list is loaded from the
 * ReportSetting configuration JSON through ReportUtils and edited in memory by Add and Remove.
 * PreSave writes it back: it renumbers Order, serializes the whole root setting into the tracked
 * Context, and asks before calling Save. Closing runs PreSave, so closing the window also offers
 * to save.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using System.Collections.ObjectModel;
using System.Reactive.Disposables;
using System.Text.Json;
using System.Windows;

namespace Prisarix.Report;

public class ReportTypeListMain : NotifyBase
{
    #region プロパティ

    /// <summary>
    /// EF Context
    /// </summary>
    public PrisarixEntities Context { get; set; }
    public IDialogService DialogService { get; set; }

    public ObservableCollection<ReportTypeItem> ReportTypeItemList { get; set; } = [];
    private readonly ReportUtils _reportUtils = ContainerLocator.Container.Resolve<ReportUtils>();
    #endregion プロパティ

    public ReportTypeListMain()
    {
        DialogService = ContainerLocator.Container.Resolve<IDialogService>();
        // This context stays open for the object's lifetime. PreSave modifies its tracked
        // configuration row, and Save commits it.
        Context = new PrisarixEntities();
        LoadReportTypeItemList();
    }

    /// <summary>
    /// On failure the error is shown and the list keeps whatever it held, which is an empty list
    /// when called from the constructor.
    /// </summary>
    private void LoadReportTypeItemList()
    {
        try
        {
            var reportRootSetting = _reportUtils.GetReportRootSetting();
            ReportTypeItemList.Clear();

            foreach (var reportType in reportRootSetting.ReportTypeItemList)
            {
                ReportTypeItemList.Add(reportType);
            }
        }
        catch (System.Exception ex)
        {
            DialogService.ShowErrorDialogOnWindow("設定の読込に失敗しました。", ex.Message);
        }
    }

    public void PreSave()
    {
        // Order is rewritten from list position, so after reordering or removal three items get 1,
        // 2 and 3 with no gaps.
        int order = 1;

        foreach (var reportType in ReportTypeItemList)
        {
            reportType.Order = order;
            order++;
        }

        // The root setting is reloaded so that only its type list is replaced and all other
        // settings keep their stored values.
        var reportRootSetting = _reportUtils.GetReportRootSetting();
        reportRootSetting.ReportTypeItemList = [.. ReportTypeItemList];

        // First throws if no ReportSetting row exists. That exception is not caught here and goes
        // to the caller.
        Context.Configurations
            .Where(x => x.Name == "ReportSetting")
            .First()
            .Value = JsonSerializer.Serialize(reportRootSetting, Globals.JsonOptions);

        // The question is asked only when the change tracker reports a change, such as the
        // serialized text differing from the stored value.
        if (Context.ChangeTracker.HasChanges())
        {
            if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("保存しますか？", "保存する", "キャンセル") != MessageBoxResult.OK)
            {
                return;
            }

            Save();
        }

    }

    public void Save()
    {
        try
        {
            Context.SaveChanges();
        }
        catch (System.Exception ex)
        {
            DialogService.ShowErrorDialogOnWindow("保存しようとしましたが、エラーが発生しました。", ex.Message);
        }
    }


    public void Add()
    {
        // The new Id is one above the current maximum; for example, existing Ids 1, 2 and 5 give
        // 6, and an empty list starts at 1. Order places the new item last.
        var newReportType = new ReportTypeItem()
        {
            Id = ReportTypeItemList.Count == 0 ? 1 : ReportTypeItemList.Max(x => x.Id) + 1,
            Order = ReportTypeItemList.Count + 1,
            Title = "新規 レポート種類",
            IsLocked = false,

        };

        ReportTypeItemList.Add(newReportType);
    }

    public void Remove(ReportTypeItem reportTypeItem)
    {
        if (reportTypeItem.IsLocked)
        {
            DialogService.ShowWarningDialogOnWindow("既定のレポート種類は削除できません。");
            return;
        }

        // A type referenced by any stored report item cannot be removed.
        if (Context.ReportItems.OrderBy(x => x.Order).ToList().Any(x => x.ReportTypeId == reportTypeItem.Id))
        {
            DialogService.ShowWarningDialogOnWindow("このレポート種類は利用されています。削除できません。");
            return;
        }

        ReportTypeItemList.Remove(reportTypeItem);
    }


    public void Closing()
    {
        PreSave();
    }
}
