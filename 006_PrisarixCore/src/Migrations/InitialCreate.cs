/*
 * Rolls back the initial schema when EF Core migrates the database back past this migration. The
 * Down method drops 46 tables, one DropTable call each, and runs them in the order they are added.
 * The first 37 drops cover the single tables, including infoa through infoz. The last nine
 * (account, base, category, report_item, table, term, roleb, d_set, cate_set) come after all of
 * them.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Prisarix.Core.Migrations
{
    /// <inheritdoc />
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // EF Core calls this for a command such as dotnet ef database update 0. Each DropTable
            // becomes one DROP TABLE statement, which also removes that table's rows and indexes,
            // so any data in it is lost.
            migrationBuilder.DropTable(
                name: "account_other");

            migrationBuilder.DropTable(
                name: "auto_number");

            migrationBuilder.DropTable(
                name: "basebase");

            migrationBuilder.DropTable(
                name: "cateset_cate");

            migrationBuilder.DropTable(
                name: "config");

            migrationBuilder.DropTable(
                name: "d_term");

            migrationBuilder.DropTable(
                name: "dp_cateitem");

            // The twenty-six tables infoa through infoz are dropped one after another, in
            // alphabetical order. All of them go before the tables dropped after total.
            migrationBuilder.DropTable(
                name: "infoa");

            migrationBuilder.DropTable(
                name: "infob");

            migrationBuilder.DropTable(
                name: "infoc");

            migrationBuilder.DropTable(
                name: "infod");

            migrationBuilder.DropTable(
                name: "infoe");

            migrationBuilder.DropTable(
                name: "infof");

            migrationBuilder.DropTable(
                name: "infog");

            migrationBuilder.DropTable(
                name: "infoh");

            migrationBuilder.DropTable(
                name: "infoi");

            migrationBuilder.DropTable(
                name: "infoj");

            migrationBuilder.DropTable(
                name: "infok");

            migrationBuilder.DropTable(
                name: "infol");

            migrationBuilder.DropTable(
                name: "infom");

            migrationBuilder.DropTable(
                name: "infon");

            migrationBuilder.DropTable(
                name: "infoo");

            migrationBuilder.DropTable(
                name: "infop");

            migrationBuilder.DropTable(
                name: "infoq");

            migrationBuilder.DropTable(
                name: "infor");

            migrationBuilder.DropTable(
                name: "infos");

            migrationBuilder.DropTable(
                name: "infot");

            migrationBuilder.DropTable(
                name: "infou");

            migrationBuilder.DropTable(
                name: "infov");

            migrationBuilder.DropTable(
                name: "infow");

            migrationBuilder.DropTable(
                name: "infox");

            migrationBuilder.DropTable(
                name: "infoy");

            migrationBuilder.DropTable(
                name: "infoz");

            migrationBuilder.DropTable(
                name: "registration");

            migrationBuilder.DropTable(
                name: "report_file");

            migrationBuilder.DropTable(
                name: "script_item");

            migrationBuilder.DropTable(
                name: "total");

            // Every table dropped from here on comes after every table above. If an earlier table
            // holds a foreign key to one of these, moving this drop higher would make the database
            // reject it while the referencing table still exists.
            migrationBuilder.DropTable(
                name: "account");

            migrationBuilder.DropTable(
                name: "base");

            migrationBuilder.DropTable(
                name: "category");

            migrationBuilder.DropTable(
                name: "report_item");

            // "table" is an SQL reserved word. The EF Core provider delimits the identifiers it
            // generates, so the plain name string is enough here.
            migrationBuilder.DropTable(
                name: "table");

            migrationBuilder.DropTable(
                name: "term");

            migrationBuilder.DropTable(
                name: "roleb");

            migrationBuilder.DropTable(
                name: "d_set");

            // cate_set is dropped last, after cateset_cate and dp_cateitem near the top. Moving it
            // earlier would fail if either of those still referenced it.
            migrationBuilder.DropTable(
                name: "cate_set");
        }
    }
}
