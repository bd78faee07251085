/*
 * One grouped record to write: its Info instance, its relation to the parent, and the terms used
 * for matching.
 */
using Prisarix.Core.Entity;
using DbTerm = Prisarix.Core.BaseTerm.Term;

namespace Prisarix.Import
{
    public class ParseImportItem
    {
        public RelationTypes RelationType { get; set; }
        public InfoInterface InfoAZ { get; set; }
        public List<DbTerm> CollationList { get; set; }
    }
}
