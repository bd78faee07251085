using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Prisarix.Core.Migrations
{
    /// <inheritdoc />
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // xid is checked on update, so a save carrying a stale value matches no row and EF
            // Core reports a concurrency conflict.
            migrationBuilder.CreateTable(
                name: "basebase",
                columns: table => new
                {
                    bb_l_id = table.Column<int>(type: "integer", nullable: false),
                    bb_r_id = table.Column<int>(type: "integer", nullable: false),
                    bb_type = table.Column<int>(type: "integer", nullable: false),
                    bb_order = table.Column<int>(type: "integer", nullable: false),
                    bb_level = table.Column<int>(type: "integer", nullable: false),
                    bb_flags = table.Column<int>(type: "integer", nullable: false),
                    xid = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    // The composite key allows one link per ordered pair, so (a, b) and (b, a) are
                    // separate rows.
                    table.PrimaryKey("PK_basebase", x => new { x.bb_l_id, x.bb_r_id });
                    table.ForeignKey(
                        name: "FK_basebase_base_bb_l_id",
                        column: x => x.bb_l_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    // With both foreign keys cascading, deleting a base row removes every link
                    // naming it, on either side.
                    table.ForeignKey(
                        name: "FK_basebase_base_bb_r_id",
                        column: x => x.bb_r_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });
        }
    }
}
