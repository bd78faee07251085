/*
 * Maps ten Category members to CSV columns named after them, written in the order of the Map
 * calls.
 */
using CsvHelper.Configuration;
using Prisarix.Core.Entity;

namespace Prisarix.Utilities;
public sealed class CategoryMap : ClassMap<Category> {

    public CategoryMap() {

        // Only the members listed here are read or written, and any other Category member stays
        // out of the CSV.
        Map(m => m.Id);
        Map(m => m.Order);
        Map(m => m.Title);
        Map(m => m.Furigana);
        Map(m => m.Description);
        Map(m => m.Color);
        Map(m => m.UpdatedAt);
        Map(m => m.UpdatedBy);
        Map(m => m.CreatedAt);
        Map(m => m.CreatedBy);
    }
}
