namespace C1.Schedule
{
    /// <summary>
    /// Appointment sensitivity.
    /// </summary>
    public enum SensitivityEnum
    {
        /// <summary>
        /// Confidential.
        /// </summary>
        Confidential,
        /// <summary>
        /// Normal.
        /// </summary>
        Normal,
        /// <summary>
        /// Personal.
        /// </summary>
        Personal,
        /// <summary>
        /// Private.
        /// </summary>
        Private
    }
}
