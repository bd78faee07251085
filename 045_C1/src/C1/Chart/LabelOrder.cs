namespace C1.Chart
{
    /// <summary>
    /// Specifies the order of the image and the text in a label.
    /// </summary>
    public enum LabelOrder
    {
        /// <summary>
        /// Image is followed by text.
        /// </summary>
        ImageText,
        /// <summary>
        /// Text is followed by image.
        /// </summary>
        TextImage,
    }
}
