/*
 * Lets the user configure the totals defined for one table and edit their display properties,
 * tracking every change in its own PrisarixEntities context until the user confirms a save.
 * LoadContextAndList builds that context, picks the table, fills the type list and the table's
 * totals, and snapshots each total's UIEx as JSON. Edits through AddTotalEntity,
 * RemoveTotalEntity, the property toggles and Import change the context and the bound lists, and
 * then call ReloadAction so the view can refresh. PreSave, which Closing also runs, renumbers
 * Order, compares each UIEx with its snapshot, and asks before Save commits the changes.
 */
using C1.WPF.Grid;
using DryIoc;
using Prisarix.Config.DisplaySetConfig;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.ControlProperties;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.Json;
using System.Windows;

namespace Prisarix.Config.TotalConfig
{
    public class TotalConfigMain : NotifyBase, IDisposable
    {
        #region Constructor
        /// <summary>
        /// Resolving with IfUnresolved.Throw makes DryIoc throw here if no IDialogService is
        /// registered, rather than leaving the property null.
        /// </summary>
        public TotalConfigMain(Table table)
        {
            DialogService = ContainerLocator.Container.Resolve<IDialogService>(IfUnresolved.Throw);
            LoadContextAndList(table);
        }

        /// <summary>
        /// The grid model is kept so Save can call its GenerateColumnsAction after a commit; a null
        /// model loads the first ordered table.
        /// </summary>
        public TotalConfigMain(IInfoGridModel iinfoGridModel)
        {
            DialogService = ContainerLocator.Container.Resolve<IDialogService>(IfUnresolved.Throw);
            SourceInfoGridModel = iinfoGridModel;
            LoadContextAndList(iinfoGridModel?.Table);
        }
        #endregion Constructor

        #region PropertyList
        /// <summary>
        /// Every total, term and table this class edits must come from this context, because
        /// PreSave checks its change tracker and Save commits through it.
        /// </summary>
        public PrisarixEntities Context { get; set; }

        public Table CurrentTable { get; private set; }

        /// <summary>
        /// Null when the object is built from a Table; Save then skips regenerating columns.
        /// </summary>
        private IInfoGridModel SourceInfoGridModel { get; }

        public ObservableCollection<Term> TermList { get; set; } = new ObservableCollection<Term>();

        public ObservableCollection<TotalTypeItem> TotalTypeItemList { get; set; } = new ObservableCollection<TotalTypeItem>();

        public ObservableCollection<Total> TotalEntityList { get; set; } = new ObservableCollection<Total>();

        public InfoTypes SelectedInfoType { get; set; }

        private Term _selectedTerm;

        public Term SelectedTerm
        {
            get => _selectedTerm;
            set => SetField(ref _selectedTerm, value);
        }

        private TotalTypeItem _selectedTotalType;

        public TotalTypeItem SelectedTotalTypeItem
        {
            get => _selectedTotalType;
            set => SetField(ref _selectedTotalType, value);
        }

        private Total _currentTotalEntity;

        public Total CurrentTotalEntity
        {
            get => _currentTotalEntity;
            set => SetField(ref _currentTotalEntity, value);
        }

        /// <summary>
        /// Called after each edit that changes CurrentTotalEntity or its UIEx, so the view can
        /// re-read what it shows.
        /// </summary>
        public Action ReloadAction { get; set; }

        public IDialogService DialogService { get; set; }
        #endregion PropertyList

        #region Singleton
        private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();

        private readonly ExportImportUtils _exportImportUtils = ContainerLocator.Container.Resolve<ExportImportUtils>();
        #endregion Singleton

        #region Method
        /// <summary>
        /// Dropping the old context also drops any unsaved edits, so Import calls this only after
        /// its own save. Only the table's Id is used, which lets a Table from another context be
        /// passed.
        /// </summary>
        private void LoadContextAndList(Table table)
        {
            Context?.Dispose();
            Context = new PrisarixEntities();

            // With no table given, the first entry of TableOrderedList is used; First throws if
            // that list is empty.
            if (table is null)
            {
                table = _tableMain.TableOrderedList.First();
            }
            CurrentTable = Context.Tables.Find(table.Id);

            SelectedInfoType = CurrentTable.InfoType;

            // The type list is filled before its first entry is selected, because First would
            // throw on an empty list.
            BuildTotalTypeItemList();
            SelectedTotalTypeItem = TotalTypeItemList.First();

            LoadTotalEntityList();

            // The snapshot runs last, so it records the state just loaded and not any later edit.
            BackupForCheck();
        }

