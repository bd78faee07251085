using System.Linq;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Prisarix.Core.Migrations;
using Xunit;

namespace Prisarix.Tests.Core;

public class SchemaTests
{
    /// <summary>
    /// The seed and the CSV import write nulls into these text and jsonb columns (an empty field
    /// is read as null), so the schema that InitialCreate makes keeps them optional.
    /// </summary>
    [Fact]
    public void The_columns_a_new_database_is_seeded_with_nulls_into_are_optional()
    {
        var tables = new InitialCreate().UpOperations.OfType<CreateTableOperation>().ToDictionary(x => x.Name);

        foreach (var (table, column) in new[]
        {
            ("roleb", "description"), ("roleb", "ex"), ("term", "script_new"), ("term", "expression_get"),
            ("d_set", "description"), ("d_term", "display_xaml"), ("script_item", "description"),
        })
        {
            Assert.True(tables[table].Columns.Single(x => x.Name == column).IsNullable, $"{table}.{column}");
        }
        Assert.False(tables["roleb"].Columns.Single(x => x.Name == "id").IsNullable);
    }
}
