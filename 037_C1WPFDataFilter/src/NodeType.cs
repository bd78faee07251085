namespace C1.WPF.DataFilter
{
    /// <summary>
    /// Separates combination nodes from operation nodes in a filter expression.
    /// </summary>
    internal enum NodeType : int
    {
        /// <summary>
        /// Combination node.
        /// </summary>
        Combination = 0,
        /// <summary>
        /// Operation node.
        /// </summary>
        Operation = 1
    }
}
