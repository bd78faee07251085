/*
 * Code-behind for a category settings window built on a C1 DataGrid. As each row and row header
 * loads, it gets a Storyboard that animates its vertical offset, kept in the presenter's Tag. The
 * handlers close the window and add new items unless the current category type is Category500. On
 * closing, unsaved tracked changes prompt a save. Deletion is blocked for locked or in-use rows,
 * and the IsEnable cell cannot be edited on in-use rows.
 */
using C1.WPF.DataGrid;

using System;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Prisarix
{
	/// <summary>
	/// CateSettingWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class CateSettingWindow : Window
	{
		/// <summary>
		/// Static, so the value is shared by every instance of this window.
		/// </summary>
		private static int セット順番 = 1;
		private static ObservableCollection<dynamic> _currentItems = new ObservableCollection<dynamic>();

		#region DataGrid操作

		private void grid_LoadedRowPresenter(object sender, DataGridRowEventArgs e)
		{
			Storyboard story = new Storyboard();
			DoubleAnimation anim = new DoubleAnimation();
			anim.Duration = TimeSpan.FromMilliseconds(200);
			Storyboard.SetTarget(anim, e.Row.Presenter);
			// This path only resolves if RenderTransform is a TranslateTransform, which the
			// presenter is given two lines below.
			Storyboard.SetTargetProperty(anim, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.Y)"));
			story.Children.Add(anim);
			(e.Row.Presenter as FrameworkElement).Tag = story;
			(e.Row.Presenter as UIElement).RenderTransform = new TranslateTransform();
		}

		private void grid_LoadedRowHeaderPresenter(object sender, DataGridRowEventArgs e)
		{
			Storyboard story = new Storyboard();
			DoubleAnimation anim = new DoubleAnimation();
			anim.Duration = TimeSpan.FromMilliseconds(200);
			Storyboard.SetTarget(anim, e.Row.HeaderPresenter);
			// Same setup as the row presenter, aimed at the row header so both can move together.
			Storyboard.SetTargetProperty(anim, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.Y)"));
			story.Children.Add(anim);
			(e.Row.HeaderPresenter as FrameworkElement).Tag = story;
			(e.Row.HeaderPresenter as UIElement).RenderTransform = new TranslateTransform();
		}
		#endregion

		#region イベントハンドラー
		private void 閉じるButton_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		private void 新規Button_Click(object sender, RoutedEventArgs e)
		{
			// Category500 gets no new items from this button.
			if (CurrentCategoryType == typeof(Category500))
			{
				return;
			}

			AddNewItem();
		}


		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Focus is moved and then cleared so the focused control loses focus before the change
			// check runs.
			this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
			Keyboard.ClearFocus();

			// When Is閉じるだけ is set, the window closes with no save prompt at all.
			if (Is閉じるだけ)
			{
				return;
			}

			// Only tracked changes trigger the prompt: Yes saves and lets the window close (a failed
			// save keeps it open), Cancel keeps it open, and No closes without saving.
			if (context.ChangeTracker.HasChanges())
			{
				MessageBoxResult result = Utils.Context登録確認(this, MessageBoxButton.YesNoCancel);
				if (result == MessageBoxResult.Yes)
				{
					try
					{
						UpdateRecord();
					}
					catch (Exception ex)
					{
						new MessageBoxEx("エラーが発生しました。" + "\r\n" + "\r\n" + "エラー内容" + "\r\n" + ex, MessageBoxButton.OK, MessageBoxImage.Error, null).ShowDialog();
						e.Cancel = true;
					}
				}
				else if (result == MessageBoxResult.Cancel)
				{
					e.Cancel = true;
				}
			}
		}

		private void categoryDataGrid_DeletingRows(object sender, DataGridDeletingRowsEventArgs e)
		{
			// The first locked or in-use row cancels the whole deletion, including rows that could
			// be deleted, and shows a single message.
			foreach (var row in e.DeletedRows)
			{
				dynamic dItem = row.DataItem;
				if (dItem.IsLocked)
				{
					MessageBox.Show("一部の既定の分類（空の分類など）は、削除できません。", "確認", MessageBoxButton.OK);
					e.Cancel = true;
					return;
				}
				if (dItem.IsUsedCount > 0)
				{
					MessageBox.Show("利用中の分類があるので、削除できません。", "確認", MessageBoxButton.OK);
					e.Cancel = true;
					return;
				}
			}
		}

		private void categoryDataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
		{
			dynamic row = e.Row.DataItem;

			// A row with IsUsedCount above zero keeps its IsEnable value; EndEditRow(false) ends
			// the row edit without committing it.
			if (e.Column.Name == "IsEnable" && row.IsUsedCount > 0)
			{
				e.Cancel = true;
				categoryDataGrid.EndEditRow(false);
			}

		}

		#endregion
	}
}
