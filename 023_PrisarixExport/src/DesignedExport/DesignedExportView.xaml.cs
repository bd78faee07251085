/*
 * Code-behind for the export layout window. It binds a DesignedExportViewModel and keeps the
 * window hidden until it has been centered and sized on its screen. It also lets the user reorder
 * rows of the field grid by Ctrl+drag. A Ctrl mouse-down on the grid gathers the selected rows
 * into draggingData and records the start row, and mouse moves with the left button held keep the
 * latest hit test. The drop handler then moves the gathered items inside Model.HeaderFieldList,
 * and the grid sees the change through the view model's mirrored collection. Closing the window
 * disposes the view, which detaches and disposes the view model.
 */
using C1.WPF.Core;
using C1.WPF.Grid;
using Prisarix.Export.DesignedExport;
using Prisarix.Utilities;
using Prisarix.Utility;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Clipboard = System.Windows.Clipboard;
using System.Collections.ObjectModel;

namespace Prisarix.Export.DesignedExport
{
    /// <summary>
    /// DesignedExportView.xaml の相互作用ロジック
    /// </summary>
    public partial class DesignedExportView : Window, IDisposable
    {
        /// <summary>
        /// Owned by this window: Dispose(bool) clears its CloseAction and disposes it.
        /// </summary>
        private readonly DesignedExportViewModel vm;
        /// <summary>
        /// Rows picked up by the current Ctrl-drag, in grid row order; cleared at each new drag
        /// start and read by DD_DragDrop.
        /// </summary>
        private readonly System.Collections.ObjectModel.ObservableCollection<HeaderFieldItemViewModel> draggingData;

        private readonly C1DragDropManager dragDropManager = new C1DragDropManager();
        /// <summary>
        /// Last grid hit test seen while the left button was down; DD_DragDrop uses its Row as the
        /// drop row. It is only overwritten, never reset, so it keeps the last position between
        /// drags.
        /// </summary>
        private GridHitTestInfo currentHitTest;
        /// <summary>
        /// Selection row at drag start; it is the drop row when no hit test row is known, and the
        /// base for deciding whether the drop lies after the dragged block.
        /// </summary>
        private int draggedRow;

        #region IDisposable Support

        // 重複する呼び出しを検出するには
        private bool disposedValue;

        /// <summary>
        /// マネージリソースを破棄する
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // CloseAction is cleared before the view model is disposed, so it no longer
                    // holds this window's Close.
                    vm.CloseAction = null;
                    vm.Dispose();
                    DataContext = null; // 参照を切らないと defaultstyleKeyプロパティがちゃんと動作しない。
                }

