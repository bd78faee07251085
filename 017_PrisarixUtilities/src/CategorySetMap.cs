/*
 * Maps nine CategorySet members to CSV columns whose headers match the member names.
 */
using CsvHelper.Configuration;
using Prisarix.Core.Entity;

namespace Prisarix.Utilities;
public sealed class CategorySetMap : ClassMap<CategorySet> {

    public CategorySetMap() {

        Map(m => m.Id);
        Map(m => m.Order);
        Map(m => m.Title);
        Map(m => m.Description);
        // The header is the member name exactly as declared, so a CSV file must use this same
        // spelling to be read.
        Map(m => m.DependercyTargetCategorySetId);
        Map(m => m.UpdatedAt);
        Map(m => m.UpdatedBy);
        Map(m => m.CreatedAt);
        Map(m => m.CreatedBy);
    }
}
