namespace C1.Schedule
{
    /// <summary>
    /// Appointment status type.
    /// </summary>
    public enum StatusTypeEnum
    {
        /// <summary>
        /// Free.
        /// </summary>
        Free = 1,
        /// <summary>
        /// Tentative.
        /// </summary>
        Tentative = 2,
        /// <summary>
        /// Busy.
        /// </summary>
        Busy = 3,
        /// <summary>
        /// Out of the office.
        /// </summary>
        OutOfOffice = 4,
        /// <summary>
        /// Custom.
        /// </summary>
        Custom = 5,
        /// <summary>
        /// WorkingElsewhere.
        /// </summary>
        WorkingElsewhere = 6,
    }
}
