/*
 * A WPF window for editing display set definitions. The window stays hidden until it loads, is
 * then centered on its screen and resized, and only after that is shown. Choosing a FlexGrid row
 * sets the view model's selected display set. Toggle buttons create or remove five optional
 * sub-properties of that set through the view model, and removing one needs confirmation. The view
 * model refreshes four property grids through a callback that this window supplies. Closing calls
 * the view model's Closing, and Closed disposes the window, which detaches the callback and
 * disposes the view model.
 */
using C1.WPF.Grid;
using C1.WPF.PropertyGrid;
using Prisarix.Config.Utils;
using Prisarix.Core.BaseTerm;
using Prisarix.Utilities;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
#pragma warning disable IDE1006, CA1416, CA1031, CA1707, CS8618, CS8999

using Prisarix.Utility;

namespace Prisarix.Config.DisplaySetConfig;

/// <summary>
/// DisplaySetConfigView.xaml の相互作用ロジック
/// </summary>
public partial class DisplaySetConfigView : Window, IDisposable
{
    #region Field

    /// <summary>
    /// The view model given to the constructor. Every handler reads and changes state through it,
    /// and this window disposes it.
    /// </summary>
    private readonly DisplaySetConfigViewModel vm;

    /// <summary>
    /// Set once Dispose has run, so a second Dispose call does nothing.
    /// </summary>
    private bool disposedValue;

    #endregion Field

    #region Component

    #region Constructor

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="viewModel">ViewModel</param>
    public DisplaySetConfigView(DisplaySetConfigViewModel viewModel)
    {
        InitializeComponent();

        this.vm = viewModel;
        this.Tag = this.vm.Model.DialogService.WindowGuid;
        this.DataContext = this.vm;
        // The ??= keeps any callback that is already set, so this window's UpdateBinding is wired
        // only when the slot is empty. Dispose clears the slot again.
        this.vm.UpdateBindingAction ??= () =>
        {
            this.UpdateBinding();
        };

        // The window stays collapsed until Window_Loaded has positioned and sized it, so it never
        // shows at its default place first.
        this.Visibility = Visibility.Collapsed;
    }

    #endregion Constructor

    #region Method

    /// <summary>
    /// イベント トリガーは、要素が読み込まれるときに行うアクション
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">RoutedEventArgs</param>
    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        // Finds the screen that holds the window, then centers the window and fits its size to
        // that screen.
        var screen = WindowsUtils.GetScreenOfWindow(this);
        WindowsUtils.SetWindowCenterAndModifySize(this, screen);

