/*
 * Edits the display terms of one display set, backed by an Entity Framework Core context that
 * lives as long as the object. The constructor builds the selection lists and calls Initialize,
 * which opens a fresh context, snapshots the terms and display-term properties, loads every term,
 * and fills DisplayTermList from the chosen display set. The user then filters terms, appends
 * display terms or XAML controls, edits them through the property view, and test-runs expressions
 * or scripts. PreSave compares the current state with the snapshot and asks before calling Save,
 * which writes, refreshes the shared term and display-set caches, and reloads. CSV import writes
 * through a separate context and then re-runs Initialize so the screen sees the new data.
 */
using C1.WPF;
using CsvHelper;
using CsvHelper.Configuration;
using DryIoc;
using Prisarix.Config.DisplaySetConfig;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Cate;
using Prisarix.Core.ControlProperties;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows;

namespace Prisarix.Config.DisplayTermConfig
{
    /// <summary>
    /// The Action properties are callbacks from the view; each is invoked with ?. so a missing view
    /// hook is skipped, and Dispose clears them all along with the context.
    /// </summary>
    public class DisplayTermMain : NotifyBase, IDisposable
    {
        #region プロパティ

        /// <summary>
        /// Created anew by every Initialize call; the display terms and terms shown on screen are
        /// tracked by this context, so edits to them are saved by Save.
        /// </summary>
        public PrisarixEntities Context { get; set; }

        /// <summary>
        /// Key of the display set being edited; LoadContext queries by it, so a set with this Id
        /// must exist or the InfoType read after the query fails.
        /// </summary>
        private int DisplaySetId { get; }

        /// <summary>
        /// Filled by SelectTermList from _allTermList; ToggleExtraProperty relies on it holding the
        /// selected term.
        /// </summary>
        public ObservableCollection<Term> TermList { get; set; } = [];

        private DisplaySet _selectedDisplaySet;
        public DisplaySet SelectedDisplaySet
        {
            get => _selectedDisplaySet;
            set => SetField(ref _selectedDisplaySet, value);
        }

        private DisplaySet _currentDisplaySet;
        public DisplaySet CurrentDisplaySet
        {
            get => _currentDisplaySet;
            set => SetField(ref _currentDisplaySet, value);
        }

        /// <summary>
        /// Grid that opened this screen; Save asks it to regenerate its columns after a successful
        /// write.
        /// </summary>
        private IInfoGridModel SourceInfoGridModel { get; }

        private Term _selectedTerm;
        public Term SelectedTerm
        {
            get => _selectedTerm;
            set => SetField(ref _selectedTerm, value);
        }

        private InfoTypes _selectedInfoType;
        public InfoTypes SelectedInfoType
        {
            get => _selectedInfoType;
            set => SetField(ref _selectedInfoType, value);
        }

        /// <summary>
        /// Decides how AddTermToDisplayTerm builds the binding path and title; LoadContext resets
        /// it to Normal.
        /// </summary>
        private RelationTypes _selectedRelationChiledType;
        public RelationTypes SelectedRelationChildType
        {
            get => _selectedRelationChiledType;
            set => SetField(ref _selectedRelationChiledType, value);
        }

        /// <summary>
        /// Relation index written into the paths of Many, ManyMany and ParentManyMany items and
        /// into RelationIndex, which ParentMany also sets.
        /// </summary>
        private int _selectedIndex;
        public int SelectedIndex
        {
            get => _selectedIndex;
            set => SetField(ref _selectedIndex, value);
        }

        private TermSelectionTypeItem _selectedTermSelectionTypeItem;
        public TermSelectionTypeItem SelectedTermSelectionTypeItem
        {
            get => _selectedTermSelectionTypeItem;
            set => SetField(ref _selectedTermSelectionTypeItem, value);
        }

        private XAMLControlTypeItem _selectedXAMLControlTypeItem;
        public XAMLControlTypeItem SelectedXAMLControlTypeItem
        {
            get => _selectedXAMLControlTypeItem;
            set => SetField(ref _selectedXAMLControlTypeItem, value);
        }



        /// <summary>
        /// Display term shown in the property view; RemoveDisplayTerm clears it when that term is
        /// removed.
        /// </summary>
        private DisplayTerm _currentDisplayTerm;
        public DisplayTerm CurrentDisplayTerm
        {
            get => _currentDisplayTerm;
            set => SetField(ref _currentDisplayTerm, value);
        }

        /// <summary>
        /// Get-only, yet the constructor replaces the initial empty collection with the list from
        /// DisplayTermUtils, which Initialize reads with First, so it must not be empty.
        /// </summary>
        public ObservableCollection<TermSelectionTypeItem> TermSelectionTypeItemList { get; } = [];
        public ObservableCollection<XAMLControlTypeItem> XAMLControlTypeItemList { get; set; } = [];
        /// <summary>
        /// Same entities as CurrentDisplaySet.DisplayTerms, sorted by Order; PreSave renumbers
        /// Order from this list's sequence.
        /// </summary>
        public ObservableCollection<DisplayTerm> DisplayTermList { get; set; } = [];

