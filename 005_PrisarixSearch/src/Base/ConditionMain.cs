/*
 * Edits, stores and runs saved search conditions for a WPF view. The list of condition roots comes
 * from SearchManager. The selected root's items are wrapped into an editable ConditionItemList,
 * and saving writes every root as JSON into one configuration row, then asks SearchManager to
 * reload. A search runs either from the item list or from the root's script, and the result ids go
 * to the view controller. A separate set of relation lists colors each relation kind and info type
 * black when TableMain's table metadata offers that relation for the current root info type, and
 * gray otherwise. SelectConditionRoot must run before a search, because ExecuteSearch reads the
 * copied item list, not the root.
 */
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Cate;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.InterfaceLibrary;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using System.Text.Json;
using System.Windows;
using System;
using System.Transactions;
using System.Windows.Controls;
using System.ComponentModel;
using System.Collections.ObjectModel;
using DryIoc;

namespace Prisarix.Search.Base
{
    /// <summary>
    /// View model for the search condition editor. Every bindable property below stores through
    /// SetField.
    /// </summary>
    public class ConditionMain: NotifyBase
    {
        private ConditionRoot? _selectedConditionRoot;
        private int _selectedTabIndex;
        private string _executedScript;
        private string _status;
        private int _tgtFilesCount;
        private int _processingCount;
        private string _processingFile;
        private bool _isDeleteSameIDFile;
        private string _log;

        public ConditionRoot? SelectedConditionRoot
        {
            get => _selectedConditionRoot;
            set => SetField(ref _selectedConditionRoot, value);
        }
        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            set => SetField(ref _selectedTabIndex, value);
        }
        public string ExecutedScript
        {
            get => _executedScript;
            set => SetField(ref _executedScript, value);
        }
        public string Status
        {
            get => _status;
            set => SetField(ref _status, value);
        }
        public int TgtFilesCount
        {
            get => _tgtFilesCount;
            set => SetField(ref _tgtFilesCount, value);
        }
        public int ProcessingCount
        {
            get => _processingCount;
            set => SetField(ref _processingCount, value);
        }
        public string ProcessingFile
        {
            get => _processingFile;
            set => SetField(ref _processingFile, value);
        }
        public bool IsDeleteSameIDFile
        {
            get => _isDeleteSameIDFile;
            set => SetField(ref _isDeleteSameIDFile, value);
        }
        public string Log
        {
            get => _log;
            set => SetField(ref _log, value);
        }

        public IViewControllerAlt ViewControl { get; }
        public IInfoGridModel InfoGridModel { get; }
        public IDialogService DialogService { get; set; }
        /// <summary>
        /// Roots as loaded from SearchManager. Their position in this list becomes each root's
        /// Order when saving.
        /// </summary>
        public ObservableCollection<ConditionRoot> ConditionRootList { get; set; } = new();
        /// <summary>
        /// Working items of the selected root. Edits reach the root only when
        /// SaveConditionOnEditView copies them back.
        /// </summary>
        public ObservableCollection<ConditionItemEx> ConditionItemList { get; set; } = new();

        /// <summary>
        /// Field initializers run before the constructor body, so both services are resolved from
        /// the container before LoadConditions uses _searchManager.
        /// </summary>
        private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();
        private readonly SearchManager _searchManager = ContainerLocator.Container.Resolve<SearchManager>();
        public ObservableCollection<SearchRelationItem> SearchRelationList { get; set; } = new();
        /// <summary>
        /// Seven lists, one per relation kind, handed out by GetInfoTypeTitleList.
        /// BuildSearchRelationList clears and refills these same instances, so a holder of a list
        /// sees the new colors.
        /// </summary>
        public List<ConditionInfoTypeTables> NoneInfoTypeTitleList { get; set; } = new();
        public List<ConditionInfoTypeTables> OneInfoTypeTitleList { get; set; } = new();
        public List<ConditionInfoTypeTables> ManyInfoTypeTitleList { get; set; } = new();
        public List<ConditionInfoTypeTables> ManyManyInfoTypeTitleList { get; set; } = new();
        public List<ConditionInfoTypeTables> POneInfoTypeTitleList { get; set; } = new();
        public List<ConditionInfoTypeTables> PManyInfoTypeTitleList { get; set; } = new();
        public List<ConditionInfoTypeTables> PManyManyInfoTypeTitleList { get; set; } = new();

        /// <summary>
        /// DialogService is resolved before LoadConditions because LoadConditions reports a read
        /// failure through it.
        /// </summary>
        public ConditionMain(IViewControllerAlt viewControl, IInfoGridModel infoGridModel)
        {
            ViewControl = viewControl;
            InfoGridModel = infoGridModel;
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            LoadConditions();
            InitializeSearchRelationList();
        }

