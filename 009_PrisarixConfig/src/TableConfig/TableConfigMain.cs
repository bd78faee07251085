/*
 * Edits one table's configuration for a settings screen, using a database context that this
 * instance creates and owns. Initialization picks the table, snapshots its Ex settings as JSON,
 * and then fills the observable lists the view binds to: display sets, tables, relations, search
 * condition roots, auto-number choices and terms. The add, remove and move methods change either
 * those lists or Ex directly. Relation edits stay in the local lists until PreSave renumbers them
 * and copies them back into Ex. PreSave then checks Ex against the snapshot, asks before saving,
 * and Save writes the changes and reloads the shared table caches.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text.Json;
using System.Windows;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;

namespace Prisarix.Config.TableConfig;
public partial class TableConfigMain : NotifyBase, IDisposable {
    /// <summary>
    /// Created in the constructors and disposed in Dispose. CurrentTable is looked up through this
    /// context, so its edits are saved through it.
    /// </summary>
    public PrisarixEntities Context { get; set; }
    [Property()] public Table? CurrentTable { get; set; }
    /// <summary>
    /// The overlapping term set that AddOverlappingTerm, AddOverlappingUp and AddOverlappingDown
    /// act on.
    /// </summary>
    [Property()] public TermSet? SelectedTermSet { get; set; }
    [Property()] public InfoTypes SelectedAddInfoType { get; set; }


    /// <summary>
    /// The target table for the Add methods and the key into TableDict. LoadRelationTableList
    /// resets it to the first ordered table.
    /// </summary>
    [Property()] public int SelectedAddTableId { get; set; }
    /// <summary>
    /// The order string set that AddOrderUp and AddOrderDown move.
    /// </summary>
    [Property()] public OrderStringSet? SelectedOrderStringSet { get; set; }

    /// <summary>
    /// JSON of CurrentTable.Ex, taken at load time and again after a confirmed save. PreSave
    /// compares against it to decide whether to mark the Ex property as modified.
    /// </summary>
    private string? _tableExtraJsonForCheck;
    /// <summary>
    /// Set only by the second constructor. When it is null, Save skips reloading the list view.
    /// </summary>
    private readonly TableListMain? _tableListMain;
    private bool disposedValue;

    public ObservableCollection<DisplaySet> DisplaySetList { get; set; } = new ObservableCollection<DisplaySet>();
    public ObservableCollection<Table> TableList { get; set; } = new ObservableCollection<Table>();
    public ObservableCollection<ConditionRoot> ConditionRootList { get; set; } = new ObservableCollection<ConditionRoot>();
    public ObservableCollection<AutoNumberUsageTitle> AutoNumberUsageList { get; set; } = new ObservableCollection<AutoNumberUsageTitle>();
    public ObservableCollection<Term> TermListForAutoNumber { get; set; } = new ObservableCollection<Term>();
    /// <summary>
    /// Shared by the overlapping and CTI editors. New rows in both default to its first entry.
    /// </summary>
    public ObservableCollection<TermWithId> TermListForOverlapping { get; set; } = new ObservableCollection<TermWithId>();

    public ObservableCollection<OneRelationTable> TableOne { get; set; } = new ObservableCollection<OneRelationTable>();
    public ObservableCollection<RelationTableWithDisplay> TableManyList { get; set; } = new ObservableCollection<RelationTableWithDisplay>();
    public ObservableCollection<RelationTableWithDisplay> TableManyManyList { get; set; } = new ObservableCollection<RelationTableWithDisplay>();
    public ObservableCollection<RelationTableWithDisplay> TablePManyManyList { get; set; } = new ObservableCollection<RelationTableWithDisplay>();

    /// <summary>
    /// Filled by LoadOrderString with a display title for each order relation type.
    /// </summary>
    public Dictionary<OrderRelationTypes, string> OrderRelationTypeDic { get; set; } = new Dictionary<OrderRelationTypes, string>();

    public ObservableCollection<TermWithId> TermListForCTI { get; set; } = new ObservableCollection<TermWithId>();




    /// <summary>
    /// Set by the view. PreSave invokes it first, without a null check, so pending grid edits are
    /// committed before the lists are read. It must therefore be assigned before PreSave or Closing
    /// runs.
    /// </summary>
    public Action? FinishRowEditing { get; set; }

    public IDialogService DialogService { get; set; }

    /// <summary>
    /// Resolved from the container when the field is initialized, which happens before either
    /// constructor body runs.
    /// </summary>
    private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();

    /// <summary>
    /// No list view is linked here, so Save only reloads the shared table cache.
    /// </summary>
    public TableConfigMain(Table? table) {
        DialogService = ContainerLocator.Container.Resolve<IDialogService>();
        PrisarixEntities context = new PrisarixEntities();
        Initialize(table, context);
    }

    /// <summary>
    /// Keeps the list view so that Save can reload the saved table's entity there.
    /// </summary>
    public TableConfigMain(Table? table, TableListMain tableListMain) {
        DialogService = ContainerLocator.Container.Resolve<IDialogService>();
        _tableListMain = tableListMain;
        PrisarixEntities context = new PrisarixEntities();
        Initialize(table, context);
    }

    /// <summary>
    /// A null table falls back to the first ordered table. The table is then found again by Id in
    /// this context, so edits are tracked here and not on the passed instance. Every loader after
    /// the snapshot reads CurrentTable, so it must be set first.
    /// </summary>
    public void Initialize(Table? table, PrisarixEntities context) {
        Context = context;
        if (table == null) {
            table = _tableMain.TableOrderedList.First();
        }
        CurrentTable = Context.Tables.Find(table.Id);
        _tableExtraJsonForCheck = JsonSerializer.Serialize(CurrentTable.Ex, Globals.JsonOptions);


        LoadDisplaySetList();
        LoadTableList();
        LoadRelationTableList();
        LoadConditionRootList();
        LoadAutoNumber();
        LoadOverlapping();
        LoadOrderString();
    }

    private void LoadDisplaySetList() {
        DisplaySetList.Clear();
        foreach (DisplaySet item in Context.DisplaySets.OrderBy(x => x.Order).ToList()) {
            DisplaySetList.Add(item);
        }
    }

    private void LoadTableList() {
        TableList.Clear();
        foreach (Table item in Context.Tables.OrderBy(x => x.Order).ToList()) {
            TableList.Add(item);
        }
    }



    /// <summary>
    /// Copies the relation lists from Ex into the bound collections. Only the first one-relation
    /// entry is taken, so TableOne holds at most one item, matching the guard in AddOne.
    /// </summary>
    public void LoadRelationTableList() {
        SelectedAddTableId = _tableMain.TableOrderedList.First().Id;
        TableOne.Clear();
        OneRelationTable oneRelationTable = CurrentTable.Ex.OneRelationTableList.FirstOrDefault();
        if (oneRelationTable != null) {
            TableOne.Add(oneRelationTable);
        }
        TableManyList.Clear();
        foreach (RelationTableWithDisplay item in CurrentTable.Ex.ManyRelationTableList) {
            TableManyList.Add(item);
        }
        TableManyManyList.Clear();
        foreach (RelationTableWithDisplay item in CurrentTable.Ex.ManyManyRelationTableList) {
            TableManyManyList.Add(item);
        }
        TablePManyManyList.Clear();
        foreach (RelationTableWithDisplay item in CurrentTable.Ex.PManyManyRelationTableList) {
            TablePManyManyList.Add(item);
        }

    }

    private void LoadConditionRootList() {
        // First throws if no configuration row is named SearchSetting. The row's JSON value holds
        // the condition roots, which are sorted by Order.
        Configuration? configuration = Context.Configurations.Where(x => x.Name == "SearchSetting").First();
        IOrderedEnumerable<ConditionRoot> conditionRoots = JsonSerializer.Deserialize<ConditionRootSetting>(configuration.Value, Globals.JsonOptions).ConditionRootList.OrderBy(x => x.Order);
        ConditionRootList.Clear();
        foreach (ConditionRoot item in conditionRoots) {
            ConditionRootList.Add(item);
        }
    }

    /// <summary>
    /// Builds the three usage choices with their titles, then lists the candidate terms for the
    /// table's info type.
    /// </summary>
    private void LoadAutoNumber() {
        AutoNumberUsageList.Add(new AutoNumberUsageTitle() { AutoNumberUsageType = AutoNumberUsageTypes.None, Title = "利用しない" });
        AutoNumberUsageList.Add(new AutoNumberUsageTitle() { AutoNumberUsageType = AutoNumberUsageTypes.Sequence, Title = "連番を利用" });
        AutoNumberUsageList.Add(new AutoNumberUsageTitle() { AutoNumberUsageType = AutoNumberUsageTypes.Maximum, Title = "最大値を利用" });

        // The enabled-term dictionary is keyed by the table's InfoType cast to int.
        List<Term> terms = TermMain.Instance.TermListOfEnabledTypeDict[(int)CurrentTable.InfoType];
        TermListForAutoNumber.Clear();
        foreach (var item in terms) {
            // Only user terms of type Int can hold an automatic number.
            if (!item.IsSystem) {
                if (item.TermType == TermTypes.Int) {
                    TermListForAutoNumber.Add(item);
                }
            }
        }
    }

    /// <summary>
    /// Wraps every enabled term of the table's info type together with its Id, so rows can bind by
    /// TermId.
    /// </summary>
    private void LoadOverlapping() {
        List<Term> terms = TermMain.Instance.TermListOfEnabledTypeDict[(int)CurrentTable.InfoType];
        TermListForOverlapping.Clear();
        foreach (var item in terms) {
            TermListForOverlapping.Add(new TermWithId() { TermId = item.Id, Term = item });
        }
    }

    private void LoadOrderString() {
        OrderRelationTypeDic.Add(OrderRelationTypes.Normal, "通常");
        OrderRelationTypeDic.Add(OrderRelationTypes.Many, "1 to 複 の子");
        OrderRelationTypeDic.Add(OrderRelationTypes.ManyMany, "複 to 複 の子");
        OrderRelationTypeDic.Add(OrderRelationTypes.PManyMany, "複 to 複 の親");
        CurrentTable.Ex.OrderPropertySet.SetOrderStringFromList();

    }

    /// <summary>
    /// Commits row edits, writes the relation lists back into Ex, detects changes and saves after
    /// confirmation. Cancel returns without saving and leaves the snapshot as it was, so the next
    /// PreSave asks again.
    /// </summary>
    public void PreSave() {

        FinishRowEditing();

        // Each list is renumbered from 1 in display order, so removals leave no gaps. For example,
        // rows with orders 1, 2 and 3 whose middle row was removed become 1 and 2.
        int order = 1;
        foreach (RelationTableWithDisplay item in TableManyList) {
            item.Order = order;
            order++;
        }
        order = 1;
        foreach (RelationTableWithDisplay item in TableManyManyList) {
            item.Order = order;
            order++;
        }

        order = 1;
        foreach (RelationTableWithDisplay item in TablePManyManyList) {
            item.Order = order;
            order++;
        }

        // New lists are stored in Ex, so later edits to the bound collections reach Ex only on the
        // next PreSave.
        CurrentTable.Ex.ManyRelationTableList = TableManyList.ToList();
        CurrentTable.Ex.ManyManyRelationTableList = TableManyManyList.ToList();
        CurrentTable.Ex.PManyManyRelationTableList = TablePManyManyList.ToList();
        CurrentTable.Ex.OneRelationTableList = TableOne.ToList();

        // Rebuilt from scratch as the InfoType of each one-relation entry whose type is OneToOne.
        CurrentTable.Ex.OneToOneRelationTableList.Clear();
        foreach (var item in CurrentTable.Ex.OneRelationTableList) {
            if (item.OneZeroType == OneZeroTypes.OneToOne) {
                CurrentTable.Ex.OneToOneRelationTableList.Add(item.InfoType);
            }
        }

        // A JSON difference marks the Ex property as modified, so HasChanges below reports the
        // edit and SaveChanges writes it.
        if (JsonSerializer.Serialize(CurrentTable.Ex, Globals.JsonOptions) != _tableExtraJsonForCheck) {
            Context.Entry(CurrentTable!).Property(e => e.Ex).IsModified = true;
        }

        if (Context.ChangeTracker.HasChanges()) {
            if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("保存しますか？", "保存する", "キャンセル") != MessageBoxResult.OK) {
                return;
            }

            Save();
            // Refreshing the snapshot keeps a later PreSave without new edits from marking Ex
            // again.
            _tableExtraJsonForCheck = JsonSerializer.Serialize(CurrentTable.Ex, Globals.JsonOptions);
        }
    }


    /// <summary>
    /// An error from SaveChanges is shown in a dialog instead of being thrown. The table cache and,
    /// when it is linked, the list view entry are reloaded either way.
    /// </summary>
    public void Save() {
        try {
            Context.SaveChanges();
        } catch (Exception ex) {
            DialogService.ShowErrorDialogOnWindow("保存しようとしましたが、エラーが発生しました。", ex.Message);
        }
        _tableMain.ReloadTables();
        _tableListMain?.ReloadEntity(CurrentTable.Id);

    }

    /// <summary>
    /// Adds a term row that defaults to the first candidate term. It does nothing when no set is
    /// selected.
    /// </summary>
    public void AddOverlappingTerm() {
        if (SelectedTermSet != null) {
            SelectedTermSet.TermList.Add(new TermWithId() { TermId = TermListForOverlapping[0].TermId });
        }
    }

    /// <summary>
    /// Appends a new overlapping term set seeded with the first candidate term.
    /// </summary>
    public void AddOverlappingRow() {
        TermSet termSet = new TermSet();
        termSet.TermList.Add(new TermWithId() { TermId = TermListForOverlapping[0].TermId });
        CurrentTable.Ex.OverlappingSetting.TermSetList.Add(termSet);
    }

    /// <summary>
    /// Moves the item above the selection down into its place. For index 2, the item at 1 moves to
    /// 2 and the selection ends up at 1. With no selection the index is -1 and nothing moves.
    /// </summary>
    public void AddOverlappingUp() {
        int index = CurrentTable.Ex.OverlappingSetting.TermSetList.IndexOf(SelectedTermSet!);
        if (index > 0) {
            CurrentTable.Ex.OverlappingSetting.TermSetList.Move(index - 1, index);
        }
    }
    /// <summary>
    /// Mirrors the up move by bringing the item below into the selection's place. For example, at
    /// index 0 of three items, the item at 1 moves to 0. The last item, or no selection, returns
    /// early.
    /// </summary>
    public void AddOverlappingDown() {
        int index = CurrentTable.Ex.OverlappingSetting.TermSetList.IndexOf(SelectedTermSet!);
        if (index < 0 || index + 1 >= CurrentTable.Ex.OverlappingSetting.TermSetList.Count) {
            return;
        }
        CurrentTable.Ex.OverlappingSetting.TermSetList.Move(index + 1, index);
    }
    /// <summary>
    /// Only one one-relation is allowed. A new entry defaults to OneToOne and takes its InfoType
    /// from the cached table for SelectedAddTableId.
    /// </summary>
    public void AddOne() {
        if (TableOne.Count > 0) {
            return;
        }

        OneRelationTable relationTable = new OneRelationTable() { TableId = SelectedAddTableId, InfoType = _tableMain.TableDict[SelectedAddTableId].InfoType, OneZeroType = OneZeroTypes.OneToOne };
        TableOne.Add(relationTable);
    }
    /// <summary>
    /// A new row takes the next order, for example 4 when three rows exist, and starts with
    /// add/remove and history enabled.
    /// </summary>
    public void AddMany() {
        int count = TableManyList.Count;
        RelationTableWithDisplay relationTable = new RelationTableWithDisplay() { Order = count + 1, IsEnabledAddRemove = true, IsEnabledHistory = true, TableId = SelectedAddTableId, InfoType = _tableMain.TableDict[SelectedAddTableId].InfoType };
        TableManyList.Add(relationTable);
    }

    /// <summary>
    /// Uses the same defaults as AddMany, applied to the many-to-many child list.
    /// </summary>
    public void AddManyMany() {
        int count = TableManyManyList.Count;
        RelationTableWithDisplay relationTable = new RelationTableWithDisplay() { Order = count + 1, IsEnabledAddRemove = true, IsEnabledHistory = true, TableId = SelectedAddTableId, InfoType = _tableMain.TableDict[SelectedAddTableId].InfoType };
        TableManyManyList.Add(relationTable);

    }

    /// <summary>
    /// Uses the same defaults as AddMany, applied to the PManyMany list.
    /// </summary>
    public void AddPManyMany() {
        int count = TablePManyManyList.Count;
        RelationTableWithDisplay relationTable = new RelationTableWithDisplay() { Order = count + 1, IsEnabledAddRemove = true, IsEnabledHistory = true, TableId = SelectedAddTableId, InfoType = _tableMain.TableDict[SelectedAddTableId].InfoType };
        TablePManyManyList.Add(relationTable);

    }

    /// <summary>
    /// Changes only the local list. Ex is updated in PreSave.
    /// </summary>
    public void RemoveOne(OneRelationTable item) {
        TableOne.Remove(item);
    }

    public void RemoveMany(RelationTableWithDisplay item) {
        TableManyList.Remove(item);
    }

    public void RemoveManyMany(RelationTableWithDisplay item) {
        TableManyManyList.Remove(item);
    }

    public void RemovePManyMany(RelationTableWithDisplay item) {
        TablePManyManyList.Remove(item);
    }

    /// <summary>
    /// Adds an empty set directly to Ex, which PreSave detects through the JSON comparison.
    /// </summary>
    public void AddOrderStringSet() {
        OrderStringSet orderStringSet = new OrderStringSet();
        CurrentTable.Ex.OrderPropertySet.OrderStringSetList.Add(orderStringSet);
    }

    /// <summary>
    /// Uses the same up and down moves as the overlapping sets, applied to order string sets.
    /// </summary>
    public void AddOrderUp() {
        int index = CurrentTable.Ex.OrderPropertySet.OrderStringSetList.IndexOf(SelectedOrderStringSet!);
        if (index > 0) {
            CurrentTable.Ex.OrderPropertySet.OrderStringSetList.Move(index - 1, index);
        }
    }
    public void AddOrderDown() {
        int index = CurrentTable.Ex.OrderPropertySet.OrderStringSetList.IndexOf(SelectedOrderStringSet!);
        if (index < 0 || index + 1 >= CurrentTable.Ex.OrderPropertySet.OrderStringSetList.Count) {
            return;
        }
        CurrentTable.Ex.OrderPropertySet.OrderStringSetList.Move(index + 1, index);
    }

    /// <summary>
    /// Checks that a candidate exists before indexing the first one, and shows a warning when none
    /// does.
    /// </summary>
    public void AddCTITerm() {
        if (TermListForOverlapping == null || TermListForOverlapping.Count == 0) {
            DialogService.ShowWarningDialogOnWindow("利用できる用語がありません。");
            return;
        }
        TermSet termSet = new TermSet();
        termSet.TermList.Add(new TermWithId() { TermId = TermListForOverlapping[0].TermId });
        CurrentTable.Ex.CTISetting.TermSetList.Add(termSet);
    }

    /// <summary>
    /// Compiles the expression and evaluates it against the first record of this table's info type.
    /// Empty input does nothing. An empty compile result, no record, a null result or an exception
    /// each end with their own dialog, and nothing is thrown.
    /// </summary>
    public void TryExpression(string tryExpression) {
        if (String.IsNullOrEmpty(tryExpression)) {
            return;
        }

        try {
            CompiledExpression compiledExpression = CalcExpression.GetCompiledExpression(tryExpression);
            if (String.IsNullOrEmpty(compiledExpression.Expression)) {
                DialogService.ShowInformationDialogOnWindow("式をコンパイルした結果が、nullでした。");
                return;
            }

            InfoInterface? anInfo = EntityUtils.GetFirstInfoOnInfoType(Context, CurrentTable.InfoType);
            if (anInfo == null) {
                DialogService.ShowWarningDialogOnWindow("このテーブルに記録がないので、式を評価できませんでした。");
                return;
            }

            object? result = CalcExpression.GetValue(null, compiledExpression, anInfo, null);
            if (result == null) {
                DialogService.ShowWarningDialogOnWindow("式を評価した結果が、nullでした。式が誤っている可能性があります。");
                return;
            }
            DialogService.ShowInformationDialogOnWindow($"式をコンパイル・評価できました。このテーブルの最初の記録を対象にした、式の結果です。\r\n{result}");
        } catch (Exception ex) {
            DialogService.ShowWarningDialogOnWindow("式はコンパイル・評価できませんでした。", ex.Message);
            return;
        }
    }

    /// <summary>
    /// Closing reuses PreSave, so the view asks to save whenever there are changes.
    /// </summary>
    public void Closing() {
        PreSave();
    }


    #region IDisposable Support

    /// <summary>
    /// The disposedValue flag makes repeated calls do nothing. The view callback reference is
    /// dropped before the owned context is disposed.
    /// </summary>
    protected virtual void Dispose(bool disposing) {

        if (!disposedValue) {
            if (disposing) {
                FinishRowEditing = null;
                Context.Dispose();
            }

            disposedValue = true;
        }
    }

    public void Dispose() {
        // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

}
