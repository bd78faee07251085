/*
 * Drives a table-list configuration window by loading table definitions and display sets from a
 * database context into observable collections and counting stored records per info type. It also
 * adds, copies, deletes, imports and exports tables. The view model and view call these methods,
 * and all grid edits are tracked by the shared Context. Save commits that Context and then reloads
 * the TableMain tables and the term dictionary; Add and Copy go through Save, while Remove and
 * Import commit directly. PreSave renumbers Order from the list's current sequence and asks before
 * saving; it runs when the window closes. RefreshGrid comes from the view and must be set before
 * ReloadEntity runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.Json;
using System.Windows;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;

namespace Prisarix.Config.TableConfig
{
    public class TableListMain : NotifyBase, IDisposable
    {
        /// <summary>
        /// Bound to the UI; Add uses it to choose the new table's info type and its preferred
        /// display set.
        /// </summary>
        private InfoTypes _selectedInfoType;

        private bool disposedValue;
        /// <summary>
        /// Shared, long-lived context; the Table objects in TableList are tracked by it, so grid
        /// edits are persisted by its SaveChanges.
        /// </summary>
        public PrisarixEntities Context { get; set; }

        public ObservableCollection<Table> TableList { get; set; } = new();

        public ObservableCollection<DisplaySet> DisplaySetList { get; set; } = new();

        public InfoTypes SelectedInfoType
        {
            get => _selectedInfoType;
            set => SetField(ref _selectedInfoType, value);
        }
        /// <summary>
        /// Supplied by the view to redraw the grid; cleared on dispose.
        /// </summary>
        public Action RefreshGrid { get; set; }

        private readonly TableMain _tableMain = Resolver.Resolve<TableMain>(ContainerLocator.Container);

        private readonly ExportImportUtils _exportImportUtils = Resolver.Resolve<ExportImportUtils>(ContainerLocator.Container);

        public IDialogService DialogService { get; set; }

        public TableListMain()
        {
            DialogService = Resolver.Resolve<IDialogService>(ContainerLocator.Container);
            LoadContextAndList();
        }

        private void LoadContextAndList()
        {
            // Replaces the shared context, so both collections are refilled with entities tracked
            // by the new one.
            Context = new();
            LoadTableList();
            LoadDisplaySetList();
        }

        private void LoadTableList()
        {
            TableList.Clear();
            // ToList materializes the tables before the loop issues one count query per table.
            foreach (var table in Context.Tables.OrderBy(x => x.Order).ToList())
            {
                        TableList.Add(table);
                        // Counts every record of the table's info type, so two tables sharing a
                        // type show the same number.
                        table.RecordCount = GetInfoAZCount(table.InfoType, Context);
            }
        }
        /// <summary>
        /// Maps each of the 26 info types to its entity set and counts its rows; any other value
        /// throws. The context is a parameter so Remove can count through its own separate context.
        /// </summary>
        private static int GetInfoAZCount(InfoTypes infoType, PrisarixEntities context)
        {
            var infoCount = infoType switch
            {
                InfoTypes.A => context.InfoAs.Count(),
                InfoTypes.B => context.InfoBs.Count(),
                InfoTypes.C => context.InfoCs.Count(),
                InfoTypes.D => context.InfoDs.Count(),
                InfoTypes.E => context.InfoEs.Count(),
                InfoTypes.F => context.InfoFs.Count(),
                InfoTypes.G => context.InfoGs.Count(),
                InfoTypes.H => context.InfoHs.Count(),
                InfoTypes.I => context.InfoIs.Count(),
                InfoTypes.J => context.InfoJs.Count(),
                InfoTypes.K => context.InfoKs.Count(),
                InfoTypes.L => context.InfoLs.Count(),
                InfoTypes.M => context.InfoMs.Count(),
                InfoTypes.N => context.InfoNs.Count(),
                InfoTypes.O => context.InfoOs.Count(),
                InfoTypes.P => context.InfoPs.Count(),
                InfoTypes.Q => context.InfoQs.Count(),
                InfoTypes.R => context.InfoRs.Count(),
                InfoTypes.S => context.InfoSs.Count(),
                InfoTypes.T => context.InfoTs.Count(),
                InfoTypes.U => context.InfoUs.Count(),
                InfoTypes.V => context.InfoVs.Count(),
                InfoTypes.W => context.InfoWs.Count(),
                InfoTypes.X => context.InfoXs.Count(),
                InfoTypes.Y => context.InfoYs.Count(),
                InfoTypes.Z => context.InfoZs.Count(),
                _ => throw new Exception(),
            };
            return infoCount;
        }

        private void LoadDisplaySetList()
        {
            DisplaySetList.Clear();
            foreach (var displaySet in Context.DisplaySets.OrderBy(x => x.Order).ToList())
            {
                DisplaySetList.Add(displaySet);
            }
        }

        public void ReloadEntity(int tableId)
        {
            // Reload discards unsaved edits on this row and re-reads it from the database; the
            // grid is then redrawn to show the restored values.
            var table = Context.Tables.Find(tableId);
            Context.Tables.Entry(table).Reload();
            RefreshGrid();
        }

        public void PreSave()
        {
            // Renumbers Order from 1 in list order, e.g. three rows become 1, 2, 3; any changed
            // value counts as a tracked change, so reordering alone triggers the save prompt.
            var order = 1;
            foreach (var table in TableList)
            {
                table.Order = order;
                order++;
            }
            // The prompt appears only when the tracker reports pending changes.
            if (Context.ChangeTracker.HasChanges())
            {
                if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("保存しますか？", "保存", "キャンセル") == MessageBoxResult.OK)
                {
                    Save();
                }
            }
        }

        public void Save()
        {
            try
            {
                Context.SaveChanges();
            }
            catch (Exception ex)
            {
                // The failure is shown, but the reloads below still run.
                DialogService.ShowErrorDialogOnWindow("保存できませんでした。", ex.Message);
            }
            // Refreshes the table cache and term dictionary so the rest of the app sees the
            // committed tables.
            _tableMain.ReloadTables();
            TermMain.Instance.SetTermDict();
        }

        public void Add()
        {
            if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow($"情報タイプ{SelectedInfoType}のテーブルを新規に作成しますか？", "作成する", "キャンセル") != MessageBoxResult.OK)
            {
                return;
            }
            // Used only for the count: with 4 tables the new one gets Order 5.
            var tables = Context.Tables.OrderBy(x => x.Order).ToList();
            // Prefers the first enabled display set of the selected info type and falls back to
            // the first set overall; First throws if there are no display sets.
            var displaySet = DisplaySetList.Where(x => x.InfoType == SelectedInfoType && x.IsEnabled).FirstOrDefault();
            displaySet ??= DisplaySetList.First();
            var table = new Table
            {
                Description = "",
                CombDisplaySetId = displaySet.Id,
                GridDisplaySetId = displaySet.Id,
                HistoryDisplaySetId = displaySet.Id,
                InfoType = SelectedInfoType,
                Order = tables.Count + 1,
                Title = $"新規 テーブル - {SelectedInfoType}",
            };
            // Default extra settings; the notation and text-copy expressions both reference Text1.
            var ex = new TableExtra
            {
                OrderPropertySet = new(),
                FilterSetting = new(),
                NotationSetting = new()
                {
                    NotationExpression = "{Text1}",
                    NotationExpression2 = "{Text1}"
                },
                TextCopySetting = new()
                {
                    IsEnabledTextCopy = true,
                    TextCopyExpression = "{Text1}",
                },
                GeneralTableSetting = new(),
            };
            table.Ex = ex;
            Context.Tables.Add(table);
            // Each new table gets its own AutoNumber row linked through the navigation property.
            Context.AutoNumbers.Add(new AutoNumber() { Table = table });
            // The first save assigns the database Id, which CombTableId needs; the second save
            // stores the table pointing at itself as its combo table.
            Save();
            table.CombTableId = table.Id;
            Save();
            LoadTableList();
        }

        /// <summary>
        /// Duplicates the settings into a new row. Ex is a separate copy of the source table's
        /// settings, and CombTableId keeps pointing at the source's combo table, not at the copy.
        /// </summary>
        public void Copy(Table table)
        {
            if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("「" + table.Title + "」を複製しますか？", "複製する", "キャンセル") != MessageBoxResult.OK)
            {
                return;
            }
            // Order is the saved row count plus one, so with 5 rows the copy gets 6 and lands at
            // the end.
            var newTable = new Table
            {
                Ex = JsonSerializer.Deserialize<TableExtra>(JsonSerializer.Serialize(table.Ex)),
                Description = table.Description,
                CombDisplaySetId = table.CombDisplaySetId,
                CombTableId = table.CombTableId,
                GridDisplaySetId = table.GridDisplaySetId,
                HistoryDisplaySetId = table.HistoryDisplaySetId,
                InfoType = table.InfoType,
                Order = Context.Tables.Count() + 1,
                Title = table.Title + "コピー",
            };
            Context.Tables.Add(newTable);
            Context.AutoNumbers.Add(new AutoNumber() { Table = newTable });
            Save();
            LoadTableList();
        }

        public void Remove(Table table)
        {
            // Checks read saved state through a separate short-lived context, while the removal
            // itself goes through the shared Context.
            using var context = new PrisarixEntities();
            var allTables = context.Tables.ToList();
            // At least one table must remain.
            if (allTables.Count < 2)
            {
                DialogService.ShowWarningDialogOnWindow("削除できません。\r\nテーブルは、少なくとも1つ必要です。");
                return;
            }
            // The list includes this table itself, so a table whose combo table is itself (as Add
            // creates them) is blocked until that setting is changed.
            if (allTables.Any(x => x.CombTableId == table.Id))
            {
                DialogService.ShowWarningDialogOnWindow("削除できません。\r\nこのテーブルが、「コンビ画面表示でのテーブル」に利用されています。\r\nテーブル設定＞全般で、このテーブルが「コンビ画面表示でのテーブル」に利用されている項目を変更してから削除して下さい。");
                return;
            }
            // A type with records must keep one table: with 10 type-B records and only this B
            // table, removal stops; with two B tables it proceeds.
            var infoCount = GetInfoAZCount(table.InfoType, context);
            if (infoCount > 0)
            {
                if (allTables.Where(x => x.InfoType == table.InfoType).Count() == 1)
                {
                    DialogService.ShowWarningDialogOnWindow($"削除できません。\r\n記録のある情報タイプには、必ず1つはテーブルが必要です。\r\nこの、情報タイプ{table.InfoType}には{infoCount}件の記録があり、この{table.InfoType}のテーブルはこれ1つです。");
                    return;
                }
            }
            // One-to-one children are matched by info type, not by table id, so any table listing
            // this type blocks removal.
            foreach (var oneRelationTableList in allTables.Select(x => x.Ex.OneRelationTableList))
            {
                if (oneRelationTableList.Any(x => x.InfoType == table.InfoType))
                {
                    DialogService.ShowWarningDialogOnWindow("削除できません。\r\nこのテーブルの情報タイプが、One - Oneの子として利用されています。");
                    return;
                }
            }
            // One-to-many and many-to-many children are matched by table id.
            foreach (var manyRelationTableList in allTables.Select(x => x.Ex.ManyRelationTableList))
            {
                if (manyRelationTableList.Any(x => x.TableId == table.Id))
                {
                    DialogService.ShowWarningDialogOnWindow("削除できません。\r\nこのテーブルが、1 - 複の子として利用されています。");
                    return;
                }
            }
            foreach (var manyManyRelationTableList in allTables.Select(x => x.Ex.ManyManyRelationTableList))
            {
                if (manyManyRelationTableList.Any(x => x.TableId == table.Id))
                {
                    DialogService.ShowWarningDialogOnWindow("削除できません。\r\nこのテーブルが、複 - 複で利用されています。");
                    return;
                }
            }
            // Report items only trigger a warning; removal still continues after it.
            var reportItemUsingCount = Context.ReportItems.Where(x => x.TableId == table.Id).Count();
            if (reportItemUsingCount > 0)
            {
                DialogService.ShowWarningDialogOnWindow($"このテーブルが、書類出力の項目に、{reportItemUsingCount}つ使われています。\r\nただし、テーブルを削除しても、書類出力の項目は残ります。");
            }
            if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow(table.Title + "を削除しますか？", "削除する", "キャンセル") != MessageBoxResult.OK)
            {
                return;
            }
            // SaveChanges here also commits any other pending edits in the shared Context; unlike
            // Save, it is not followed by a TableMain or term reload.
            Context.Tables.Remove(table);
            Context.SaveChanges();
            TableList.Remove(table);
        }

        public void Export()
        {
            var fileName = _exportImportUtils.GetCSVFileName();
            // A null or empty file name ends the export without writing anything.
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            _exportImportUtils.ExportTable(fileName);
        }

        public void Import()
        {
            if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("テーブルを追加しますか？", "追加する", "キャンセル") != MessageBoxResult.OK)
            {
                return;
            }
            var fileName = _exportImportUtils.GetCSVOpenFileName();
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            using var context = new PrisarixEntities();
            // Imported tables are added without removing existing ones (isRemove: false) and are
            // committed through a separate context.
            _exportImportUtils.ImportTable(context, fileName, isRemove: false);
            context.SaveChanges();
            // Rebuilding the shared context makes the imported rows visible; edits still pending
            // in the old context are no longer saved.
            LoadContextAndList();
        }

        public void ShowTableConfig(Table table)
        {
            // The config model receives this instance, so it can call back into the list, for
            // example through ReloadEntity.
            var tableConfig = new TableConfigMain(table, this);
            var tableConfigView = new TableConfigView(new TableConfigViewModel(tableConfig));
            try
            {
                tableConfigView.Show();
            }
            catch (Exception)
            {

            }
        }

        public void ShowTotalConfig(Table table)
        {
            var totalConfigMain = new TotalConfig.TotalConfigMain(table);
            var totalConfigView = new TotalConfig.TotalConfigView(new TotalConfig.TotalConfigViewModel(totalConfigMain));
            totalConfigView.Show();
        }

        public void Closing()
        {
            // Closing the window offers to save pending edits, including the Order renumbering.
            PreSave();
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Drops the view's callback and disposes the shared context.
                    RefreshGrid = null!;
                    Context.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
