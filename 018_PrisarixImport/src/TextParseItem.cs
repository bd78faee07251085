/*
 * One parsed field. TermNo and RelationType group fields into records, and IsCollation marks
 * fields used to find existing records.
 */
using Prisarix.Core.Cate;
using Prisarix.Core.Entity;
using DbTerm = Prisarix.Core.BaseTerm.Term;

namespace Prisarix.Import
{
    public class TextParseItem
    {
        public string ExpressionName { get; set; }
        public string Name { get; set; }
        public string Content { get; set; }
        public DbTerm Term { get; set; }
        public RelationTypes RelationType { get; set; }
        public int TermNo { get; set; }
        public bool IsCollation { get; set; }
    }
}
