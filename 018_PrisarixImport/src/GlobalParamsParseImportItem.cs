/*
 * Globals for the lookup script, whose generated text refers to context and info by name.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;

namespace Prisarix.Import
{
    public class GlobalParamsParseImportItem
    {
        public PrisarixEntities context;
        public InfoInterface info;
	}
}