        /// <summary>
        /// Builds the seven fixed relation entries. Only None starts black. The others stay gray
        /// until BuildSearchRelationList finds a matching relation.
        /// </summary>
        private void InitializeSearchRelationList()
        {
            SearchRelationList.Clear();
            var relationEntries = new (SearchRelationTypes Type, string Title, SolidColorBrush Color)[]
            {
                (SearchRelationTypes.None, "関連テーブル無し", Brushes.Black),
                (SearchRelationTypes.ChildOne, "1 to 1 の子", Brushes.Gray),
                (SearchRelationTypes.ChildMany, "1 - 複 の子", Brushes.Gray),
                (SearchRelationTypes.ChildManyMany, "複 - 複 の子", Brushes.Gray),
                (SearchRelationTypes.ParentOne, "1 to 1 の親",Brushes.Gray),
                (SearchRelationTypes.ParentMany, "1 - 複 の親",Brushes.Gray),
                (SearchRelationTypes.ParentManyMany, "複 - 複 の親",Brushes.Gray)
            };
            foreach (var item in relationEntries)
            {
                SearchRelationList.Add(new SearchRelationItem()
                {
                    Type = item.Type,
                    Title = item.Title,
                    Color = item.Color
                });
            }
        }

        /// <summary>
        /// rtList is a deferred LINQ query, so each foreach below re-filters TableOrderedList for
        /// tables of the root info type.
        /// </summary>
        private void BuildSearchRelationList(InfoTypes rootInfoType)
        {
            var rtList = _tableMain.TableOrderedList.Where(x => x.InfoType == rootInfoType);
            NoneInfoTypeTitleList.Clear(); OneInfoTypeTitleList.Clear(); ManyInfoTypeTitleList.Clear();
            ManyManyInfoTypeTitleList.Clear(); POneInfoTypeTitleList.Clear(); PManyInfoTypeTitleList.Clear(); PManyManyInfoTypeTitleList.Clear();
            // Every info type title is first copied into all seven lists. Only the None list is
            // black here; BuildSearchRelationList later turns matches black. Each First call below
            // throws InvalidOperationException if a related info type is missing from
            // InfoTypeTitleList.
            foreach (var item in _tableMain.InfoTypeTitleList)
            {
                NoneInfoTypeTitleList.Add(new ConditionInfoTypeTables()
                {
                    InfoType = item.InfoType,
                    Title = item.Title,
                    Color = Brushes.Black
                });
                OneInfoTypeTitleList.Add(new ConditionInfoTypeTables()
                {
                    InfoType = item.InfoType,
                    Title = item.Title,
                    Color = Brushes.Gray
                });
                ManyInfoTypeTitleList.Add(new ConditionInfoTypeTables()
                {
                    InfoType = item.InfoType,
                    Title = item.Title,
                    Color = Brushes.Gray
                });
                ManyManyInfoTypeTitleList.Add(new ConditionInfoTypeTables()
                {
                    InfoType = item.InfoType,
                    Title = item.Title,
                    Color = Brushes.Gray
                });
                POneInfoTypeTitleList.Add(new ConditionInfoTypeTables()
                {
                    InfoType = item.InfoType,
                    Title = item.Title,
                    Color = Brushes.Gray
                });
                PManyInfoTypeTitleList.Add(new ConditionInfoTypeTables()
                {
                    InfoType = item.InfoType,
                    Title = item.Title,
                    Color = Brushes.Gray
                });
                PManyManyInfoTypeTitleList.Add(new ConditionInfoTypeTables()
                {
                    InfoType = item.InfoType,
                    Title = item.Title,
                    Color = Brushes.Gray
                });
            }
            // 1 to 1 の子テーブル
            bool isEnabled = false;
            // Stops at the first root table that has one-to-one children and blackens only the
            // first child's info type. For example, with tables T1 (no children) and T2 (children
            // A, B), only A turns black.
            foreach (var table in rtList)
            {
                if (table.Ex.OneRelationTableList.Count > 0)
                {
                    SearchRelationList.First(x => x.Type == SearchRelationTypes.ChildOne).Color = Brushes.Black;
                    isEnabled = true;
                    OneInfoTypeTitleList.First(x => x.InfoType == table.Ex.OneRelationTableList.First().InfoType).Color = Brushes.Black;
                    break;
                }
            }
            if (!isEnabled)
                SearchRelationList.First(x => x.Type == SearchRelationTypes.ChildOne).Color = Brushes.Gray;

            // 1 - 複 の子テーブル
            isEnabled = false;
            // Unlike the one-to-one case, this and the many-to-many scan below visit every root
            // table and blacken every related info type.
            foreach (var table in rtList)
            {
                if (table.Ex.ManyRelationTableList.Count > 0)
                {
                    SearchRelationList.First(x => x.Type == SearchRelationTypes.ChildMany).Color = Brushes.Black;
                    isEnabled = true;
                    foreach (var item in table.Ex.ManyRelationTableList)
                        ManyInfoTypeTitleList.Where(x => x.InfoType == item.InfoType).First().Color = Brushes.Black;
                }
            }
            if (!isEnabled)
                SearchRelationList.First(x => x.Type == SearchRelationTypes.ChildMany).Color = Brushes.Gray;

            // 複 - 複 の子テーブル
            isEnabled = false;
            foreach (var table in rtList)
            {
                if (table.Ex.ManyManyRelationTableList.Count > 0)
                {
                    SearchRelationList.First(x => x.Type == SearchRelationTypes.ChildManyMany).Color = Brushes.Black;    
                    isEnabled = true;
                    foreach (var item in table.Ex.ManyManyRelationTableList)
                        ManyManyInfoTypeTitleList.Where(x => x.InfoType == item.InfoType).First().Color = Brushes.Black;
                }
            }
            if (!isEnabled)
                SearchRelationList.First(x => x.Type == SearchRelationTypes.ChildManyMany).Color = Brushes.Gray;

            // 1 to 1 の親テーブル
            isEnabled = false;
            // Searches every table for one that lists the root info type among its one-to-one
            // children, and blackens that parent's info type. The outer break keeps only the first
            // such parent.
            foreach (var tableParent in _tableMain.TableOrderedList)
            {
                foreach (var table in tableParent.Ex.OneRelationTableList)
                {
                    if (table.InfoType == rootInfoType)
                    {
                        SearchRelationList.First(x => x.Type == SearchRelationTypes.ParentOne).Color = Brushes.Black;
                        isEnabled = true;
                        POneInfoTypeTitleList.Where(x => x.InfoType == tableParent.InfoType).First().Color = Brushes.Black;
                    }
                }
                if (isEnabled)
                    break;
            }
            if (!isEnabled)
                SearchRelationList.First(x => x.Type == SearchRelationTypes.ParentOne).Color = Brushes.Gray;
            
            // 1 - 複 の親テーブル
            isEnabled = false;
            // Same scan as the one-to-one parent case, using each table's one-to-many children.
            // The break again keeps only the first parent found.
            foreach (var tableParent in _tableMain.TableOrderedList)
            {
                foreach (var table in tableParent.Ex.ManyRelationTableList)
                {
                    if (table.InfoType == rootInfoType)
                    {
                        SearchRelationList.First(x => x.Type == SearchRelationTypes.ParentMany).Color = Brushes.Black;
                        isEnabled = true;
                        PManyInfoTypeTitleList.Where(x => x.InfoType == tableParent.InfoType).First().Color = Brushes.Black;
                    }
                }
                if (isEnabled)
                    break;
            }
            if (!isEnabled)
                SearchRelationList.First(x => x.Type == SearchRelationTypes.ParentMany).Color = Brushes.Gray;

            // 複 - 複 の親テーブル
            isEnabled = false;
            // Many-to-many parents are read from the root tables' own PManyManyRelationTableList,
            // not from the other tables' child lists.
            foreach (var tableParent in rtList)
            {
                if (tableParent.Ex.PManyManyRelationTableList.Count > 0)
                {
                    SearchRelationList.First(x => x.Type == SearchRelationTypes.ParentManyMany).Color = Brushes.Black;
                    isEnabled = true;
                    foreach (var item in tableParent.Ex.PManyManyRelationTableList)
                        PManyManyInfoTypeTitleList.Where(x => x.InfoType == item.InfoType).First().Color = Brushes.Black;
                }
            }
            if (!isEnabled)
                SearchRelationList.First(x => x.Type == SearchRelationTypes.ParentManyMany).Color = Brushes.Gray;
        }

