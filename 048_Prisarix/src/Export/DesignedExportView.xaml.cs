/*
 * Code-behind for a window whose grid lists header fields and lets the user reorder them by
 * dragging a selection. The drag handlers share three fields: the start point, a flag for moving a
 * selection, and a signed row offset. The delta handler slides rows with per-row storyboards built
 * when each presenter loads. The completion handler moves entries in the model's HeaderFieldList,
 * reselects the moved items, renumbers Order from 1 and calls ResetOrder. The window starts
 * collapsed and is shown only after Window_Loaded has positioned it.
 */
using C1.WPF.DataGrid;
using Prisarix.Export;
using System.Windows;
using System.ComponentModel;
using System;
using Prisarix.Utility;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.Linq;

namespace Prisarix.Export
{
	/// <summary>
	/// DesignedExportView.xaml の相互作用ロジック
	/// </summary>
	public partial class DesignedExportView : Window
	{
		/// <summary>
		/// Created with the window and set as DataContext, so RemoveRow_Click's DataContext cast
		/// and the drag handlers reach this same instance unless DataContext is replaced.
		/// </summary>
		private DesignedExportViewModel vm = new DesignedExportViewModel();
		public DesignedExportView()
		{
			InitializeComponent();
			
			this.DataContext = vm;

			// Only fills CloseAction when it is unset, so the view model can close the window.
			if (vm.CloseAction == null)
			{
				vm.CloseAction = new Action(() => { this.Close(); });
			}

			// Kept collapsed until Window_Loaded has placed it, then made visible there.
			Visibility = Visibility.Collapsed;
			WindowStartupLocation = WindowStartupLocation.CenterScreen;
		}

		/// <summary>
		/// Set in grid_SelectionDragStarted, read in grid_SelectionDragDelta.
		/// </summary>
		Point _draggingStartPoint;
		bool _draggingSelection = false;
		/// <summary>
		/// Signed count of rows the selection has passed: positive moving down, negative moving up.
		/// It is computed on each delta and read on completion.
		/// </summary>
		int _rowsNumberOffset;

		private void Presenter_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			// A right-click makes the clicked row both current and selected.
			HeaderFieldListDataGrid.CurrentRow = (sender as DataGridRowPresenter).Row;
			HeaderFieldListDataGrid.SelectedItem = (sender as DataGridRowPresenter).Row.DataItem;
			HeaderFieldListDataGrid.SelectedIndex = (sender as DataGridRowPresenter).Row.Index;
		}


		/// <summary>カラムプレゼンター読み込み時</summary>
		private void IncomingDataGrid_LoadedCellPresenter(object sender, DataGridCellEventArgs e)
		{
			var vm = (HeaderFieldItemViewModel)e.Cell.Row.DataItem;
		}

		/// <summary>カラムプレゼンター解放時</summary>
		private void IncomingDataGrid_UnloadedCellPresenter(object sender, DataGridCellEventArgs e)
		{
			(e.Cell.Presenter as System.Windows.Controls.Control).Foreground = new SolidColorBrush(Colors.Black);
		}

		/// <summary>行削除ボタンクリック</summary>
		private void RemoveRow_Click(object sender, RoutedEventArgs e)
		{
			var cell = HeaderFieldListDataGrid.GetCellFromFrameworkElement(sender as System.Windows.Controls.Button);
			((DesignedExportViewModel)this.DataContext).RemoveRow((HeaderFieldItemViewModel)cell.Row.DataItem);
		}

		/// <summary>行ドラッグ開始時</summary>
		private void grid_SelectionDragStarted(object sender, DataGridSelectionDragStartedEventArgs e)
		{
			_draggingStartPoint = e.GetPosition(null);

			var cell = HeaderFieldListDataGrid.GetCellFromPoint(_draggingStartPoint);
			if (cell != null
				&& HeaderFieldListDataGrid.Selection.SelectedCells.Contains(cell))
			{
				_draggingSelection = true;

				// The drag starts on a cell already selected, so the grid's own selection drag is
				// cancelled and the gesture is treated as a move of the selected rows.
				e.Cancel = true;
			}
		}

