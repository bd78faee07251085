/*
 * Turns pointer input on grid cells into selection, sorting, option menus and editing, moves cell
 * text to and from the clipboard, fills the grid with sample rows at design time, and writes grid
 * contents as CSV, tab-separated text or HTML. Each tap handler converts the view range to a model
 * range, raises a cancellable GridInputEventArgs, and then branches on the cell type. Cut and Copy
 * build tab-and-line text with GetClipString. PasteAsync hands clipboard text to SetClipString,
 * which writes values row by row inside row edits and raises BeginningEdit and CellEditEnded for
 * each cell. The Save overloads chain from file name to stream to StreamWriter, and SaveText takes
 * a four-string parameter array: separator, text to replace, replacement and cell format.
 */
using C1.CodeGeneration;
using SA3;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using C1.DataCollection;
using C1.WPF.Core;
using C1.WPF.Input;
namespace C1.WPF.Grid
{
	/// <summary>
	/// Represents a control that displays data in a customizable flexible grid.
	/// </summary>
	public partial class FlexGrid : C1GridControl, IAutomationProperties, IGridPrintFactory
	{
		/// <summary>Handles the <see cref="E:C1.WPF.Grid.C1GridControl.CellTapped" /> event.</summary>
		/// <param name="e">The <see cref="T:C1.WPF.Grid.GridControlTapEventArgs" /> instance containing the event data.</param>
		protected internal sealed override async void OnCellTapped(GridControlTapEventArgs e)
		{
			// Tap ranges arrive in view coordinates; they are converted here so subscribers and
			// the branches below work with a model cell type and range.
			var (type, range) = _adapter.ConvertToModelRange(e.CellRange);
			GridInputEventArgs ge = new GridInputEventArgs(true, type.Value, range, e.Event);
			// Raises the public event first; a subscriber that sets Cancel suppresses all default
			// handling below.
			this.OnCellTapped(ge);
			if (ge.Cancel)
				return;
			
			if (ge.CellType == GridCellType.TopLeft)
			{
				// Tapping the top left cell selects the entire grid.
				bool cancel = await FinishRowEditing(false, true);

				// Selecting everything only happens when FinishRowEditing returns true, so a
				// pending row edit that cannot be finished leaves the selection unchanged.
				if (cancel)
				{
					SelectAll();

					if (Selection != null)
						SetCursor(Selection.Row, Selection.Column);
				}
			}
			else if((ge.CellType == GridCellType.ColumnHeader))
			{
				// Uses Column2, the last column of the tapped range, so a header spanning several
				// columns maps to its right-most column.
				var col = this.Columns[ge.CellRange.Column2];

				if (e.Event.IsRightTapped && ColumnOptionsMenuVisibility != GridColumnOptionsMenuVisibility.Collapsed)
				{
					// Passing -1 as the row targets only the column, so the header becomes visible
					// before its drop-down is opened; the drop-down opens only if a header cell
					// view is realized.
					ScrollIntoView(-1, col.Index, padding: 8, disableAnimation: true);

					if (GetCellView(e.CellRange)?.Content is GridColumnHeaderCell headerCell)
						headerCell.IsOptionsDropDownOpen = true;
				}
				else if (col.ActualAllowSorting && ( await FinishRowEditing(false, true)))
				{
					string sortPath = col.ActualSortMemberPath;
					if (DataCollection.CanSort(sortPath))
					{
						var sortDescriptions = DataCollection.GetSortDescriptions().ToList();
						var oldsd = sortDescriptions.FirstOrDefault(sd => sd.SortPath == sortPath);
						
						// Sort cycles per click: not sorted → Ascending, Ascending → Descending,
						// Descending → null, which removes the column from the sort.
						SortDirection? newDir = 
							oldsd == null ?
								SortDirection.Ascending : 
								oldsd.Direction == SortDirection.Descending ? null : (SortDirection?)SortDirection.Descending;

						// Touch or a modifier key keeps the other columns' sort descriptions and
						// replaces only this column's, giving a multi-column sort; a plain click
						// clears them so only this column sorts.
						if (ge.Event.PointerDeviceType == C1PointerDeviceType.Touch || ge.Event.IsCtrlPressed || ge.Event.IsShiftPressed || ge.Event.IsCommandPressed == true)
						{
							if (oldsd != null)
								sortDescriptions.Remove(oldsd);
						}
						else
							sortDescriptions.Clear();

						if (newDir != null)
							sortDescriptions.Add(new SortDescription(sortPath, newDir.Value));

						try
						{
							// Any exception from SortAsync is swallowed; the selection menu is
							// hidden only after a successful sort.
							await DataCollection.SortAsync(sortDescriptions.ToArray());

							ShowGridSelectionMenu(false, null);
						}
						catch { }
					}
				}
			}
			else if (ge.CellType == GridCellType.ColumnFooter)
			{
				if (e.Event.IsRightTapped && ColumnOptionsMenuVisibility != GridColumnOptionsMenuVisibility.Collapsed)
				{
					ScrollIntoView(e.CellRange, padding: 8, disableAnimation: true);
					if (GetCellView(e.CellRange)?.Content is GridSummaryCell cell)
						cell.IsOptionsDropDownOpen = true;
				}
			}
			else if (ge.CellType == GridCellType.RowHeader)
			{
				// A row-header tap needs cell or row selection mode, at least one visible column,
				// and editing that finishes.
				if ((this.SelectionMode.IsCellSelection() || this.SelectionMode.IsRowSelection())
					&& this.Cells.VisibleColumnsCount > 0
					&& this.FinishEditing(false, true))
				{
					// Moves the cursor to the tapped row while keeping the current cursor column,
					// or column 0 when there is no cursor.
					if (this.SetCursor(ge.CellRange.Row, (CursorRange != null ? CursorRange.Column : 0)))
					{
						// Both columns are -1, so the scroll targets the rows only.
						var rs2 = new GridCellRange(CursorRange.Row, -1, CursorRange.Row2, -1);
						ScrollIntoView(rs2, padding: 8);

						List<GridCellRange> rs = new List<GridCellRange>();
						if (this.SelectedRanges != null)
						{
							// Ctrl or Command adds to the existing ranges only in multi-range
							// mode; otherwise the new range replaces them.
							if (ge.Event.IsCtrlPressed || ge.Event.IsCommandPressed == true)
							if (this.SelectionMode.IsMultiRange())
								rs.AddRange(this.SelectedRanges);
						}

						// Spans every display column of the cursor rows; for example, row 5 in an
						// eight-column grid gives (5,0)-(5,7).
						GridCellRange rcsel = new GridCellRange(CursorRange.Row, 0, CursorRange.Row2, this.Cells.DisplayRange.ColumnsCount - 1);
						if (this.SelectionMode.IsMultiple())
							rcsel = this.ExpandToMergedRanges(GridCellType.Cell, rcsel).Item2;
						rs.Add(rcsel);

						this.Select(rs, false, hideSelectionAdorners: false);
						if (ge.Event.IsRightTapped)
						{
							GridControlCellView cellView = null;
							cellView = e.Event.HitTest<GridControlCellView>();
							ShowGridSelectionMenu(true, cellView);
						}
					}
				}
			}
			else if (ge.CellType == GridCellType.Cell)
			{
				var prevCursor = CursorRange;
				if (ge.Event.IsShiftPressed && prevCursor != null && this.SelectionMode.IsMultiple())
				{
					if (FinishEditing(false, true))
					{
						List<GridCellRange> rs = new List<GridCellRange>();
						if (this.SelectedRanges != null)
							rs.AddRange(this.SelectedRanges.Where(r => !r.Intersects(prevCursor)));

						// Shift-extend takes the bounding rectangle of the previous cursor and the
						// tapped cell: cursor (2,1) and tap (5,3) give (2,1)-(5,3). Earlier ranges
						// that touch the old cursor are dropped.
						GridCellRange sel2 = new GridCellRange(Math.Min(prevCursor.Row, ge.CellRange.Row), Math.Min(prevCursor.Column, ge.CellRange.Column), Math.Max(prevCursor.Row2, ge.CellRange.Row2), Math.Max(prevCursor.Column2, ge.CellRange.Column2));
						rs.Add(sel2);

						Select(rs, false, hideSelectionAdorners: false);
						ScrollIntoView(ge.CellRange, padding: 8);
					}
				}
				else if (SetCursor(ge.CellRange.Row, ge.CellRange.Column) && this.CursorRange != null)
				{
					// A mouse tap on an expandable group row toggles its collapsed state instead
					// of selecting; touch input falls through to selection.
					if (Rows[CursorRange.Row] is GridGroupRow row && row.IsExpandable && ge.Event.PointerDeviceType == C1PointerDeviceType.Mouse)
					{
						var isCollapsed = row.IsCollapsed;
						row.IsCollapsed = !isCollapsed;
					}
					else
					{
						// A right-tap inside an existing multi-cell selection that contains the
						// cursor keeps that selection, so the menu acts on it; any other tap
						// reselects.
						if (Selection == null || Selection.IsSingleCell || !Selection.Contains(CursorRange) || !e.Event.IsRightTapped)
						{
							List<GridCellRange> rs = new List<GridCellRange>();
							if (this.SelectedRanges != null)
							{
								if (ge.Event.IsCtrlPressed || ge.Event.IsCommandPressed == true)
								if (this.SelectionMode.IsMultiRange())
									rs.AddRange(this.SelectedRanges);
							}

							rs.Add(CursorRange);

							Select(rs, true, hideSelectionAdorners: false);
						}

						// IsTapToShowMenu gets the cursor from before this tap to decide whether
						// the menu shows.
						ShowGridSelectionMenu(IsTapToShowMenu(ge, prevCursor), null);
					}
				}
			}
		}

