/*
 * DisplayTerm, Total and ScriptItem share names with IRunnable's Run methods.
 */
namespace Prisarix.Core.Entity {
    public enum ScriptTimingTypes {
        TermNew,
        TermSet,
        TermGet,
        DisplayTerm,
        Total,
        ScriptItem
    }
}