        public Action ReloadPropertyAction { get; set; }
        public Action SetPropertyWindowTopAction { get; set; }
        public Action ClearFocusAction { get; set; }
        public Action UpdateBindingAction { get; set; }
        public Action ClosePropertyView { get; set; }
        public Action FinishRowEditingAction { get; set; }

        #endregion

        #region フィールド

        /// <summary>
        /// Untracked copy of all terms, ordered by Id, taken at load and after each save; PreSave
        /// compares its Ex values with _allTermList index by index.
        /// </summary>
        private List<Term> _initialTermList = [];
        /// <summary>
        /// These field initializers run before the constructor body, so the utilities are already
        /// resolved when the constructor calls into _displayTermUtils.
        /// </summary>
        private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();
        public IDialogService DialogService { get; set; }
        private readonly ExportImportUtils _exportImportUtils = ContainerLocator.Container.Resolve(typeof(ExportImportUtils)) as ExportImportUtils;
        private readonly DisplayTermUtils _displayTermUtils = ContainerLocator.Container.Resolve(typeof(DisplayTermUtils)) as DisplayTermUtils;
        #endregion

        #region 非公開プロパティ
        /// <summary>
        /// Tracked terms ordered by Id, the same order as _initialTermList; every term list shown
        /// is filtered from it.
        /// </summary>
        private List<Term> _allTermList = [];

        #endregion


        #region 集約ルート
        /// <summary>
        /// The order matters: the selection-type list must be filled before Initialize picks its
        /// first item, and DialogService must be set before any dialog can be shown.
        /// </summary>
        public DisplayTermMain(int displaySetId, IInfoGridModel infoGridModel)
        {
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();

            DisplaySetId = displaySetId;
            SourceInfoGridModel = infoGridModel;
            TermSelectionTypeItemList = _displayTermUtils.GetTotalTypeList();
            SetXAMLControlTypeList();
            Initialize();
        }

        /// <summary>
        /// Fixed set of XAML controls offered for adding; the None, BorderEnd, BorderWithLabelEnd
        /// and ExpanderEnd types are not listed, since end items are only created alongside their
        /// start item.
        /// </summary>
        private void SetXAMLControlTypeList()
        {
            XAMLControlTypeItemList.Add(new XAMLControlTypeItem() { XAMLControlType = XAMLControlTypes.Button, Title = "ボタン" });
            XAMLControlTypeItemList.Add(new XAMLControlTypeItem() { XAMLControlType = XAMLControlTypes.Border, Title = "ボーダー" });
            XAMLControlTypeItemList.Add(new XAMLControlTypeItem() { XAMLControlType = XAMLControlTypes.BorderWithLabel, Title = "ラベル付ボーダー" });
            XAMLControlTypeItemList.Add(new XAMLControlTypeItem() { XAMLControlType = XAMLControlTypes.Expander, Title = "エクスパンダー" });
            XAMLControlTypeItemList.Add(new XAMLControlTypeItem() { XAMLControlType = XAMLControlTypes.ButtonShowParent, Title = "親の記録表示用ボタン" });
            XAMLControlTypeItemList.Add(new XAMLControlTypeItem() { XAMLControlType = XAMLControlTypes.XAMLOnly, Title = "XAMLのみ" });
        }

        /// <summary>
        /// Also re-run after each CSV import, so every step reads from the new context: the
        /// snapshot comes first, then the term list, then the selection that SelectTermList uses,
        /// then the display set.
        /// </summary>
        private void Initialize()
        {
            Context = new PrisarixEntities();
            BackupForCheck();
            SetAllTermList();
            SelectedTermSelectionTypeItem = TermSelectionTypeItemList.First();
            LoadContext();
        }

        /// <summary>
        /// Runs again after each successful save so later comparisons start from the saved state.
        /// </summary>
        private void BackupForCheck()
        {
            // AsNoTracking gives separate instances, so later edits to the tracked terms do not
            // alter this copy.
            _initialTermList = [.. Context.Terms.AsNoTracking().OrderBy(x => x.Id)];

            // ToList makes the context track every display term; the later Include query in
            // LoadContext returns these same tracked instances, so the JsonForCheck values set
            // here stay on the objects PreSave inspects.
            foreach (var item in Context.DisplayTerms.ToList())
            {
                // Snapshot is Common followed by UIEx serialized with the shared options; PreSave
                // builds the same string the same way, so any change in either part makes the two
                // strings differ.
                item.JsonForCheck = JsonSerializer.Serialize(item.Common, Globals.JsonOptions) + JsonSerializer.Serialize(item.UIEx, Globals.JsonOptions);
            }
        }

        /// <summary>
        /// Tracked query, so changes made through the term list (such as Ex or IsEnabled) are
        /// written by Context.SaveChanges.
        /// </summary>
        private void SetAllTermList()
        {
            _allTermList.Clear();
            _allTermList = [.. Context.Terms.OrderBy(x => x.Id)];
        }
        #endregion