		/// <summary>Handles the <see cref="E:C1.WPF.Grid.C1GridControl.CellDoubleTapped" /> event.</summary>
		/// <param name="e">The <see cref="T:C1.WPF.Grid.GridControlTapEventArgs" /> instance containing the event data.</param>
		protected internal sealed override async void OnCellDoubleTapped(GridControlTapEventArgs e)
		{
			var (type, range) = _adapter.ConvertToModelRange(e.CellRange);
			GridInputEventArgs ge = new GridInputEventArgs(true, type.Value, range, e.Event);
			OnCellDoubleTapped(ge);
			// Only a non-right double-tap on a data cell starts a full edit, and the menu is
			// hidden only if editing actually started.
			if (!ge.Cancel && ge.CellType == GridCellType.Cell & !e.Event.IsRightTapped)
			{
				// Do not show, if the cell is readonly
				if (await StartEditingAsync(ge.CellRange.Row, ge.CellRange.Column, fullEdit: true))
				{
					ShowGridSelectionMenu(false, null);
				}
			}
		}

		/// <summary>Handles the <see cref="E:C1.WPF.Grid.C1GridControl.CellLongPressed" /> event.</summary>
		/// <param name="e">The <see cref="T:C1.WPF.Grid.GridControlTapEventArgs" /> instance containing the event data.</param>
		protected internal sealed override void OnCellLongPressed(GridControlTapEventArgs e)
		{
			var (type, range) = _adapter.ConvertToModelRange(e.CellRange);
			GridInputEventArgs ge = new GridInputEventArgs(true, type.Value, range, e.Event);
			this.OnCellLongPressed(ge);
			// A long-press moves the cursor and selects the cell unless it is already selected;
			// only touch input also opens the selection menu.
			if (!ge.Cancel && !ge.Cancel && ge.CellType == GridCellType.Cell && !e.Event.IsRightTapped)
			{
				if (SetCursor(ge.CellRange.Row, ge.CellRange.Column) && this.CursorRange != null)
				{
					if(GetSelectedState(this.CursorRange) != GridSelectedState.Selected)
						this.Select(this.CursorRange, false, false);
				}

				if (ge.Event.PointerDeviceType == C1PointerDeviceType.Touch)
				{
					ShowGridSelectionMenu(true, null);
				}
			}
		}

