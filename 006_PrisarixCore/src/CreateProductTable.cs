/*
 * Migration whose Up step adds a nullable string column NameAdded to the existing member table,
 * leaving every current row with null there.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Prisarix.Core
{
    public class CreateProductTable : Migration
    {

        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "NameAdded",
                table: "member",
                nullable: true);
        }
    }
}
