namespace Prisarix.Core.BaseTerm {
    /// <summary>
    /// The first seven members match TermTypes in order and value, and Other and System add 7 and
    /// 8.
    /// </summary>
    public enum TermSelectionTypes {
        Text, Int, Decimal, Check, Category, Date, Time, Other, System
    }
}
