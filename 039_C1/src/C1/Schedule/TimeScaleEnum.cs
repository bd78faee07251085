namespace C1.Schedule
{
    /// <summary>
    /// Time scale.
    /// </summary>
    public enum TimeScaleEnum
    {
        /// <summary>
        /// Five minutes.
        /// </summary>
        FiveMinutes = 5,
        /// <summary>
        /// Six minutes.
        /// </summary>
        SixMinutes = 6,
        /// <summary>
        /// Ten minutes.
        /// </summary>
        TenMinutes = 10,
        /// <summary>
        /// Fifteen minutes.
        /// </summary>
        FifteenMinutes = 15,
        /// <summary>
        /// Twenty minutes.
        /// </summary>
        TwentyMinutes = 20,
        /// <summary>
        /// Thirty minutes.
        /// </summary>
        ThirtyMinutes = 30,
        /// <summary>
        /// One hour.
        /// </summary>
        OneHour = 60,
        /// <summary>
        /// Two hours.
        /// </summary>
        TwoHours = 120
    }
}
