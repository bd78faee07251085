// Stand-in for C1.WPF.Grid's GridRowCollection, which no file of the grid parts holds: the rows of
// a FlexGrid band (column header rows, footer rows, and the base of the content rows). A row that
// joins the collection is attached to the grid (GridRow.OnAttached) and detached when it leaves.
namespace C1.WPF.Grid
{
    public class GridRowCollection : GridRowColCollection<GridRow>
    {
        public GridRowCollection(FlexGrid grid)
        {
            Grid = grid;
        }

        public FlexGrid Grid { get; private set; }

        protected override void OnAttached(GridRow item, int index)
        {
            item.Attach(this, index);
        }

        protected override void OnDetached(GridRow item)
        {
            item.Detach();
        }

        public override void Dispose()
        {
            base.Dispose();
            Grid = null;
        }
    }
}
