using Prisarix.Core.Entity;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1861
namespace Prisarix.Core.Migrations;

[DbContext(typeof(PrisarixEntities))]
[Migration("20230518040822_InitialCreate")]
public partial class InitialCreate : Migration
{
}
#pragma warning restore CA1861
