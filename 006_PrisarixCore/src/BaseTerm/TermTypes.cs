namespace Prisarix.Core.BaseTerm {
    /// <summary>
    /// Values 0–6 equal the matching TermSelectionTypes members, and reordering either enum breaks
    /// that.
    /// </summary>
    public enum TermTypes { Text, Int, Decimal, Check, Category, Date, Time }
}
