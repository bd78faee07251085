using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Prisarix.Core.Migrations
{
    /// <inheritdoc />
    public partial class InitialCreate : Migration
    {
    }
}
