/*
 * Maps Configuration to three CSV columns: its Id and one name/value pair.
 */
using CsvHelper.Configuration;
using Prisarix.Core.Entity;

namespace Prisarix.Utilities;
public sealed class ConfigurationMap : ClassMap<Configuration> {

    public ConfigurationMap() {

        Map(m => m.Id);
        Map(m => m.Name);
        Map(m => m.Value);
    }
}
