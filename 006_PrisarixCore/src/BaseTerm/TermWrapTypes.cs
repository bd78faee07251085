namespace Prisarix.Core.BaseTerm {
    /// <summary>
    /// None is 0, the value any unassigned wrap setting holds.
    /// </summary>
    public enum TermWrapTypes {
        None,
        StackPanel,
        DockPanel
    }
}
