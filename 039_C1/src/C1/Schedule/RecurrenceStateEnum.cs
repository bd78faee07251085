namespace C1.Schedule
{
    /// <summary>
    /// Determines an appointment's relationship to a recurring pattern.
    /// </summary>
    public enum RecurrenceStateEnum
    {
        /// <summary>
        /// The appointment isn't recurring.
        /// </summary>
        NotRecurring,
        /// <summary>
        /// The appointment is a master appointment containing a recurring pattern.
        /// </summary>
        Master,
        /// <summary>
        /// The appointment is part of a recurring series but is not the master.
        /// </summary>
        Occurrence,
        /// <summary>
        /// The appointment is a modified instance of the master.
        /// </summary>
        Exception,
        /// <summary>
        /// The appointment is a deleted instance of the master.
        /// </summary>
        Removed
    }
}
