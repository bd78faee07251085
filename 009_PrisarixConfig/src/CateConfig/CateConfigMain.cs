/*
 * Holds the state of the category configuration screen over one PrisarixEntities context:
 * categories, category sets, terms of one info type, and the ordered members of the selected set.
 * Adding or deleting a category or set saves at once, and that save also writes anything else the
 * context is tracking. Membership changes, grid edits and reordering stay pending until PreSave
 * renumbers the Order fields from the collections' positions and saves after confirmation. Most
 * editing methods first call the view-supplied FinishRowEditing so that grid edits reach the
 * entities. A failed delete rebuilds the context and lists, and PreSave finishes by refreshing the
 * shared CategoryMain and TermMain caches.
 */
#nullable disable
using C1.WPF.Grid;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Cate;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Win32;
using System.Collections.ObjectModel;
using System.Windows;

namespace Prisarix.Config.CateConfig {
    /// <summary>
    /// 変更したデータは画面離脱時にDB保存される
    /// </summary>
    public class CateConfigMain : NotifyBase, IDisposable {
        /// <summary>
        /// Every list and lookup goes through this context, and LoadContextAndList replaces it, so
        /// entities taken from the old instance are no longer tracked by it.
        /// </summary>
        public PrisarixEntities Context { get; set; } = null!;
        public ObservableCollection<Category> CategoryConfigList { get; set; } = [];
        public ObservableCollection<CategorySet> CategorySetList { get; set; } = [];
        public ObservableCollection<Term> TermList { get; set; } = [];
        /// <summary>
        /// A member's position in this collection becomes its CateSetCate.Order in PreSave.
        /// </summary>
        public ObservableCollection<Category> CategoryListOfSelectedSet { get; set; } = [];
        #region SelectedItem
        private InfoTypes _selectedInfoType;
        public InfoTypes SelectedInfoType {
            get => _selectedInfoType;
            set => SetField(ref _selectedInfoType, value);
        }
        private CategorySet _selectedCategorySet = null!;
        public CategorySet SelectedCategorySet {
            get => _selectedCategorySet;
            set => SetField(ref _selectedCategorySet, value);
        }
        #endregion
        #region Actionデリゲート
        public Action CategoryGridRefreshAction { get; set; } = null!;
        /// <summary>
        /// The view assigns this, and it is invoked without a null check, so it must be set before
        /// any method that calls it runs.
        /// </summary>
        public Action FinishRowEditing { get; set; } = null!;
        #endregion

        public IDialogService DialogService { get; set; } = null!;
        private readonly ExportImportUtils _exportImportUtils = ContainerLocator.Container.Resolve<ExportImportUtils>();

        /// <summary>
        /// Id of the set whose members were last loaded by ChangeCategorySet, or -1 if none has
        /// been loaded yet, and PreSave writes member order against this id.
        /// </summary>
        private int selectedCategorySetIdBeforeChanged = -1;
        public CateConfigMain() {
            this.DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            LoadContextAndList();
        }

        /// <summary>
        /// CategoryListOfSelectedSet is left untouched here, so callers that rebuild the context
        /// clear it themselves.
        /// </summary>
        private void LoadContextAndList() {
            Context = new PrisarixEntities();
            GetCategory();
            GetCategorySet();
        }
        private void GetCategory() {
            CategoryConfigList.Clear();
            // Including CateSetCates loads every membership row into the context, which lets
            // LoadCategoryListOfSelectedSet and PreSave work from tracked data without another
            // query.
            var categoryList = Context.Categorys.OrderBy(x => x.Order).Include(x => x.CateSetCates).ToList();
            if (categoryList.Count == 0) {
                return;
            }
            foreach (var item in categoryList) {
                CategoryConfigList.Add(item);
            }
        }
        private void GetCategorySet() {
            TermList.Clear();
            CategorySetList.Clear();
            foreach (var item in Context.CategorySets.OrderBy(x => x.Order).ToList()) {
                CategorySetList.Add(item);
            }
        }
        public void SelectTermList(InfoTypes infoType) {
            TermList.Clear();
            // Both enums are compared as ints, and only Category-type terms of the given info type
            // are listed.
            foreach (var item in Context.Terms.Where(x => (int)x.InfoType == (int)infoType && (int)x.TermType == (int)TermTypes.Category).OrderBy(x => x.Order).ToList()) {
                TermList.Add(item);
            }
        }
        public Category AddCategory(string title = "新規分類") {
            FinishRowEditing();
            var cList = Context.Categorys.ToList();
            // Orders 1, 2 and 5 give 6, and an empty table gives 1.
            var order = cList.Count == 0 ? 1 : cList.Max(x => x.Order) + 1;
            var category = new Category() { Title = title, Order = order, Color = "#FF000000" };
            Context.Categorys.Add(category);
            EntityUtils.ModifyEntities(Context);
            Context.SaveChanges();
            // Reloading puts the saved category, with its database-assigned Id, into the bound
            // list.
            GetCategory();
            return category;
        }

