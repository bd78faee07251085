namespace C1.WPF.Grid
{
    /// <summary>
    ///  Provides data for the <see cref="C1FlexGrid.OutlineLevelChanging"/> event.
    /// </summary>
    public class GridOutlineEventArgs : System.EventArgs
    {
        // Initializes a new instance of the <see cref="GridOutlineEventArgs"/> class.
        internal GridOutlineEventArgs(int level)
        {
            // Level is the new outline level, and this type has no Cancel flag, so the change
            // cannot be vetoed here.
            this.Level = level;
        }

        /// <summary>
        /// Gets the new header outline level to grid.
        /// </summary>
        public int Level {get; private set;}
    }
}