        /// <summary>
        /// Takes a snapshot of ConditionItemList and runs the search inside a TransactionScope. The
        /// scope is disposed without Complete, so any transactional work enlisted in it is rolled
        /// back.
        /// </summary>
        public void ExecuteSearch(IInfoGridModel infoGridModel)
        {
            var conditionItemList = ConditionItemList.ToList();
            using (var scope = new TransactionScope())
            {
                ExecuteSearch(infoGridModel, conditionItemList);
            }
        }

        /// <summary>
        /// Does nothing when no root is selected. executedScript is filled by the search manager
        /// through ref. It is published to ExecutedScript after every path, including the error
        /// paths.
        /// </summary>
        public void ExecuteSearch(IInfoGridModel infoGridModel, List<ConditionItemEx> conditionItemList)
        {
            if (SelectedConditionRoot == null)
                return;
            var executedScript = "";
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                var searchManager = _searchManager;
                // The item-based path takes the root info type from the first item. An empty list
                // makes First throw, and the general catch below reports that as an error dialog.
                if (SelectedConditionRoot.IsScript == false)
                {
                    var list = searchManager.ExecuteSearch(SelectedConditionRoot, conditionItemList.ToList(), ref executedScript);
                    ShowSearchedResult(list, conditionItemList.First().RootInfoType, infoGridModel, SelectedConditionRoot.IsUnchecking, SelectedConditionRoot.IsCheckingSearchResults);
                }
                else
                {
                    // A script search carries its own result info type and passes no grid model to
                    // the view.
                    var sResult = searchManager.ExecuteSearchOnScript(SelectedConditionRoot, ref executedScript);
                    ShowSearchedResult(sResult.ResultList, sResult.InfoType, null, SelectedConditionRoot.IsUnchecking, SelectedConditionRoot.IsCheckingSearchResults);
                }
            }
            catch (ArgumentNullException)
            {
                // A missing parameter or an unset date shows this fixed message. The script text
                // is left without the error header.
                DialogService.ShowErrorDialogOnWindow("パラメータの設定がされていないか、未設定の日付を利用できない日付フィールドを、未設定の日付にしています。");
            }
            catch (Exception e)
            {
                Mouse.OverrideCursor = null;
                // For any other error, the script text is prefixed with an error header and the
                // exception message, so the user sees both the cause and the script that failed.
                executedScript = "■エラーが発生しました。\r\n" + e.Message + "\r\n\r\n" + executedScript;
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
            ExecutedScript = executedScript;
        }