        /// <summary>
        /// Loads with Include so each total's Term is available, sorted by Order, for the current
        /// table only.
        /// </summary>
        private void LoadTotalEntityList()
        {
            TotalEntityList.Clear();
            foreach (var totalEntity in Context.Totals.Where(x => x.TableId == CurrentTable.Id).OrderBy(x => x.Order).Include(x => x.Term).ToList())
            {
                TotalEntityList.Add(totalEntity);
            }
        }

        /// <summary>
        /// Seven types in a fixed order; LoadContextAndList selects the first, Count, by default.
        /// </summary>
        private void BuildTotalTypeItemList()
        {
            TotalTypeItemList.Clear();
            TotalTypeItemList.Add(new TotalTypeItem() { TotalType = TotalTypes.Count, Title = "個数" });
            TotalTypeItemList.Add(new TotalTypeItem() { TotalType = TotalTypes.Sum, Title = "合計" });
            TotalTypeItemList.Add(new TotalTypeItem() { TotalType = TotalTypes.Average, Title = "平均" });
            TotalTypeItemList.Add(new TotalTypeItem() { TotalType = TotalTypes.Max, Title = "最大値" });
            TotalTypeItemList.Add(new TotalTypeItem() { TotalType = TotalTypes.Min, Title = "最小値" });
            TotalTypeItemList.Add(new TotalTypeItem() { TotalType = TotalTypes.Median, Title = "中央値" });
            TotalTypeItemList.Add(new TotalTypeItem() { TotalType = TotalTypes.Script, Title = "スクリプト" });
        }

        /// <summary>
        /// The query covers every Total row, not only those of the current table. Tracking queries
        /// return the instances already held by the context, so the JSON stored here lands on the
        /// same objects that TotalEntityList holds.
        /// </summary>
        private void BackupForCheck()
        {
            foreach (var total in Context.Totals.ToList())
            {
                total.JsonForCheck = JsonSerializer.Serialize(total.UIEx, Globals.JsonOptions);
            }
        }

        /// <summary>
        /// Order is rewritten from list position, so a list of three gets 1, 2 and 3 whatever the
        /// values were before, and this alone can mark entities as changed.
        /// </summary>
        public void PreSave()
        {
            int i = 1;
            foreach (var x in TotalEntityList)
            {
                x.Order = i;
                i++;
                // UIEx is flagged as modified when its current JSON differs from the snapshot, so
                // edits made inside the UIEx object are still written even if the tracker would
                // not report the property as changed.
                if (x.JsonForCheck != JsonSerializer.Serialize(x.UIEx, Globals.JsonOptions))
                {
                    Context.Entry(x).Property(e => e.UIEx).IsModified = true;
                }
            }

            // With no tracked changes there is no prompt. Choosing Cancel returns early and skips
            // both the save and SetTermDict.
            if (Context.ChangeTracker.HasChanges())
            {
                var md = DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("保存しますか？", "保存する", "キャンセル");
                if (md != MessageBoxResult.OK)
                {
                    return;
                }
                Save();
            }

            TermMain.Instance.SetTermDict();
        }