		/// <summary>行ドラッグ時</summary>
		private void grid_SelectionDragDelta(object sender, DataGridSelectionDragEventArgs e)
		{
			if (_draggingSelection)
			{
				var current = e.GetPosition(null);
				var deltaY = current.Y - _draggingStartPoint.Y;
				double targetY = 0;

				int start, end, direction = 1;
				if (deltaY > 0)
				{
					// Moving down: the scan starts at the first row below the selection and may
					// run to the last row.
					start = HeaderFieldListDataGrid.Selection.SelectedRows.Max(r => r.Index) + 1;
					end = HeaderFieldListDataGrid.Rows.Count - 1;
				}
				// Moving up.
				else
				{ 
					start = HeaderFieldListDataGrid.Selection.SelectedRows.Min(r => r.Index) - 1;
					end = 0;
					direction = -1;
				}

				_rowsNumberOffset = 0;
				// Each step consumes one row's height while the remaining drag distance exceeds
				// it. With 30px rows and deltaY 75 moving down: 30<75 gives offset 1, remainder
				// 45; 30<45 gives offset 2, remainder 15; 30>=15 stops. Moving up, heights are
				// negated and compared the same way.
				for (int i = start; direction > 0 ? i <= end : i >= end; i += direction)
				{
					double size = HeaderFieldListDataGrid.Rows[i].ActualHeight * direction;
					if (direction > 0 ? size >= deltaY : size <= deltaY)
						break;

					targetY += size;
					deltaY -= size;
					_rowsNumberOffset += direction;
				}

				// The summed height of the selection is how far each passed-over row shifts the
				// other way, opening the gap.
				var selectedSize = 0.0;
				foreach (DataGridRow row in HeaderFieldListDataGrid.Selection.SelectedRows)
				{
					selectedSize += row.ActualHeight;
				}

				foreach (DataGridRow row in HeaderFieldListDataGrid.Viewport.Rows)
				{
					double offset = 0;
					if (HeaderFieldListDataGrid.Selection.SelectedRows.Contains(row))
					{
						offset = targetY;
						System.Windows.Controls.Panel.SetZIndex(row.Presenter, 1);
						System.Windows.Controls.Panel.SetZIndex(row.HeaderPresenter, 1);
					}
					else
					{
						// True only for rows between start and start+_rowsNumberOffset, the rows
						// the selection has passed.
						var updown = direction > 0 ? row.Index >= start && row.Index < start + _rowsNumberOffset : row.Index <= start && row.Index > start + _rowsNumberOffset;
						if (updown)
						{
							offset = -selectedSize * direction;
						}

						System.Windows.Controls.Panel.SetZIndex(row.Presenter, 0);
						System.Windows.Controls.Panel.SetZIndex(row.HeaderPresenter, 0);
					}

					// Storyboards come from Tag, set by the Loaded presenter handlers. They
					// restart only when their target changes, so each mouse move does not restart
					// them.
					var presenterAnimation = row.Presenter.Tag as Storyboard;
					var presenterDouble = (DoubleAnimation)presenterAnimation.Children[0];

					if (presenterDouble.To != offset)
					{
						presenterDouble.To = offset;
						presenterAnimation.Begin();
					}

					var titleAnimation = row.HeaderPresenter.Tag as Storyboard;
					var titleDouble = (DoubleAnimation)titleAnimation.Children[0];

					if (titleDouble.To != offset)
					{
						titleDouble.To = offset;
						titleAnimation.Begin();
					}
				}
			}
		}