		// Closes the in-place editor when the keyboard focus moves outside the grid.
		protected sealed override void OnPreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			if (LostFocusEditMode == GridLostFocusEditMode.Ignore || ActiveEditor == null)
				return;
			FlexGrid grid = sender as FlexGrid;
			if (grid == null)
				return;
			FrameworkElement fe = e.NewFocus as FrameworkElement;
			// A null new focus target, or one that has the grid among its parents, keeps the
			// editor open; only focus leaving the grid ends the edit.
			if (fe == null || fe.GetParents(true, true).Any(c => c == grid))
				return;
			// CancelEdit mode discards the row edit, any other mode commits it; the returned task
			// is not awaited.
			grid.FinishRowEditing(LostFocusEditMode == GridLostFocusEditMode.CancelEdit, cancellable: true);
		}

#region Clipboard

		/// <summary>
		/// Copies the selected cells to the <see cref="Clipboard"/> and remove their content.
		/// </summary>
		public virtual void Cut()
		{
			// Cell mode works on the cursor range, every other mode on the whole Selection.
			GridCellRange rng = (SelectionMode == GridSelectionMode.Cell) ? CursorRange : Selection;
			if (rng == null)
				return;

			string text = this.GetClipString(rng, false, false);
			ClipboardEx.SetText(text);

			// Content is cleared only after the text is on the clipboard.
			CutGridContent(rng);
		}