        public void PasteCategory() {
            PasteCategoryFromClipboard(false);
        }
        private void PasteCategoryFromClipboard(bool isAddInCateSet) {
            // Lines are split on Environment.NewLine, so "a\r\n\r\nb" gives "a", "" and "b"; empty
            // entries are then dropped, but lines of only spaces remain and become categories.
            var copiedTexts = new List<string>(Clipboard.GetText().Split(new string[] { Environment.NewLine }, StringSplitOptions.None));
            copiedTexts.RemoveAll(s => s == "");
            if (copiedTexts.Count == 0) {
                DialogService.ShowWarningDialogOnWindow("クリップボードに文字列がありません");
                return;
            }
            if (DialogService.ShowQuestionOKCancelDialogOnWindow($"{copiedTexts.Count}個の分類を追加しますか？" + Environment.NewLine + string.Join("\r\n", copiedTexts)) != MessageBoxResult.OK) {
                return;
            }
            FinishRowEditing();
            foreach (var item in copiedTexts) {
                // When true, each pasted category is also added to the selected set, which only
                // happens if a set is selected.
                if (isAddInCateSet) {
                    AddCategoryInCateSet(item);
                } else {
                    AddCategory(item);
                }
            }
        }
        public void RemoveCategory(Category category) {
            FinishRowEditing();
            bool isReloadNeeded = false;
            try {
                // Find returns this context's tracked instance, which is the one Remove must be
                // given.
                var removed = Context.Categorys.Find(category.Id)!;
                Context.Categorys.Remove(removed);
                EntityUtils.ModifyEntities(Context);
                Context.SaveChanges();
                GetCategory();
            } catch (Exception ex) {
                // A failed SaveChanges leaves the delete pending in the context, so rebuilding the
                // context drops it before any later save.
                isReloadNeeded = true;
                DialogService.ShowErrorDialogOnWindow("削除できませんでした。この分類が、利用されていると削除できません。", ex.Message);
            }
            if (isReloadNeeded) {
                LoadContextAndList();
                CategoryListOfSelectedSet.Clear();
            }
        }

        public void AddCategorySet() {
            FinishRowEditing();
            if (DialogService.ShowQuestionOKCancelDialogOnWindow("分類セットを新規追加しますか？") != MessageBoxResult.OK) {
                return;
            }
            var cateSetList = Context.CategorySets.OrderBy(x => x.Order).ToList();
            // Order is the count plus one, so three existing sets give 4.
            var cateSet = new CategorySet() { Title = "新規 分類セット", Order = cateSetList.Count + 1 };
            Context.CategorySets.Add(cateSet);
            EntityUtils.ModifyEntities(Context);
            Context.SaveChanges();
            GetCategorySet();
            // Selecting the new set right away lets the user edit it next.
            this.SelectedCategorySet = cateSet;
        }
        public void RemoveCateSet_DELETE() {
            if (SelectedCategorySet == null) {
                return;
            }
            // Find resolves the selected set to this context's tracked instance.
            CategorySet removed = Context.CategorySets.Find(SelectedCategorySet.Id)!;
            ExeRemoveCateSet(removed);
        }
        public void RemoveCateSetOnGrid(CategorySet categorySet) {
            FinishRowEditing();
            ExeRemoveCateSet(categorySet);
        }
        private void ExeRemoveCateSet(CategorySet removed) {
            bool isReloadNeeded = false;
            try {
                // The confirmation runs inside the try, and a cancel returns before either reload.
                var result = DialogService.ShowQuestionOKCancelDialogOnWindow("分類セット:" + removed.Title + "を削除しますか？");
                if (result != MessageBoxResult.OK) {
                    return;
                }
                Context.CategorySets.Remove(removed);
                EntityUtils.ModifyEntities(Context);
                Context.SaveChanges();
            } catch (Exception ex) {
                isReloadNeeded = true;
                DialogService.ShowErrorDialogOnWindow("削除できませんでした。用語で利用されている可能性があります。", ex.Message);
            }
            if (isReloadNeeded) {
                LoadContextAndList();
                CategoryListOfSelectedSet.Clear();
            } else {
                // On success only the set list reloads, and GetCategorySet also empties TermList.
                GetCategorySet();
            }
        }
        public void ClearCategorySetFromTerm(Term term) {
            // Only the tracked property changes, and it is written by the next save.
            term.CategorySetId = null;
        }

