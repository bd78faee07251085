namespace C1.Schedule
{
    /// <summary>
    /// Specifies which week of the month an appointment occurs in.
    /// </summary>
    public enum WeekOfMonthEnum
    {
        /// <summary>
        /// The first week of the month.
        /// </summary>
        First = 1,
        /// <summary>
        /// The second week of the month.
        /// </summary>
        Second = 2,
        /// <summary>
        /// The third week of the month.
        /// </summary>
        Third = 3,
        /// <summary>
        /// The fourth week of the month.
        /// </summary>
        Fourth = 4,
        /// <summary>
        /// The last day of the month.
        /// </summary>
        Last = 5
    }
}