                // Set even when disposing is false, so any later call skips the whole body.
                disposedValue = true;
            }
        }

        /// <summary>
        /// 破棄する
        /// </summary>
        public void Dispose()
        {
            // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable Support

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="viewModel"></param>
        public DesignedExportView(DesignedExportViewModel viewModel)
        {
            draggingData = [];

            InitializeComponent();

            this.vm = viewModel;
            Tag = vm.Model.DialogService.WindowGuid;
            DataContext = vm;
            // 非表示にしておかないと移動時にちらつく
            Visibility = Visibility.Collapsed;

            // ??= keeps a CloseAction the view model already has; only a null one is pointed at
            // this window's Close.
            vm.CloseAction ??= new Action(Close);
            DragDropInitialize();
        }

        // ロード時にウィンドウサイズと位置を初期化する
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs once layout is loaded, so the size and centering are computed for the screen
            // the window is on before it is made visible.
            var screen = WindowsUtils.GetScreenOfWindow(this);
            WindowsUtils.SetWindowCenterAndModifySize(this, screen);
            // resizeが終わって表示
            Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Disposing on Closed tears down the view model once the window is gone; the flag makes a
        /// second Dispose harmless.
        /// </summary>
        private void Window_Closed(object sender, System.EventArgs e)
        {
            Dispose();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void DesignedExportFieldListDataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            GridUtils.FlexGridScrollViwerModified(sender);
        }

        private void DragDropInitialize()
        {
            // The grid is both drag source and drop target, so DD_DragDrop fires when the rows are
            // dropped back on it.
            dragDropManager.RegisterDropTarget(DesignedExportFieldListDataGrid, true);
            // Drop example: rows 1 and 2 of seven (A..G) are dragged and dropped on row 5. 5 >= 1
            // + 2, so the target becomes 3. Removing B and C leaves [A,D,E,F,G]. Inserting at 3
            // and 4 gives [A,D,E,B,C,F,G]. A target past the shortened list is clamped to its
            // count, which appends the rows.
            dragDropManager.DragDrop += DD_DragDrop;
            // Both drag markers are hidden, so the only visible feedback is the reordered rows
            // after the drop.
            dragDropManager.TargetMarker.Visibility = Visibility.Collapsed;
            dragDropManager.SourceMarker.Visibility = Visibility.Collapsed;
        }

        private void Preview_MouseDown_grid(object sender, MouseButtonEventArgs e)
        {
            // Any exception, including the one for a row whose item is not a
            // HeaderFieldItemViewModel, ends the drag setup and is shown in an error dialog
            // instead of leaving the handler.
            try
            {
                // ctrlキーがダウンされているとき
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    // 期待したセンダーならば
                    // クリックされたセルの詳細を取得する

                    // セルを抽出する
                    var tap = DesignedExportFieldListDataGrid.HitTest(e);

                    // グリッド外をクリックしていないとき、処理続行
                    if (tap.CellRange != null)
                    {
                        // 既存のドラッグ情報をクリアする
                        draggingData.Clear();

                        // 選択中の行からドラッグ情報を生成する
                        foreach (var row in DesignedExportFieldListDataGrid.Rows)
                        {
                            // 行内の任意のセルの選択状態が「選択中」であったならば
                            if (DesignedExportFieldListDataGrid.GetSelectedState(row.Index, tap.CellRange.Column) == GridSelectedState.Selected)
                            {
                                // dragcellに1行分のセルを追加する
                                if (row.DataItem is not HeaderFieldItemViewModel item)
                                {
                                    throw new Exception("行のデータをHeaderFieldItemViewModelに変換できませんでした。");
                                }

                                // Rows are visited top to bottom, so draggingData keeps the
                                // selected rows in grid order, which is the order DD_DragDrop
                                // reinserts them in.
                                draggingData.Add(item);
                            }
                        }

                        // ドラッグ前の行位置を記憶する
                        draggedRow = DesignedExportFieldListDataGrid.Selection == null ? 0 : DesignedExportFieldListDataGrid.Selection.Row;

                        // セル間ドラッグ操作を開始する
                        dragDropManager.DoDragDrop(DesignedExportFieldListDataGrid, e, DragDropEffect.Move);
                    }

                    // Marked handled whenever Ctrl is held, even outside the cells, so the grid's
                    // own mouse-down handling is skipped for Ctrl-clicks.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString(), this);
            }
        }

        /// <summary>
        /// ドラッグ・アンド・ドロップ
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void DD_DragDrop(object source, DragDropEventArgs e)
        {
            // ドロップ時の位置(デフォルトはドラッグ前の行位置)
            int targetRow = draggedRow;

            // 移動先が指定されているとき
            if (currentHitTest is not null && currentHitTest.Row >= 0)
            {
                // ドロップ位置を移動先の位置に更新する
                targetRow = currentHitTest.Row;
            }

            // 後ろへ移動させているとき
            if (targetRow >= draggedRow + draggingData.Count)
            {
                // 移動先位置を移動する要素数分減算する
                targetRow -= draggingData.Count;
            }

            // 移動元要素を削除する
            foreach (var item in draggingData)
            {
                // ヘッダ項目を削除する
                vm.Model.HeaderFieldList.Remove(item.Model);
            }

            // 指定行数が総行数を超過しているとき
            if (targetRow > vm.Model.HeaderFieldList.Count)
            {
                // 指定行数を最終行位置に修正する
                targetRow = vm.Model.HeaderFieldList.Count;
            }

            // 移動先位置に移動元要素を挿入する
            foreach (HeaderFieldItemViewModel item in draggingData)
            {
                // 指定位置にヘッダ項目を挿入する
                vm.Model.HeaderFieldList.Insert(targetRow++, item.Model);
            }
        }

        /// <summary>
        /// Only moves with the left button pressed update the position, and a null hit test keeps
        /// the previous one.
        /// </summary>
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            // 左クリック中のとき
            if (e.MouseDevice.LeftButton == MouseButtonState.Pressed)
            {
                // クリックされたセルの詳細を取得する
                GridHitTestInfo? info = DesignedExportFieldListDataGrid.HitTest(e);

                // 詳細が取得できたとき
                if (info is not null)
                {
                    // 現在位置を更新する
                    currentHitTest = info;
                }
            }
        }

    }
}
