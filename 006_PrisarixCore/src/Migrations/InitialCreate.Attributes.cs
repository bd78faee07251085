using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Prisarix.Core.Migrations;

[DbContext(typeof(PrisarixEntities))]
[Migration("20230518040822_InitialCreate")]
public partial class InitialCreate : Migration
{
}