		/// <summary>
		/// Copies the selected range of cells in the <see cref="FlexGrid"/> to the <see cref="Clipboard"/>.
		/// </summary>
		public virtual void Copy(bool includeColumnHeaders = false, bool includeRowHeaders = false)
		{
			GridCellRange rng = (SelectionMode == GridSelectionMode.Cell) ? CursorRange : Selection;
			if (rng == null)
				return;

			string text = this.GetClipString(rng, includeColumnHeaders, includeRowHeaders);
			ClipboardEx.SetText(text);
		}

		internal bool CanPaste(GridCellRange range)
		{
			// True when at least one cell in the range allows editing.
			return range.Cells.Any(r => TopCellFactory.AllowEditing(r));
		}

		/// <summary>
		/// Paste the content from the <see cref="Clipboard"/> to the <see cref="FlexGrid"/>.
		/// </summary>
		[Obsolete("Use PasteAsync instead.", true)]
		public void Paste()
		{
			// Blocks the calling thread until the asynchronous paste completes.
			PasteAsync().GetAwaiter().GetResult();
		}

		/// <summary>
		/// Paste the content from the <see cref="Clipboard"/> to the <see cref="FlexGrid"/>.
		/// </summary>
		public virtual async Task PasteAsync(bool commitChanges = false)
		{
			try
			{
				GridCellRange rng = (SelectionMode == GridSelectionMode.Cell) ? CursorRange : Selection;
				if (rng == null)
					return;

				string text = ClipboardEx.GetText();
				// Any exception while reading the clipboard or pasting is swallowed.
				await SetClipString(text, rng, commitChanges);
			}
			catch { }
		}