        #region メソッド
        /// <summary>
        /// Row editing is finished before DisplayTermList is cleared so a grid row still in edit
        /// mode is not left bound to a removed item.
        /// </summary>
        private void LoadContext()
        {
            CurrentDisplaySet = Context.DisplaySets.Include(x => x.DisplayTerms).Where(x => x.Id == DisplaySetId).FirstOrDefault();
            // Selection of terms is limited to the display set's own info type; the relation type
            // falls back to Normal on every load.
            SelectedInfoType = CurrentDisplaySet.InfoType;
            SelectedRelationChildType = RelationTypes.Normal;
            FinishRowEditingAction?.Invoke();
            DisplayTermList.Clear();
            // Rows appear in Order sequence; for stored Orders 3, 1, 2 the list holds the items
            // ranked 1, 2, 3.
            CurrentDisplaySet.DisplayTerms.OrderBy(x => x.Order).ToList().ForEach(x => DisplayTermList.Add(x));
        }

        /// <summary>
        /// Runs the same query as LoadContext but only assigns SelectedDisplaySet, leaving
        /// DisplayTermList and the selections as they are.
        /// </summary>
        private void LoadSelectedDisplaySet()
        {
            SelectedDisplaySet = Context.DisplaySets.Include(x => x.DisplayTerms).Where(x => x.Id == DisplaySetId).FirstOrDefault();
        }

        /// <summary>
        /// Rebuilds TermList from _allTermList, filtered by SelectedInfoType and the chosen
        /// selection type; with no selection type the list is left empty.
        /// </summary>
        public void SelectTermList()
        {
            FinishRowEditingAction?.Invoke();
            TermList.Clear();
            if (SelectedTermSelectionTypeItem != null)
            {
                _displayTermUtils.SelectTermList(_allTermList, SelectedInfoType, SelectedTermSelectionTypeItem.TermSelectionType).ForEach(x => TermList.Add(x));

            }
        }

        /// <summary>
        /// 種類・ユーザー定義フィールド/リストを選択肢の選択を変更したとき
        /// </summary>
        public void SelectedTermSelectionTypeChanged()
        {
            // Only re-filters; nothing is saved or reloaded from the database.
            SelectTermList();
        }

