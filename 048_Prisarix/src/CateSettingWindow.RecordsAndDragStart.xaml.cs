/*
 * Writes one grid row of category settings into the matching category table, and decides whether a
 * mouse-down on the category grid should start a drag of the current selection.
 * SetItemToCategoryRecord chooses the table from the row's CategoryName and finds an existing
 * record or adds a new one. It then hands that record to SetCategoryItem, which copies the row's
 * text and flag values onto it. Each call to SetCategoryItem takes the next number from the shared
 * counter セット順番, so the order of the calls sets the stored 順番 values.
 */
using System;
using System.Linq;
using System.Windows;
using C1.WPF.DataGrid;

namespace Prisarix
{
	/// <summary>
	/// CateSettingWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class CateSettingWindow : Window
	{
		//グリッドの選択項目をデータベースに登録
		private void SetItemToCategoryRecord(DateTime dt, CategoryInputOutput item, int tgtID)
		{
			//カテゴリーテーブルを指定
			switch (item.CategoryName)
			{
				// Category000 and Category010 match a record by tgtID or by the same 名前, so a row
				// whose ID is not found can still update a record of the same name instead of
				// adding a duplicate.
				case "Category000":
					{
						// If both the ID and the name match records, ordering by ID takes the one
						// with the lowest ID; for example, records 3 and 7 would give 3.
						var itemCategory = context.Category000.Where(x => x.ID == tgtID || x.名前 == item.名前).OrderBy(x => x.ID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category000();
							// Add only stages the new entity in context; it has no ID from the
							// database yet, and this method does not save.
							context.Category000.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category010":
					{
						var itemCategory = context.Category010.Where(x => x.ID == tgtID || x.名前 == item.名前).OrderBy(x => x.ID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category010();
							context.Category010.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category020":
					{
						// From here on, every table is matched by tgtID alone, so a row with an
						// unknown ID always adds a new record, even if one with the same name
						// exists.
						var itemCategory = context.Category020.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category020();
							context.Category020.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category030":
					{
						var itemCategory = context.Category030.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category030();
							context.Category030.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category040":
					{
						var itemCategory = context.Category040.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category040();
							context.Category040.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category050":
					{
						var itemCategory = context.Category050.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category050();
							context.Category050.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category100":
					{
						Category100 itemCategory = context.Category100.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category100();
							context.Category100.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category110":
					{
						Category110 itemCategory = context.Category110.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category110();
							context.Category110.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category120":
					{
						Category120 itemCategory = context.Category120.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category120();
							context.Category120.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category130":
					{
						Category130 itemCategory = context.Category130.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category130();
							context.Category130.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category140":
					{
						Category140 itemCategory = context.Category140.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category140();
							context.Category140.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category200":
					{
						Category200 itemCategory = context.Category200.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category200();
							context.Category200.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category210":
					{
						Category210 itemCategory = context.Category210.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category210();
							context.Category210.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category220":
					{
						Category220 itemCategory = context.Category220.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category220();
							context.Category220.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category230":
					{
						Category230 itemCategory = context.Category230.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category230();
							context.Category230.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category240":
					{
						Category240 itemCategory = context.Category240.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category240();
							context.Category240.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category300":
					{
						Category300 itemCategory = context.Category300.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category300();
							context.Category300.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category310":
					{
						Category310 itemCategory = context.Category310.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category310();
							context.Category310.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category320":
					{
						Category320 itemCategory = context.Category320.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category320();
							context.Category320.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category330":
					{
						Category330 itemCategory = context.Category330.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category330();
							context.Category330.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category340":
					{
						Category340 itemCategory = context.Category340.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category340();
							context.Category340.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				case "Category400":
					{
						Category400 itemCategory = context.Category400.Where(x => x.ID == tgtID).FirstOrDefault();
						if (itemCategory == null)
						{
							itemCategory = new Category400();
							context.Category400.Add(itemCategory);
						}
						SetCategoryItem(dt, item, itemCategory);
						break;
					}
				// A CategoryName that matches no case changes nothing, and since SetCategoryItem
				// is not called, セット順番 is not advanced.
				default:
					break;
			}
		}

		/// <summary>
		/// データベースに項目を登録する
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="item"></param>
		/// <param name="itemCategory"></param>
		private static void SetCategoryItem(DateTime dt, CategoryInputOutput item, dynamic itemCategory)
		{
			// 順番 comes from the shared counter, not from the row, so the stored order follows the
			// call order: starting at 5, three rows get 5, 6 and 7.
			itemCategory.順番 = セット順番;
			itemCategory.名前 = item.名前;
			itemCategory.ふりがな = item.ふりがな;
			itemCategory.説明 = item.説明;
			// bool.Parse accepts only "True" or "False", ignoring case and surrounding spaces; any
			// other text throws FormatException and null throws ArgumentNullException, which stops
			// this row before the counter is advanced.
			itemCategory.IsDefault = bool.Parse(item.IsDefault);
			itemCategory.IsEnable = bool.Parse(item.IsEnable);
			itemCategory.Color = item.Color;
			itemCategory.Style = item.Style;
			itemCategory.Is履歴表示除外 = bool.Parse(item.Is履歴表示除外);
			itemCategory.IsLocked = bool.Parse(item.IsLocked);
			// Both timestamps and both user fields are set to the same values whether the record
			// was just added or already existed.
			itemCategory.CreatedAt = dt;
			itemCategory.UpdatedAt = dt;
			itemCategory.CreatedBy = "Admin";
			itemCategory.UpdatedBy = "Admin";
			// The counter goes up only after every assignment has succeeded, so a row that throws
			// does not use up an order number.
			セット順番++;
		}

		private void grid_SelectionDragStarted(object sender, DataGridSelectionDragStartedEventArgs e)
		{
			// The start point is kept in a field so that later mouse handling can compare against
			// where the press began.
			_draggingStartPoint = e.GetPosition(null);
			var cell = categoryDataGrid.GetCellFromPoint(_draggingStartPoint);
			// A drag is only marked when the press lands on a cell that is already part of the
			// selection; pressing an unselected cell or empty space leaves the grid's normal
			// selection dragging in place.
			if (cell != null && categoryDataGrid.Selection.SelectedCells.Contains(cell))
			{
				_draggingSelection = true;
				// Cancelling the grid's own selection drag keeps the current selection from being
				// changed by this press, while _draggingSelection records that the selected cells
				// are to be dragged.
				e.Cancel = true;
			}
		}
	}
}