		// return a string to be placed in the clipboard. Fully qualifed content, tabs between columns, cr/lf between rows
		private string GetClipString(GridCellRange rng, bool includeColumnHeaders, bool includeRowHeaders)
		{
			var sb = new StringBuilder();

			if (!rng.IsSingleCell)
			{
				GridCellRange next = new GridCellRange(rng.Row, rng.Column);
				// When the range is exactly one merged cell, it is reduced to its top-left cell so
				// the merged value is copied once rather than repeated for every covered cell.
				if (this.MergeManager.GetMergedRange(GridCellType.Cell, next) == rng) // copy first cell in the range when copying whole merged range.
				{
					rng = next;
				}
			}

			var cr = Enumerable.Range(rng.Row, rng.Row2 - rng.Row + 1).Select(i => new ValueTuple<GridCellType, int>(GridCellType.Cell, i));
			var cc = Enumerable.Range(rng.Column, rng.Column2 - rng.Column + 1).Select(i => new ValueTuple<GridCellType, int>(GridCellType.Cell, i));
			var hr = Enumerable.Range(0, this.ColumnHeaderRows.Count).Select(i => new ValueTuple<GridCellType, int>(GridCellType.ColumnHeader, i));
			// Each sequence tags indices with their panel type; concatenating the header sequences
			// in front puts headers first in the output.
			var hc = Enumerable.Range(0, this.RowHeaderColumns.Count).Select(i => new ValueTuple<GridCellType, int>(GridCellType.RowHeader, i));

			bool first = true;
			foreach (var ct in includeColumnHeaders ? hr.Concat(cr) : cr)
			{
				GridRow row = GetRow(ct.Item1, ct.Item2);
				// Data-area rows that are not data rows (for example group rows) are skipped, as
				// are hidden rows; header rows are filtered only by visibility.
				if ((ct.Item1 == GridCellType.Cell && !row.IsDataRow()) || !row.IsVisible)
					continue;

				// Line breaks go between rows, so the text has no trailing newline.
				if (!first)
					sb.AppendLine();

				first = false;

				bool firstcol = true;
				foreach (var cct in includeRowHeaders ? hc.Concat(cc) : cc)
				{
					GridColumn col = GetColumn(cct.Item1, cct.Item2);
					if (!col.IsVisible)
						continue;

					if (!firstcol)
						sb.Append('\t');

					firstcol = false;

					string s = this.GetCellText(GridCellTypeEx.Create(row.Type, col.Type), new GridCellRange(row.Index, col.Index));
					// Tabs inside cell text become spaces so they do not split columns when the
					// text is pasted back.
					s = s.Replace('\t', ' ');
					sb.Append(s);
				}
			}

			return sb.ToString();
		}

