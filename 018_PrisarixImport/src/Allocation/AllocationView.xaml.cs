/*
 * Edits a view model's allocation header field list in a WPF window: the window wires the view
 * model's close, refresh, bring-to-front and activate callbacks to itself, loads a file dropped
 * onto a text box, and lets the user reorder grid rows by dragging. A drag starts only when F7 or
 * F8 is held while pressing on the grid. That press captures the selected rows of the pressed
 * column, the window's mouse-move handler records the last grid hit test, and the drop handler
 * removes the captured items from the model list and reinserts them at the recorded row. Closing
 * the window disposes it, which detaches the callbacks and disposes the view model.
 */
using C1.WPF.Core;
using C1.WPF.Grid;
using Prisarix.Import.Allocation;
using Prisarix.Utilities;
using Prisarix.Utility;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Button = System.Windows.Controls.Button;
using Path = System.IO.Path;
using Screen = System.Windows.Forms.Screen;
using MessageBox = System.Windows.MessageBox;
using C1.DataCollection;
using System.Collections.ObjectModel;


namespace Prisarix.Import.Allocation
{
    /// <summary>
    /// AllocationView.xaml の相互作用ロジック
    /// </summary>
    public partial class AllocationView : System.Windows.Window, IDisposable
    {
        private readonly AllocationViewModel vm;
        /// <summary>
        /// Items captured when a drag starts; cleared and refilled on each drag start and read by
        /// the drop handler.
        /// </summary>
        private ObservableCollection<AllocationHeaderFieldItemViewModel> draggingData = new();
        private C1DragDropManager dd = new();
        /// <summary>
        /// Last non-null grid hit test taken while the left button was pressed; the drop handler
        /// uses its row as the insert position.
        /// </summary>
        private GridHitTestInfo currentHitTest;
        /// <summary>
        /// Grid selection row when the drag began, or 0 with no selection; the insert position when
        /// no usable hit test exists.
        /// </summary>
        private int draggedRow;
        public AllocationView(AllocationViewModel viewModel)
        {
            InitializeComponent();
            vm = viewModel;
            Tag = vm.Model.DialogService.WindowGuid;
            DataContext = vm;
            // ??= assigns only when no callback is set yet, so a callback already on the view
            // model is kept.
            vm.CloseAction ??= Close;
            vm.Model.Refresh ??= () => RefreshInfoGrid();
            vm.Model.SetWindowTopAction ??= () => SetPropertyWindowTop();
            vm.WindowActivateAction ??= () => Activate();
            DragDropInitialize();
            // Stays hidden until Window_Loaded has centered and sized the window on its screen.
            Visibility = System.Windows.Visibility.Hidden;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var screen = WindowsUtils.GetScreenOfWindow(this);
            WindowsUtils.SetWindowCenterAndModifySize(this, screen);
            Visibility = System.Windows.Visibility.Visible;
        }
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void TextBoxField_GotFocus(object sender, RoutedEventArgs e)
        {
            var tBox = (TextBox)sender;
            // Enlarges the focused field for editing; LostFocus shrinks it back to 140 by 60.
            tBox.Width = 400;
            tBox.Height = 200;
        }

        private void TextBoxField_LostFocus(object sender, RoutedEventArgs e)
        {
            var tBox = (TextBox)sender;
            tBox.Width = 140;
            tBox.Height = 60;
        }

        private void SetPropertyWindowTop()
        {
            // Setting Topmost true and then false brings the window to the front without leaving
            // it pinned above other windows.
            Topmost = true;
            Topmost = false;
        }