        public void ShowSearchedResult(List<int> searchedIds, InfoTypes infoType, IInfoGridModel? infoGridModel, bool isUnchecking, bool isCheckingSearchResults)
        {
            // Forwards the result unchanged to the view controller, which decides how ids are
            // shown and checked.
            ViewControl.ShowSearchedResult(searchedIds, infoType, infoGridModel, isUnchecking, isCheckingSearchResults);
        }

        /// <summary>
        /// Throws NullReferenceException when no root has the id. Otherwise it selects the root,
        /// copies its items, and searches with the stored parameters.
        /// </summary>
        public void ExecuteSearchWithoutParameter(int conditionRootId, IInfoGridModel infoGridModel)
        {
            var cnd = ConditionRootList.Where(x => x.Id ==  conditionRootId).FirstOrDefault() ?? throw new NullReferenceException("検索条件の指定がありませんでした。");
            SelectedConditionRoot = cnd;
            SelectConditionRoot();
            ExecuteSearch(infoGridModel);
        }

        /// <summary>
        /// Same as ExecuteSearchWithoutParameter, but it first applies para to every item through
        /// RemoveInvalidConditions. If no item accepts para, it shows a warning and does not
        /// search.
        /// </summary>
        public void ExecuteSearchWithParameter(int conditionRootId, IInfoGridModel infoGridModel, string para)
        {
            var cnd = ConditionRootList.Where(x => x.Id == conditionRootId).FirstOrDefault() ?? throw new NullReferenceException("検索条件の指定がありませんでした。");
            SelectedConditionRoot = cnd;
            SelectConditionRoot();
            RemoveInvalidConditions(para);
            if (ConditionItemList.Count == 0)
            {
                DialogService.ShowWarningDialogOnWindow("検索語句が、検索条件のすべての式に適合しなかっため、検索できませんでした。");
                return;
            }
            ExecuteSearch(infoGridModel);
        }

