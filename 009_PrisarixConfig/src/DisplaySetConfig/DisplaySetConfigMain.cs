/*
 * Backs a screen for editing display sets held in the database. One context is kept for the whole
 * session. At load, each set's Ex and UIEx are serialized into JsonForCheck as a snapshot, and the
 * sets are listed by Order. Add, copy, remove and import change the context, the bound list and
 * the selection, then call ReloadAction so the view can refresh. PreSave renumbers the list, flags
 * changed Ex/UIEx by comparing against the snapshot, asks before saving, and takes a new snapshot;
 * Closing runs it.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.ControlProperties;
using Prisarix.Core.Interface;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using System.Collections.ObjectModel;
using System.IO;
using System.Text.Json;
using System.Windows;

namespace Prisarix.Config.DisplaySetConfig;

public class DisplaySetConfigMain : NotifyBase, IDisposable
{
    /// <summary>
    /// Bound list of the sets, kept in Order. PreSave takes each set's new Order from its position
    /// here.
    /// </summary>
    public ObservableCollection<DisplaySet> DisplaySetList { get; set; } = new();
    /// <summary>
    /// Shared context that tracks every edit made on this screen until it is saved or replaced.
    /// </summary>
    public PrisarixEntities Context { get; set; }
    private InfoTypes _selectedInfoType;
    /// <summary>
    /// InfoType given to sets created by AddDisplaySet. LoadContext copies it from the selected set
    /// after a save.
    /// </summary>
    public InfoTypes SelectedInfoType
    {
        get { return _selectedInfoType; }
        set { SetField<InfoTypes>(ref _selectedInfoType, value); }
    }

    private int _selectedIndex;
    public int SelectedIndex
    {
        get { return _selectedIndex; }
        set { SetField<int>(ref _selectedIndex, value); }
    }
    private DisplaySet? _selectedDisplaySet;
    /// <summary>
    /// The set that the CreateRemove_ methods change; they need it and its UIEx to be non-null.
    /// </summary>
    public DisplaySet SelectedDisplaySet
    {
        get { return _selectedDisplaySet; }
        set { SetField<DisplaySet>(ref _selectedDisplaySet, value); }
    }

    private IInfoGridModel SourceInfoGridModel { get; }
    public IDialogService DialogService { get; set; }
    public Action ReloadAction { get; set; }
    /// <summary>
    /// Resolved from the container once, when the instance is built.
    /// </summary>
    private readonly ExportImportUtils _exportImportUtils = ContainerLocator.Container.Resolve<ExportImportUtils>();

    public DisplaySetConfigMain()
    {
        DialogService = ContainerLocator.Container.Resolve<IDialogService>();
        LoadContextAndList();
    }

    /// <summary>
    /// Also runs after Import, where a new context replaces the old one. Unsaved edits in the
    /// previous context do not reach the reloaded list.
    /// </summary>
    private void LoadContextAndList()
    {
        Context = new PrisarixEntities();
        //最初にすべてバックアップをとっておく
        BackupForCheck();
        LoadDisplaySetList();
    }
    /// <summary>
    /// Only copies the selected set's InfoType into SelectedInfoType. With no selection it does
    /// nothing.
    /// </summary>
    private void LoadContext()
    {
        //初期化
        if (SelectedDisplaySet is null)
        {
            return;
        }
        SelectedInfoType = SelectedDisplaySet.InfoType;
    }

    private void LoadDisplaySetList()
    {
        DisplaySetList.Clear();
        var list = Context.DisplaySets.OrderBy(x => x.Order).ToList();
        foreach (var item in list)
        {
            DisplaySetList.Add(item);
        }
        // Selects the first set by Order, or null if the table is empty.
        SelectedDisplaySet = list.FirstOrDefault();
    }

    private void BackupForCheck()
    {
        // Snapshots every tracked set, not only the listed ones, as the Ex JSON followed by the
        // UIEx JSON.
        var dslist = Context.DisplaySets.ToList();
        foreach (var item in dslist)
        {
            item.JsonForCheck = JsonSerializer.Serialize(item.Ex, Globals.JsonOptions)
                + JsonSerializer.Serialize(item.UIEx, Globals.JsonOptions);
        }
    }

    /// <summary>
    /// Selecting a set and raising ReloadAction go together so the view redraws for the new
    /// selection.
    /// </summary>
    public void ShowDisplaySet(DisplaySet displaySet)
    {
        SelectedDisplaySet = displaySet;
        ReloadAction?.Invoke();
    }

    /// <summary>
    /// 表示セットを削除する
    /// </summary>
    /// <param name="displaySet"></param>
    public void RemoveDisplaySet(DisplaySet displaySet)
    {
        var it = displaySet.InfoType;
        // A short-lived second context is used only for this query, so the shared context is left
        // untouched.
        using var cc = new PrisarixEntities();
        // テーブルで利用されている場合は
        var item = cc.Tables.Where(x => x.GridDisplaySetId == displaySet.Id || x.HistoryDisplaySetId == displaySet.Id || x.CombDisplaySetId == displaySet.Id).FirstOrDefault();
        // The set is blocked from deletion if any table uses it as its grid, history or comb
        // display set. The warning names the first such table.
        if (item is not null)
        {
            DialogService.ShowWarningDialogOnWindow("テーブル「" + item.Title + "」で利用されているため、削除できません。"); ;
            return;
        }

        if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow(displaySet.Title + "を削除しますか？", "削除する", "キャンセル") != MessageBoxResult.OK)
        {
            return;
        }

        Context.DisplaySets.Remove(displaySet);
        // Saves at once with no save prompt, so other pending edits in the shared context are
        // written too.
        Context.SaveChanges();
        DisplaySetList.Remove(displaySet);
        // Needs at least one set to remain, because First throws on an empty sequence.
        ShowDisplaySet(Context.DisplaySets.OrderBy(x => x.Order).First());
    }

    /// <summary>
    /// Opens a separate, non-modal window to edit the terms of the given set, identified by its Id.
    /// </summary>
    public static void ShowDisplayTerm(DisplaySet displaySet)
    {
        var control = new DisplayTermConfig.DisplayTermView(new DisplayTermConfig.DisplayTermViewModel(new DisplayTermConfig.DisplayTermMain(displaySet.Id, null)));
        control.Show();
    }
    /// <summary>
    /// 表示セットの複製
    /// </summary>
    public void CopyDisplaySet(DisplaySet displaySet)
    {
        var result = DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("「" + displaySet.Title + "」を複製しますか？", "複製する", "キャンセル");
        if (result != MessageBoxResult.OK)
        {
            return;
        }

        // Ex and UIEx are copied by a serialize-and-deserialize round trip. The copy therefore
        // gets its own object graphs and shares no instances with the source.
        var copyDisplaySet = new DisplaySet
        {
            Ex = JsonSerializer.Deserialize<DisplaySetExtra>(JsonSerializer.Serialize(displaySet.Ex, Globals.JsonOptions), Globals.JsonOptions),
            UIEx = JsonSerializer.Deserialize<UIDisplaySet>(JsonSerializer.Serialize(displaySet.UIEx, Globals.JsonOptions), Globals.JsonOptions),
            CombLayoutType = displaySet.CombLayoutType,
            InfoType = displaySet.InfoType,
            Order = Context.DisplaySets.Count() + 1,
            Title = displaySet.Title + "コピー",
            IsEnabled = displaySet.IsEnabled
        };
        var ndtlist = new List<DisplayTerm>();
        foreach (var item in displaySet.DisplayTerms)
        {
            // Each term is copied field by field without its key. Common and UIEx are deep-copied
            // the same way as the set's own Ex and UIEx.
            var newDt = new DisplayTerm
            {
                Order = item.Order,
                DisplayTermType = item.DisplayTermType,
                InfoType = item.InfoType,
                TermType = item.TermType,
                TermName = item.TermName,
                Title = item.Title,
                IsEnabledDetail = item.IsEnabledDetail,
                IsEnabledList = item.IsEnabledList,
                OrderOnList = item.OrderOnList,
                IsEnabledHistory = item.IsEnabledHistory,
                XAMLControlType = item.XAMLControlType,
                DisplayXAML = item.DisplayXAML,
                IsEnabledScript = item.IsEnabledScript,
                Script = item.Script,
                Path = item.Path,
                StringFormat = item.StringFormat,
                TargetNullValue = item.TargetNullValue,
                FallbackValue = item.FallbackValue,
                RelationType = item.RelationType,
                RelationIndex = item.RelationIndex,
                IMEType = item.IMEType,
                Description = item.Description,
                Common = JsonSerializer.Deserialize<CommonProperty>(JsonSerializer.Serialize(item.Common, Globals.JsonOptions), Globals.JsonOptions),
                UIEx = JsonSerializer.Deserialize<UIDisplayTerm>(JsonSerializer.Serialize(item.UIEx, Globals.JsonOptions), Globals.JsonOptions),
                DisplaySet = copyDisplaySet
            };
            ndtlist.Add(newDt);
        }
        copyDisplaySet.DisplayTerms = ndtlist;

        Context.DisplaySets.Add(copyDisplaySet);
        // The copy is written only if the user confirms the save prompt. It is added to the list
        // and shown either way.
        PreSave();

        DisplaySetList.Add(copyDisplaySet);
        ShowDisplaySet(copyDisplaySet);
    }

    /// <summary>
    /// 表示セットの新規追加
    /// </summary>
    public void AddDisplaySet()
    {
        var result = DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("表示セットを新規追加しますか？", "追加する", "キャンセル");
        if (result != MessageBoxResult.OK)
        {
            return;
        }

        // Order becomes the saved count plus one; for example, 5 existing sets give Order 6.
        var displaySetList = Context.DisplaySets.OrderBy(x => x.Order).ToList();
        DisplaySet newDisplaySet = new DisplaySet
        {
            Title = "新規 表示セット",
            InfoType = SelectedInfoType,
            CombLayoutType = CombLayoutTypes.OnlyDetail,
            IsEnabled = true,
            Order = displaySetList.Count + 1,
            DisplayTerms = null,
            Ex = new DisplaySetExtra
            {
                SelectButtonForegroundS = "#FF1976D2",
                IsEnabledEditableListPanel = true,
                IsEditableListOnFirstTime = true,
            },
            UIEx = new UIDisplaySet
            {
                WindowProperty = new WindowProperty(setDefault: true)
                {
                    Width = 580,
                    FontSize = 13,
                },
                GridProperty = null
            }
        };
        AddAndSaveDisplaySet(newDisplaySet);

        // Selects the new set after AddAndSaveDisplaySet reloaded the list and reset the selection
        // to the first set.
        ShowDisplaySet(newDisplaySet);
    }

    private void AddAndSaveDisplaySet(DisplaySet newDisplaySet)
    {
        Context.DisplaySets.Add(newDisplaySet);
        // Saves at once with no prompt, then rebuilds the list from the context. This replaces the
        // item added just before and puts everything in Order.
        Context.SaveChanges();
        DisplaySetList.Add(newDisplaySet);
        LoadDisplaySetList();
    }
    public void PreSave()
    {
        var id = 1;
        foreach (var item in DisplaySetList)
        {
            // Renumbers from 1 in list order; for example, a list holding Order 5 then Order 2
            // becomes 1 then 2.
            item.Order = id;
            id++;
            // If the JSON differs from the snapshot, Ex and UIEx are forced into the update. This
            // covers edits made inside those objects, such as the CreateRemove_ toggles.
            if (item.JsonForCheck != JsonSerializer.Serialize(item.Ex, Globals.JsonOptions) + JsonSerializer.Serialize(item.UIEx, Globals.JsonOptions))
            {
                Context.Entry(item).Property(e => e.Ex).IsModified = true;
                Context.Entry(item).Property(e => e.UIEx).IsModified = true;
            }
        }

        // The prompt appears only when the context has pending changes, which includes the
        // renumbering above. On cancel, the new orders and flags stay on the tracked entities.
        if (Context.ChangeTracker.HasChanges())
        {
            var result = DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("保存しますか？", "保存する", "キャンセル");
            if (result != MessageBoxResult.OK)
            {
                return;
            }
            Save();
            //保存するときに再度チェック
            BackupForCheck();
        }
    }

    private void Save()
    {
        try
        {
            Context.SaveChanges();
            if (SourceInfoGridModel?.GenerateColumnsAction != null)
            {
                SourceInfoGridModel.GenerateColumnsAction();
            }
        }
        catch (Exception ex)
        {
            // A failed save is reported in a dialog instead of thrown. The refresh below runs
            // whether or not the save succeeded.
            DialogService.ShowErrorDialogOnWindow("保存するときに、エラーが発生しました。", ex.Message);
        }

        // Refreshes TermMain's display set data from the database, then re-syncs SelectedInfoType
        // from the selection.
        TermMain.Instance.LoadDisplaySetDict();

        LoadContext();
    }

    /// <summary>
    /// 設定の生成削除を行うメソッド
    /// </summary>
    /// <param name="tgt"></param>
    public void ToggleCreateRemoveProperty(string tgt)
    {
        // Each known name toggles one UIEx part of the selected set; unknown names are ignored.
        switch (tgt)
        {
            case "WindowProperty":
                CreateRemove_WindowProperty();
                break;
            case "DetailGridProperty":
                CreateRemove_DetailGridProperty();
                break;
            case "DisplayProperty":
                CreateRemove_DisplayProperty();
                break;
            case "GridProperty":
                CreateRemove_GridProperty();
                break;
            case "ScriptProperty":
                CreateRemove_ScriptProperty();
                break;
            default:
                break;
        }

    }
    private void CreateRemove_WindowProperty()
    {
        // If the part is null, a default instance is created; otherwise it is cleared. The change
        // stays in memory until PreSave picks it up through the JSON comparison.
        if (SelectedDisplaySet.UIEx.WindowProperty == null)
        {
            SelectedDisplaySet.UIEx.WindowProperty = new WindowProperty(setDefault: true)
            {
                Width = 580,
                FontSize = 13,
            };
        }
        else
        {
            SelectedDisplaySet.UIEx.WindowProperty = null;
        }

        ReloadAction?.Invoke();
    }

    private void CreateRemove_DetailGridProperty()
    {
        if (SelectedDisplaySet.UIEx.DetailGridProperty == null)
        {
            SelectedDisplaySet.UIEx.DetailGridProperty = new CombinationGridProperty(setDefault: true);
        }
        else
        {
            SelectedDisplaySet.UIEx.DetailGridProperty = null;
        }

        ReloadAction?.Invoke();
    }

    private void CreateRemove_DisplayProperty()
    {
        if (SelectedDisplaySet.UIEx.DisplayProperty == null)
        {
            SelectedDisplaySet.UIEx.DisplayProperty = new DetailProperty(setDefault: true);
        }
        else
        {
            SelectedDisplaySet.UIEx.DisplayProperty = null;
        }

        ReloadAction?.Invoke();
    }

    private void CreateRemove_GridProperty()
    {
        if (SelectedDisplaySet.UIEx.GridProperty == null)
        {
            SelectedDisplaySet.UIEx.GridProperty = new FlexGridProperty(setDefault: true);
        }
        else
        {
            SelectedDisplaySet.UIEx.GridProperty = null;
        }

        ReloadAction?.Invoke();
    }
    private void CreateRemove_ScriptProperty()
    {
        if (SelectedDisplaySet.UIEx.ScriptProperty == null)
        {
            SelectedDisplaySet.UIEx.ScriptProperty = new ScriptProperty(setDefault: true);
        }
        else
        {
            SelectedDisplaySet.UIEx.ScriptProperty = null;
        }

        ReloadAction?.Invoke();
    }

    public void Export()
    {
        var fn = _exportImportUtils.GetCSVFileName();
        // A null or empty name means no file was chosen, and nothing is exported.
        if (string.IsNullOrEmpty(fn))
        {
            return;
        }

        _exportImportUtils.ExportDisplaySet(fn);

    }

    public void Import()
    {
        var result = DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("表示セットを追加しますか？", "追加する", "キャンセル");
        if (result != MessageBoxResult.OK)
        {
            return;
        }

        var fn = _exportImportUtils.GetCSVOpenFileName();
        if (string.IsNullOrEmpty(fn))
        {
            return;
        }

        // The import is done and saved in a separate context. The screen is then rebuilt from a
        // fresh context and a new snapshot.
        using var cc = new PrisarixEntities();
        _exportImportUtils.ImportDisplaySet(cc, fn, false, true);
        cc.SaveChanges();
        LoadContextAndList();
    }

    public void Closing()
    {
        // Gives the user a chance to save pending edits before the screen closes.
        PreSave();
    }

    #region IDisposable Support
    /// <summary>
    /// Guards against disposing twice.
    /// </summary>
    private bool disposedValue = false;

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                // Drops the view callback so nothing can call into the view after disposal. The
                // shared context is disposed as well.
                ReloadAction = null;
                Context.Dispose();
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