		// pastes text with tabs between columns and CRs at the end of each line
		private async Task SetClipString(string text, GridCellRange rng, bool commitChanges)
		{
			// CRLF is normalised to CR and one trailing CR is removed, so "a\tb\r\nc\td\r\n"
			// becomes two lines rather than three.
			text = text.Replace("\r\n", "\r");
			if (text.EndsWith("\r")) // Remove unnecessary empty line at the end if text ends with \r
			{
				text = text.Substring(0, text.Length - 1);
			}
			string[] lines = text.Split('\r', '\n');
			// A single value with no tabs or line breaks is written into every cell of the target
			// range.
			bool isSingleText = lines.Length == 1 && lines[0].Split('\t').Length == 1;

			GridControlRange newSelection = null;

			var rows = new List<GridRow>();
			// With a single value or a multi-row target, rows stop at the range's end; a
			// single-row target with multi-line text extends down until the lines run out or the
			// grid ends, so four lines pasted at row 3 fill four usable rows from row 3.
			for (int r = rng.Row; r < (isSingleText || !rng.IsSingleRow ? rng.Row + rng.Rows.Count() : int.MaxValue); r++)
			{
				if ((!isSingleText && rows.Count >= lines.Length) || r >= this.Rows.Count)
					break;

				GridRow row = this.Rows[r];
				// Read-only and hidden rows are skipped without using up a line.
				if (row.IsReadOnly || !row.IsVisible || row.Index < 0)
					continue;

				rows.Add(row);
			}

			int i = 0;
			foreach (var row in rows)
			{
				if (row.Index < 0)
					break;

				// Rows whose edit cannot start are skipped without advancing the line index, so
				// their line goes to the next row.
				if ((await StartRowEditing(row.Index, 0)).Item1)
				{
					string[] values = lines[isSingleText ? 0 : i].Split('\t');
					int j = 0;
					// Columns follow the same rule: a single value fills the range width, a
					// single-column target with a multi-value line extends right, and otherwise
					// the range width limits the columns.
					foreach (int c in Enumerable.Range(rng.Column, isSingleText ? rng.Columns.Count() : rng.IsSingleColumn ? int.MaxValue - rng.Column : rng.Columns.Count()))
					{
						if (c >= Columns.Count || (!isSingleText && j >= values.Length))
							break;

						var col = Columns[c];
						if (!col.IsVisible)
							continue;

						string s = values[isSingleText ? 0 : j];
						GridCellRange cell = new GridCellRange(row.Index, c);

						// Non-editable cells still use up their value, because the value index
						// advances regardless.
						if (this.TopCellFactory.AllowEditing(cell))
						{
							try
							{
								GridCellEditEventArgs e = new GridCellEditEventArgs(true, GridCellType.Cell, cell, null, false);
								// BeginningEdit lets subscribers refuse individual cells; accepted
								// values are written to the whole merged range and added to the
								// new selection.
								this.BeginningEdit?.Invoke(this, e);

								if (!e.Cancel)
								{
									cell = this.MergeManager.GetMergedRange(GridCellType.Cell, cell);
									this.SetCellValue(cell, s);
									newSelection = newSelection != null ? newSelection.Union(_adapter.ConvertToViewRange(GridCellType.Cell, cell)) : _adapter.ConvertToViewRange(GridCellType.Cell, cell);


									e = new GridCellEditEventArgs(false, GridCellType.Cell, cell, null, false);
									this.CellEditEnded?.Invoke(this, e);
								}
							}
							catch { }
						}

						j++;
					}

					i++;

					if (commitChanges)
						await FinishRowEditing(false, true);
				}
			}

			if (newSelection != null)
				Select(_adapter.ConvertToModelRange(base.Adapter.GetMergedRange(newSelection)).Item2, true);
		}

		private void CutGridContent(GridCellRange rng)
		{
			foreach (int ri in Enumerable.Range(rng.Row, rng.Row2 - rng.Row + 1))
			{
				foreach (int ci in Enumerable.Range(rng.Column, rng.Column2 - rng.Column + 1))
				{
					GridCellRange cell = new GridCellRange(ri, ci);
					if (this.TopCellFactory.AllowEditing(cell))
					{
						try
						{
							// Each editable cell is cleared through its merged range; an exception
							// on one cell does not stop the rest.
							cell = this.MergeManager.GetMergedRange(GridCellType.Cell, cell);
							SetCellValue(cell, null);
						}
						catch { }
					}
				}
			}
		}
#endregion

		#region Design time data

		internal bool IsDesignTime { get; private set; }

		protected override void OnInitialized(EventArgs e)
		{
			base.OnInitialized(e);

			// Sample data is loaded only when the control runs inside a designer.
			if (ViewEx.IsDesignTime(this))
			{
				LoadDesignTimeData();
			}
		}

		// Load design time data.
		protected override void LoadDesignTimeData()
		{
			// The flag makes the loading run at most once.
			if (IsDesignTime)
				return;
			IsDesignTime = true;

			// Sample items are added only when the option is on, there is no source, fewer than
			// 100 rows, no user rows and no ChildItemsPath.
			if (ShowDesignTimeData && ItemsSource == null && Rows.Count < 100 && !Rows.Any(r => r.IsUser) && string.IsNullOrWhiteSpace(ChildItemsPath))
			{
				ItemsSource = Enumerable.Range(0, 10).Select(i => new DesignTimeEx.DesignTimeItem(i, 0, 0, 0, 0, 0, 0)).ToList();
			}
		}
		#endregion

