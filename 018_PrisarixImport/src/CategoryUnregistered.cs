/*
 * Records one category title from an import that was not found in the term's category set, along
 * with that term and set.
 */
using Prisarix.Core;
using Prisarix.Core.Cate;
using Prisarix.Core.Entity;

namespace Prisarix.Import
{
    public class CategoryUnregistered
    {
        public InfoTypes InfoType { get; set; }
        public CategoryNames CategoryNameType { get; set; }
        public Prisarix.Core.BaseTerm.Term Term { get; set; }
        public CategorySet CategorySet { get; set; }
        public string UnregisteredTitle { get; set; }
    }
}
