namespace C1.Chart
{
    /// <summary>
    /// Specifies the direction in which label parts are arranged.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Horizontal direction.
        /// </summary>
        Horizontal,
        /// <summary>
        /// Vertical direction.
        /// </summary>
        Vertical,
    }
}
