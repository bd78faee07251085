/*
 * Globals object for update scripts; scripts read its public fields, context and info, directly by
 * name.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;

namespace Prisarix.Import.ScriptUpdate
{
    public class GlobalParamsScriptUpdateItem
    {
        public PrisarixEntities context;
        public InfoInterface info;
    }
}