        private void Window_Closed(object sender, EventArgs e)
        {
            Dispose();
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void AllocationHeaderFieldListGrid_Loaded(object sender, RoutedEventArgs e)
        {
            GridUtils.FlexGridScrollViwerModified(sender);
        }

        private void FileTextBox_PreviewDragOver(object sender, DragEventArgs e)
        {
            // ファイルドロップ時のカーソル表示を「ドロップ可能」にする
            e.Effects = DragDropEffects.Copy;
            // Marked handled only when file data is present, so other drag data keeps default
            // handling.
            e.Handled = e.Data.GetDataPresent(DataFormats.FileDrop);
        }

        private void FileTextBox_Drop(object sender, DragEventArgs e)
        {
            // ドロップされたファイルパスを取り出す
            if (e.Data.GetData(DataFormats.FileDrop) is not string[] files) return;

            // Only the first dropped path is used; any others are ignored.
            var path = files[0];
            FileTextBox.Text = path;
            vm.AllocationFilePath.Value = path;
            vm.LoadFile();
        }


        /// <summary>
        /// DDの初期化
        /// </summary>
        private void DragDropInitialize()
        {
            // グリッドのDDを有効にする
            dd.RegisterDropTarget(AllocationHeaderFieldListDataGrid, true);
            // DDのイベントを登録
            dd.DragDrop += dd_DragDrop;
            // DDの表示を非表示にする
            dd.TargetMarker.Visibility = Visibility.Collapsed;
            // Both markers are collapsed, so no drag indicator is drawn over the grid.
            dd.SourceMarker.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Previewイベントにてドラッグ開始処理を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Preview_MouseDown_grid(object sender, MouseButtonEventArgs e)
        {
            // Without F7 or F8 held, the press is left to normal grid handling.
            if (Keyboard.IsKeyDown(Key.F7) || Keyboard.IsKeyDown(Key.F8))
            {
                var gridRange = AllocationHeaderFieldListDataGrid.HitTest(e).CellRange;
                if (gridRange != null)
                {

                    this.draggingData.Clear();
                    foreach (GridRow row in this.AllocationHeaderFieldListDataGrid.Rows)
                    {
                        // Every row whose cell in the pressed column is selected is captured, in
                        // grid order, so a multi-row selection moves as one block.
                        if (AllocationHeaderFieldListDataGrid.GetSelectedState(row.Index, gridRange.Column) == GridSelectedState.Selected)
                        {
                            draggingData.Add(row.DataItem as AllocationHeaderFieldItemViewModel);
                        }
                    }
                    this.draggedRow = this.AllocationHeaderFieldListDataGrid.Selection == null ? 0 : this.AllocationHeaderFieldListDataGrid.Selection.Row;
                    this.dd.DoDragDrop(this.AllocationHeaderFieldListDataGrid, e, DragDropEffect.Move);
                }
                //イベントの伝達を停止する
                e.Handled = true;
            }
        }

        /// <summary>
        /// DD終了時にソースの削除とドロップ(挿入)を行う
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void dd_DragDrop(object source, DragDropEventArgs e)
        {
            // 挿入位置を取得
            int rowNum = this.draggedRow;
            // A hit-test row of 0 or more overrides the drag's start row as the drop position.
            if (this.currentHitTest != null && this.currentHitTest.Row >= 0)
            {
                rowNum = this.currentHitTest.Row;
            }
            // ソースの削除
            if (draggedRow < rowNum)
            {
                // 挿入位置 > ソースの場合は挿入位置を調整
                if (rowNum >= this.draggedRow + draggingData.Count)
                {
                    // Example: dragging rows 2–3 (count 2) onto row 6 gives 6 >= 4, so rowNum
                    // becomes 4. After the two items are removed, index 4 holds the item that was
                    // at row 6. Next, a position past the end is clamped to the list count, and
                    // the items are inserted one after another in captured order.
                    rowNum -= draggingData.Count;
                }
            }

            // 伝播先を削除
            foreach (var allocationHeader in this.draggingData)
            {
                // ソースを削除
                vm.Model.AllocationHeaderFieldList.Remove(allocationHeader.Model);
            }
            // 挿入位置
            if (rowNum > vm.Model.AllocationHeaderFieldList.Count)
            {
                // 挿入位置 > ソースの場合は挿入位置を調整
                rowNum = vm.Model.AllocationHeaderFieldList.Count;
            }
            // ソースを挿入
            foreach (var allocationHeader in this.draggingData)
            {
                // ソースを挿入
                vm.Model.AllocationHeaderFieldList.Insert(rowNum++, allocationHeader.Model);
            }
        }

        /// <summary>
        /// DD中のマウスの位置を取得
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            //マウスの左ボタンが押されている場合
            if (e.MouseDevice.LeftButton == MouseButtonState.Pressed)
            {
                GridHitTestInfo hitInfo = AllocationHeaderFieldListDataGrid.HitTest(e);
                if (hitInfo != null)
                {
                    // Null results are skipped, so the previous position is kept.
                    this.currentHitTest = hitInfo;
                }
            }
        }
        private void RefreshInfoGrid()
        {
            AllocationHeaderFieldListDataGrid.Refresh();
        }

        private void AllocationHeaderFieldListDataGrid_SelectionChanged(object sender, GridCellRangeEventArgs e)
        {
            // セル
            if (e.CellType == GridCellType.Cell)
            {
                // クリックしたチェックボックスの行を判定
                if (e.CellRange == null)
                {
                    // With no cell range, the selection is set to null and then back to the same
                    // item, so it ends unchanged after briefly being null.
                    var temp = vm.SelectedRow.Value;
                    vm.SelectedRow.Value = null;
                    vm.SelectedRow.Value = temp;
                    return;
                }
                // The cell range's row index selects the grid row whose bound item becomes the
                // view model's selected row.
                var gridRow = ((FlexGrid)sender).Rows[e.CellRange.Row];
                if (gridRow != null)
                {
                    vm.SelectedRow.Value = (AllocationHeaderFieldItemViewModel)gridRow.DataItem;
                }
            }
        }
        private void OtherMenuButton_Click(object sender, RoutedEventArgs e)
        {
            OtherMenuPopup.IsOpen = true;
        }

        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        protected virtual void Dispose(bool disposing)
        {
            // The flag stops a second call from clearing the callbacks and disposing the view
            // model again, for example Window_Closed after an explicit Dispose.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The delegates that point back at this window are cleared before the view
                    // model is disposed.
                    vm.CloseAction = null;
                    vm.Model.SetWindowTopAction = null;
                    vm.Model.Refresh = null;
                    vm.WindowActivateAction = null;

                    vm.Dispose();
                    DataContext = null;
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
}
