namespace C1.Schedule
{
    /// <summary>
    /// Indicates a synchronization action.
    /// </summary>
    public enum SynchronizationActionEnum
    {
        /// <summary>
        /// A new item was added to data source.
        /// </summary>
        Added,
        /// <summary>
        /// An item was deleted from data source.
        /// </summary>
        Deleted,
        /// <summary>
        /// An item was changed.
        /// </summary>
        Changed
    }
}
