/*
 * One processed import entry, counted in the summary.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;

namespace Prisarix.Import
{
	public class SuccessImportItem
	{
		public InfoTypes InfoType { get; set; }
        public RelationTypes RelationType { get; set; }
    }
}