		internal bool IsInitializing { get; set; }
		public override void BeginInit()
		{
			base.BeginInit();
			// The flag stays true from BeginInit to EndInit.
			IsInitializing = true;
		}
		public override void EndInit()
		{
			IsInitializing = false;
			base.EndInit();
			// New-row visibility is recomputed once initialization is over and the base EndInit
			// has run.
			_rows.UpdateNewRowVisibility();
		}

		private CultureInfo GetCultureInfo()
		{
			// This culture supplies the CSV list separator.
			return this.Language.GetEquivalentCulture();
		}

		#region IO
		/// <summary>
		/// 保存到外部文件。
		/// </summary>
		/// <param name="fileName">目标文件的名称。</param>
		/// <param name="format">写入数据的格式一。</param>
		/// <param name="encoding">写入文件时使用的字符编码方式。</param>
		/// <param name="options">保存选项。</param>
		public void Save(string fileName, GridFileFormat format, Encoding encoding, GridSaveOptions options)
		{
			// FileMode.Create overwrites an existing file of the same name.
			using (var fs = new FileStream(fileName, FileMode.Create))
			{
				Save(fs, format, encoding, options);
			}
		}

		/// <summary>
		/// 保存到外部文件。
		/// </summary>
		/// <param name="fileName">目标文件的名称。</param>
		/// <param name="format">写入数据的格式一。</param>
		/// <param name="options">保存选项。</param>
		public void Save(string fileName, GridFileFormat format, GridSaveOptions options)
		{
			using (var fs = new FileStream(fileName, FileMode.Create))
			{
				Save(fs, format, options);
			}
		}

		/// <summary>
		/// 保存到外部文件。
		/// </summary>
		/// <param name="fileName">目标文件的名称。</param>
		/// <param name="format">写入数据的格式一。</param>
		public void Save(string fileName, GridFileFormat format)
		{
			using (var fs = new FileStream(fileName, FileMode.Create))
			{
				Save(fs, format);
			}
		}

		/// <summary>
		/// 保存到流。
		/// </summary>
		/// <param name="stream">目标。</param>
		/// <param name="format">写入数据的格式一。</param>
		public void Save(Stream stream, GridFileFormat format)
		{
			// Formatted text is always used; headers are saved to match HeadersVisibility, and any
			// other visibility value adds no header option.
			GridSaveOptions options = GridSaveOptions.Formatted;
			switch (HeadersVisibility)
			{
				case GridHeadersVisibility.All:
					options |= GridSaveOptions.SaveHeaders;
					break;
				case GridHeadersVisibility.Column:
					options |= GridSaveOptions.SaveColumnHeaders;
					break;
				case GridHeadersVisibility.Row:
					options |= GridSaveOptions.SaveRowHeaders;
					break;
			}
			Save(stream, format, options);
		}

		/// <summary>
		/// 保存到流。
		/// </summary>
		/// <param name="stream">目标。</param>
		/// <param name="format">写入数据的格式一。</param>
		/// <param name="options">保存选项。</param>
		public void Save(Stream stream, GridFileFormat format, GridSaveOptions options)
		{
			// UTF-8 is the default encoding.
			Save(stream, format, Encoding.UTF8, options);
		}

		/// <summary>
		/// 保存到流。
		/// </summary>
		/// <param name="stream">目标。</param>
		/// <param name="format">写入数据的格式一。</param>
		/// <param name="encoding">写入文件时使用的字符编码方式。</param>
		/// <param name="options">保存选项。</param>
		public void Save(Stream stream, GridFileFormat format, Encoding encoding, GridSaveOptions options)
		{
			// Disposing this StreamWriter also closes the stream passed in.
			using (var sw = new StreamWriter(stream, encoding))
			{
				Save(sw, format, options);
			}
		}

