using C1.WPF.Core;

namespace C1.WPF.Grid
{
    /// <summary>
    ///  Provides data for the <see cref="C1FlexGrid.GridInputEvent"/> event.
    /// </summary>
    public class GridInputEventArgs : GridCellRangeEventArgs
    {
        /// <summary>
        /// The cancelable flag sets the initial Cancel value; the tapped args are kept as given.
        /// </summary>
        internal GridInputEventArgs(bool cancelable, GridCellType cellType, GridCellRange range, C1TappedEventArgs e) 
            :base(cancelable, cellType, range)
        {
            // The tapped args give handlers access to the pointer details behind the grid input.
            Event = e;
        }
        /// <summary>
        /// Gets the event args for input events.
        /// </summary>
        public C1TappedEventArgs Event { get; private set; }
    }
}
