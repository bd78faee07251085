/*
 * Three plain holders, each pairing a Roslyn compiled Script with enable flags: term scripts get
 * separate get and set flags, while detail and total scripts get one flag each.
 */
using Microsoft.CodeAnalysis.Scripting;

namespace Prisarix.Core.Entity
{
    public class TermScripts_delete
    {
        public bool IsEnableGet { get; set; }
        public bool IsEnableSet { get; set; }
        public Script CompiledScript { get; set; }
    }
    public class DetailScripts_delete
    {
        public bool IsEnabled { get; set; }
        public Script CompiledScript { get; set; }
    }
    public class TotalScripts_delete
    {
        public bool IsEnabled { get; set; }
        public Script CompiledScript { get; set; }
    }
}
