namespace C1.Schedule
{
    /// <summary>
    /// Appointment importance.
    /// </summary>
    public enum ImportanceEnum
    {
        /// <summary>
        /// Low.
        /// </summary>
        Low,
        /// <summary>
        /// Normal.
        /// </summary>
        Normal,
        /// <summary>
        /// High.
        /// </summary>
        High
    }
}
