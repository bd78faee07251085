/*
 * Code-behind for a WPF list view that shows records in a FlexGrid and wires that grid to a shared
 * model. The constructor hands the model a set of delegates so the model can ask the view to
 * re-sort, reload, refresh, export, rebuild columns, rebuild the totals panel, commit edits, move
 * the cursor, collect rows and check or uncheck rows. Grid look comes from the current display
 * set's grid properties and its columns from the display set's terms, so GenerateFlexGrid and
 * GenerateColumns must run again whenever that set changes, as ReloadAll does. A search combo box
 * uses the isSecondSelectionChange flag so that arrow-key browsing and programmatic text resets do
 * not start extra searches. ExeDispose and the dispose pattern take the delegates back out of the
 * model and drop the view model, so teardown must clear those delegates before the model outlives
 * this control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using Prisarix.Utils;
using C1.WPF.Grid;
using C1.DataCollection;
using DryIoc;
using Prisarix.Calendar;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.ControlProperties;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.Export.GridExport;
using Prisarix.InterfaceLibrary;
using Prisarix.License;
using Prisarix.Menu;
using Prisarix.Report;
using Prisarix.Search;
using Prisarix.Utilities;
using Prisarix.Validation;
using NLog;

namespace Prisarix.InfoGrid
{
    /// <summary>
    /// InfoGridView.xaml の相互作用ロジック
    /// </summary>
    public partial class InfoGridView : UserControl, IDisposable, IInfoGridView, IDisposeVM_DataContextnull, ITabItemCotent
    {
        /// <summary>
        /// The logger is taken from the DryIoc container when the control is constructed, so the
        /// container must already be set up by then.
        /// </summary>
        private readonly ILogger _logger = ContainerLocator.Container.Resolve<ILogger>();

        /// <summary>
        /// View model set in the constructor and set to null by ExeDispose and
        /// DisposeVM_DataContextnull; any handler that runs after either of those will hit a null
        /// reference.
        /// </summary>
        private InfoGridViewModel vm;
        
        /// <summary>
        /// Totals panel shown under the grid; it is rebuilt by ReLoadListTotalView and disposed
        /// before being replaced or dropped.
        /// </summary>
        private ListTotalView listTotalView = null;

        /// <summary>
        /// Set when the next SelectionChanged of the search combo box should be ignored: by Up/Down
        /// keys while browsing the list, and for a moment while SetComboBoxAfterExeSearch resets
        /// the box.
        /// </summary>
        private bool isSecondSelectionChange = false;

        /// <summary>
        /// Makes InfoDataGrid_Loaded select the first row only once, even if Loaded is raised again
        /// when the control re-enters the visual tree.
        /// </summary>
        private bool hasSelectedFirstRow = false;

        /// <summary>
        /// Wires the model to this view, builds the totals panel, then styles the grid and builds
        /// its columns; GenerateColumns runs after GenerateFlexGrid and ends by selecting the first
        /// row.
        /// </summary>
        public InfoGridView(InfoGridViewModel viewModel)
        {
            _logger.Info("Start InfoGridView");
            InitializeComponent();
            vm = viewModel;
            DataContext = vm;

            // Each ??= fills a slot only when it is empty, so if another view already registered
            // its delegates they are kept and this view's are not used; ExeDispose sets every slot
            // back to null so a later view can register.
            vm.Model.ReSortAction ??= ReSort;
            vm.Model.ReloadAllAction ??= ReloadAll;
            vm.Model.Refresh ??= RefreshInfoGrid;
            vm.Model.ExportGrid ??= ExportGrid;
            vm.Model.GenerateColumnsAction ??= GenerateColumns;

            vm.Model.ReLoadListTotalView ??= ReLoadListTotalView;

            vm.Model.FinishRowEditing ??= FinishRowEditing;

            vm.Model.ClearSortAndFilterAction ??= ClearSortAndFilter;
            vm.Model.SelectFirstRow ??= SelectFirstRow;
            vm.Model.SetCursor ??= SetCursor;
            vm.Model.GetFlexGridRows ??= GetFlexGridRows;
            vm.Model.CheckSelectedItemsAction ??= CheckSelectedItems;
            vm.Model.UnCheckSelectedItemsAction ??= UnCheckSelectedItems;

            //ListTotalModelを作る
            ListTotalViewModel ltvmodel = new ListTotalViewModel(vm.Model);
            // The totals panel gets its own view model over the same model, so totals and grid
            // read the same data.
            listTotalView = new ListTotalView(ltvmodel);
            PanelTotal.Children.Add(listTotalView);

            GenerateFlexGrid();
            GenerateColumns();
            _logger.Info("End InfoGridView");
        }

        /// <summary>
        /// 他の表示項目セットで、FlexGridを再生成
        /// </summary>
        public void GenerateFlexGrid()
        {
            // The display set is looked up by the model's DisplaySetId; the id must exist in
            // DisplaySetDict, since both this method and AddColumns index it directly.
            DisplaySet displaySet = TermMain.Instance.DisplaySetDict[vm.Model.DisplaySetId];
            // A non-null CombinationMain marks reference-text mode: the period selector and the
            // search panel are both hidden. Otherwise only the period selector follows the display
            // set and the search panel keeps its current visibility.
            if (vm.Model.CombinationMain != null)
            {
                //テキストを参照で動いているとき。

                PeriodSelector.Visibility = Visibility.Collapsed;
                SearchPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                PeriodSelector.Visibility = displaySet.Ex.IsEnabledPeriodSelector ? Visibility.Visible : Visibility.Collapsed;

            }

            // The editable-list panel and the initial editable state are set before the
            // grid-property check, so they still apply when the display set has no grid
            // properties.
            IsEditableListStackPanel.Visibility = displaySet.Ex.IsEnabledEditableListPanel ? Visibility.Visible : Visibility.Collapsed;
            vm.IsEditableList.Value = displaySet.Ex.IsEditableListOnFirstTime;

            // Without grid properties the method returns here and every grid setting below keeps
            // its current value.
            FlexGridProperty fgp = displaySet.UIEx.GridProperty;
            if (fgp == null)
            {
                return;
            }

            // Converts size strings such as "Auto", "*", "2*" or "30" into GridLength values; a
            // string it cannot parse throws and stops the remaining settings.
            var gridLengthConverter = new GridLengthConverter();

            InfoDataGrid.AllowResizing = fgp.AllowResizing;

            // Throughout this method a null or empty colour string leaves that brush unchanged
            // instead of clearing it; a non-empty string is turned into a solid brush by
            // Globals.GetSolidColorBrush.
            if (!string.IsNullOrEmpty(fgp.BackgroundS))
            {
                InfoDataGrid.Background = Globals.GetSolidColorBrush(fgp.BackgroundS);
            }

            if (!string.IsNullOrEmpty(fgp.BorderBrushS))
            {
                InfoDataGrid.BorderBrush = Globals.GetSolidColorBrush(fgp.BorderBrushS);
            }

            InfoDataGrid.BorderThickness = fgp.BorderThickness;
            InfoDataGrid.CellPadding = fgp.CellPadding;

            if (!string.IsNullOrEmpty(fgp.ColumnHeaderBackgroundS))
            {
                InfoDataGrid.ColumnHeaderBackground = Globals.GetSolidColorBrush(fgp.ColumnHeaderBackgroundS);
            }

            if (!string.IsNullOrEmpty(fgp.ColumnHeaderFontFamily))
            {
                InfoDataGrid.ColumnHeaderFontFamily = new System.Windows.Media.FontFamily(fgp.ColumnHeaderFontFamily);
            }

            // Font sizes are applied only when they are a number above zero; NaN or 0 keeps the
            // grid's current size.
            if (!double.IsNaN(fgp.ColumnHeaderFontSize) && fgp.ColumnHeaderFontSize > 0)
            {
                InfoDataGrid.ColumnHeaderFontSize = fgp.ColumnHeaderFontSize;
            }

            // Font style, weight and stretch are always set, converted from the stored values by
            // CoreUtil, so they override the XAML defaults even when unchanged in the display set.
            InfoDataGrid.ColumnHeaderFontStyle = CoreUtil.ConvertExFontStyle(fgp.ColumnHeaderFontStyle);
            InfoDataGrid.ColumnHeaderFontWeight = CoreUtil.ConvertExFontWeight(fgp.ColumnHeaderFontWeight);

            if (!string.IsNullOrEmpty(fgp.ColumnHeaderForegroundS))
            {
                InfoDataGrid.ColumnHeaderForeground = Globals.GetSolidColorBrush(fgp.ColumnHeaderForegroundS);
            }

            if (!string.IsNullOrEmpty(fgp.ColumnHeaderGridLinesBrushS))
            {
                InfoDataGrid.ColumnHeaderGridLinesBrush = Globals.GetSolidColorBrush(fgp.ColumnHeaderGridLinesBrushS);
            }

            InfoDataGrid.ColumnHeaderGridLinesVisibility = fgp.ColumnHeaderGridLinesVisibility;

            if (!string.IsNullOrEmpty(fgp.ColumnHeaderSelectedBackgroundS))
            {
                InfoDataGrid.ColumnHeaderSelectedBackground = Globals.GetSolidColorBrush(fgp.ColumnHeaderSelectedBackgroundS);
            }

            if (!string.IsNullOrEmpty(fgp.ColumnHeaderSelectedForegroundS))
            {
                InfoDataGrid.ColumnHeaderSelectedForeground = Globals.GetSolidColorBrush(fgp.ColumnHeaderSelectedForegroundS);
            }

            if (!string.IsNullOrEmpty(fgp.CursorBackgroundS))
            {
                InfoDataGrid.CursorBackground = Globals.GetSolidColorBrush(fgp.CursorBackgroundS);
            }

            if (!string.IsNullOrEmpty(fgp.CursorForegroundS))
            {
                InfoDataGrid.CursorForeground = Globals.GetSolidColorBrush(fgp.CursorForegroundS);
            }


            // Row and column sizes are set only from non-empty strings, each parsed by the
            // GridLengthConverter created above.
            if (!string.IsNullOrEmpty(fgp.DefaultColumnHeaderRowHeightString))
            {
                InfoDataGrid.DefaultColumnHeaderRowHeight = (GridLength)gridLengthConverter.ConvertFromString(fgp.DefaultColumnHeaderRowHeightString);
            }

            if (!string.IsNullOrEmpty(fgp.DefaultColumnWidthString))
            {
                InfoDataGrid.DefaultColumnWidth = (GridLength)gridLengthConverter.ConvertFromString(fgp.DefaultColumnWidthString);
            }

            if (!string.IsNullOrEmpty(fgp.DefaultGroupRowHeightString))
            {
                InfoDataGrid.DefaultGroupRowHeight = (GridLength)gridLengthConverter.ConvertFromString(fgp.DefaultGroupRowHeightString);
            }

            if (!string.IsNullOrEmpty(fgp.DefaultRowHeaderColumnWidthString))
            {
                InfoDataGrid.DefaultRowHeaderColumnWidth = (GridLength)gridLengthConverter.ConvertFromString(fgp.DefaultRowHeaderColumnWidthString);
            }

            if (!string.IsNullOrEmpty(fgp.DefaultRowHeightString))
            {
                InfoDataGrid.DefaultRowHeight = (GridLength)gridLengthConverter.ConvertFromString(fgp.DefaultRowHeightString);
            }

            if (!string.IsNullOrEmpty(fgp.FontFamily))
            {
                InfoDataGrid.FontFamily = new System.Windows.Media.FontFamily(fgp.FontFamily);
            }

            if (!double.IsNaN(fgp.FontSize) && fgp.FontSize > 0)
            {
                InfoDataGrid.FontSize = fgp.FontSize;
            }

            InfoDataGrid.FontStretch = CoreUtil.ConvertExFontStretch(fgp.FontStretch);
            InfoDataGrid.FontStyle = CoreUtil.ConvertExFontStyle(fgp.FontStyle);
            InfoDataGrid.FontWeight = CoreUtil.ConvertExFontWeight(fgp.FontWeight);

            if (!string.IsNullOrEmpty(fgp.ForegroundS))
            {
                InfoDataGrid.Foreground = Globals.GetSolidColorBrush(fgp.ForegroundS);
            }

            // Frozen columns count from the left and include the select button and check columns
            // that AddColumns adds first.
            InfoDataGrid.FrozenColumns = fgp.FrozenColumns;

            if (!string.IsNullOrEmpty(fgp.FrozenLinesBrushS))
            {
                InfoDataGrid.FrozenLinesBrush = Globals.GetSolidColorBrush(fgp.FrozenLinesBrushS);
            }

            InfoDataGrid.FrozenRows = fgp.FrozenRows;

            if (!string.IsNullOrEmpty(fgp.GridLinesBrushS))
            {
                InfoDataGrid.GridLinesBrush = Globals.GetSolidColorBrush(fgp.GridLinesBrushS);
            }

            InfoDataGrid.GridLinesVisibility = fgp.GridLinesVisibility;
            InfoDataGrid.GridLinesWidth = fgp.GridLinesWidth;

            InfoDataGrid.HeadersVisibility = fgp.HeadersVisibility;

            // NaN is the WPF value for automatic size, so a NaN height leaves the grid's current
            // height in place.
            if (!double.IsNaN(fgp.Height))
            {
                InfoDataGrid.Height = fgp.Height;
            }

            InfoDataGrid.HorizontalAlignment = fgp.HorizontalAlignment;

            InfoDataGrid.HorizontalContentAlignment = fgp.HorizontalContentAlignment;

            InfoDataGrid.IsAnimated = fgp.IsAnimated;
            InfoDataGrid.IsReadOnly = fgp.IsReadOnly;
            InfoDataGrid.Margin = fgp.Margin;
            // Limits and margins below are copied without checks, so the display set must hold
            // valid values for them.
            InfoDataGrid.MaxColumnWidth = fgp.MaxColumnWidth;
            InfoDataGrid.MaxHeight = fgp.MaxHeight;
            InfoDataGrid.MaxRowHeight = fgp.MaxRowHeight;
            InfoDataGrid.MaxWidth = fgp.MaxWidth;
            InfoDataGrid.MinHeight = fgp.MinHeight;
            InfoDataGrid.MinRowHeight = fgp.MinRowHeight;
            InfoDataGrid.MinWidth = fgp.MinWidth;

            // Renaming the grid changes only its Name property; the InfoDataGrid field used across
            // this class still points to the same grid.
            if (!string.IsNullOrEmpty(fgp.Name))
            {
                InfoDataGrid.Name = fgp.Name;
            }

            InfoDataGrid.Opacity = fgp.Opacity;

            if (!string.IsNullOrEmpty(fgp.OpacityMaskS))
            {
                InfoDataGrid.OpacityMask = Globals.GetSolidColorBrush(fgp.OpacityMaskS);
            }

            InfoDataGrid.Padding = fgp.Padding;

            if (!string.IsNullOrEmpty(fgp.RowBackgroundS))
            {
                InfoDataGrid.RowBackground = Globals.GetSolidColorBrush(fgp.RowBackgroundS);
            }

            if (!string.IsNullOrEmpty(fgp.RowForegroundS))
            {
                InfoDataGrid.RowForeground = Globals.GetSolidColorBrush(fgp.RowForegroundS);
            }

            if (!string.IsNullOrEmpty(fgp.RowHeaderBackgroundS))
            {
                InfoDataGrid.RowHeaderBackground = Globals.GetSolidColorBrush(fgp.RowHeaderBackgroundS);
            }

            if (!string.IsNullOrEmpty(fgp.RowHeaderFontFamily))
            {
                InfoDataGrid.RowHeaderFontFamily = new System.Windows.Media.FontFamily(fgp.RowHeaderFontFamily);
            }

            if (!double.IsNaN(fgp.RowHeaderFontSize) && fgp.RowHeaderFontSize > 0)
            {
                InfoDataGrid.RowHeaderFontSize = fgp.RowHeaderFontSize;
            }

            InfoDataGrid.RowHeaderFontStyle = CoreUtil.ConvertExFontStyle(fgp.RowHeaderFontStyle);
            InfoDataGrid.RowHeaderFontWeight = CoreUtil.ConvertExFontWeight(fgp.RowHeaderFontWeight);

            if (!string.IsNullOrEmpty(fgp.RowHeaderGridLinesBrushS))
            {
                InfoDataGrid.RowHeaderGridLinesBrush = Globals.GetSolidColorBrush(fgp.RowHeaderGridLinesBrushS);
            }

            InfoDataGrid.RowHeaderGridLinesVisibility = fgp.RowHeaderGridLinesVisibility;

            if (!string.IsNullOrEmpty(fgp.RowHeaderSelectedBackgroundS))
            {
                InfoDataGrid.RowHeaderSelectedBackground = Globals.GetSolidColorBrush(fgp.RowHeaderSelectedBackgroundS);
            }

            if (!string.IsNullOrEmpty(fgp.RowHeaderSelectedForegroundS))
            {
                InfoDataGrid.RowHeaderSelectedForeground = Globals.GetSolidColorBrush(fgp.RowHeaderSelectedForegroundS);
            }

            if (!string.IsNullOrEmpty(fgp.SelectionBackgroundS))
            {
                InfoDataGrid.SelectionBackground = Globals.GetSolidColorBrush(fgp.SelectionBackgroundS);
            }

            if (!string.IsNullOrEmpty(fgp.SelectionForegroundS))
            {
                InfoDataGrid.SelectionForeground = Globals.GetSolidColorBrush(fgp.SelectionForegroundS);
            }

            InfoDataGrid.SelectionMode = fgp.SelectionMode;
            InfoDataGrid.ShowSort = fgp.ShowSort;

            // The style is looked up by key in the application resources; FindResource throws if
            // the key is absent, and a resource that is not a Style sets the grid style to null.
            if (!string.IsNullOrEmpty(fgp.Style))
            {
                InfoDataGrid.Style = System.Windows.Application.Current.FindResource(fgp.Style) as System.Windows.Style;
            }

            if (!string.IsNullOrEmpty(fgp.Tag))
            {
                InfoDataGrid.Tag = fgp.Tag;
            }

            if (!string.IsNullOrEmpty(fgp.ToolTip))
            {
                InfoDataGrid.ToolTip = fgp.ToolTip;
            }

            if (!string.IsNullOrEmpty(fgp.TopLeftHeaderGridLinesBrushS))
            {
                InfoDataGrid.TopLeftHeaderGridLinesBrush = Globals.GetSolidColorBrush(fgp.TopLeftHeaderGridLinesBrushS);
            }
            InfoDataGrid.TopLeftHeaderGridLinesVisibility = fgp.TopLeftHeaderGridLinesVisibility;

            InfoDataGrid.VerticalAlignment = fgp.VerticalAlignment;
            InfoDataGrid.VerticalContentAlignment = fgp.VerticalContentAlignment;
            InfoDataGrid.VerticalScrollBarVisibility = fgp.VerticalScrollBarVisibility;

            // Same NaN rule as Height: a NaN width keeps the current width.
            if (!double.IsNaN(fgp.Width))
            {
                InfoDataGrid.Width = fgp.Width;
            }
        }

        /// <summary>
        /// 列を再生成する
        /// </summary>
        public void GenerateColumns()
        {
            // Clearing first keeps repeated calls from adding the columns twice.
            InfoDataGrid.Columns.Clear();
            AddColumns(InfoDataGrid);
            InfoDataGrid.Refresh();
            SelectFirstRow();
        }

        //カラムを追加
        private void AddColumns(C1.WPF.Grid.FlexGrid datagrid)
        {
            // ◯ボタンが正常に先頭列に表示されるようにColumnButtonを先に追加しておく

            //一覧から詳細画面に遷移する「◯ボタン」のカラム。
            if (vm.Model.InfoGridModelConfiguration == null ||
                (vm.Model.InfoGridModelConfiguration != null && vm.Model.InfoGridModelConfiguration.IsEnabledSelectButton == true)
                )
            {
                // The select button column is added when there is no configuration or the
                // configuration enables it, so it is present by default.
                InfoGridViewUtils.AddColumnButton(datagrid, "SelectButtonCellTemplate", "", 30, "SelectButtonColumn");
            }


            // チェックボックスの列
            InfoGridViewUtils.AddColumnCheckBoxTemplate(datagrid, "", 30, "Check");

            // Only terms with OrderOnList other than 0 are listed, sorted by OrderOnList and then
            // Order. Example: A (OrderOnList 2, Order 1), B (1, 5) and C (0, 3) give columns B, A;
            // C is not shown.
            List<DisplayTerm> displayTerms = TermMain.Instance.DisplaySetDict[vm.Model.DisplaySetId].DisplayTerms.Where(x => x.OrderOnList != 0).OrderBy(x => x.OrderOnList).ThenBy(x => x.Order).ToList();

            //参照テキストかどうか　　
            bool isReferenceText = (vm.Model.CombinationMain != null);

            // The reference-text flag is passed on so the term columns can be built differently
            // when the list runs under CombinationMain.
            InfoGridViewUtils.SetDataGridFromDisplayTermList(datagrid, displayTerms, isReferenceText);


        }



        /// <summary>
        /// ユーザーコントロールの情報一覧をロードした段階で、合計を更新し、一覧にフォーカスを当てる
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Totals are recomputed once the control loads; any failure is shown in a dialog with
            // the full exception text instead of being thrown.
            try
            {
                vm.Model.UpdateTotals();
                InfoDataGrid.Focus();
            }
            catch (Exception ex)
            {
                Utilities.MessageEx.ShowErrorDialog("意図しないエラーが発生しました。", ex.ToString());
            }
        }

        #region ソート・抽出

        private void RemoveSortAndFilterButton_Click(object sender, RoutedEventArgs e)
        {
            ClearSortAndFilter();
        }
        /// <summary>
        /// SortAsync with no sort descriptions and RemoveFilterAsync are started but not awaited,
        /// so this returns before the grid has finished re-sorting and unfiltering.
        /// </summary>
        private void ClearSortAndFilter()
        {
            _ = InfoDataGrid.DataCollection.SortAsync();
            _ = InfoDataGrid.DataCollection.RemoveFilterAsync();
        }

        private void ReSort()
        {
        }

        private void ReSort_DELETE()
        {
        }

        #endregion

        /// <summary>
        /// Opens the display-term view for this model; changes made there reach the grid only after
        /// GenerateFlexGrid and GenerateColumns run again.
        /// </summary>
        private void ButtonDisplayTermView_Click(object sender, RoutedEventArgs e)
        {
            ViewController.Instance.ShowDisplayTermView(vm.Model);
        }

        private void ComboBox_GotFocus(object sender, RoutedEventArgs e)
        {
        }

        private void ComboBox_DropDownOpened(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Replaces the totals panel with a fresh one over the current model; the old one is
        /// disposed and detached first, and the panel is emptied so only one totals view is shown.
        /// </summary>
        private void ReLoadListTotalView()
        {
            if (listTotalView != null)
            {
                listTotalView.ExeDispose();
                listTotalView.DataContext = null;
                listTotalView = null;
            }

            PanelTotal.Children.Clear();

            ListTotalViewModel ltvmodel = new ListTotalViewModel(vm.Model);
            listTotalView = new ListTotalView(ltvmodel);
            PanelTotal.Children.Add(listTotalView);
        }

        /// <summary>
        /// Full teardown: removes every delegate the constructor gave the model, disposes the view
        /// model, then disposes and detaches the totals panel. After this, vm is null and no
        /// handler that uses it may run.
        /// </summary>
        public void ExeDispose()
        {
            vm.Model.ReSortAction = null;
            vm.Model.ReloadAllAction = null;
            vm.Model.Refresh = null;
            vm.Model.ExportGrid = null;
            vm.Model.GenerateColumnsAction = null;
            vm.Model.ReLoadListTotalView = null;
            vm.Model.FinishRowEditing = null;
            vm.Model.ClearSortAndFilterAction = null;
            vm.Model.SelectFirstRow = null;
            vm.Model.SetCursor = null;
            vm.Model.GetFlexGridRows = null;
            vm.Model.CheckSelectedItemsAction = null;
            vm.Model.UnCheckSelectedItemsAction = null;

            // The delegates are cleared before vm is set to null, since they are reached through
            // vm.Model.
            vm.Dispose();
            vm = null;

            if (listTotalView != null)
            {
                PanelTotal.Children.Remove(listTotalView);
                listTotalView.ExeDispose();
                listTotalView.DataContext = null;
                listTotalView = null;
            }

            DataContext = null;
        }

        /// <summary>
        /// Disposes the view model and totals panel like ExeDispose but leaves the model's
        /// delegates in place and does not remove the totals panel from PanelTotal.
        /// </summary>
        public void DisposeVM_DataContextnull()
        {
            vm.Dispose();
            vm = null;

            if (listTotalView != null)
            {
                listTotalView.ExeDispose();
                listTotalView.DataContext = null;
                listTotalView = null;
            }

            DataContext = null;
        }

        /// <summary>
        /// Walks the logical tree depth first and runs the action on each child before its parent,
        /// ending with the starting object.
        /// </summary>
        private void WalkInChildren(DependencyObject o, Action<DependencyObject> act)
        {
            foreach (var child in LogicalTreeHelper.GetChildren(o))
            {
                if (child is DependencyObject)
                {
                    WalkInChildren((DependencyObject)child, act);
                }
            }

            act(o);
        }

        private void ButtonExportGrid_Click(object sender, RoutedEventArgs e)
        {
            ExportGrid();
        }

        /// <summary>
        /// Building a GridExportMain from the model and the grid is the whole export step; the new
        /// object is not kept.
        /// </summary>
        private void ExportGrid()
        {
            new GridExportMain(vm.Model, InfoDataGrid);
        }

        //検索ボックス支援機能

        private void SearchStackPanel_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down change the combo box selection while browsing; setting the flag makes
            // the next SelectionChanged skip its search, so a search runs only on Enter or on a
            // mouse pick.
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                isSecondSelectionChange = true;
            }
        }
        //コンボボックスでEnter
        private void SearchComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                //フォーカスを外さないと検索結果にフォーカスが移らない
                // 先頭の要素にフォーカスを移す
                MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                // Clearing keyboard focus after moving it to the first element lets focus go to
                // the search results.
                Keyboard.ClearFocus();

                // The text typed into the combo box is used, not its selected item, so free text
                // can be searched.
                string txt = ((ComboBox)sender).Text;
                //空欄でEnterしたとき

                if (txt == "")
                {
                    // Enter on an empty box clears the selected value and runs no search.
                    SearchComboBox.SelectedValue = "";
                    return;
                }

                vm.ExeSearch(txt);
                SetComboBoxAfterExeSearch(txt);
            }
        }
        //コンボボックスで選択変更
        private void SearchComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null sender has no combo box to read, so the event is ignored.
            if (sender == null)
            {
                return;
            }

            //再度の選択なら、フラグをおろして終了。変更がないという事。
            if (isSecondSelectionChange)
            {
                isSecondSelectionChange = false;
                return;
            }

            // A selected item that is not a string or is empty runs no search.
            string txt = (sender as ComboBox).SelectedItem as string;
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }
            vm.ExeSearch(txt);
            SetComboBoxAfterExeSearch(txt);
        }
        //検索を実行した後に、コンボボックスの表示文字列と選択を戻す
        private void SetComboBoxAfterExeSearch(string txt)
        {
            // Puts the searched text back into the box after ExeSearch, which may have changed its
            // items.
            SearchComboBox.Text = txt;

            //無限ループ防止　一回目の値変更を検知しない「無かった」事に
            isSecondSelectionChange = true;

            //表示は一つ選んだ文字で表示させる
            SearchComboBox.SelectedIndex = 0;

            // The flag is reset here as well because when index 0 was already selected no
            // SelectionChanged is raised to reset it, and a leftover flag would swallow the user's
            // next pick.
            isSecondSelectionChange = false;
        }

        #region ●●●画面再生成後に表示される組み合わせ「全件再読込」ボタン処理


        private void ButtonAllReload_Click(object sender, RoutedEventArgs e)
        {
            ReloadAll();
        }

        /// <summary>
        /// Reloads the table and display set first, because GenerateFlexGrid and GenerateColumns
        /// read the display set; then rebuilds the totals panel and recomputes totals. Any failure
        /// stops the rest of the steps and shows ex.Message in a window dialog.
        /// </summary>
        private void ReloadAll()
        {
            try
            {
                vm.Model.ReloadTable();
                vm.Model.LoadDisplaySet();

                GenerateFlexGrid();//列タイトルも再生成される
                GenerateColumns();
                ReLoadListTotalView();
                vm.Model.UpdateTotals();
            }
            catch (Exception ex)
            {
                vm.Model.DialogService.ShowErrorDialogOnWindow("再読み込みができませんでした。", ex.Message);
            }
        }

        /// <summary>
        /// Each mouse press on the toggle flips whether the tool menu is shown.
        /// </summary>
        private void ToggleToolMenu_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            vm.IsVisibleToolMenuOnInfoGrid.Value = !vm.IsVisibleToolMenuOnInfoGrid.Value;
        }

        #endregion 

        /// <summary>
        /// Later dialogs from this model use the new GUID to find their window.
        /// </summary>
        public void SetNewGuid(string newGuid)
        {
            //メッセージダイアログのGUIDを変更する。
            vm.Model.DialogService.WindowGuid = newGuid;
        }

        //切り替わる時にセルを確定する
        private void FinishRowEditing()
        {
            // The model calls this through FinishRowEditing so a pending cell edit is committed
            // before it switches away.
            InfoDataGrid.FinishRowEditing(false, true);
        }


        #region FlexGrid

        private void PagerLimitButton_Click(object sender, RoutedEventArgs e)
        {
            PagerLimitConfigPopup.IsOpen = true;
        }
        #endregion

        /// <summary>
        /// 右クリック 行選択の機能を殺す
        /// </summary>
        private void InfoDataGrid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the tunnelling event handled keeps the grid from moving its selection on a
            // right click.
            e.Handled = true;
        }

        

        private void RefreshInfoGrid()
        {
            InfoDataGrid.Refresh();
        }

        //SelectionChangedはセル選択と関係なく値を見る
        private void InfoDataGrid_SelectionChanged(object sender, GridCellRangeEventArgs e)
        {
            try
            {

                // CellRange may be null, so its row is read with ?. and checked before indexing
                // Rows.
                int? rowId = e.CellRange?.Row;
                if (rowId == null)
                {
                    return;
                }


                GridRow row = ((FlexGrid)sender).Rows[e.CellRange.Row];
                if (row != null)
                {
                    vm.SelectedIndex.Value = row.Index;
                }
            }
            catch (Exception ex)
            {
                vm.Model.DialogService.ShowErrorDialogOnWindow("リストでセルの選択範囲を変更する時に、エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// Selects the first row on the first Loaded that has both rows and columns, so the
        /// selection events run and the view model gets a starting index.
        /// </summary>
        private void InfoDataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (hasSelectedFirstRow == false && InfoDataGrid.Rows.Count > 0 && InfoDataGrid.Columns.Count > 0)
                {
                    //最初の行を選択して一連のイベントを動かす
                    SelectFirstRow();
                    hasSelectedFirstRow = true;
                }
            }
            catch (Exception ex)
            {
                vm.Model.DialogService.ShowErrorDialogOnWindow("リストをLoadする時に、エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// Selects row 0 at column 1 when there is at least one row; an empty grid is left with no
        /// selection.
        /// </summary>
        private void SelectFirstRow()
        {
            if (InfoDataGrid.Rows.Count > 0)
            {
                InfoDataGrid.Select(0, 1, true, false);
            }
        }

        /// <summary>
        /// Finds the column for a term and starts editing that cell in the given row. Category
        /// terms match their ".Title" column and Text terms also match the short form, so
        /// "Category3" looks for "Category3.Title" and "Text5" for "Text5" or "TextShort5".
        /// </summary>
        private void SetCursor(int rowIdx, string termName)
        {
            string columnName = termName.StartsWith("Category") ? termName + ".Title" : termName;
            string columnLongShortName = termName.StartsWith("Text") ? termName.Replace("Text","TextShort") : "";

            // 0 stands for "not found", so a match on column 0 is also treated as not found and
            // the cursor does not move.
            int columnNum = 0;

            foreach (GridColumn col in InfoDataGrid.Columns)
            {
                if (col.ColumnName == columnName || (columnLongShortName != "" && col.ColumnName == columnLongShortName))
                {
                    columnNum = col.Index;
                    break;
                }
            }

            if (columnNum == 0)
            {
                return;
            }

            // Focus is set before the cursor so editing starts in a focused grid.
            InfoDataGrid.Focus();

            InfoDataGrid.SetCursor(rowIdx, columnNum);
            GridControlRange cellRange = new GridControlRange(rowIdx, columnNum);
            // StartEditing(range, beginEdit, selectAll, keyActivated)
            InfoDataGrid.StartEditing(cellRange, true, true, false);
        }

        //FlexGridから行リストを取得して、Modelで一旦保持させておく
        private void GetFlexGridRows()
        {
            int rowsCount = InfoDataGrid.Rows.Count;
            // rowsListをあえて公開したくないので、クリアしておいて
            vm.Model.FlexGridRows.Clear();

            for (int i = 0; i < rowsCount; ++i)
            {
                // Only rows whose exact type is GridBoundRow are taken, so group rows and other
                // row types are skipped; each bound row's data item is added as InfoInterface.
                if (InfoDataGrid.Rows[i].GetType() == typeof(GridBoundRow))
                {
                    vm.Model.FlexGridRows.Add(InfoDataGrid.Rows[i].DataItem as InfoInterface);
                }
            }
        }




        /// <summary>
        /// c1.wpfgrid.FlexGridのPreviewKeyDownイベント
        /// </summary>
        private void InfoDataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+1 で右側の詳細画面を開く
            if (e.KeyboardDevice.Modifiers == ModifierKeys.Control &&
                (e.Key == Key.D1 || e.Key == Key.NumPad1))
            {
                // The row is found by the model's SelectedIndex, so that index must be a valid row
                // whenever the grid has rows.
                if (InfoDataGrid.Rows.Count > 0)
                {
                    e.Handled = true;
                    InfoInterface info = InfoDataGrid.Rows[vm.Model.SelectedIndex].DataItem as InfoInterface;
                    if (info != null)
                    {
                        vm.ShowDetailOnShortcutKey(info);
                    }
                }

                // Ctrl+1 returns here even when the grid is empty, so it never reaches the Ctrl+2
                // check.
                return;
            }

            // 一般一覧で Ctrl+2 で親情報を表示
            if (vm.Model.CombinationMain == null && e.KeyboardDevice.Modifiers == ModifierKeys.Control &&
                (e.Key == Key.D2 || e.Key == Key.NumPad2))
            {
                if (InfoDataGrid.Rows.Count > 0)
                {
                    e.Handled = true;
                    InfoInterface info = InfoDataGrid.Rows[vm.Model.SelectedIndex].DataItem as InfoInterface;
                    if (info != null)
                    {
                        vm.ShowParent(info);
                    }
                }
            }
        }

        /// <summary>
        /// Sets Check on every selected row; each selected item must be an InfoInterface, or the
        /// cast throws and the remaining items are not changed.
        /// </summary>
        public void CheckSelectedItems()
        {
            foreach (var infoInterface in InfoDataGrid.SelectedItems)
            {
                ((InfoInterface)infoInterface).Check = true;
            }
        }

        /// <summary>
        /// Same as CheckSelectedItems but clears Check, with the same cast rule.
        /// </summary>
        public void UnCheckSelectedItems()
        {
            foreach (var infoInterface in InfoDataGrid.SelectedItems)
            {
                ((InfoInterface)infoInterface).Check = false;
            }
        }

        /// <summary>
        /// Redraws the grid from its current data without rebuilding columns.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            InfoDataGrid.Refresh();
        }

        #region IDisposable Support
        /// <summary>
        /// Makes Dispose(bool) run its cleanup once; later calls do nothing.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// With disposing true the cleanup is ExeDispose; with false only the flag is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    ExeDispose();
                }

                disposedValue = true;
            }
        }

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
            // Stops the finalizer from running for this object after Dispose.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