        /// <summary>
        /// Only category items change here: each gets the category in its term's set whose title
        /// equals para, or is removed when none matches. Items whose term has no category set are
        /// left untouched.
        /// </summary>
        private void RemoveInvalidCategoryConditionsByTitle(string para)
        {
            // The loop runs backward because RemoveExpression deletes from ConditionItemList and
            // renumbers the items that remain.
            for (var i = ConditionItemList.Count - 1;i >= 0; i--)
            {
                var cndItem = ConditionItemList[i];
                // TermId is used as a one-based position in TermListFixed, so a term with id 5
                // must sit at index 4.
                var term = TermMain.Instance.TermListFixed[cndItem.TermId - 1];
                switch (term.TermType)
                {
                    case TermTypes.Category:
                        if (term.CategorySetId != null)
                        {
                            var item = CategoryMain.Instance.CategorySetList.First(x => x.Id == term.CategorySetId.Value).Categorys.ToList().Where(x => x.Title == para).FirstOrDefault();
                            if (item != null)
                            {
                                cndItem.CategoryId = item.Id;
                            }
                            else
                            {
                                RemoveExpression(cndItem);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes para into each item's parameter according to its term type. Items that cannot
        /// take para are removed. For example, para "12" becomes 12 for Int and Decimal terms, but
        /// a Check term drops out because bool.TryParse needs "true" or "false". Term types without
        /// a case here are kept unchanged.
        /// </summary>
        private void RemoveInvalidConditions(string para)
        {
            for (var i = ConditionItemList.Count - 1; i >= 0; i--)
            {
                var cndItem = ConditionItemList[i];
                var term = TermMain.Instance.TermListFixed[cndItem.TermId - 1];
                switch (term.TermType)
                {
                    case TermTypes.Text:
                        // An empty or null para removes text items, so a blank search word never
                        // produces a match-everything text condition.
                        if (string.IsNullOrEmpty(para))
                        {
                            RemoveExpression(cndItem);
                            break;
                        }
                        cndItem.ParameterText = para;
                        break;
                    case TermTypes.Int:
                        if (int.TryParse(para, out var para1))
                        {
                            cndItem.ParameterNumber = para1;
                            break;
                        }
                        RemoveExpression(cndItem);
                        break;
                    case TermTypes.Decimal:
                        if (double.TryParse(para, out var para2))
                        {
                            cndItem.ParameterNumber = para2;
                            break;
                        }
                        RemoveExpression(cndItem);
                        break;
                    case TermTypes.Check:
                        if (bool.TryParse(para, out var para3))
                        {
                            cndItem.CheckComparisonType = para3 ? ComparisonTypes.IsTrue : ComparisonTypes.IsFalse;
                            break;

                        }
                        RemoveExpression(cndItem);
                        break;
                    case TermTypes.Category:
                        // A category term without a category set throws. The exception is not
                        // caught here and propagates out of ExecuteSearchWithParameter.
                        if (term.CategorySetId == null)
                        {
                            throw new Exception(term.Title + "の分類セットが指定されていません。");
                        }
                        var item = CategoryMain.Instance.CategorySetList.First(x => x.Id == term.CategorySetId.Value).Categorys.ToList().Where(x => x.Title == para).FirstOrDefault();
                        if (item != null)
                        {
                            cndItem.CategoryId = item.Id;
                            break;
                        }
                        RemoveExpression(cndItem);
                        break;
                    case TermTypes.Date:
                        // Only items set to a specified date take para. Other date modes (for
                        // example, relative dates) keep their expression and are not removed.
                        if (cndItem.ExpressionDateType != ExpressionDateTypes.SpecifiedDate)
                            break;
                        if (DateOnly.TryParse(para, out var para4))
                        {
                            // The parsed date is stored as midnight of that day.
                            cndItem.ParameterDatePicked = para4.ToDateTime(new TimeOnly());
                            break;
                        }
                        RemoveExpression(cndItem);
                        break;
                    case TermTypes.Time:
                        if (TimeSpan.TryParse(para, out var para5))
                        {
                            cndItem.ParameterTime = para5;
                            break;
                        }
                        RemoveExpression(cndItem);
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the status and the working list, then wraps each item stored on the selected root
        /// in a ConditionItemEx that keeps a reference back to this object.
        /// </summary>
        public void SelectConditionRoot()
        {
            Status = "";
            ConditionItemList.Clear();
            if (SelectedConditionRoot == null)
                return;
            bool isRemove = false;
            foreach (var item in SelectedConditionRoot.ConditionItemList!)
            {
                ConditionItemList.Add(new ConditionItemEx(item, this));
            }
            if (isRemove)
                Status = "設定した時に表示だった用語が、表示されていないようです。条件式が一部無効になりました。";
        }

        /// <summary>
        /// Changes only the selection; the working item list is not reloaded. An id that matches no
        /// root leaves the current selection in place.
        /// </summary>
        public void SelectConditionOnId(int id)
        {
            foreach (var cnd in ConditionRootList)
            {
                if (cnd.Id == id)
                {
                    SelectedConditionRoot = cnd;
                    break;
                }
            }
        }

        /// <summary>
        /// Adds a new root and selects it. The new root is not persisted until SaveCondition runs.
        /// </summary>
        public void AddConditionRoot(bool isAvailableScript = false)
        {
            var cnRoot = GetNewConditionRoot();
            cnRoot.IsScript = isAvailableScript;
            cnRoot.IsEnableMenu = true;
            ConditionRootList.Add(cnRoot);
            SelectedConditionRoot = cnRoot;
        }

        /// <summary>
        /// Gives the new root an Id and Order one above the current maximums. For example, ids 1,
        /// 3, 7 with orders 1, 2, 3 give Id 8 and Order 4; an empty list gives 1 and 1.
        /// </summary>
        private ConditionRoot GetNewConditionRoot()
        {
            // 一旦ここで、固定のIDとオーダーを取得する
            var id = 0;
            var order = 0;
            if (ConditionRootList.Count > 0)
            {
                id = Math.Max(ConditionRootList.Max(x => x.Id), id);
                order = Math.Max(ConditionRootList.Max(x => x.Order), order);
            }
            return new ConditionRoot() { Title = "新規検索条件", Id = id + 1, Order = order + 1, IsLocked = false, IsUnchecking = true, IsCheckingSearchResults = true };
        }

        /// <summary>
        /// Copies the items stored on the selected root, not the edited working list, so unsaved
        /// edits are not carried into the copy. The copy gets a new id and order, a suffixed title,
        /// and is always unlocked.
        /// </summary>
        public void DuplicateConditionRoot()
        {
            if (SelectedConditionRoot == null || ConditionRootList.Count == 0)
                return;
            var newConditionItemList = new List<ConditionItem>();
            foreach (var ci in SelectedConditionRoot.ConditionItemList)
            {
                var item = new ConditionItem(ci);
                newConditionItemList.Add(item);
            }
            var root = GetNewConditionRoot();
            root.ConditionItemList = newConditionItemList;
            root.Title = SelectedConditionRoot.Title + "コピー";
            root.IsLocked = false;
            root.IsUnchecking = SelectedConditionRoot.IsUnchecking;
            root.IsCheckingSearchResults = SelectedConditionRoot.IsCheckingSearchResults;
            root.IsScript = SelectedConditionRoot.IsScript;
            root.Script = SelectedConditionRoot.Script;
            root.IsEnableMenu = SelectedConditionRoot.IsEnableMenu;
            ConditionRootList.Add(root);
            SelectedConditionRoot = root;
        }

        /// <summary>
        /// Locked roots cannot be removed. When a table uses this root as its list condition, the
        /// confirmation names that table instead of the condition.
        /// </summary>
        public void RemoveConditionRoot()
        {
            if (SelectedConditionRoot == null || ConditionRootList.Count == 0)
                return;
            if (SelectedConditionRoot.IsLocked == true)
            {
                DialogService.ShowWarningDialogOnWindow("この検索条件は、削除不可の設定です。削除できません。");
                return;
            }
            using var context = new PrisarixEntities();
            var tbl = context.Tables.FirstOrDefault(x => x.ConditionRootId == SelectedConditionRoot.Id);
            if (tbl != null)
            {
                if (DialogService.ShowQuestionOKCancelDialogOnWindow(tbl.Title + "の、リスト用検索条件に指定されています。削除しますか？")
                    != MessageBoxResult.OK)
                    return;
            }
            else
            {
                if (DialogService.ShowQuestionOKCancelDialogOnWindow("検索条件「" + SelectedConditionRoot.Title + "」を削除しますか？")
                    != MessageBoxResult.OK)
                    return;
            }
            // The deletion is saved at once. With the selection now null, SaveConditionOnEditView
            // skips copying items back and only rewrites the root list.
            ConditionRootList.Remove(SelectedConditionRoot);
            ConditionItemList.Clear();
            SelectedConditionRoot = null;
            SaveCondition();
        }

        /// <summary>
        /// Creates a root first when none is selected. The new item's group color is taken from the
        /// count of existing group-starting items (rootCount).
        /// </summary>
        public void AddExpression(bool isRootExpressionAfterSecondGroup = false)
        {
            if (SelectedConditionRoot == null)
                AddConditionRoot();
            int cnt = ConditionItemList.Count();
            string bg = "#FFFFFFFF";
            var rootCount = ConditionItemList.Where(x => x.IsRootExpressionAfterSecondGroup).Count();
            // The first item can never start a later group, so the flag is forced off.
            if (cnt == 0)
            {
                isRootExpressionAfterSecondGroup = false;
            }
            else
            {
                // The color index is rootCount + 1 when the new item starts a group, and rootCount
                // when it joins the current group. For example, with rootCount 2, a new group gets
                // color 3 and a joining item gets color 2. Joining with rootCount 0, or any index
                // past 10, keeps the default background.
                if ((rootCount == 0) & isRootExpressionAfterSecondGroup || (rootCount == 1) & !isRootExpressionAfterSecondGroup)
                    bg = GetExpressionGroupColor(1);
                else if ((rootCount == 1) & isRootExpressionAfterSecondGroup || (rootCount == 2) & !isRootExpressionAfterSecondGroup)
                    bg = GetExpressionGroupColor(2);
                else if ((rootCount == 2) & isRootExpressionAfterSecondGroup || (rootCount == 3) & !isRootExpressionAfterSecondGroup)
                    bg = GetExpressionGroupColor(3);
                else if ((rootCount == 3) & isRootExpressionAfterSecondGroup || (rootCount == 4) & !isRootExpressionAfterSecondGroup)
                    bg = GetExpressionGroupColor(4);
                else if ((rootCount == 4) & isRootExpressionAfterSecondGroup || (rootCount == 5) & !isRootExpressionAfterSecondGroup)
                    bg = GetExpressionGroupColor(5);
                else if ((rootCount == 5) & isRootExpressionAfterSecondGroup || (rootCount == 6) & !isRootExpressionAfterSecondGroup)
                    bg = GetExpressionGroupColor(6);
                else if ((rootCount == 6) & isRootExpressionAfterSecondGroup || (rootCount == 7) & !isRootExpressionAfterSecondGroup)
                    bg = GetExpressionGroupColor(7);
                else if ((rootCount == 7) & isRootExpressionAfterSecondGroup || (rootCount == 8) & !isRootExpressionAfterSecondGroup)
                    bg = GetExpressionGroupColor(8);
                else if ((rootCount == 8) & isRootExpressionAfterSecondGroup || (rootCount == 9) & !isRootExpressionAfterSecondGroup)
                    bg = GetExpressionGroupColor(9);
                else if ((rootCount == 9) & isRootExpressionAfterSecondGroup || (rootCount == 10) & !isRootExpressionAfterSecondGroup)
                    bg = GetExpressionGroupColor(10);

            }
            // Defaults for a fresh expression. The picked date is today at midnight.
            var dt = DateTime.Now;
            var newItem = new ConditionItemEx(this)
            {
                No = cnt + 1,
                IsFirstExpression = (cnt == 0) | isRootExpressionAfterSecondGroup,
                IsRootExpressionAfterSecondGroup = isRootExpressionAfterSecondGroup,
                BackgroundColor = bg,
                ParameterDatePicked = new DateTime(dt.Year, dt.Month, dt.Day),
                SearchRelationType = SearchRelationTypes.None,
                TextComparisonType = ComparisonTypes.Contains,
                ExpressionDateType = ExpressionDateTypes.SpecifiedDate,
                DateComparisonType = ComparisonTypes.Contains,
                CategoryComparisonType = ComparisonTypes.Contains,
                NumberComparisonType = ComparisonTypes.Contains,
                CheckComparisonType = ComparisonTypes.IsTrue,
                ManyOperatorType = ManyOperatorTypes.Contains,
                ManyNumberComparisonType = ComparisonTypes.Contains,
            };
            // Later items inherit the root type from the first item and the target type from the
            // last item. The first item uses the first ordered table, and First throws if
            // TableOrderedList is empty.
            if (ConditionItemList.Count > 0)
            {
                newItem.RootInfoType = ConditionItemList.First().RootInfoType;
                newItem.TgtInfoType = ConditionItemList.Last().TgtInfoType;
            }
            else
            {
                newItem.RootInfoType = _tableMain.TableOrderedList.First().InfoType;
                newItem.TgtInfoType = _tableMain.TableOrderedList.First().InfoType;
            }
            ConditionItemList.Add(newItem);
        }

        /// <summary>
        /// After removal, renumbers the items from 1 and recolors them by group. The first item is
        /// forced to be a plain first expression. Items before any group root keep the default
        /// color. Each group root advances the color index, and the items after it share that
        /// color. For example, items [plain, root, plain, root] get default, 1, 1, 2.
        /// </summary>
        public void RemoveExpression(ConditionItemEx tgt)
        {
            ConditionItemList.Remove(tgt);
            int i = 1;
            int grpCnt = 1;
            string bg = "#FFFFFF";
            foreach (ConditionItemEx item in ConditionItemList)
            {
                item.No = i;
                if (i == 1)
                {
                    item.IsFirstExpression = true;
                    item.IsRootExpressionAfterSecondGroup = false;
                }
                if (item.IsRootExpressionAfterSecondGroup)
                {
                    bg = GetExpressionGroupColor(grpCnt);
                    grpCnt++;
                }
                item.BackgroundColor = bg;
                i++;
            }
        }

        /// <summary>
        /// Ten fixed group colors for indexes 1 to 10. Any other index falls back to the default.
        /// </summary>
        private static string GetExpressionGroupColor(int num) =>
            num switch
            {
                1 => "#FFF9C4",
                2 => "#BBDEFB",
                3 => "#C5CAE9",
                4 => "#FFCDD2",
                5 => "#F0F4C3",
                6 => "#FFECB3",
                7 => "#D7CCC8",
                8 => "#B2DFDB",
                9 => "#B2EBF2",
                10 => "#CFD8DC",
                _ => "#FFFFFF"
            };

        /// <summary>
        /// Spreads the first item's root type to every item. Items without a relation also get it
        /// as their target type, because they search the root table itself. It then recolors the
        /// relation lists for that type.
        /// </summary>
        public void ChangeRootInfoType()
        {
            if (ConditionItemList.Count == 0)
                return;
            var type = ConditionItemList[0].RootInfoType;
            foreach (var item in ConditionItemList)
            {
                item.RootInfoType = type;
                if (item.SearchRelationType == SearchRelationTypes.None)
                    item.TgtInfoType = type;
            }
            BuildSearchRelationList(type);
        }

        /// <summary>
        /// Returns the shared list instance for the relation kind. An unknown kind gets a new empty
        /// list that nothing else updates.
        /// </summary>
        public List<ConditionInfoTypeTables> GetInfoTypeTitleList(SearchRelationTypes type)
        {
            return type switch
            {
                SearchRelationTypes.None => NoneInfoTypeTitleList,
                SearchRelationTypes.ChildOne => OneInfoTypeTitleList,
                SearchRelationTypes.ChildMany => ManyInfoTypeTitleList,
                SearchRelationTypes.ChildManyMany => ManyManyInfoTypeTitleList,
                SearchRelationTypes.ParentOne => POneInfoTypeTitleList,
                SearchRelationTypes.ParentMany => PManyInfoTypeTitleList,
                SearchRelationTypes.ParentManyMany => PManyManyInfoTypeTitleList,
                _ => new List<ConditionInfoTypeTables>(),
            };
        }

        /// <summary>
        /// On the edit tab (index 0) the working items are copied back into the selected root
        /// first. Other tabs save only the root list and its order.
        /// </summary>
        public void SaveCondition()
        {
            if (SelectedTabIndex == 0)
            {
                SaveConditionOnEditView();
            }
            else
            {
                SaveConditionOnListTab();
            }
        }

        private void SaveConditionOnEditView()
        {
            if (SelectedConditionRoot != null)
            {
                // Replaces the root's stored items with the working items, including edits and
                // removals.
                SelectedConditionRoot.ConditionItemList.Clear();
                foreach (var item in ConditionItemList)
                {
                    SelectedConditionRoot.ConditionItemList.Add(item);
                }
            }
            SaveConditionOnListTab();
        }

        private void SaveConditionOnListTab()
        {
            // Rewrites each Order as its one-based position, so the list's current arrangement
            // becomes the saved order.
            int i = 1;
            foreach (var cnd in ConditionRootList)
            {
                cnd.Order = i;
                i++;
            }
            var cls = new ConditionRootSetting()
            {
                ConditionRootList = ConditionRootList.ToList()
            };
            // After writing, SearchManager reloads so that later searches and LoadConditions see
            // the saved roots.
            Save(cls);
            _searchManager.LoadConditions();
        }

        private static void Save(ConditionRootSetting cls)
        {
            using var context = new PrisarixEntities();
            // Requires an existing configuration row named SearchSetting; First throws when it is
            // absent. The whole JSON value is overwritten each time.
            var entity = context.Configurations.Where(x => x.Name == "SearchSetting").First();
            entity.Value = JsonSerializer.Serialize(cls, Globals.JsonOptions);
            context.SaveChanges();
        }

        /// <summary>
        /// Copies SearchManager's current roots into ConditionRootList. If reading fails, a warning
        /// is shown and the list may be empty or partly filled. A later save writes whatever the
        /// list holds.
        /// </summary>
        public void LoadConditions()
        {
            try
            {
                var cndRoots = _searchManager.ConditionRootList;
                ConditionRootList.Clear();
                foreach (var cnd in cndRoots)
                {
                    ConditionRootList.Add(cnd);
                }
            }
            catch (Exception e)
            {
                DialogService.ShowWarningDialogOnWindow("検索条件の設定の読込に失敗しました。このまま保存すると、データが失われる可能性があります。", e.Message);
            }
           
        }

        public void CloseWindow()
        {
        }
        public void Cancel()
        {
        }
        public void Close()
        {
        }

        public void Closing()
        {
        }
    }
}