        private void LoadCategoryListOfSelectedSet() {
            CategoryListOfSelectedSet.Clear();
            if (SelectedCategorySet == null) {
                return;
            }
            // Local holds entities already tracked, including unsaved ones in the Added state, so
            // members added since the last save appear too.
            var cateSet = Context.CategorySets.Local.Where(x => x.Id == SelectedCategorySet.Id).FirstOrDefault()!;
            // Rows are ordered by CateSetCate.Order, so rows with orders 2 and 1 list the second
            // category first.
            Context.CateSetCates.Local.Where(x => x.CategorySetId == cateSet.Id).OrderBy(x => x.Order).Select(x => x.Category).ToList().ForEach(x => CategoryListOfSelectedSet.Add(x));
        }
        public void ChangeCategorySet() {
            if (SelectedCategorySet == null) {
                return;
            }
            // Re-querying categories with their CateSetCates brings current membership rows into
            // Local before the member list is built.
            GetCategory();
            LoadCategoryListOfSelectedSet();
            selectedCategorySetIdBeforeChanged = SelectedCategorySet.Id;
        }
        public void AddCategoryToCategorySet(Category category) {
            if (SelectedCategorySet == null) {
                return;
            }
            // A category already in the set is ignored, so membership is never duplicated.
            if (CategoryListOfSelectedSet.Any(x => x.Id == category.Id)) {
                return;
            }
            FinishRowEditing();
            var cateSetCate = new CateSetCate {
                CategoryId = category.Id,
                CategorySetId = SelectedCategorySet.Id
            };
            // The new row is tracked but not saved, and it is written by PreSave or by any earlier
            // save such as AddCategory.
            Context.CateSetCates.Add(cateSetCate);
            var cate = Context.Categorys.Find(category.Id)!;
            CategoryListOfSelectedSet.Add(cate);
        }
        public void RemoveCategoryFromCategorySet(Category category) {
            if (SelectedCategorySet == null) {
                return;
            }
            if (!CategoryListOfSelectedSet.Any(x => x.Id == category.Id)) {
                return;
            }
            FinishRowEditing();
            CategoryListOfSelectedSet.Remove(category);

            //まだ、セーブされていない内容を削除は、Local内を探索します
            var removed = Context.CateSetCates.Local.Where(x => x.CategoryId == category.Id && x.CategorySetId == SelectedCategorySet.Id).FirstOrDefault();
            if (removed != null) {
                Context.CateSetCates.Remove(removed);
            }
            //DB保存済を削除
            var removedDB = Context.CateSetCates.Where(x => x.CategoryId == category.Id && x.CategorySetId == SelectedCategorySet.Id).FirstOrDefault();
            if (removedDB != null) {
                Context.CateSetCates.Remove(removedDB);
            }
            var cateSetRemoved = category.CategorySets.Where(x => x.Id == SelectedCategorySet.Id).FirstOrDefault()!;
            category.CategorySets.Remove(cateSetRemoved);
        }
        public void PasteCategoryInCateSet() {
            PasteCategoryFromClipboard(true);
        }
        public void AddCategoryInCateSet(string title = "新規分類") {
            // AddCategory saves the category at once, but the membership row added next stays
            // pending.
            var added = AddCategory(title);
            AddCategoryToCategorySet(added);
        }

        public void PreSave() {
            FinishRowEditing();

            int order = 1;
            if (SelectedCategorySet != null) {
                //分類セット内の、工程順序を更新
                var tgtId = selectedCategorySetIdBeforeChanged == -1 ? SelectedCategorySet.Id : selectedCategorySetIdBeforeChanged;
                foreach (var cate in CategoryListOfSelectedSet) {
                    // A member with no row for that set still advances the counter, so members A,
                    // B and C with B lacking a row get 1 and 3.
                    var catesetcate = cate.CateSetCates.Where(x => x.CategorySetId == tgtId).FirstOrDefault();
                    if (catesetcate != null) {
                        catesetcate.Order = order;
                    }
                    order++;
                }
            }

            order = 1;
            // Categories are renumbered from their grid position, so after dragging the third row
            // to the top it gets Order 1.
            foreach (var cate in CategoryConfigList) {
                cate.Order = order;
                order++;
            }
            order = 1;
            foreach (var cateset in CategorySetList) {
                cateset.Order = order;
                order++;
            }

            // The renumbering above only counts as a change when some position actually moved.
            if (Context.ChangeTracker.HasChanges()) {
                if (DialogService.ShowQuestionOKCancelDialogOnWindow("保存しますか？") != MessageBoxResult.OK) {
                    // A cancel skips the save and also skips the cache refresh below.
                    return;
                }
                Save();
            }
            // Shared caches are rebuilt so that other screens see the saved categories and sets.
            CategoryMain.Instance.GetCategorySet();
            CategoryMain.Instance.SetCateField_CateSetList();
            CategoryMain.Instance.SetCategorySetCategoryIdsList();
            TermMain.Instance.SetTermDict();
        }
        private void Save() {
            try {
                EntityUtils.ModifyEntities(Context);
                Context.SaveChanges();
            } catch (Exception ex) {
                // The error is shown and the reload below still runs.
                DialogService.ShowErrorDialogOnWindow("保存できませんでした。", ex.Message);
            }
            // Reloading after the save picks up the saved rows, including newly assigned ids.
            LoadCategoryListOfSelectedSet();
            GetCategory();
            foreach (var item in CategoryConfigList) {
                var itemFM = item.CategorySetsList;//遅延ロード対応
            }
        }

