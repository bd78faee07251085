namespace C1.Schedule
{
    /// <summary>
    /// Specifies the type of the appointment recurring.
    /// </summary>
    public enum RecurrenceTypeEnum
    {
        /// <summary>
        /// Repeat every N days.
        /// </summary>
        Daily,
        /// <summary>
        /// Repeat every working day.
        /// </summary>
        Workdays,
        /// <summary>
        /// Repeat a specific day of month (like day 23 of every 3 months).
        /// </summary>
        Monthly,
        /// <summary>
        /// Repeat a specific day of every n months. For example, the third Friday of every 4 months.
        /// </summary>
        MonthlyNth,
        /// <summary>
        /// Repeat a list of weekdays for every N weeks and starting from the specified week.
        /// </summary>
        Weekly,
        /// <summary>
        /// Repeat every year.
        /// </summary>
        Yearly,
    	/// <summary>
        /// Repeat every first Tuesday in April.
        /// </summary>
        YearlyNth,
    }
}
