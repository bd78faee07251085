/*
 * Maps AutoNumber to three CSV columns, Id, CurrentNumber and TableId, written in that order.
 */
using CsvHelper.Configuration;
using Prisarix.Core.Entity;

namespace Prisarix.Utilities;
public sealed class AutoNumberMap : ClassMap<AutoNumber> {

    public AutoNumberMap() {

        Map(m => m.Id);
        Map(m => m.CurrentNumber);
        Map(m => m.TableId);
    }
}
