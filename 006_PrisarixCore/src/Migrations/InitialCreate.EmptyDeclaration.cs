using Prisarix.Core.Entity;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Prisarix.Core.Migrations
{
    /// <inheritdoc />
    public partial class InitialCreate : Migration
    {
    }
}
