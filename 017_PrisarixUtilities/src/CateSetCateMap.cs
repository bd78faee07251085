/*
 * Maps CateSetCate to three CSV columns, Order, CategorySetId and CategoryId, with no Id column of
 * its own.
 */
using CsvHelper.Configuration;
using Prisarix.Core.Entity;

namespace Prisarix.Utilities;
public sealed class CateSetCateMap : ClassMap<CateSetCate> {

    public CateSetCateMap() {

        Map(m => m.Order);
        Map(m => m.CategorySetId);
        Map(m => m.CategoryId);
    }
}