        /// <summary>
        /// Export
        /// </summary>
        public void Export() {
            DialogService.ShowInformationDialogOnWindow("CSVを出力するフォルダを選択して下さい。");
            OpenFolderDialog dialog = new OpenFolderDialog { Title = "フォルダーを選択" };
            if (dialog.ShowDialog() != true) {
                return;
            }
            var path = dialog.FolderName;
            if (string.IsNullOrEmpty(path)) {
                return;
            }
            // Four files with fixed names are written into the chosen folder.
            _exportImportUtils.ExportCategory(path + @"\Category.csv");
            _exportImportUtils.ExportCategorySet(path + @"\CategorySet.csv");
            _exportImportUtils.ExportCateSetCate(path + @"\CateSetCate.csv");
            _exportImportUtils.ExportDependercyCategoryItem(path + @"\DependercyCategoryItem.csv");
        }

        /// <summary>
        /// Import
        /// </summary>
        public void Import() {
            DialogService.ShowInformationDialogOnWindow("Category.csv, CategorySet.csvのあるフォルダを選択して下さい。\r\n分類と分類セットを追加します。ただし、分類セットに分類を配置することと、依存関係は、追加できません。");
            OpenFolderDialog dialog = new OpenFolderDialog { Title = "フォルダーを選択" };
            if (dialog.ShowDialog() != true) {
                return;
            }
            var path = dialog.FolderName;
            if (string.IsNullOrEmpty(path)) {
                return;
            }
            // The import runs on its own short-lived context, which is disposed when the method
            // ends.
            using var context = new PrisarixEntities();
            _exportImportUtils.ImportCategory(context, path + @"\Category.csv", false, true);
            _exportImportUtils.ImportCategorySet(context, path + @"\CategorySet.csv", false, true);
            context.SaveChanges();
            // Replacing the context also drops any unsaved edits that the previous context held.
            LoadContextAndList();
            // The selected set and its member list belong to the replaced context, so edits to
            // them would never be saved.
            CategoryListOfSelectedSet.Clear();
            SelectedCategorySet = null!;
        }

        /// <summary>
        /// 依存関係設定画面を表示
        /// </summary>
        public void ShowDependercyConfig() {
            if (SelectedCategorySet == null) {
                return;
            }
            FinishRowEditing();
            // Only the set's id is passed to the dependency window.
            var configMain = new CateDependercyConfigMain(SelectedCategorySet.Id);
            var viewModel = new CateDependercyConfigViewModel(configMain);
            var view = new CateDependercyConfigView(viewModel);
            view.ShowDialog();
            // The dependency window saves through its own context, so the selected set is reloaded
            // to pick up those changes and its new version; its unsaved edits are put back after.
            var entry = Context.Entry(SelectedCategorySet);
            var edits = entry.Properties.Where(x => x.IsModified).Select(x => (x.Metadata.Name, x.CurrentValue)).ToList();
            // With an unsaved title edit, Reload takes every column from the database, and the
            // next line sets the title back to the edited value and marks it modified again.
            entry.Reload();
            edits.ForEach(x => entry.Property(x.Name).CurrentValue = x.CurrentValue);
        }

        public void Closing() {
            // Closing runs the same order-and-save step as the explicit save.
            PreSave();
        }
        #region IDispose
        private bool disposedValue;
        /// <summary>
        /// Dropping both delegates releases the model's references to the view's methods.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                if (disposing) {
                    Context.Dispose();
                    CategoryGridRefreshAction = null!;
                    FinishRowEditing = null!;
                }
                disposedValue = true;
            }
        }
        public void Dispose() {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