        /// <summary>
        /// 用語を追加する
        /// </summary>
        /// <param name="term"></param>
        public void AddTermToDisplayTerm(Term term)
        {
            // Marks the source term enabled; since it is tracked, this change is also written on
            // the next save, and the new item's list, detail and history flags copy it, so they
            // are all true.
            term.IsEnabled = true;
            // The new item goes after the current last one: with 4 rows, Order and OrderOnList
            // both become 5.
            var newOrder = DisplayTermList.Count;

            var term2 = new DisplayTerm()
            {
                IsEnabledDetail = term.IsEnabled,
                IsEnabledList = term.IsEnabled,
                OrderOnList = newOrder + 1,
                IsEnabledHistory = term.IsEnabled,
                InfoType = term.InfoType,
                IMEType = IMETypes.Alpha,
                TermType = term.TermType,
                TermName = term.Name,
                Common = new CommonProperty()
                {
                    TermWrapType = TermWrapTypes.StackPanel,
                    AllowSorting = true,
                    AllowGrouping = true,
                    ConverterType = ConverterTypes.None
                },
                UIEx = null,
                Order = newOrder + 1,
            };

            // Default column and detail sizes per term type; other types keep whatever
            // CommonProperty defaults to.
            switch (term.TermType)
            {
                case TermTypes.Text:
                    term2.Common.ColumnWidth = 160d;
                    term2.Common.DetailFieldHeight = 25d;
                    term2.Common.DetailFieldWidth = 340d;
                    term2.Common.IsEnabledTextShort = true;
                    break;
                case TermTypes.Int:
                    term2.Common.ColumnWidth = 80d;
                    term2.Common.DetailFieldHeight = 25d;
                    term2.Common.DetailFieldWidth = 120d;
                    break;
                case TermTypes.Check:
                    term2.Common.ColumnWidth = 30d;
                    term2.Common.DetailFieldHeight = 25d;
                    term2.Common.DetailFieldWidth = 30d;
                    break;
                case TermTypes.Decimal:
                    term2.Common.ColumnWidth = 100d;
                    term2.Common.DetailFieldHeight = 25d;
                    term2.Common.DetailFieldWidth = 170d;
                    break;
                case TermTypes.Date:
                    term2.Common.ColumnWidth = 80d;
                    term2.Common.DetailFieldHeight = 25d;
                    term2.Common.DetailFieldWidth = 120d;
                    break;
                case TermTypes.Time:
                    term2.Common.ColumnWidth = 80d;
                    term2.Common.DetailFieldHeight = 25d;
                    term2.Common.DetailFieldWidth = 120d;
                    break;
                default:
                    break;
            }

            string path;
            // Three term names bind to a property with a different name; all others bind to the
            // term name itself.
            switch (term.Name)
            {
                case TermNames.UpdatedBy:
                    path = "UpdatedName";
                    break;
                case TermNames.CreatedBy:
                    path = "CreatedName";
                    break;
                case TermNames.Ex:
                    path = "ExString";
                    break;
                default:
                    path = term.Name.ToString();
                    break;
            }
            // Table name is the info type's enum name, used to build relation paths below.
            var tableName = term.InfoType.ToString();
            _ = _tableMain.InfoTypeTitleList[(int)term.InfoType].Title;
            var termTitle = term.Title;

            // Builds the binding path from the relation type; for info type Customer, name Amount
            // and SelectedIndex 2, Many gives path Base.ManyCustomers[2].Amount and title "<term
            // title> M Customers[2]".
            switch (SelectedRelationChildType)
            {
                case RelationTypes.Normal:
                    term2.Path = path;
                    term2.Title = termTitle;
                    term2.RelationType = RelationTypes.Normal;
                    break;
                // One relations turn sorting off; ParentOne sets it to true again explicitly.
                case RelationTypes.One:
                    term2.Path = $"Base.{tableName}One.{path}";
                    term2.Title = $"{termTitle} {tableName}One";
                    term2.Common.AllowSorting = false;
                    term2.RelationType = RelationTypes.One;
                    break;
                case RelationTypes.Many:
                    term2.Path = $"Base.Many{tableName}s[{SelectedIndex}].{path}";
                    term2.Title = $"{termTitle} M {tableName}s[{SelectedIndex}]";
                    term2.RelationType = RelationTypes.Many;
                    term2.RelationIndex = SelectedIndex;
                    break;
                case RelationTypes.ManyMany:
                    term2.Path = $"Base.ManyMany{tableName}s[{SelectedIndex}].{path}";
                    term2.Title = $"{termTitle} MM {tableName}s[{SelectedIndex}]";
                    term2.RelationType = RelationTypes.ManyMany;
                    term2.RelationIndex = SelectedIndex;
                    break;
                case RelationTypes.ParentOne:
                    term2.Path = $"BaseOne.{tableName}.{path}";
                    term2.Title = $"{termTitle} {tableName}POne";
                    term2.Common.AllowSorting = true;
                    term2.RelationType = RelationTypes.ParentOne;
                    break;
                // ParentMany records the index in RelationIndex, but its path has no index.
                case RelationTypes.ParentMany:
                    term2.Path = $"BaseMany.{tableName}.{path}";
                    term2.Title = $"{termTitle} PM {tableName}";
                    term2.RelationType = RelationTypes.ParentMany;
                    term2.RelationIndex = SelectedIndex;
                    break;
                case RelationTypes.ParentManyMany:
                    term2.Path = $"Base.PManyMany{tableName}s[{SelectedIndex}].{path}";
                    term2.Title = $"{termTitle} PMM {tableName}s[{SelectedIndex}]";
                    term2.RelationType = RelationTypes.ParentManyMany;
                    term2.RelationIndex = SelectedIndex;
                    break;
                // Any other relation type leaves Path, Title and RelationType unset.
                default:
                    break;
            }

            // Large field size only for text, small for the other listed types; date and time also
            // get display formats, the time one leaving {SumHours} as literal text for later
            // substitution.
            switch (term.TermType)
            {
                case TermTypes.Text:
                    term2.Common.FieldSizeType = FieldSizeTypes.Large;
                    break;
                case TermTypes.Int:
                    term2.Common.FieldSizeType = FieldSizeTypes.Small;
                    break;
                case TermTypes.Check:
                    term2.Common.FieldSizeType = FieldSizeTypes.Small;
                    break;
                case TermTypes.Decimal:
                    term2.Common.FieldSizeType = FieldSizeTypes.Small;
                    break;
                case TermTypes.Date:
                    term2.Common.FieldSizeType = FieldSizeTypes.Small;
                    term2.StringFormat = "{0:yyyy.MM.dd}";
                    break;
                case TermTypes.Time:
                    term2.Common.FieldSizeType = FieldSizeTypes.Small;
                    term2.StringFormat = @"'{SumHours}'\:mm\:ss";
                    break;
                default:
                    break;
            }

            // The new item joins both the on-screen list and the context, so it is inserted on the
            // next save.
            term2.DisplaySet = CurrentDisplaySet;
            DisplayTermList.Add(term2);

            Context.DisplayTerms.Add(term2);
        }

