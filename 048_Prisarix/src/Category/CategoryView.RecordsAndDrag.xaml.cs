/*
 * Writes imported category items into the data context's category tables and animates rows in the
 * C1 DataGrid while a block of selected rows is dragged. SetItemToCategoryRecord picks the table
 * from the item's CategoryName and finds or adds an entity. It then hands that entity to
 * SetCategoryItem, which copies the fields and advances the static counter セット順番. The drag
 * handlers share _draggingStartPoint, _draggingSelection and _rowsNumberOffset, so
 * grid_SelectionDragStarted must run first to arm the drag that grid_SelectionDragDelta then
 * renders.
 */
#pragma warning disable 1591

using System.Linq;

namespace Prisarix.Category
{
    // CategoryView.xaml の相互作用ロジック
    
    public partial class CategoryView : System.Windows.Window, System.ComponentModel.INotifyPropertyChanged, System.IDisposable, System.Windows.Markup.IComponentConnector
    {
        
        /// <summary>
        /// Find-or-add per table: the entity whose ID equals tgtID is reused if one exists,
        /// otherwise a new one is added to the context, and either way its fields are overwritten.
        /// A CategoryName that matches no case is ignored without error. This method only adds or
        /// modifies tracked entities; it does not save them.
        /// </summary>
        private void SetItemToCategoryRecord(System.DateTime dt, CategoryInputOutput item, int tgtID)
        {
            switch (item.CategoryName)
            {
                // Category000 and Category010 also match on 名前, and OrderBy(ID) makes the lowest
                // ID win. For example, if tgtID matches row 5 and the name matches row 2, row 2 is
                // updated.
                case "Category000":
                    Category000 Category000itemID000 = this.context.Category000.Where(x => x.ID == tgtID || x.名前 == item.名前).OrderBy(x => x.ID).FirstOrDefault();
                    // The new entity is added to the context before its fields are set, so the
                    // later assignments land on the tracked instance.
                    if ((Category000itemID000 == null))
                    {
                        Category000itemID000 = new Category000();
                        this.context.Category000.Add(Category000itemID000);
                    }
                    SetCategoryItem(dt, item, Category000itemID000);
                    break;
                case "Category010":
                    Category010 Category010itemID010 = this.context.Category010.Where(x => x.ID == tgtID || x.名前 == item.名前).OrderBy(x => x.ID).FirstOrDefault();
                    if ((Category010itemID010 == null))
                    {
                        Category010itemID010 = new Category010();
                        this.context.Category010.Add(Category010itemID010);
                    }
                    SetCategoryItem(dt, item, Category010itemID010);
                    break;
                // From this case on, matching is by ID alone, so an item whose ID is absent gets a
                // new row even if a row with the same 名前 already exists.
                case "Category020":
                    Category020 Category020itemID020 = this.context.Category020.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category020itemID020 == null))
                    {
                        Category020itemID020 = new Category020();
                        this.context.Category020.Add(Category020itemID020);
                    }
                    SetCategoryItem(dt, item, Category020itemID020);
                    break;
                case "Category030":
                    Category030 Category030ItemID030 = this.context.Category030.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category030ItemID030 == null))
                    {
                        Category030ItemID030 = new Category030();
                        this.context.Category030.Add(Category030ItemID030);
                    }
                    SetCategoryItem(dt, item, Category030ItemID030);
                    break;
                case "Category040":
                    Category040 Category040ItemID040 = this.context.Category040.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category040ItemID040 == null))
                    {
                        Category040ItemID040 = new Category040();
                        this.context.Category040.Add(Category040ItemID040);
                    }
                    SetCategoryItem(dt, item, Category040ItemID040);
                    break;
                case "Category050":
                    Category050 Category050ItemID050 = this.context.Category050.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category050ItemID050 == null))
                    {
                        Category050ItemID050 = new Category050();
                        this.context.Category050.Add(Category050ItemID050);
                    }
                    SetCategoryItem(dt, item, Category050ItemID050);
                    break;
                case "Category100":
                    Category100 Category100ItemID100 = this.context.Category100.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category100ItemID100 == null))
                    {
                        Category100ItemID100 = new Category100();
                        this.context.Category100.Add(Category100ItemID100);
                    }
                    SetCategoryItem(dt, item, Category100ItemID100);
                    break;
                case "Category110":
                    Category110 Category110ItemID110 = this.context.Category110.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category110ItemID110 == null))
                    {
                        Category110ItemID110 = new Category110();
                        this.context.Category110.Add(Category110ItemID110);
                    }
                    SetCategoryItem(dt, item, Category110ItemID110);
                    break;
                case "Category120":
                    Category120 Category120ItemID120 = this.context.Category120.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category120ItemID120 == null))
                    {
                        Category120ItemID120 = new Category120();
                        this.context.Category120.Add(Category120ItemID120);
                    }
                    SetCategoryItem(dt, item, Category120ItemID120);
                    break;
                case "Category130":
                    Category130 Category130ItemID130 = this.context.Category130.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category130ItemID130 == null))
                    {
                        Category130ItemID130 = new Category130();
                        this.context.Category130.Add(Category130ItemID130);
                    }
                    SetCategoryItem(dt, item, Category130ItemID130);
                    break;
                case "Category140":
                    Category140 Category140ItemID140 = this.context.Category140.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category140ItemID140 == null))
                    {
                        Category140ItemID140 = new Category140();
                        this.context.Category140.Add(Category140ItemID140);
                    }
                    SetCategoryItem(dt, item, Category140ItemID140);
                    break;
                case "Category200":
                    Category200 Category200itemID200 = this.context.Category200.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category200itemID200 == null))
                    {
                        Category200itemID200 = new Category200();
                        this.context.Category200.Add(Category200itemID200);
                    }
                    SetCategoryItem(dt, item, Category200itemID200);
                    break;
                case "Category210":
                    Category210 Category210item210ID = this.context.Category210.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category210item210ID == null))
                    {
                        Category210item210ID = new Category210();
                        this.context.Category210.Add(Category210item210ID);
                    }
                    SetCategoryItem(dt, item, Category210item210ID);
                    break;
                case "Category220":
                    Category220 Category220item220ID = this.context.Category220.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category220item220ID == null))
                    {
                        Category220item220ID = new Category220();
                        this.context.Category220.Add(Category220item220ID);
                    }
                    SetCategoryItem(dt, item, Category220item220ID);
                    break;
                case "Category230":
                    Category230 Category230itemID230 = this.context.Category230.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category230itemID230 == null))
                    {
                        Category230itemID230 = new Category230();
                        this.context.Category230.Add(Category230itemID230);
                    }
                    SetCategoryItem(dt, item, Category230itemID230);
                    break;
                case "Category240":
                    Category240 Category240item240ID = this.context.Category240.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category240item240ID == null))
                    {
                        Category240item240ID = new Category240();
                        this.context.Category240.Add(Category240item240ID);
                    }
                    SetCategoryItem(dt, item, Category240item240ID);
                    break;
                case "Category300":
                    Category300 Category300itemID300 = this.context.Category300.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category300itemID300 == null))
                    {
                        Category300itemID300 = new Category300();
                        this.context.Category300.Add(Category300itemID300);
                    }
                    SetCategoryItem(dt, item, Category300itemID300);
                    break;
                case "Category310":
                    Category310 Category310itemID310 = this.context.Category310.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category310itemID310 == null))
                    {
                        Category310itemID310 = new Category310();
                        this.context.Category310.Add(Category310itemID310);
                    }
                    SetCategoryItem(dt, item, Category310itemID310);
                    break;
                case "Category320":
                    Category320 Category320itemID320 = this.context.Category320.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category320itemID320 == null))
                    {
                        Category320itemID320 = new Category320();
                        this.context.Category320.Add(Category320itemID320);
                    }
                    SetCategoryItem(dt, item, Category320itemID320);
                    break;
                case "Category330":
                    Category330 Category330itemID330 = this.context.Category330.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category330itemID330 == null))
                    {
                        Category330itemID330 = new Category330();
                        this.context.Category330.Add(Category330itemID330);
                    }
                    SetCategoryItem(dt, item, Category330itemID330);
                    break;
                case "Category340":
                    Category340 Category340itemID340 = this.context.Category340.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category340itemID340 == null))
                    {
                        Category340itemID340 = new Category340();
                        this.context.Category340.Add(Category340itemID340);
                    }
                    SetCategoryItem(dt, item, Category340itemID340);
                    break;
                case "Category400":
                    Category400 Category400itemID400 = this.context.Category400.Where(x => x.ID == tgtID).FirstOrDefault();
                    if ((Category400itemID400 == null))
                    {
                        Category400itemID400 = new Category400();
                        this.context.Category400.Add(Category400itemID400);
                    }
                    SetCategoryItem(dt, item, Category400itemID400);
                    break;
            }
        }
        
        /// <summary>
        /// Takes the entity as dynamic so the one body serves every CategoryXXX type; the property
        /// names are bound at runtime, so a type lacking one throws RuntimeBinderException.
        /// Boolean.Parse accepts "True"/"False" in any case, throws ArgumentNullException on null
        /// and FormatException on other text. Because the parses come after earlier assignments, a
        /// failure leaves the entity partly written, and a new one is already in the context.
        /// </summary>
        private static void SetCategoryItem(System.DateTime dt, CategoryInputOutput item, dynamic itemCategory)
        {
            // セット順番 is static and shared by every call: each item takes the current value and the
            // last line increments it. If it starts at 1, three calls give 順番 1, 2 and 3 in call
            // order.
            itemCategory.順番 = セット順番;
            itemCategory.名前 = item.名前;
            itemCategory.ふりがな = item.ふりがな;
            itemCategory.説明 = item.説明;
            itemCategory.IsDefault = System.Boolean.Parse(item.IsDefault);
            itemCategory.IsEnable = System.Boolean.Parse(item.IsEnable);
            itemCategory.Color = item.Color;
            itemCategory.Style = item.Style;
            itemCategory.Is履歴表示除外 = System.Boolean.Parse(item.Is履歴表示除外);
            itemCategory.IsLocked = System.Boolean.Parse(item.IsLocked);
            // Both timestamps receive the same dt, whether the entity was found or newly added.
            itemCategory.CreatedAt = dt;
            itemCategory.UpdatedAt = dt;
            itemCategory.CreatedBy = "Admin";
            itemCategory.UpdatedBy = "Admin";
            セット順番 = (セット順番 + 1);
        }
        
        /// <summary>
        /// GetPosition(null) measures from the window's root, and the delta handler compares
        /// against this same frame. Pressing on an already selected cell cancels the grid's own
        /// selection drag and arms the row-move drag. Pressing elsewhere leaves the normal
        /// selection extension untouched.
        /// </summary>
        private void grid_SelectionDragStarted(object sender, C1.WPF.DataGrid.DataGridSelectionDragStartedEventArgs e)
        {
            this._draggingStartPoint = e.GetPosition(null);
            C1.WPF.DataGrid.DataGridCell cell = this.categoryDataGrid.GetCellFromPoint(this._draggingStartPoint);
            if (((cell != null) 
                        && this.categoryDataGrid.Selection.SelectedCells.Contains(cell)))
            {
                this._draggingSelection = true;
                e.Cancel = true;
            }
        }
        
        /// <summary>
        /// Runs only while a drag armed by grid_SelectionDragStarted is active. d is the vertical
        /// distance from the start point, positive downward.
        /// </summary>
        private void grid_SelectionDragDelta(object sender, C1.WPF.DataGrid.DataGridSelectionDragEventArgs e)
        {
            if (this._draggingSelection)
            {
                System.Windows.Point p = e.GetPosition(null);
                double d = (p.Y - this._draggingStartPoint.Y);
                double diff = 0;
                int rowIndex;
                int endIndex;
                int step = 1;
                // Dragging down scans from the row just below the lowest selected index toward the
                // last row. Dragging up scans from the row just above the highest selected index
                // toward row 0, with step -1.
                if ((d > 0))
                {
                    rowIndex = (this.categoryDataGrid.Selection.SelectedRows.Max((System.Func<C1.WPF.DataGrid.DataGridRow, int>)(r => r.Index)) + 1);
                    endIndex = (this.categoryDataGrid.Rows.Count - 1);
                }
                else
                {
                    rowIndex = (this.categoryDataGrid.Selection.SelectedRows.Min((System.Func<C1.WPF.DataGrid.DataGridRow, int>)(r => r.Index)) - 1);
                    endIndex = 0;
                    step = -1;
                }
                // The loop consumes whole rows in the drag direction while the remaining distance
                // exceeds the next row's height. Each crossed row adds its height to diff and step
                // to _rowsNumberOffset. If the selection already touches the grid's edge, rowIndex
                // starts out of range, the loop never runs, and both stay 0.
                this._rowsNumberOffset = 0;
                for (
                ; ((step > 0) 
                            ? (rowIndex <= endIndex) 
                            : (rowIndex >= endIndex)); 
                )
                {
                    // Multiplying by step gives h the sign of d, so one comparison serves both
                    // directions. Example downward: d=50 with rows of 20: consume (d=30), consume
                    // (d=10), then 20>=10 stops, so diff=40 and offset=2. Upward: d=-25 with
                    // h=-20: consume (d=-5), then -20<=-5 stops, so diff=-20 and offset=-1.
                    double h = (this.categoryDataGrid.Rows[rowIndex].ActualHeight * step);
                    if (((step > 0) 
                                ? (h >= d) 
                                : (h <= d)))
                    {
                        break;
                    }
                    diff = (diff + h);
                    d = (d - h);
                    this._rowsNumberOffset = (this._rowsNumberOffset + step);
                    rowIndex = (rowIndex + step);
                }
                // The selection's total height is how far each crossed row must move the other way
                // to open the gap the selection leaves behind.
                double selectedRowsHeight = 0;
                foreach (C1.WPF.DataGrid.DataGridRow row in this.categoryDataGrid.Selection.SelectedRows)
                {
                    selectedRowsHeight = (selectedRowsHeight + row.ActualHeight);
                }
                // Only the rows the viewport currently holds are animated.
                foreach (C1.WPF.DataGrid.DataGridRow row in this.categoryDataGrid.Viewport.Rows)
                {
                    double y = 0;
                    if (this.categoryDataGrid.Selection.SelectedRows.Contains(row))
                    {
                        // Selected rows follow the pointer only by whole crossed rows (diff), not
                        // by the raw distance. ZIndex 1 draws them above the rows sliding past.
                        y = diff;
                        System.Windows.Controls.Panel.SetZIndex(row.Presenter, 1);
                        System.Windows.Controls.Panel.SetZIndex(row.HeaderPresenter, 1);
                    }
                    else
                    {
                        // After the loop, rowIndex is the first row not crossed, so the crossed
                        // rows run from rowIndex - _rowsNumberOffset up to just before rowIndex.
                        // Going down with offset 2 and a scan that started at 7, rowIndex is 9 and
                        // rows 7 and 8 match.
                        if (((step > 0) 
                                    ? ((row.Index >= (rowIndex - this._rowsNumberOffset)) 
                                    && (row.Index < rowIndex)) 
                                    : ((row.Index <= (rowIndex - this._rowsNumberOffset)) 
                                    && (row.Index > rowIndex))))
                        {
                            // Crossed rows move against the drag by the selection's height: up
                            // when dragging down, down when dragging up. All other unselected rows
                            // go back to 0.
                            y = (-selectedRowsHeight 
                                        * step);
                        }
                        System.Windows.Controls.Panel.SetZIndex(row.Presenter, 0);
                        System.Windows.Controls.Panel.SetZIndex(row.HeaderPresenter, 0);
                    }
                    // Each presenter's Tag must hold a Storyboard whose first child is a
                    // DoubleAnimation, or these casts yield null and the next access throws. The
                    // storyboard restarts only when the target changes, so repeated delta events
                    // with the same row count do not restart a running slide.
                    System.Windows.Media.Animation.Storyboard s = (row.Presenter.Tag as System.Windows.Media.Animation.Storyboard);
                    System.Windows.Media.Animation.DoubleAnimation anim = (s.Children[0] as System.Windows.Media.Animation.DoubleAnimation);
                    if ((anim.To != y))
                    {
                        anim.To = y;
                        s.Begin();
                    }
                    // The row header gets the same target offset, so headers stay aligned with
                    // their cells.
                    s = (row.HeaderPresenter.Tag as System.Windows.Media.Animation.Storyboard);
                    anim = (s.Children[0] as System.Windows.Media.Animation.DoubleAnimation);
                    if ((anim.To != y))
                    {
                        anim.To = y;
                        s.Begin();
                    }
                }
            }
        }
    }
}