		/// <summary>
		/// 保存到流。
		/// </summary>
		/// <param name="sw">目标。</param>
		/// <param name="format">写入数据的格式一。</param>
		/// <param name="options">保存选项。</param>
		public void Save(StreamWriter sw, GridFileFormat format, GridSaveOptions options)
		{
			switch (format)
			{
				case GridFileFormat.Csv:
					// CSV uses the culture's list separator, doubles embedded quotes and wraps
					// each cell in quotes, so He said "hi" becomes "He said ""hi""".
					var m = GetCultureInfo().TextInfo.ListSeparator;
					this.SaveText(sw, options, m, "\"", "\"\"", "\"{0}\"");
					break;
				case GridFileFormat.Text:
					// Plain text separates cells with tabs, turns embedded tabs into spaces and
					// does not wrap cells.
					this.SaveText(sw, options, "\t", "\t", " ", "{0}");
					break;
				case GridFileFormat.Html:
					this.SaveHtml(sw, options);
					break;
			}
		}

		private void SaveText(StreamWriter sw, GridSaveOptions options, params string[] parms)
		{
			StringBuilder sb;
			int i;

			// A header part is written only when it is both shown in the grid and requested in the
			// options.
			var headers = HeadersVisibility.Has(GridHeadersVisibility.Column) && options.Has(GridSaveOptions.SaveColumnHeaders);
			var rowHeaders = HeadersVisibility.Has(GridHeadersVisibility.Row) && options.Has(GridSaveOptions.SaveRowHeaders);

			// column headers
			if (headers)
			{
				for (i = 0; i < ColumnHeaders.Rows.Count; i++)
				{
					sb = new StringBuilder();
					if (rowHeaders)
						SaveRow(sb, TopLeftCells, i, options, parms);
					SaveRow(sb, ColumnHeaders, i, options, parms);
					// don't write lines if they won't have anything
					if (sb.Length > 0)
						sw.WriteLine(sb.ToString());
				}
			}
			// data
			for (i = 0; i < Rows.Count; i++)
			{
				// Only data rows are written, so group rows and other non-data rows are left out.
				if (Rows[i].IsDataRow())
				{
					sb = new StringBuilder();
					if (rowHeaders)
						SaveRow(sb, RowHeaders, i, options, parms);
					SaveRow(sb, Cells, i, options, parms);
					// don't write lines if they won't have anything
					if (sb.Length > 0)
						sw.WriteLine(sb.ToString());
				}
			}
			sw.Flush();
		}

		// save one grid row to StringBuilder
		private void SaveRow(StringBuilder sb, GridPanel p, int row, GridSaveOptions options, string[] parms)
		{
			// visible or not
			if (options.Has(GridSaveOptions.VisibleRows) && p.Rows[row].ActualHeight == 0)
				return;

			var ncols = 0;
			var format = options.Has(GridSaveOptions.Formatted);
			var useActualWidth = options.Has(GridSaveOptions.VisibleColumns);

			for (int col = 0; col < p.Columns.Count; col++)
			{
				// visible
				if (useActualWidth && p.Columns[col].ActualWidth == 0)
					continue;

				// write this cell
				if (ncols > 0 || sb.Length > 0)
					sb.Append(parms[0]);
				string s = GetCellText(p, row, col, format);
				s = s.Replace(parms[1], parms[2]);
				sb.AppendFormat(parms[3], s);
				ncols++;
			}
			// A line whose cells produced no characters gets a single space, so SaveText's length
			// check still writes it.
			if (ncols > 0 && sb.Length == 0)
				sb.Append(' '); // empty line
		}

		// get the cell content as text
		private static string GetCellText(GridPanel panel, int row, int col, bool formatted)
		{
			// Formatted output uses the panel's display text; raw output uses the value's
			// ToString, and a null value gives an empty string.
			return formatted
				? panel.GetCellText(row, col)
				: panel[row, col]?.ToString() ?? "";
		}

		#endregion
	}
}