        this.Visibility = Visibility.Visible;
    }

    /// <summary>
    /// 機能ごとに分けて互換性を考慮しつつ DisplayPropertyを編集
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ToggleDisplayProperty_Click(object sender, RoutedEventArgs e)
    {
        // When the property exists, the click means removal, so the user must confirm. On cancel,
        // the ToggleButton has already flipped itself, so IsChecked is set back to match the
        // existing property. When the property is null, it is created without asking.
        bool toggleStatusGoBack = false;
        if (this.vm.Model.SelectedDisplaySet.UIEx.DisplayProperty != null)
        {
            if (this.vm.Model.DialogService.ShowQuestionOKCancelDialogOnWindow("詳細画面プロパティを削除しますか？") != MessageBoxResult.OK)
            {
                toggleStatusGoBack = true;
            }
        }
        if (toggleStatusGoBack)
        {
            ((ToggleButton)sender).IsChecked = this.vm.Model.SelectedDisplaySet.UIEx.DisplayProperty != null;
            return;
        }

        // The view model picks which sub-property to create or remove from this string, so the
        // text must match the name it expects.
        this.vm.ToggleCreateRemoveProperty("DisplayProperty");
    }

    /// <summary>
    /// 機能ごとに分けて互換性を考慮しつつ GridPropertyを編集
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ToggleGridProperty_Click(object sender, RoutedEventArgs e)
    {
        // The same confirm-or-revert flow as the display property, applied to GridProperty.
        bool toggleStatusGoBack = false;
        if (this.vm.Model.SelectedDisplaySet.UIEx.GridProperty != null)
        {
            if (this.vm.Model.DialogService.ShowQuestionOKCancelDialogOnWindow("リストプロパティを削除しますか？") != MessageBoxResult.OK)
            {
                toggleStatusGoBack = true;
            }
        }
        if (toggleStatusGoBack)
        {
            ((ToggleButton)sender).IsChecked = this.vm.Model.SelectedDisplaySet.UIEx.GridProperty != null;
            return;
        }

        this.vm.ToggleCreateRemoveProperty("GridProperty");
    }

    /// <summary>
    /// 機能ごとに分けて互換性を考慮しつつ WindowPropertyを編集
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ToggleWindowProperty_Click(object sender, RoutedEventArgs e)
    {
        // The same confirm-or-revert flow, applied to WindowProperty.
        bool toggleStatusGoBack = false;
        if (this.vm.Model.SelectedDisplaySet.UIEx.WindowProperty != null)
        {
            if (this.vm.Model.DialogService.ShowQuestionOKCancelDialogOnWindow("ウインドウプロパティを削除しますか？") != MessageBoxResult.OK)
            {
                toggleStatusGoBack = true;
            }
        }
        if (toggleStatusGoBack)
        {
            ((ToggleButton)sender).IsChecked = this.vm.Model.SelectedDisplaySet.UIEx.WindowProperty != null;
            return;
        }

        this.vm.ToggleCreateRemoveProperty("WindowProperty");
    }

    /// <summary>
    /// 機能ごとに分けて互換性を考慮しつつ DetailGridPropertyを編集
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ToggleDetailGridProperty_Click(object sender, RoutedEventArgs e)
    {
        // The same confirm-or-revert flow, applied to DetailGridProperty.
        bool toggleStatusGoBack = false;
        if (this.vm.Model.SelectedDisplaySet.UIEx.DetailGridProperty != null)
        {
            if (this.vm.Model.DialogService.ShowQuestionOKCancelDialogOnWindow("詳細画面のグリッドプロパティを削除しますか？") != MessageBoxResult.OK)
            {
                toggleStatusGoBack = true;
            }
        }
        if (toggleStatusGoBack)
        {
            ((ToggleButton)sender).IsChecked = this.vm.Model.SelectedDisplaySet.UIEx.DetailGridProperty != null;
            return;
        }

        this.vm.ToggleCreateRemoveProperty("DetailGridProperty");
    }

    /// <summary>
    /// 機能ごとに分けて互換性を考慮しつつ ScriptPropertyを編集
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ToggleScriptProperty_Click(object sender, RoutedEventArgs e)
    {
        // The same confirm-or-revert flow, applied to ScriptProperty.
        bool toggleStatusGoBack = false;
        if (this.vm.Model.SelectedDisplaySet.UIEx.ScriptProperty != null)
        {
            if (this.vm.Model.DialogService.ShowQuestionOKCancelDialogOnWindow("スクリプトプロパティを削除しますか？") != MessageBoxResult.OK)
            {
                toggleStatusGoBack = true;
            }
        }
        if (toggleStatusGoBack)
        {
            ((ToggleButton)sender).IsChecked = this.vm.Model.SelectedDisplaySet.UIEx.ScriptProperty != null;
            return;
        }

        this.vm.ToggleCreateRemoveProperty("ScriptProperty");
    }

    /// <summary>
    /// Runs through vm.UpdateBindingAction. It makes each of the four grids read SelectedObject
    /// from its binding source again, so each grid shows the current object after the view model
    /// changes it.
    /// </summary>
    private void UpdateBinding()
    {
        this.PropertyGridWindow.GetBindingExpression(C1PropertyGrid.SelectedObjectProperty).UpdateTarget();
        this.PropertyGridDetailGrid.GetBindingExpression(C1PropertyGrid.SelectedObjectProperty).UpdateTarget();
        this.PropertyGridDisplay.GetBindingExpression(C1PropertyGrid.SelectedObjectProperty).UpdateTarget();
        this.PropertyGridFlexGrid.GetBindingExpression(C1PropertyGrid.SelectedObjectProperty).UpdateTarget();
    }

    /// <summary>
    /// Closeボタン
    /// 一応ボタン式でも対応できるようにした
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">RoutedEventArgs</param>
    private void ButtonClose_Click(object sender, RoutedEventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// 該当画面が閉じられた時に処理する
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">EventArgs</param>
    private void Window_Closed(object sender, EventArgs e)
    {
        // Disposing on Closed releases the view model each time the window closes.
        this.Dispose();
    }

    /// <summary>
    /// 表示画面定義一覧 SelectionChanged 選択された表示画面定義を設定する
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">GridCellRangeEventArgs</param>
    private void DisplaySetFlexGrid_SelectionChanged(object sender, GridCellRangeEventArgs e)
    {
        // Selection changes on headers or other non-data cells are ignored.
        if (e.CellType != GridCellType.Cell) return;

        if (e.CellRange == null)
        {
            //行削除ボタンクリック時　行が存在しないので編集中の情報があれば削除する（ただしDBにないデータなので面倒なので前の行を選択させておく）

            DisplaySet primary = this.vm.SelectedDisplaySet.Value;
            // Setting null and then the old value again makes the value change twice, so listeners
            // that react only to a different value still run and drop the edits of the deleted
            // row.
            this.vm.SelectedDisplaySet.Value = null;
            this.vm.SelectedDisplaySet.Value = primary;
        }
        else
        {
            // The row index comes from the selection range. The cast assumes that the grid's items
            // are DisplaySet objects.
            var data = this.DisplaySetFlexGrid.Rows[e.CellRange.Row];
            if (data != null)
            {
                this.vm.SelectedDisplaySet.Value = (DisplaySet)data.DataItem;
            }
        }
    }

    /// <summary>
    /// リソースを解放する
    /// </summary>
    /// <param name="disposing">bool</param>
    protected virtual void Dispose(bool disposing)
    {
        if (!this.disposedValue)
        {
            if (disposing)
            {
                // The callback is detached first so the disposed view model cannot call
                // UpdateBinding on this window. This also leaves the slot empty for a later
                // window's ??= assignment.
                this.vm.UpdateBindingAction = null;
                this.vm.Dispose();
                // Clearing DataContext releases the bindings' references to the disposed view
                // model.
                this.DataContext = null;
            }

            this.disposedValue = true;
        }
    }

    /// <summary>
    /// リソースを解放する
    /// </summary>
    public void Dispose()
    {
        Dispose(disposing: true);
        // The finalizer is suppressed because all cleanup has already run.
        GC.SuppressFinalize(this);
    }

    #region Event

    private void Window_Closing(object sender, CancelEventArgs e)
    {
        // Runs in Closing, before Closed triggers Dispose, so the view model still works here.
        this.vm.Closing();
    }

    private void OtherMenuButton_Click(object sender, RoutedEventArgs e)
    {
        this.OtherMenuPopup.IsOpen = true;
    }

    private void C1PropertyGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
        // The handler uses the Preview event, so the helper sees the mouse press before the
        // property grid handles it.
        PropertyGridUtils.ChangeBrushEditor(e);
    }

    #endregion Event

    #endregion Method

    #endregion Component
}
