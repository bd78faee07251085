/*
 * Edits the dependency links from one source category set to a single target category set, using
 * its own EF Core context. The constructor opens the context, loads every DependercyCategoryItem
 * into the change tracker, and reads the source set and its stored target id (-1 means none). It
 * then fills the observable lists for the source categories, the candidate target sets and the
 * dependency items. The user picks a target set (ChangeTargetCategorySet) and a target category
 * (SelectCategoryOfTarget), then adds or removes source categories linked to it. These edits only
 * change tracked entities until PreSave calls SaveChanges and refreshes the CategoryMain caches;
 * Closing runs PreSave with a prompt, and Dispose releases the context.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Documents;
using Prisarix.InterfaceLibrary;
using Prisarix.Core.Cate;
using Microsoft.EntityFrameworkCore;

using Entity = Prisarix.Core.Entity;

namespace Prisarix.Config.CateConfig;

public class CateDependercyConfigMain : NotifyBase, IDisposable
{
    /// <summary>
    /// Created in LoadContext and kept for the whole instance; every entity in the lists below is
    /// tracked by it and is disposed with it.
    /// </summary>
    public PrisarixEntities? Context { get; set; }


    public ObservableCollection<Entity.CategorySet> TargetCategorySetList { get; set; } = [];
    private Entity.Category? _selectedCategoryOfTarget;
    /// <summary>
    /// The target set chosen by the last ChangeTargetCategorySet call on this instance; it stays
    /// null until then, even when a target was loaded from the database.
    /// </summary>
    private Entity.CategorySet? preSelectedTargetCategorySet;
    public ObservableCollection<Entity.Category> CategoryListOfSelectedTargetSet { get; set; } = [];
    /// <summary>
    /// Holds the items for the source set and the currently selected target category, sorted by the
    /// source category's Order.
    /// </summary>
    public ObservableCollection<Entity.DependercyCategoryItem> DependercyCategoryItemList { get; set; } = [];
    public ObservableCollection<Entity.Category> SourceCategoryConfigList { get; set; } = [];
    /// <summary>
    /// Mirrors DependercyCategoryItemList.Count; it is updated by SortDependercyCategoryItemList
    /// and reset to 0 by RemoveDependercy.
    /// </summary>
    private int _dependercyRelationCount;
    public ObservableCollection<Core.BaseTerm.DisplaySet> DisplaySetList { get; set; } = [];
    private Entity.CategorySet? _sourceCategorySet;
    /// <summary>
    /// Backs SelectedTargetCategorySet despite its name.
    /// </summary>
    private Entity.CategorySet? _selectedCategorySet;
    private int _selectedIndex;
    private bool disposedValue;

    private int selectedCategorySetIdBeforeChanged = -1;




    #region bindingプロパティ



    /// <summary>
    /// 依存先の分類セット
    /// </summary>
    public Entity.CategorySet? SelectedTargetCategorySet
    {
        get { return _selectedCategorySet; }
        set { SetField(ref _selectedCategorySet, value); }
    }

    public Entity.Category? SelectedCategoryOfTarget
    {
        get { return _selectedCategoryOfTarget; }
        set
        {
            SetField(ref _selectedCategoryOfTarget, value);
        }
    }
    public int DependercyRelationCount
    {
        get => _dependercyRelationCount; set { SetField(ref _dependercyRelationCount, value); }
    }
    public Entity.CategorySet? SourceCategorySet
    {
        get { return _sourceCategorySet; }
        set { SetField(ref _sourceCategorySet, value); }
    }
    public int SelectedIndex
    {
        get
        {
            return _selectedIndex;
        }
        set
        {
            SetField(ref _selectedIndex, value);
        }
    }

    #endregion


    #region メソッド
    public Action? ReloadPropertyAction { get; set; }

    public Action? CategoryGridRefreshAction { get; set; }

    /// <summary>
    /// Resolved from the container when the instance is created, so the container must already be
    /// set up.
    /// </summary>
    public IDialogService DialogService { get; set; } = DryIoc.Resolver.Resolve<IDialogService>(Core.Service.ContainerLocator.Container);



    /// <summary>
    /// The id must name an existing category set: Find returns null otherwise, and the next line
    /// and most methods use SourceCategorySet without a null check.
    /// </summary>
    public CateDependercyConfigMain(int dependercySource_CategorySetId)
    {
        LoadContext();
        SourceCategorySet = Context.CategorySets.Find(dependercySource_CategorySetId);
        int targetCategorySetId = SourceCategorySet.DependercyTargetCategorySetId;
        // -1 is the stored value for a set with no dependency target.
        if (targetCategorySetId != -1)
        {
            SelectedTargetCategorySet = Context.CategorySets.Find(targetCategorySetId);
        }
        GetSourceCategory();
        GetTargetCategorySet();
        // SelectedCategoryOfTarget is still null at this point, so this call returns early and
        // leaves the item list empty.
        GetDependercyCategoryItemList();
    }
    private void LoadContext()
    {
        Context = new PrisarixEntities();
        // Load pulls every dependency item into Local. GetDependercyCategoryItemList,
        // RemoveCategoryItemFromContext and RemoveDependercy filter Local rather than the
        // database, which also includes unsaved additions and leaves out items marked for removal.
        Context.DependercyCategoryItems.Load();

    }
    /// <summary>
    /// 依存先の分類セットに属する分類一覧を反映する処理
    /// </summary>
    private void GetTargetCategory()
    {
        // With no target set, the previous target category list is left as it is rather than
        // cleared.
        if (SelectedTargetCategorySet == null)
        {
            return;
        }
        CategoryListOfSelectedTargetSet.Clear();//ターゲットのカテゴリ一覧をクリア
        // Categories come in the Order stored on the set-membership rows, not in each category's
        // own Order.
        Context.CateSetCates.Where(x => x.CategorySetId == SelectedTargetCategorySet.Id).OrderBy(x => x.Order).Select(x => x.Category).ToList().ForEach(x =>
         {
             CategoryListOfSelectedTargetSet.Add(x);
         }
        );
    }
    /// <summary>
    /// 依存元の分類セットに属する分類一覧を反映する処理
    /// </summary>
    public void GetSourceCategory()
    {
        SourceCategoryConfigList.Clear();
        var targetCategory = Context.CateSetCates.Where(x => x.CategorySetId == SourceCategorySet.Id).OrderBy(x => x.Order).Select(x => x.Category).ToList();
        if (targetCategory.Count == 0)
        {
            return;
        }
        foreach (var item in targetCategory)
        {
            SourceCategoryConfigList.Add(item);
        }
    }
    /// <summary>
    /// 画面に依存先分類セットの一覧を反映する処理　画面上、現在見ている分類セットは不要なので表示しない。
    /// </summary>
    public void GetTargetCategorySet()
    {
        TargetCategorySetList.Clear();
        // Candidates are ordered by set Order, and the source set is skipped, so a set can never
        // be chosen as its own target.
        foreach (var item in Context.CategorySets.OrderBy(x => x.Order).ToList())
        {
            if (item.Id == SourceCategorySet.Id)
            {
                continue;
            }
            TargetCategorySetList.Add(item);
        }
    }
    /// <summary>
    /// 依存関係の一覧を表示する処理
    /// </summary>
    private void GetDependercyCategoryItemList()
    {
        if (SelectedCategoryOfTarget == null)
        {
            return;
        }
        // Worked example: for items (set 1, target category 7), (set 1, target category 8) and
        // (set 2, target category 7), with source set 1 and target category 7, only the first is
        // shown.
        var dependercyList = Context.DependercyCategoryItems.Local.ToList().Where(x => x.SourceCategorySetId == SourceCategorySet.Id).Where(x => x.TargetCategoryId == SelectedCategoryOfTarget.Id).ToList();
        DependercyCategoryItemList.Clear();
        foreach (Entity.DependercyCategoryItem item in dependercyList)
        {
            DependercyCategoryItemList.Add(item);
        }
        SortDependercyCategoryItemList();
    }
    public void ChangeTargetCategorySet()
    {
        if (SelectedTargetCategorySet == null)
        {
            return;
        }

        if (preSelectedTargetCategorySet != null)//なんらかのSelectedTargetCategorySetが選択されていたら、そこからdependercycategoryitemに追加する前に削除
        {
            // This removes every item of the source set, not only those under the old target,
            // because any earlier links point into the set being replaced.
            RemoveCategoryItemFromContext();//選択されていたSelectedTargetCategorySetに属するdependercyitemを削除
        }
        DependercyCategoryItemList.Clear();
        // Only the tracked entity changes; the new target is written at the next save.
        SourceCategorySet.DependercyTargetCategorySetId = SelectedTargetCategorySet.Id;

        GetTargetCategory();
        selectedCategorySetIdBeforeChanged = SelectedTargetCategorySet.Id;
        preSelectedTargetCategorySet = SelectedTargetCategorySet;

    }

    public void ClearTargetCategorySet()
    {
        // Nothing changes unless the user answers OK.
        if (DialogService.ShowQuestionOKCancelDialogOnWindow("依存先の分類セットを解除しますか？") == MessageBoxResult.OK)
        {
            RemoveCategoryItemFromContext();//選択されていたSelectedTargetCategorySetに属するdependercyitemを削除
            SourceCategorySet.DependercyTargetCategorySetId = -1;//依存先の分類セットをクリア
            SelectedTargetCategorySet = null;
            CategoryListOfSelectedTargetSet.Clear();
            DependercyCategoryItemList.Clear();
        }

    }
    public void SelectCategoryOfTarget(Entity.Category category)
    {
        SelectedCategoryOfTarget = category;
        GetDependercyCategoryItemList();
    }

    private void RemoveCategoryItemFromContext()
    {
        // Filters Local, so only the loaded and still-tracked items of this source set are marked
        // for removal.
        var items = Context.DependercyCategoryItems.Local.Where(x => x.SourceCategorySetId == SourceCategorySet.Id).ToList();
        Context.DependercyCategoryItems.RemoveRange(items);
    }
    public void ShowSelectCategorySet()
    {

    }
    public void RemoveDependercyCategoryItem(Entity.DependercyCategoryItem categoryItem)
    {
        Context.DependercyCategoryItems.Remove(categoryItem);
        // Removed from both the context and the visible list; the re-sort that follows also
        // updates the count.
        DependercyCategoryItemList.Remove(categoryItem);

        SortDependercyCategoryItemList();
    }
    public void AddCategoryToCategoryItems(Entity.Category category)
    {
        if (SelectedCategoryOfTarget == null)
        {
            return;
        }
        // Duplicates are checked only against the visible list, which belongs to the selected
        // target category. Example: source category 5 already linked to target 2 is ignored while
        // target 2 is selected, but is added while target 3 is selected.
        if (DependercyCategoryItemList.Any(x => x.SourceCategoryId == category.Id))
        {
            return;
        }
        Entity.DependercyCategoryItem categoryItem = new();
        categoryItem.SourceCategoryId = category.Id;
        categoryItem.TargetCategoryId = SelectedCategoryOfTarget.Id;
        categoryItem.SourceCategorySetId = SourceCategorySet.Id;
        Context.DependercyCategoryItems.Add(categoryItem);
        DependercyCategoryItemList.Add(categoryItem);

        SortDependercyCategoryItemList();
    }
    public void RemoveDependercy()
    {
        //依存先から削除、ターゲットから削除
        var removeList = Context.DependercyCategoryItems.Local.Where(x => x.SourceCategorySetId == SourceCategorySet.Id).ToList();
        Context.DependercyCategoryItems.RemoveRange(removeList);
        SourceCategorySet.DependercyTargetCategorySetId = -1;
        // Saves without asking, but only if the change tracker reports changes; the caches are
        // refreshed in the same call.
        PreSave(false);
        SelectedTargetCategorySet = null;
        CategoryListOfSelectedTargetSet.Clear();
        DependercyCategoryItemList.Clear();
        DependercyRelationCount = 0;
        SelectedCategoryOfTarget = null;
    }
    public void PreSave(bool isShowDialog = true)
    {
        // With no pending changes there is no prompt and no save, and the caches are not touched.
        if (Context.ChangeTracker.HasChanges())
        {
            if (isShowDialog == true)
            {
                // Cancelling leaves the changes pending in Context, so Closing asks again.
                if (DialogService.ShowQuestionOKCancelDialogOnWindow("保存しますか？") != MessageBoxResult.OK)
                {
                    return;
                }
            }
            Save();
            // Runs after Save even when SaveChanges failed, because Save reports the error instead
            // of throwing it.
            CategoryMain.Instance.GetCategorySet();//データベースに合わせてキャッシュを更新
            CategoryMain.Instance.SetCateField_CateSetList();//データベースに合わせて分類セットのキャッシュを更新
            CategoryMain.Instance.SetCategorySetCategoryIdsList();


        }
    }
    private void Save()
    {
        try
        {
            _ = Context.SaveChanges();
        }
        catch (Exception ex)
        {
            // Only the exception message is shown here, unlike the view models, which show the
            // full exception text.
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }


        // Reloads both category lists from the context, whether or not the save succeeded.
        GetTargetCategory();
        GetSourceCategory();
        foreach (var item in SourceCategoryConfigList)
        {
            // Calls the CategorySetsList getter on each reloaded source category and discards the
            // value.
            _ = item.CategorySetsList;
        }


    }
    private void SortDependercyCategoryItemList()
    {
        // ObservableCollection cannot sort in place, so the list is rebuilt. OrderBy is stable, so
        // items with equal Order keep their relative order. Example: Orders 3, 1, 2 become 1, 2,
        // 3. Each item's SourceCategory must be non-null for the sort.
        List<Entity.DependercyCategoryItem> sortList = DependercyCategoryItemList.OrderBy(x => x.SourceCategory.Order).ToList();
        DependercyCategoryItemList.Clear();
        foreach (Entity.DependercyCategoryItem item in sortList)
        {
            DependercyCategoryItemList.Add(item);
        }
        DependercyRelationCount = DependercyCategoryItemList.Count;
    }
    public void Closing()
    {
        // Prompts only when unsaved changes exist.
        PreSave(true);
    }
    #endregion



    //Dispose
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                // The null-conditional guards the case where the context was never created.
                Context?.Dispose();
            }
            disposedValue = true;
        }
    }
    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

}
