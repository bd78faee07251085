/*
 * Script entry points, each selected by number; three take object-level parameters, totals take
 * grid-level ones, and only display-term returns nothing.
 */
namespace Prisarix.Core.Entity {
    public interface IRunnable {
        void RunDisplayTermScript(int no, GlobalParamsObject para);
        object RunTermScript(int no, GlobalParamsObject para);
        object RunTotalScript(int no, GlobalParamsInfoGrid para);
        object RunScriptItemScript(int no, GlobalParamsObject para);
    }
}
