/*
 * Keeps the editable list of replacement rules. The constructor resolves the report utilities and
 * the dialog service, opens a PrisarixEntities context and copies the rules from the report root
 * setting. Add and Remove change only the in-memory collection. PreSave renumbers Order, writes
 * the whole root setting as JSON into the configuration row named ReportSetting, and asks the user
 * and saves only when the context tracks a change. Closing runs the same PreSave.
 */
using C1.WPF.Core;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Printing;
using System.Text.Json;
using System.Windows;

namespace Prisarix.Report;

public class ReplacementListMain : NotifyBase
{
    public PrisarixEntities Context { get; set; }
    private readonly ReportUtils _reportUtils = ContainerLocator.Container.Resolve<ReportUtils>();
    public IDialogService DialogService { get; set; }

    public ObservableCollection<ReplacementItem> ReplacementItemList { get; set; } = new();

    // コンストラクタ
    public ReplacementListMain()
    {
        DialogService = ContainerLocator.Container.Resolve<IDialogService>();
        Context = new PrisarixEntities();

        LoadReportTypeItemList();
    }

    private void LoadReportTypeItemList()
    {
        try
        {
            // If reading the setting fails, the message is shown, and the list keeps what it held,
            // which is empty during construction.
            var rootSetting = _reportUtils.GetReportRootSetting();
            ReplacementItemList.Clear();
            foreach (var item in rootSetting.ReplacementItemList)
            {
                ReplacementItemList.Add(item);
            }
        }
        catch (Exception e)
        {
            DialogService.ShowErrorDialogOnWindow("設定の読込に失敗しました。", e.Message);
        }
    }

    /// <summary>
    /// 保存前の下処理
    /// </summary>
    public void PreSave()
    {
        // 主キーindexが飛んでる場合があるので、保存直前にIndex振り直し
        int order = 1;
        // The numbering follows collection order; for example, orders 1, 4, 5 become 1, 2, 3.
        foreach (var replacementItem in ReplacementItemList)
        {
            replacementItem.Order = order;
            order++;
        }

        // 保存直前に報告書設定を作成
        ReportRootSetting rootSetting = _reportUtils.GetReportRootSetting();
        rootSetting.ReplacementItemList = ReplacementItemList.ToList();
        // 保存直前にEFオブジェクトに報告書設定をJson化して値を更新
        var configuration = Context.Configurations.Where(x => x.Name == "ReportSetting").First();
        configuration.Value = JsonSerializer.Serialize(rootSetting, Globals.JsonOptions);

        // 変更があった時だけ更新する
        if (Context.ChangeTracker.HasChanges())
        {
            var result = DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("保存しますか？", "保存する", "キャンセル");
            // On Cancel or close, nothing is saved, but the context still holds the new JSON
            // value.
            if (result != MessageBoxResult.OK)
            {
                // okじゃない場合はキャンセルや×が押された場合
                return;
            }
            Save();
        }
    }

    // 設定保存
    public void Save()
    {
        try
        {
            // A failed save shows the message and isn't rethrown.
            Context.SaveChanges();
        }
        catch (Exception e)
        {
            DialogService.ShowErrorDialogOnWindow("保存しようとしましたが、エラーが発生しました。", e.Message);
        }
    }

    public void Add()
    {
        // The new Id is one above the largest, so ids 1, 2, 5 give 6, and an empty list gives 1;
        // Order puts the item last.
        var item = new ReplacementItem
        {
            Id = ReplacementItemList.Count == 0 ? 1 : ReplacementItemList.Max(x => x.Id) + 1,
            Order = ReplacementItemList.Count + 1,
            StringBeforeReplaced = "<<置換される文字列>>",
            WordAfterReplaced = "置換後の用語",
            IsLocked = false
        };
        ReplacementItemList.Add(item);
    }
    
    public void Remove(ReplacementItem replacementItem)
    {
        // Locked rules are refused with a warning and stay in the list.
        if (replacementItem.IsLocked)
        {
            DialogService.ShowWarningDialogOnWindow("既定の置換設定は削除できません。");
            return;
        }
        ReplacementItemList.Remove(replacementItem);
    }

    // 画面閉じるタイミング
    public void Closing()
    {
        // ウィンドウが閉じるタイミング
        PreSave();
    }
}
