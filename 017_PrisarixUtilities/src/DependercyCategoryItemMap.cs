/*
 * Maps DependercyCategoryItem to four CSV columns: its Id, the target category id, and the source
 * category id with its set id.
 */
using CsvHelper.Configuration;
using Prisarix.Core.Entity;

namespace Prisarix.Utilities;
public sealed class DependercyCategoryItemMap : ClassMap<DependercyCategoryItem> {

    public DependercyCategoryItemMap() {

        Map(m => m.Id);
        Map(m => m.TargetCategoryId);
        Map(m => m.SourceCategoryId);
        Map(m => m.SourceCategorySetId);
    }
}