        /// <summary>
        /// 表示項目設定定義の末尾にXAML用のコントロールを追加する
        /// </summary>
        public void AddXAMLControl()
        {
            switch (SelectedXAMLControlTypeItem.XAMLControlType)
            {
                case XAMLControlTypes.None:
                    break;
                case XAMLControlTypes.XAMLOnly:
                    ExeAddXAMLControl(NewXAMLOnly());
                    break;
                case XAMLControlTypes.Button:
                    ExeAddXAMLControl(NewButton());
                    break;
                case XAMLControlTypes.Border:
                    ExeAddXAMLControl(NewBorder());
                    ExeAddXAMLControl(NewBorderEnd());
                    break;
                case XAMLControlTypes.BorderWithLabel:
                    ExeAddXAMLControl(NewBorderWithLabel());
                    ExeAddXAMLControl(NewBorderWithLabelEnd());
                    break;
                case XAMLControlTypes.Expander:
                    ExeAddXAMLControl(NewExpander());
                    ExeAddXAMLControl(NewExpanderEnd());
                    break;
                case XAMLControlTypes.ButtonShowParent:
                    ExeAddXAMLControl(NewButtonShowParent());
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Order is count plus one, as in AddTermToDisplayTerm, and InfoType comes from the display
        /// set rather than from a term.
        /// </summary>
        private void ExeAddXAMLControl(DisplayTerm newDispalyTerm)
        {
            newDispalyTerm.Order = DisplayTermList.Count + 1;
            newDispalyTerm.DisplaySet = CurrentDisplaySet;
            newDispalyTerm.InfoType = CurrentDisplaySet.InfoType;

            DisplayTermList.Add(newDispalyTerm);

            Context.DisplayTerms.Add(newDispalyTerm);
        }


        #region 追加デフォルト値を作成メソッド

        /// <summary>
        /// Unlike the other control defaults, this one is shown on the list (IsEnabledList,
        /// OrderOnList 1) rather than in the detail view.
        /// </summary>
        private static DisplayTerm NewButtonShowParent()
        {
            return new DisplayTerm
            {
                DisplayTermType = DisplayTermTypes.XAML,
                XAMLControlType = XAMLControlTypes.ButtonShowParent,
                Common = new CommonProperty() { TermWrapType = TermWrapTypes.None, ColumnWidth = 30d },
                IsEnabledList = true,
                OrderOnList = 1,
                UIEx = null,
                Title = "親表示ボタン"
            };
        }
        /// <summary>
        /// Start of a bordered group; UIEx carries the border settings, while the matching end item
        /// has no UIEx.
        /// </summary>
        private static DisplayTerm NewBorder()
        {
            return new DisplayTerm
            {
                DisplayTermType = DisplayTermTypes.XAML,
                XAMLControlType = XAMLControlTypes.Border,
                IsEnabledDetail = true,
                Title = "ボーダー",
                Common = new CommonProperty() { TermWrapType = TermWrapTypes.None },
                UIEx = new UIDisplayTerm() { BorderProperty = new BorderProperty(true) { BorderBrushS = "DarkOrange", BorderThickness = new Thickness(1d), CornerRadius = new CornerRadius(5d), Margin = new Thickness(0d, 4d, 0d, 4d) } }
            };
        }
        private static DisplayTerm NewBorderEnd()
        {
            return new DisplayTerm
            {
                DisplayTermType = DisplayTermTypes.XAML,
                XAMLControlType = XAMLControlTypes.BorderEnd,
                IsEnabledDetail = true,
                Common = new CommonProperty() { TermWrapType = TermWrapTypes.None },
                UIEx = null
            };
        }
        /// <summary>
        /// Pre-newline on the start item and post-newline on its end item frame the labelled group;
        /// the expander pair does the same.
        /// </summary>
        private static DisplayTerm NewBorderWithLabel()
        {
            return new DisplayTerm
            {
                DisplayTermType = DisplayTermTypes.XAML,
                XAMLControlType = XAMLControlTypes.BorderWithLabel,
                IsEnabledDetail = true,
                Title = "ボーダータイトル",
                Common = new CommonProperty() { TermWrapType = TermWrapTypes.None, IsAddPreNewLine = true },
                UIEx = new UIDisplayTerm() { BorderWithTitleProperty = new BorderWithTitleProperty(true) { ColorS = "#FFFFCA28" } }
            };
        }
        private static DisplayTerm NewBorderWithLabelEnd()
        {
            return new DisplayTerm
            {
                DisplayTermType = DisplayTermTypes.XAML,
                XAMLControlType = XAMLControlTypes.BorderWithLabelEnd,
                IsEnabledDetail = true,
                Common = new CommonProperty() { TermWrapType = TermWrapTypes.None, IsAddPostNewLine = true },
                UIEx = null
            };
        }
        private static DisplayTerm NewExpander()
        {
            return new DisplayTerm
            {
                DisplayTermType = DisplayTermTypes.XAML,
                XAMLControlType = XAMLControlTypes.Expander,
                IsEnabledDetail = true,
                Title = "エクスパンダー",
                Common = new CommonProperty() { TermWrapType = TermWrapTypes.None, IsAddPreNewLine = true },
                UIEx = null
            };
        }
        private static DisplayTerm NewExpanderEnd()
        {
            return new DisplayTerm
            {
                DisplayTermType = DisplayTermTypes.XAML,
                XAMLControlType = XAMLControlTypes.ExpanderEnd,
                IsEnabledDetail = true,
                Common = new CommonProperty() { TermWrapType = TermWrapTypes.None, IsAddPostNewLine = true },
                UIEx = null
            };
        }
        private static DisplayTerm NewButton()
        {
            return new DisplayTerm
            {
                DisplayTermType = DisplayTermTypes.XAML,
                XAMLControlType = XAMLControlTypes.Button,
                IsEnabledDetail = true,
                Common = new CommonProperty() { TermWrapType = TermWrapTypes.None, DetailFieldHeight = 25d, DetailFieldWidth = 50d },
                UIEx = new UIDisplayTerm() { ButtonProperty = new ButtonProperty(true) { Style = "DetailFlatNormalButton", Padding = new Thickness(5d, 0d, 5d, 0d), Margin = new Thickness(10d, 0d, 0d, 0d) } },
                Title = "ボタン"
            };
        }
        /// <summary>
        /// Only this control carries DisplayXAML, a minimal StackPanel with one TextBlock as a
        /// starting point.
        /// </summary>
        private static DisplayTerm NewXAMLOnly()
        {
            return new DisplayTerm
            {
                DisplayTermType = DisplayTermTypes.XAML,
                XAMLControlType = XAMLControlTypes.XAMLOnly,
                IsEnabledDetail = true,
                UIEx = null,
                Title = "XAMLOnly",
                DisplayXAML = "<StackPanel><TextBlock>テキスト</TextBlock></StackPanel>",
                Common = new CommonProperty() { TermWrapType = TermWrapTypes.None }
            };
        }

        #endregion

        /// <summary>
        /// 表示用語のプロパティ設定を表示する
        /// </summary>
        public void ShowConfigProperty(DisplayTerm x)
        {
            // Property is set before the reload so the property view reads the new term, and the
            // window is raised afterwards.
            CurrentDisplayTerm = x;
            ReloadPropertyAction?.Invoke();

            SetPropertyWindowTopAction?.Invoke();
        }

        /// <summary>
        /// DisplayTermとCurrentDisplaySet.DisplayTermsから削除する。
        /// </summary>
        /// <param name="displayTerm"></param>
        public void RemoveDisplayTerm(DisplayTerm displayTerm)
        {
            // Taken out of both the on-screen list and the display set's navigation collection;
            // how that is written depends on how the relationship is configured in
            // PrisarixEntities.
            DisplayTermList.Remove(displayTerm);
            CurrentDisplaySet.DisplayTerms.Remove(displayTerm);

            // The property view must not keep showing a removed term, so it is cleared before the
            // reload.
            if (displayTerm == CurrentDisplayTerm)
            {
                CurrentDisplayTerm = null;
            }

            ReloadPropertyAction?.Invoke();
        }


        /// <summary>
        /// Compiles the expression, evaluates it against the first record of the selected term's
        /// info type, and shows the result; SelectedTerm must be set. Empty input does nothing.
        /// </summary>
        public void TryExpression(string tryExpression)
        {
            if (string.IsNullOrEmpty(tryExpression))
            {
                return;
            }

            try
            {
                var compiledExpression = CalcExpression.GetCompiledExpression(tryExpression);
                // An empty compiled expression ends the check with an information dialog instead
                // of evaluating.
                if (string.IsNullOrEmpty(compiledExpression.Expression))
                {
                    DialogService.ShowInformationDialogOnWindow("式をコンパイルした結果が、nullでした。");
                    return;
                }
                var infoInterface = EntityUtils.GetFirstInfoOnInfoType(Context, SelectedTerm.InfoType);
                // With no records in that table there is nothing to evaluate against.
                if (infoInterface == null)
                {
                    DialogService.ShowWarningDialogOnWindow("このテーブルに記録がないので、式を評価できませんでした。");
                    return;
                }

                // A null result is reported as a probable error in the expression, not as success.
                var calcValue = CalcExpression.GetValue(null, compiledExpression, infoInterface, null);
                if (calcValue == null)
                {
                    DialogService.ShowWarningDialogOnWindow("式を評価した結果が、nullでした。式が誤っている可能性があります。");
                    return;
                }

                DialogService.ShowInformationDialogOnWindow($"式をコンパイル・評価できました。このテーブルの最初の記録を対象にした、式の結果です。\r\n{calcValue}");

            }
            catch (Exception ex)
            {
                // Any exception while compiling, reading the record or evaluating ends up here,
                // with its message in the dialog.
                DialogService.ShowWarningDialogOnWindow("式はコンパイル・評価できませんでした。", ex.Message);
            }
        }

        /// <summary>
        /// Compiles the script with TermGet timing; success is reported only when no exception is
        /// thrown. Empty input does nothing.
        /// </summary>
        public void TryScript(string tryScript)
        {
            if (string.IsNullOrEmpty(tryScript))
            {
                return;
            }

            try
            {
                UserScriptsMain.Instance.TryScript(tryScript, ScriptTimingTypes.TermGet);
            }
            catch (Exception ex)
            {
                DialogService.ShowWarningDialogOnWindow("スクリプトはコンパイルできませんでした。", ex.Message);
                return;
            }
            DialogService.ShowInformationDialogOnWindow($"コンパイルできました。");
        }

        /// <summary>
        /// Runs on Closing as well as on explicit save, so leaving with unsaved changes prompts
        /// too.
        /// </summary>
        public void PreSave()
        {
            // Focus is cleared first so a value still being edited in a bound control is pushed
            // into the entity before the comparison.
            ClearFocusAction?.Invoke();

            // Orders are renumbered 1, 2, 3 from the list sequence, so reordering or removing rows
            // closes any gaps.
            var no = 1;
            foreach (var displayTerm in DisplayTermList)
            {
                displayTerm.Order = no;
                no++;

                var newJsonForCheck = JsonSerializer.Serialize(displayTerm.Common, Globals.JsonOptions) + JsonSerializer.Serialize(displayTerm.UIEx, Globals.JsonOptions);

                // Common and UIEx are marked modified only when their serialized form differs from
                // the snapshot.
                if (displayTerm.JsonForCheck != newJsonForCheck)
                {
                    _ = Context.Entry(displayTerm).Property(e => e.Common).IsModified = true;
                    _ = Context.Entry(displayTerm).Property(e => e.UIEx).IsModified = true;
                }
            }

            // Pairs the snapshot with the tracked list by index, relying on both holding the same
            // terms in the same Id order.
            for (var i = 0; i < _initialTermList?.Count; i++)
            {
                if (_initialTermList[i].Ex == null && _allTermList[i].Ex == null)
                {
                    continue;
                }

                // An Ex that went from null to a value is always written; otherwise EqualsValue
                // decides whether it changed.
                if (_initialTermList[i].Ex == null && _allTermList[i].Ex != null)
                {
                    _ = Context.Entry(_allTermList[i]).Property(e => e.Ex).IsModified = true;
                }
                else
                {
                    if (!_initialTermList[i].Ex.EqualsValue(_allTermList[i].Ex))
                    {
                        _ = Context.Entry(_allTermList[i]).Property(e => e.Ex).IsModified = true;
                    }
                }
            }

            // Nothing tracked as changed means no prompt and no save, so closing an untouched
            // screen is silent.
            if (!Context.ChangeTracker.HasChanges())
            {
                return;
            }

            var messageBoxResult = DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("保存しますか？", "保存する", "キャンセル");
            if (messageBoxResult == MessageBoxResult.OK)
            {
                Save();
                // Snapshot is retaken only after a save the user confirmed, so a cancelled prompt
                // leaves the old baseline and the next check finds the same changes.
                BackupForCheck();
                ReloadPropertyAction?.Invoke();
            }
        }
        /// <summary>
        /// Save errors are shown but not rethrown; the caches and the display set are refreshed
        /// either way.
        /// </summary>
        private void Save()
        {
            var termMain = TermMain.Instance;
            var orginalDisplaySetDict = termMain.DisplaySetDict;
            var previousDisplayTermList = DisplayTermList.ToList();

            var saved = false;
            try
            {
                _ = Context.SaveChanges();
                saved = true;
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("保存しようとしましたが、エラーが発生しました。", ex.Message);
            }
            // Refreshes the shared term and display-set caches before LoadContext so they reflect
            // what was written.
            TermMain.Instance.SetTermDict();
            TermMain.Instance.LoadDisplaySetDict();
            LoadContext();
            // The grid that opened this screen regenerates its columns from the reloaded display
            // sets, only when SaveChanges did not throw.
            if (saved)
            {
                SourceInfoGridModel?.GenerateColumnsAction?.Invoke();
            }
        }

        /// <summary>
        /// Opens the display-set configuration window as its own non-modal window, independent of
        /// this instance.
        /// </summary>
        public static void ShowDisplaySetConfig()
        {
            var displaySetConfigView = new DisplaySetConfigView(new DisplaySetConfigViewModel(new DisplaySetConfigMain()));
            displaySetConfigView.Show();
        }

        /// <summary>
        /// Overwrites existing terms from a CSV file matched by Id; it cannot add terms, so every
        /// row's Id must already exist, since Find returns the row to update.
        /// </summary>
        public void ImportTerm(bool isSingle = false)
        {
            var dialogTitle = isSingle ? $"用語を更新（単体）しますか？\r\nインポート後、分類設定の分類用語を確認してください。\r\nインポートに対応する分類セットが無い時は、設定が空になります。" : "用語を更新しますか？";

            var messageBoxResult = DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow(dialogTitle, "更新する", "キャンセル");
            if (messageBoxResult != MessageBoxResult.OK)
            {
                return;
            }

            var fileName = _exportImportUtils.GetCSVOpenFileName();
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            // Invariant culture keeps number and date parsing independent of the machine's locale;
            // empty strings are read as null.
            var config = new CsvConfiguration(CultureInfo.InvariantCulture);
            using (var reader = new StreamReader(fileName))
            {
                using var csv = new CsvReader(reader, config);
                _ = csv.Context.RegisterClassMap<TermMap>();
                csv.Context.TypeConverterOptionsCache.GetOptions<string>().NullValues.Add("");
                // Records are read lazily while the loop runs, so the reader must stay open until
                // the loop ends.
                var termList = csv.GetRecords<Term>();

                // Writes through a separate context so the screen's own context and its pending
                // edits are untouched.
                using var context = new PrisarixEntities();
                // Loads all terms first so each Find below is answered from the already-tracked
                // set.
                context.Terms.Load();

                foreach (var newTerm in termList)
                {
                    var oldTerm = context.Terms.Find(newTerm.Id);
                    oldTerm.Order = newTerm.Order;
                    oldTerm.InfoType = newTerm.InfoType;
                    oldTerm.TermType = newTerm.TermType;
                    oldTerm.Name = newTerm.Name;
                    oldTerm.IsEnabledTotal = newTerm.IsEnabledTotal;
                    oldTerm.Title = newTerm.Title;
                    oldTerm.IsSystem = newTerm.IsSystem;
                    oldTerm.IsEnabled = newTerm.IsEnabled;
                    oldTerm.IsEnabledExpressionOnNew = newTerm.IsEnabledExpressionOnNew;
                    oldTerm.ExpressionOnNew = newTerm.ExpressionOnNew;
                    oldTerm.IsEnabledExpressionOfSet = newTerm.IsEnabledExpressionOfSet;
                    oldTerm.ExpressionOfSet = newTerm.ExpressionOfSet;
                    oldTerm.IsEnabledExpressionOfGet = newTerm.IsEnabledExpressionOfGet;
                    oldTerm.ExpressionOfGet = newTerm.ExpressionOfGet;
                    oldTerm.IsEnabledScriptOnNew = newTerm.IsEnabledScriptOnNew;
                    oldTerm.ScriptOnNew = newTerm.ScriptOnNew;
                    oldTerm.IsEnabledScriptOfSet = newTerm.IsEnabledScriptOfSet;
                    oldTerm.ScriptOfSet = newTerm.ScriptOfSet;
                    oldTerm.IsEnabledScriptOfGet = newTerm.IsEnabledScriptOfGet;
                    oldTerm.ScriptOfGet = newTerm.ScriptOfGet;

                    // Single mode accepts a CategorySetId only when it exists in the category
                    // cache, otherwise keeps the old value; null always clears it. Full mode
                    // copies the value as is.
                    if (isSingle)
                    {
                        if (newTerm.CategorySetId == null)
                        {
                            oldTerm.CategorySetId = null;

                        }
                        else
                        {
                            var categorySetCategoryIdsList = CategoryMain.Instance.CategorySetCategoryIdsList;
                            if (categorySetCategoryIdsList.ContainsKey(newTerm.CategorySetId.Value))
                            {
                                oldTerm.CategorySetId = newTerm.CategorySetId;
                            }
                        }
                    }
                    else
                    {
                        oldTerm.CategorySetId = newTerm.CategorySetId;
                    }

                    oldTerm.Ex = newTerm.Ex;

                }
                _ = context.SaveChanges();

                // Initialize opens a new screen context so the imported values are visible, then
                // the term list is refiltered.
                Initialize();
                SelectTermList();
            }
        }

        /// <summary>
        /// Exports every term; the single variant passes true and the selected info type to limit
        /// the export.
        /// </summary>
        public void ExportTerm()
        {
            var fileName = _exportImportUtils.GetCSVFileName();
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            _exportImportUtils.ExportTerm(fileName);
        }

        public void ExportTermSingle()
        {
            var fileName = _exportImportUtils.GetCSVFileName();
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            _exportImportUtils.ExportTerm(fileName, true, SelectedInfoType);
        }

        /// <summary>
        /// Adds display terms from a CSV file through ExportImportUtils, passing isSingle and the
        /// current display set, then saves on a separate context and reloads the screen.
        /// </summary>
        public void ImportDisplayTerm(bool isSingle = false)
        {
            var dialogTitle = isSingle ? $"表示セット「{CurrentDisplaySet.Title}」に、表示用語を追加しますか？" : "表示用語を追加しますか？";
            var messageBoxResult = DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow(dialogTitle, "追加する", "キャンセル");
            if (messageBoxResult != MessageBoxResult.OK)
            {
                return;
            }
            var fileName = _exportImportUtils.GetCSVOpenFileName();
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            using var context = new PrisarixEntities();
            _exportImportUtils.ImportDisplayTerm(context, fileName, false, true, isSingle, CurrentDisplaySet);
            _ = context.SaveChanges();
            Initialize();
            SelectTermList();
        }

        public void ExportDisplayTerm()
        {
            var fileName = _exportImportUtils.GetCSVFileName();
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            _exportImportUtils.ExportDisplayTerm(fileName);
        }

        public void ExportDisplayTermSingle()
        {
            var fileName = _exportImportUtils.GetCSVFileName();
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            // Exports only the display set being edited, identified by its Id.
            _exportImportUtils.ExportDisplayTermSingle(fileName, true, CurrentDisplaySet.Id);
        }


        /// <summary>
        /// Toggles Ex between null and a new TermExtra with IsEnabledToHiragana on, then reselects
        /// the term.
        /// </summary>
        public void ToggleExtraProperty()
        {
            if (SelectedTerm.Ex == null)
            {
                SelectedTerm.Ex = new TermExtra()
                {
                    IsEnabledToHiragana = true
                };
            }
            else
            {
                SelectedTerm.Ex = null;
            }

            // Selection moves to another row and back by Id so SelectedTerm changes twice and
            // views bound to it see the term afresh; with a single term both rows are the same
            // item.
            var id = SelectedTerm.Id;

            if (id == TermList.First().Id)
            {
                SelectedTerm = TermList.Last();
            }
            else
            {
                SelectedTerm = TermList.First();
            }

            SelectedTerm = TermList.First(x => x.Id == id);
        }

        /// <summary>
        /// Called as the window closes so pending changes can be saved after confirmation.
        /// </summary>
        public void Closing()
        {
            PreSave();
        }
        public void Closed()
        {
            ClosePropertyView?.Invoke();
        }
        #endregion
        /// <summary>
        /// Guards against running the cleanup twice when Dispose is called more than once.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// Clearing the callbacks drops references to the view, and disposing the context releases
        /// its database resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    ReloadPropertyAction = null;
                    SetPropertyWindowTopAction = null;
                    ClearFocusAction = null;
                    UpdateBindingAction = null;
                    ClosePropertyView = null;
                    FinishRowEditingAction = null;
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
    }
}