		/// <summary>行ドラッグ終了時</summary>
		private void grid_SelectionDragCompleted(object sender, DataGridSelectionDragEventArgs e)
		{
			var hfl = vm.Model.HeaderFieldList;

			// Moving selected rows up or down?
			if (_draggingSelection)
			{
				// Stops every animation and zeroes each transform, so rows are drawn at their real
				// positions once the list is reordered.
				foreach (DataGridRow row in HeaderFieldListDataGrid.Viewport.Rows)
				{
					var presenterAnimation = (Storyboard)(row.Presenter.Tag);
					presenterAnimation.Stop();

					var presenterTransform = (TranslateTransform)(row.Presenter.RenderTransform);
					presenterTransform.Y = 0.0;

					var titleAnimation = (Storyboard)(row.HeaderPresenter.Tag);
					titleAnimation.Stop();

					var titleTransform = (TranslateTransform)(row.HeaderPresenter.RenderTransform);
					titleTransform.Y = 0.0;
				}

				_draggingSelection = false;

				var list = new System.Collections.Generic.List<HeaderFieldItemViewModel>();
				// Data items are captured before the list moves so the same items can be
				// reselected afterwards.
				var rows = HeaderFieldListDataGrid.Selection.SelectedRows.Select(r => r.DataItem).ToList();
				foreach (var row in rows)
				{
					list.Add((HeaderFieldItemViewModel)row);
				}

				// 選択行の先頭の行と最終行のインデックスを取得して、
				// 普通に先頭行と最終行だけで行番号差の差分を計算すると、
				// 選択範囲内に編集不可行がいたときにズレが発生する
				int min = hfl.IndexOf(((HeaderFieldItemViewModel)HeaderFieldListDataGrid.Rows.Where(r => r.Index == HeaderFieldListDataGrid.Selection.SelectedRows.Min(x => x.Index)).First().DataItem).Model);
				int max = hfl.IndexOf(((HeaderFieldItemViewModel)HeaderFieldListDataGrid.Rows.Where(r => r.Index == HeaderFieldListDataGrid.Selection.SelectedRows.Max(x => x.Index)).First().DataItem).Model);

				// The count spans min to max in the model list.
				var selRCnt = max - min + 1;


				// Move rows to the desired destination.
				for (var i = 0; i < Math.Abs(_rowsNumberOffset); i++)
				{
					if (_rowsNumberOffset > 0)
					{
						int x = 0;
						// A single-row selection may go one position further than a multi-row one.
						if (selRCnt == 1) x = 1;

						// 最終行付近でこれ以上移動できない場合中断する
						if (min + _rowsNumberOffset > (hfl.Count - 1 - HeaderFieldListDataGrid.Rows.BottomRows.Count + x))
						{
							// Returning here skips the reselection, renumbering and ResetOrder
							// below.
							return;
						}

						// 下部固定行が存在する場合、固定行付近でこれ以上移動できない場合中断する
						if (HeaderFieldListDataGrid.Rows.BottomRows.Count > 0)
						{
							if (max + _rowsNumberOffset >= hfl.Count)
							{
								return;
							}
						}

						var moveModel = hfl[(max + _rowsNumberOffset)];
						hfl.Remove(moveModel);
						hfl.Insert(min, moveModel);
					}
					else
					{
						// 最初の行付近でこれ以上移動できない場合中断する
						if ((min + _rowsNumberOffset) < 0)
						{
							return;
						}

						// Moving up, the entry offset rows above min is moved to max, behind the
						// block.
						var moveModel = hfl[(min + _rowsNumberOffset)];
						hfl.Remove(moveModel);
						hfl.Insert(max, moveModel);
					}
				}

				// Rows are looked up by the captured data items, so selection follows the items to
				// their new positions.
				HeaderFieldListDataGrid.Selection.BeginUpdate();
				HeaderFieldListDataGrid.Selection.Clear();
				foreach (var item in rows)
				{
					if (item != null)
					{
						var newRow = HeaderFieldListDataGrid.Rows[item];
						HeaderFieldListDataGrid.Selection.Add(newRow, newRow);
					}
				}
				HeaderFieldListDataGrid.Selection.EndUpdate();

				// Order is renumbered 1-based in grid order. Rows without a data item are skipped,
				// and a value is written only when it differs.
				var num = 1;
				foreach (var dgRow in HeaderFieldListDataGrid.Rows)
				{
					var dgvm = dgRow.DataItem;
					if (dgvm != null)
					{
						var row = (HeaderFieldItemViewModel)dgvm;

						if (row.Order.Value != num)
						{
							row.Order.Value = num;
						}

						num++;
					}
				}

				HeaderFieldListDataGrid.Refresh(false, true, true, true, true);
				vm.ResetOrder();
			}
		}

		/// <summary>行プレゼンター読み込み時</summary>
		private void grid_LoadedRowPresenter(object sender, DataGridRowEventArgs e)
		{
			// A 200ms animation of the presenter's TranslateTransform.Y is kept in Tag for the
			// delta handler. RenderTransform must be the TranslateTransform, since the completion
			// handler casts it.
			var animation = new Storyboard();
			var rowAnimation = new DoubleAnimation()
			{
				Duration = TimeSpan.FromMilliseconds(200),
			};

			Storyboard.SetTarget(rowAnimation, e.Row.Presenter);
			Storyboard.SetTargetProperty(rowAnimation, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.Y)"));
			animation.Children.Add(rowAnimation);
			e.Row.Presenter.Tag = animation;

			e.Row.Presenter.RenderTransform = new TranslateTransform();
		}

		/// <summary>行ヘッダープレゼンター読み込み時</summary>
		private void grid_LoadedRowHeaderPresenter(object sender, DataGridRowEventArgs e)
		{
			// Same storyboard setup for the row header, so the header slides with its row.
			var animation = new Storyboard();
			var rowAnimation = new DoubleAnimation()
			{
				Duration = TimeSpan.FromMilliseconds(200),
			};

			Storyboard.SetTarget(rowAnimation, e.Row.HeaderPresenter);
			Storyboard.SetTargetProperty(rowAnimation, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.Y)"));
			animation.Children.Add(rowAnimation);
			e.Row.HeaderPresenter.Tag = animation;

			e.Row.HeaderPresenter.RenderTransform = new TranslateTransform();
		}




		private void ComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
		}

		/// <summary>ウィンドウの閉じるボタン押下時</summary>
		private void Window_Closing(object sender, CancelEventArgs e)
		{
			vm.OnWindowClosing();
		}

		/// <summary>ウィンドウ読み込み時</summary>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// Switching to Manual lets the location set by the utility call take effect instead of
			// CenterScreen.
			WindowStartupLocation = WindowStartupLocation.Manual;

			var rect = Prisarix.Utility.WindowsUtils.GetScreenOfWindow(this);
			Prisarix.Utility.WindowsUtils.SetWindowLocationAndSizeOnLoopCount(this, rect.WorkingArea, double.NaN, double.NaN);

			this.Visibility = Visibility.Visible;
		}
	}
}
