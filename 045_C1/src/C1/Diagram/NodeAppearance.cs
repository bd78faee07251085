namespace C1.Diagram
{
    /// <summary>
    /// Specifies whether the node title is visible inside or outside the node decoration.
    /// </summary>
    public enum NodeAppearance
    {
        /// <summary>
        /// None of title or body is rendered
        /// </summary>
        None,
        /// <summary>
        /// Hidden node body
        /// </summary>
        Hidden,
        /// <summary>
        /// Title inside the shape border.
        /// </summary>
        Title,
        /// <summary>
        /// This member has no documentation comment, unlike the others.
        /// </summary>
        Visible
    }
}