        /// <summary>
        /// Errors are shown in a dialog and not rethrown, so a failed save leaves the pending
        /// changes in the context.
        /// </summary>
        private void Save()
        {
            try
            {
                Context.SaveChanges();

                // The snapshot is taken again after the commit, so the next PreSave compares
                // against what was saved.
                BackupForCheck();

                if (SourceInfoGridModel?.GenerateColumnsAction != null)
                {
                    SourceInfoGridModel.GenerateColumnsAction();
                }
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("保存するときに、エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// The new total goes into both the bound list and the context and becomes the current
        /// entity.
        /// </summary>
        public void AddTotalEntity(Term term)
        {
            SelectedTerm = term;

            // If no type item is selected, the total gets TotalTypes.None.
            var totalType = TotalTypes.None;
            if (SelectedTotalTypeItem is not null)
            {
                totalType = SelectedTotalTypeItem.TotalType;
            }

            // The term is looked up again in this Context, so the new Total references an entity
            // tracked by the same context that will save it.
            var termT = Context.Terms.Find(term.Id);

            // Order continues after the existing entries: with three totals the new one gets Order
            // 4. PreSave renumbers everything anyway.
            var c = TotalEntityList.Count;

            // The title joins the term title, "の" and the type caption. If no type is selected,
            // the caption part is empty and the title ends in "の".
            var add = new Total()
            {
                Term = termT,
                Title = termT.Title + "の" + SelectedTotalTypeItem?.Title,
                Script = "",
                Description = "",
                StringFormat = "",
                IsEnabled = true,
                TotalType = totalType,
                IsEnabledLabelProperty = false,
                IsEnabledTextBoxProperty = false,
                UIEx = null,
                TableId = CurrentTable.Id,

                Order = c + 1
            };
            TotalEntityList.Add(add);
            Context.Totals.Add(add);

            CurrentTotalEntity = add;

            ReloadAction?.Invoke();
        }

        /// <summary>
        /// Terms come from the enabled-term list for the table's info type, and the switch keeps
        /// only the term types that suit the selected total type.
        /// </summary>
        public void SelectedTotalTypeChanged()
        {
            List<Term> terms = TermMain.Instance.TermListOfEnabledTypeDict[(int)SelectedInfoType];

            TermList.Clear();
            // Null while the type list is rebuilt (the bound list drops its selection), then
            // the first type is selected again.
            switch (SelectedTotalTypeItem?.TotalType)
            {
                case TotalTypes.Sum:
                case TotalTypes.Median:
                case TotalTypes.StandardDeviation:
                case TotalTypes.Variance:
                    terms.Where(x => (x.TermType == TermTypes.Int || x.TermType == TermTypes.Decimal) || x.TermType == TermTypes.Check).ToList().ForEach(x => TermList.Add(x));
                    break;
                case TotalTypes.Average:
                case TotalTypes.Max:
                case TotalTypes.Min:
                    terms.Where(x => (x.TermType == TermTypes.Int || x.TermType == TermTypes.Decimal) 
                    || x.TermType == TermTypes.Check
                    || x.TermType == TermTypes.Date
                    || x.TermType == TermTypes.Time)
                        .ToList().ForEach(x => TermList.Add(x));
                    break;
                case TotalTypes.Count:
                    terms.Where(x => x.TermType == TermTypes.Text || (x.TermType == TermTypes.Int || x.TermType == TermTypes.Decimal)||x.TermType == TermTypes.Check || x.TermType == TermTypes.Date || x.TermType == TermTypes.Time || x.TermType == TermTypes.Category)
                        .ToList().ForEach(x => TermList.Add(x));
                    break;
                // Script, None and a null selection all fall through to here and show every term.
                default:
                    terms.ForEach(x => TermList.Add(x));
                    break;
            }
        }

        public void ShowConfigProperty(Total x)
        {
            CurrentTotalEntity = x;
            ReloadAction?.Invoke();
        }

        /// <summary>
        /// Removing a total that was added but never saved detaches it in EF Core; a saved one is
        /// marked for deletion on the next SaveChanges.
        /// </summary>
        public void RemoveTotalEntity(Total x)
        {
            TotalEntityList.Remove(x);
            Context.Remove(x);
            if (CurrentTotalEntity == x)
            {
                CurrentTotalEntity = null;
            }
            ReloadAction?.Invoke();
        }

        #region Script
        /// <summary>
        /// An empty script returns without a dialog. Any exception from the compile attempt is
        /// shown as a warning and suppresses the success message.
        /// </summary>
        public void TryScript(string tryScript)
        {
            if (string.IsNullOrEmpty(tryScript)) { return; }

            try
            {
                UserScriptsMain.Instance.TryScript(tryScript, ScriptTimingTypes.Total);
            }
            catch (Exception ex)
            {
                DialogService.ShowWarningDialogOnWindow("スクリプトはコンパイルできませんでした。", ex.Message);
                return;
            }

            DialogService.ShowInformationDialogOnWindow("コンパイルできました。");
        }
        #endregion Script

        #region Import Export
        public void Export()
        {
            string filePath = _exportImportUtils.GetCSVFileName();
            if (string.IsNullOrEmpty(filePath)) { return; }

            _exportImportUtils.ExportTotal(filePath, false, null);
        }

        /// <summary>
        /// The import uses its own short-lived context and saves at once. The editor's context is
        /// then rebuilt, so unsaved edits made before the import are discarded.
        /// </summary>
        public void Import()
        {
            string filePath = _exportImportUtils.GetCSVOpenFileName();
            if (string.IsNullOrEmpty(filePath)) { return; }

            using var context = new PrisarixEntities();
            _exportImportUtils.ImportTotal(context, filePath, false, true);

            context.SaveChanges();

            LoadContextAndList(CurrentTable);

            CurrentTotalEntity = null;
            ReloadAction?.Invoke();
        }
        #endregion Import Export

        #region Window
        public void ShowDisplaySetConfig()
        {
            var view = new DisplaySetConfigView(new DisplaySetConfigViewModel(new DisplaySetConfigMain()));
            view.Show();
        }

        #region Closing
        public void Closing()
        {
            PreSave();
        }
        #endregion Closing
        #endregion Window

        /// <summary>
        /// Any name other than the two handled here throws a plain Exception.
        /// </summary>
        public void ToggleCreateRemoveProperty(string tgt)
        {
            switch (tgt)
            {
                case "LabelProperty":
                    CreateRemove_LabelProperty(); break;
                case "TextBoxProperty":
                    CreateRemove_TextBoxProperty(); break;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Toggles the property: it creates one with right-aligned defaults, width 120 and 5 px
        /// right padding when missing, and removes it when present. Callers must ensure
        /// CurrentTotalEntity is not null.
        /// </summary>
        private void CreateRemove_LabelProperty()
        {
            if (CurrentTotalEntity.UIEx?.LabelProperty == null)
            {
                CreateControlPropertyIfNull();
                CurrentTotalEntity.UIEx.LabelProperty = new LabelProperty(true)
                {
                    FontSize = SystemFonts.MessageFontSize,
                    ForegroundS = SystemColors.WindowTextBrush.ToString(),
                    Height = 25,
                    HorizontalContentAlignment = HorizontalAlignment.Right,
                    Padding = new Thickness(0, 0, 5, 0),
                    VerticalContentAlignment = VerticalAlignment.Center,
                    Width = 120
                };
            }
            else
            {
                CurrentTotalEntity.UIEx.LabelProperty = null;
            }
            ReloadAction?.Invoke();
        }

        /// <summary>
        /// Same toggle as the label version, but the defaults are bold, left-aligned text, width 80
        /// and 5 px left padding.
        /// </summary>
        private void CreateRemove_TextBoxProperty()
        {
            if (CurrentTotalEntity.UIEx?.TextBoxProperty == null)
            {
                CreateControlPropertyIfNull();
                CurrentTotalEntity.UIEx.TextBoxProperty = new TextBoxProperty(true)
                {
                    FontWeight = ExFontWeights.Bold,
                    ForegroundS = SystemColors.WindowTextBrush.ToString(),
                    Height = 25,
                    HorizontalContentAlignment = HorizontalAlignment.Left,
                    Padding = new Thickness(5, 0, 0, 0),
                    TextAlignment = TextAlignment.Left,
                    VerticalContentAlignment = VerticalAlignment.Center,
                    Width = 80
                };
            }
            else
            {
                CurrentTotalEntity.UIEx.TextBoxProperty = null;
            }
            ReloadAction?.Invoke();
        }

        /// <summary>
        /// Both toggles need UIEx to exist before they assign a property on it.
        /// </summary>
        private void CreateControlPropertyIfNull()
        {
            if (CurrentTotalEntity.UIEx == null)
            {
                CurrentTotalEntity.UIEx = new UITotal();
            }
        }

        #endregion Method

        #region Dispose
        private bool disposedValue;

        /// <summary>
        /// Clearing ReloadAction drops the reference to the view's callback before the context is
        /// disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    ReloadAction = null;
                    Context.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion Dispose
    }
}
