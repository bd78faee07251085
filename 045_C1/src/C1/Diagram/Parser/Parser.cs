namespace C1.Diagram.Parser
{
    /// <summary>
    /// Contains extension methods for working with a <see cref="IDiagram"/> as a mermaid diagram.
    /// </summary>
    public static class Parser
    {
        /// <summary>
        /// Loads the specified mermaid flowchart text from the string.
        /// </summary>
        /// <param name="diagram">The diagram object.</param>
        /// <param name="text">The string containing the mermaid flowchart text to read.</param>
        /// <returns><c>true</c> if mermaid flowchart text was successfully parsed; otherwise, false.</returns>
        public static bool LoadMermaidGraph(this IDiagram diagram, string text)
        {
            // A new parser is made for every call, so no parse state carries over between loads.
            var flowchart = new FlowchartParser();
            // The result only reports whether parsing succeeded; the diagram passed in is the one
            // that gets filled.
            return flowchart.BuildDiagram(diagram, text);
        }
    }
}
