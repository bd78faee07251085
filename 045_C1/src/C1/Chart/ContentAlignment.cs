namespace C1.Chart
{
    /// <summary>
    /// Specifies the alignment of content within its bounds.
    /// </summary>
    public enum ContentAlignment
    {
        /// <summary>
        /// Top left.
        /// </summary>
        TopLeft = 1,
        /// <summary>
        /// Top center.
        /// </summary>
        TopCenter = 2,
        /// <summary>
        /// Top right.
        /// </summary>
        TopRight = 4,
        /// <summary>
        /// Middle left.
        /// </summary>
        MiddleLeft = 16,
        /// <summary>
        /// Middle center.
        /// </summary>
        MiddleCenter = 32,
        /// <summary>
        /// Middle right.
        /// </summary>
        MiddleRight = 64,
        /// <summary>
        /// Bottom left.
        /// </summary>
        BottomLeft = 256,
        /// <summary>
        /// Bottom center.
        /// </summary>
        BottomCenter = 512,
        /// <summary>
        /// Bottom right.
        /// </summary>
        BottomRight = 1024,
    }
}
