using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;

#nullable disable

namespace Prisarix.Core.Migrations
{
    /// <inheritdoc />
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "base",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    date = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    type = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_base", x => x.id);
                });

            // xmin is checked on update, so a save carrying a stale value matches no row and EF
            // Core reports a concurrency conflict.
            migrationBuilder.CreateTable(
                name: "basebase",
                columns: table => new
                {
                    bb_l_id = table.Column<int>(type: "integer", nullable: false),
                    bb_r_id = table.Column<int>(type: "integer", nullable: false),
                    bb_l_type = table.Column<int>(type: "integer", nullable: false),
                    info_l_id = table.Column<int>(type: "integer", nullable: false),
                    bb_r_type = table.Column<int>(type: "integer", nullable: false),
                    info_r_id = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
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

            migrationBuilder.CreateTable(
                name: "cate_set",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    order = table.Column<int>(type: "integer", nullable: false),
                    title = table.Column<string>(type: "text", nullable: true),
                    description = table.Column<string>(type: "text", nullable: true),
                    t_cate_set_id = table.Column<int>(type: "integer", nullable: false),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_cate_set", x => x.id);
                });

            migrationBuilder.CreateTable(
                name: "category",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    order = table.Column<int>(type: "integer", nullable: false),
                    title = table.Column<string>(type: "text", nullable: true),
                    furigana = table.Column<string>(type: "text", nullable: true),
                    description = table.Column<string>(type: "text", nullable: true),
                    color = table.Column<string>(type: "text", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_category", x => x.id);
                });

            migrationBuilder.CreateTable(
                name: "config",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    name = table.Column<string>(type: "text", nullable: true),
                    value = table.Column<string>(type: "text", nullable: true),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_config", x => x.id);
                });

            migrationBuilder.CreateTable(
                name: "d_set",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    order = table.Column<int>(type: "integer", nullable: false),
                    info_type = table.Column<int>(type: "integer", nullable: false),
                    title = table.Column<string>(type: "text", nullable: true),
                    description = table.Column<string>(type: "text", nullable: true),
                    is_enabled = table.Column<bool>(type: "boolean", nullable: false),
                    comb_layout_type = table.Column<int>(type: "integer", nullable: false),
                    ui_ex = table.Column<UIDisplaySet>(type: "jsonb", nullable: true),
                    ex = table.Column<DisplaySetExtra>(type: "jsonb", nullable: true),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_d_set", x => x.id);
                });

            migrationBuilder.CreateTable(
                name: "registration",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    name = table.Column<string>(type: "text", nullable: true),
                    last_login = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_registration", x => x.id);
                });

            migrationBuilder.CreateTable(
                name: "report_item",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    report_export_type = table.Column<int>(type: "integer", nullable: false),
                    report_type_id = table.Column<int>(type: "integer", nullable: false),
                    order = table.Column<int>(type: "integer", nullable: false),
                    title = table.Column<string>(type: "text", nullable: true),
                    description = table.Column<string>(type: "text", nullable: true),
                    is_enabled = table.Column<bool>(type: "boolean", nullable: false),
                    is_locked = table.Column<bool>(type: "boolean", nullable: false),
                    table_id = table.Column<int>(type: "integer", nullable: false),
                    ex = table.Column<ReportExtra>(type: "jsonb", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_report_item", x => x.id);
                });

            migrationBuilder.CreateTable(
                name: "roleb",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    order = table.Column<int>(type: "integer", nullable: false),
                    title = table.Column<string>(type: "text", nullable: true),
                    description = table.Column<string>(type: "text", nullable: true),
                    is_enabled = table.Column<bool>(type: "boolean", nullable: false),
                    securables = table.Column<Securable>(type: "jsonb", nullable: true),
                    ex = table.Column<RoleExtra>(type: "jsonb", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_roleb", x => x.id);
                });

            migrationBuilder.CreateTable(
                name: "script_item",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    order = table.Column<int>(type: "integer", nullable: false),
                    title = table.Column<string>(type: "text", nullable: true),
                    description = table.Column<string>(type: "text", nullable: true),
                    is_enabled_script = table.Column<bool>(type: "boolean", nullable: false),
                    script = table.Column<string>(type: "text", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_script_item", x => x.id);
                });

            migrationBuilder.CreateTable(
                name: "term",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    order = table.Column<int>(type: "integer", nullable: false),
                    type = table.Column<int>(type: "integer", nullable: false),
                    term_type = table.Column<int>(type: "integer", nullable: false),
                    name = table.Column<int>(type: "integer", nullable: false),
                    is_enabled_total = table.Column<bool>(type: "boolean", nullable: false),
                    title = table.Column<string>(type: "text", nullable: true),
                    is_system = table.Column<bool>(type: "boolean", nullable: false),
                    is_enabled = table.Column<bool>(type: "boolean", nullable: false),
                    is_enabled_expression_new = table.Column<bool>(type: "boolean", nullable: false),
                    expression_new = table.Column<string>(type: "text", nullable: true),
                    is_enabled_expression_set = table.Column<bool>(type: "boolean", nullable: false),
                    expression_set = table.Column<string>(type: "text", nullable: true),
                    is_enabled_expression_get = table.Column<bool>(type: "boolean", nullable: false),
                    expression_get = table.Column<string>(type: "text", nullable: true),
                    is_enabled_script_new = table.Column<bool>(type: "boolean", nullable: false),
                    script_new = table.Column<string>(type: "text", nullable: true),
                    is_enabled_script_set = table.Column<bool>(type: "boolean", nullable: false),
                    script_set = table.Column<string>(type: "text", nullable: true),
                    is_enabled_script_get = table.Column<bool>(type: "boolean", nullable: false),
                    script_get = table.Column<string>(type: "text", nullable: true),
                    cate_set_id = table.Column<int>(type: "integer", nullable: true),
                    ex = table.Column<TermExtra>(type: "jsonb", nullable: true),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_term", x => x.id);
                    table.ForeignKey(
                        name: "FK_term_cate_set_cate_set_id",
                        column: x => x.cate_set_id,
                        principalTable: "cate_set",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "cateset_cate",
                columns: table => new
                {
                    cate_set_id = table.Column<int>(type: "integer", nullable: false),
                    cate_id = table.Column<int>(type: "integer", nullable: false),
                    order = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_cateset_cate", x => new { x.cate_set_id, x.cate_id });
                    table.ForeignKey(
                        name: "FK_cateset_cate_cate_set_cate_set_id",
                        column: x => x.cate_set_id,
                        principalTable: "cate_set",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_cateset_cate_category_cate_id",
                        column: x => x.cate_id,
                        principalTable: "category",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "dp_cateitem",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    t_cate_id = table.Column<int>(type: "integer", nullable: false),
                    s_cate_id = table.Column<int>(type: "integer", nullable: false),
                    s_cate_set_id = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_dp_cateitem", x => x.id);
                    table.ForeignKey(
                        name: "FK_dp_cateitem_cate_set_s_cate_set_id",
                        column: x => x.s_cate_set_id,
                        principalTable: "cate_set",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_dp_cateitem_category_s_cate_id",
                        column: x => x.s_cate_id,
                        principalTable: "category",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_dp_cateitem_category_t_cate_id",
                        column: x => x.t_cate_id,
                        principalTable: "category",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "d_term",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    order = table.Column<int>(type: "integer", nullable: false),
                    display_term_type = table.Column<int>(type: "integer", nullable: false),
                    info_type = table.Column<int>(type: "integer", nullable: false),
                    term_type = table.Column<int>(type: "integer", nullable: false),
                    term_name = table.Column<int>(type: "integer", nullable: false),
                    title = table.Column<string>(type: "text", nullable: true),
                    is_enabled_detail = table.Column<bool>(type: "boolean", nullable: false),
                    is_enabled_list = table.Column<bool>(type: "boolean", nullable: false),
                    order_list = table.Column<int>(type: "integer", nullable: false),
                    is_enabled_history = table.Column<bool>(type: "boolean", nullable: false),
                    xaml_control_type = table.Column<int>(type: "integer", nullable: false),
                    display_xaml = table.Column<string>(type: "text", nullable: true),
                    is_enabled_script = table.Column<bool>(type: "boolean", nullable: false),
                    script = table.Column<string>(type: "text", nullable: true),
                    path = table.Column<string>(type: "text", nullable: true),
                    string_format = table.Column<string>(type: "text", nullable: true),
                    target_null_value = table.Column<string>(type: "text", nullable: true),
                    fallback_value = table.Column<string>(type: "text", nullable: true),
                    relation_type = table.Column<int>(type: "integer", nullable: false),
                    relation_index = table.Column<int>(type: "integer", nullable: false),
                    ime_type = table.Column<int>(type: "integer", nullable: false),
                    description = table.Column<string>(type: "text", nullable: true),
                    common = table.Column<CommonProperty>(type: "jsonb", nullable: true),
                    ui_ex = table.Column<UIDisplayTerm>(type: "jsonb", nullable: true),
                    d_set_id = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_d_term", x => x.id);
                    table.ForeignKey(
                        name: "FK_d_term_d_set_d_set_id",
                        column: x => x.d_set_id,
                        principalTable: "d_set",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "table",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    order = table.Column<int>(type: "integer", nullable: false),
                    type = table.Column<int>(type: "integer", nullable: false),
                    title = table.Column<string>(type: "text", nullable: true),
                    description = table.Column<string>(type: "text", nullable: true),
                    grid_display_set_id = table.Column<int>(type: "integer", nullable: false),
                    history_display_set_id = table.Column<int>(type: "integer", nullable: false),
                    comb_table_id = table.Column<int>(type: "integer", nullable: false),
                    comb_display_set_id = table.Column<int>(type: "integer", nullable: false),
                    condition_root_id = table.Column<int>(type: "integer", nullable: false),
                    ex = table.Column<TableExtra>(type: "jsonb", nullable: true),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_table", x => x.id);
                    table.ForeignKey(
                        name: "FK_table_d_set_comb_display_set_id",
                        column: x => x.comb_display_set_id,
                        principalTable: "d_set",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_table_d_set_grid_display_set_id",
                        column: x => x.grid_display_set_id,
                        principalTable: "d_set",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_table_d_set_history_display_set_id",
                        column: x => x.history_display_set_id,
                        principalTable: "d_set",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "report_file",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    name = table.Column<string>(type: "text", nullable: true),
                    size = table.Column<long>(type: "bigint", nullable: true),
                    type = table.Column<string>(type: "text", nullable: true),
                    file_content = table.Column<byte[]>(type: "bytea", nullable: true),
                    template_report_item_id = table.Column<int>(type: "integer", nullable: true),
                    image_report_item_id = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_report_file", x => x.id);
                    table.ForeignKey(
                        name: "FK_report_file_report_item_image_report_item_id",
                        column: x => x.image_report_item_id,
                        principalTable: "report_item",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_report_file_report_item_template_report_item_id",
                        column: x => x.template_report_item_id,
                        principalTable: "report_item",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "account",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    order = table.Column<int>(type: "integer", nullable: false),
                    name = table.Column<string>(type: "text", nullable: true),
                    memo = table.Column<string>(type: "text", nullable: true),
                    is_default = table.Column<bool>(type: "boolean", nullable: false),
                    is_active = table.Column<bool>(type: "boolean", nullable: false),
                    role_id = table.Column<int>(type: "integer", nullable: false),
                    ex = table.Column<AccountExtra>(type: "jsonb", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_account", x => x.id);
                    table.ForeignKey(
                        name: "FK_account_roleb_role_id",
                        column: x => x.role_id,
                        principalTable: "roleb",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "auto_number",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    current_number = table.Column<int>(type: "integer", nullable: false),
                    table_id = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_auto_number", x => x.id);
                    table.ForeignKey(
                        name: "FK_auto_number_table_table_id",
                        column: x => x.table_id,
                        principalTable: "table",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "total",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    order = table.Column<int>(type: "integer", nullable: false),
                    table_id = table.Column<int>(type: "integer", nullable: false),
                    term_id = table.Column<int>(type: "integer", nullable: false),
                    total_type = table.Column<int>(type: "integer", nullable: false),
                    title = table.Column<string>(type: "text", nullable: true),
                    description = table.Column<string>(type: "text", nullable: true),
                    script = table.Column<string>(type: "text", nullable: true),
                    string_format = table.Column<string>(type: "text", nullable: true),
                    is_enabled = table.Column<bool>(type: "boolean", nullable: false),
                    ui_ex = table.Column<UITotal>(type: "jsonb", nullable: true),
                    isenabled_label_p = table.Column<bool>(type: "boolean", nullable: false),
                    isenabled_textbox_p = table.Column<bool>(type: "boolean", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_total", x => x.id);
                    table.ForeignKey(
                        name: "FK_total_table_table_id",
                        column: x => x.table_id,
                        principalTable: "table",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_total_term_term_id",
                        column: x => x.term_id,
                        principalTable: "term",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "account_other",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    password = table.Column<string>(type: "text", nullable: true),
                    account_id = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_account_other", x => x.id);
                    table.ForeignKey(
                        name: "FK_account_other_account_account_id",
                        column: x => x.account_id,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "infoa",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infoa", x => x.id);
                    table.ForeignKey(
                        name: "FK_infoa_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoa_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoa_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infoa_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoa_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infob",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infob", x => x.id);
                    table.ForeignKey(
                        name: "FK_infob_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infob_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infob_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infob_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infob_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infoc",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infoc", x => x.id);
                    table.ForeignKey(
                        name: "FK_infoc_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoc_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoc_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infoc_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoc_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infod",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infod", x => x.id);
                    table.ForeignKey(
                        name: "FK_infod_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infod_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infod_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infod_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infod_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infoe",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infoe", x => x.id);
                    table.ForeignKey(
                        name: "FK_infoe_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoe_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoe_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infoe_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoe_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infof",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infof", x => x.id);
                    table.ForeignKey(
                        name: "FK_infof_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infof_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infof_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infof_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infof_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infog",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infog", x => x.id);
                    table.ForeignKey(
                        name: "FK_infog_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infog_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infog_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infog_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infog_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infoh",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infoh", x => x.id);
                    table.ForeignKey(
                        name: "FK_infoh_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoh_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoh_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infoh_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoh_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infoi",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infoi", x => x.id);
                    table.ForeignKey(
                        name: "FK_infoi_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoi_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoi_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infoi_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoi_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infoj",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infoj", x => x.id);
                    table.ForeignKey(
                        name: "FK_infoj_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoj_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoj_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infoj_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoj_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infok",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infok", x => x.id);
                    table.ForeignKey(
                        name: "FK_infok_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infok_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infok_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infok_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infok_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infol",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infol", x => x.id);
                    table.ForeignKey(
                        name: "FK_infol_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infol_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infol_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infol_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infol_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infom",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infom", x => x.id);
                    table.ForeignKey(
                        name: "FK_infom_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infom_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infom_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infom_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infom_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infon",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infon", x => x.id);
                    table.ForeignKey(
                        name: "FK_infon_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infon_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infon_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infon_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infon_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infoo",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infoo", x => x.id);
                    table.ForeignKey(
                        name: "FK_infoo_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoo_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoo_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infoo_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoo_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infop",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infop", x => x.id);
                    table.ForeignKey(
                        name: "FK_infop_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infop_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infop_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infop_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infop_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infoq",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infoq", x => x.id);
                    table.ForeignKey(
                        name: "FK_infoq_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoq_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoq_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infoq_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoq_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infor",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infor", x => x.id);
                    table.ForeignKey(
                        name: "FK_infor_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infor_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infor_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infor_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infor_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infos",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infos", x => x.id);
                    table.ForeignKey(
                        name: "FK_infos_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infos_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infos_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infos_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infos_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infot",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infot", x => x.id);
                    table.ForeignKey(
                        name: "FK_infot_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infot_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infot_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infot_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infot_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infou",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infou", x => x.id);
                    table.ForeignKey(
                        name: "FK_infou_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infou_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infou_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infou_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infou_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infov",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infov", x => x.id);
                    table.ForeignKey(
                        name: "FK_infov_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infov_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infov_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infov_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infov_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infow",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infow", x => x.id);
                    table.ForeignKey(
                        name: "FK_infow_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infow_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infow_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infow_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infow_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infox",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infox", x => x.id);
                    table.ForeignKey(
                        name: "FK_infox_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infox_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infox_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infox_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infox_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infoy",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infoy", x => x.id);
                    table.ForeignKey(
                        name: "FK_infoy_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoy_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoy_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infoy_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoy_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateTable(
                name: "infoz",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    text1 = table.Column<string>(type: "text", nullable: true),
                    text2 = table.Column<string>(type: "text", nullable: true),
                    text3 = table.Column<string>(type: "text", nullable: true),
                    text4 = table.Column<string>(type: "text", nullable: true),
                    text5 = table.Column<string>(type: "text", nullable: true),
                    text6 = table.Column<string>(type: "text", nullable: true),
                    text7 = table.Column<string>(type: "text", nullable: true),
                    text8 = table.Column<string>(type: "text", nullable: true),
                    text9 = table.Column<string>(type: "text", nullable: true),
                    text10 = table.Column<string>(type: "text", nullable: true),
                    text11 = table.Column<string>(type: "text", nullable: true),
                    text12 = table.Column<string>(type: "text", nullable: true),
                    text13 = table.Column<string>(type: "text", nullable: true),
                    text14 = table.Column<string>(type: "text", nullable: true),
                    text15 = table.Column<string>(type: "text", nullable: true),
                    text16 = table.Column<string>(type: "text", nullable: true),
                    text17 = table.Column<string>(type: "text", nullable: true),
                    text18 = table.Column<string>(type: "text", nullable: true),
                    text19 = table.Column<string>(type: "text", nullable: true),
                    text20 = table.Column<string>(type: "text", nullable: true),
                    text21 = table.Column<string>(type: "text", nullable: true),
                    text22 = table.Column<string>(type: "text", nullable: true),
                    text23 = table.Column<string>(type: "text", nullable: true),
                    text24 = table.Column<string>(type: "text", nullable: true),
                    text25 = table.Column<string>(type: "text", nullable: true),
                    text26 = table.Column<string>(type: "text", nullable: true),
                    text27 = table.Column<string>(type: "text", nullable: true),
                    text28 = table.Column<string>(type: "text", nullable: true),
                    text29 = table.Column<string>(type: "text", nullable: true),
                    text30 = table.Column<string>(type: "text", nullable: true),
                    text31 = table.Column<string>(type: "text", nullable: true),
                    text32 = table.Column<string>(type: "text", nullable: true),
                    text33 = table.Column<string>(type: "text", nullable: true),
                    text34 = table.Column<string>(type: "text", nullable: true),
                    text35 = table.Column<string>(type: "text", nullable: true),
                    text36 = table.Column<string>(type: "text", nullable: true),
                    text37 = table.Column<string>(type: "text", nullable: true),
                    text38 = table.Column<string>(type: "text", nullable: true),
                    text39 = table.Column<string>(type: "text", nullable: true),
                    text40 = table.Column<string>(type: "text", nullable: true),
                    text41 = table.Column<string>(type: "text", nullable: true),
                    text42 = table.Column<string>(type: "text", nullable: true),
                    text43 = table.Column<string>(type: "text", nullable: true),
                    text44 = table.Column<string>(type: "text", nullable: true),
                    text45 = table.Column<string>(type: "text", nullable: true),
                    text46 = table.Column<string>(type: "text", nullable: true),
                    text47 = table.Column<string>(type: "text", nullable: true),
                    text48 = table.Column<string>(type: "text", nullable: true),
                    text49 = table.Column<string>(type: "text", nullable: true),
                    text50 = table.Column<string>(type: "text", nullable: true),
                    text51 = table.Column<string>(type: "text", nullable: true),
                    text52 = table.Column<string>(type: "text", nullable: true),
                    text53 = table.Column<string>(type: "text", nullable: true),
                    text54 = table.Column<string>(type: "text", nullable: true),
                    text55 = table.Column<string>(type: "text", nullable: true),
                    text56 = table.Column<string>(type: "text", nullable: true),
                    text57 = table.Column<string>(type: "text", nullable: true),
                    text58 = table.Column<string>(type: "text", nullable: true),
                    text59 = table.Column<string>(type: "text", nullable: true),
                    text60 = table.Column<string>(type: "text", nullable: true),
                    text61 = table.Column<string>(type: "text", nullable: true),
                    text62 = table.Column<string>(type: "text", nullable: true),
                    text63 = table.Column<string>(type: "text", nullable: true),
                    text64 = table.Column<string>(type: "text", nullable: true),
                    text65 = table.Column<string>(type: "text", nullable: true),
                    text66 = table.Column<string>(type: "text", nullable: true),
                    text67 = table.Column<string>(type: "text", nullable: true),
                    text68 = table.Column<string>(type: "text", nullable: true),
                    text69 = table.Column<string>(type: "text", nullable: true),
                    text70 = table.Column<string>(type: "text", nullable: true),
                    text71 = table.Column<string>(type: "text", nullable: true),
                    text72 = table.Column<string>(type: "text", nullable: true),
                    text73 = table.Column<string>(type: "text", nullable: true),
                    text74 = table.Column<string>(type: "text", nullable: true),
                    text75 = table.Column<string>(type: "text", nullable: true),
                    text76 = table.Column<string>(type: "text", nullable: true),
                    text77 = table.Column<string>(type: "text", nullable: true),
                    text78 = table.Column<string>(type: "text", nullable: true),
                    text79 = table.Column<string>(type: "text", nullable: true),
                    text80 = table.Column<string>(type: "text", nullable: true),
                    text81 = table.Column<string>(type: "text", nullable: true),
                    text82 = table.Column<string>(type: "text", nullable: true),
                    text83 = table.Column<string>(type: "text", nullable: true),
                    text84 = table.Column<string>(type: "text", nullable: true),
                    text85 = table.Column<string>(type: "text", nullable: true),
                    text86 = table.Column<string>(type: "text", nullable: true),
                    text87 = table.Column<string>(type: "text", nullable: true),
                    text88 = table.Column<string>(type: "text", nullable: true),
                    text89 = table.Column<string>(type: "text", nullable: true),
                    text90 = table.Column<string>(type: "text", nullable: true),
                    text91 = table.Column<string>(type: "text", nullable: true),
                    text92 = table.Column<string>(type: "text", nullable: true),
                    text93 = table.Column<string>(type: "text", nullable: true),
                    text94 = table.Column<string>(type: "text", nullable: true),
                    text95 = table.Column<string>(type: "text", nullable: true),
                    text96 = table.Column<string>(type: "text", nullable: true),
                    text97 = table.Column<string>(type: "text", nullable: true),
                    text98 = table.Column<string>(type: "text", nullable: true),
                    text99 = table.Column<string>(type: "text", nullable: true),
                    text100 = table.Column<string>(type: "text", nullable: true),
                    num1 = table.Column<decimal>(type: "numeric", nullable: true),
                    num2 = table.Column<decimal>(type: "numeric", nullable: true),
                    num3 = table.Column<decimal>(type: "numeric", nullable: true),
                    num4 = table.Column<decimal>(type: "numeric", nullable: true),
                    num5 = table.Column<decimal>(type: "numeric", nullable: true),
                    num6 = table.Column<decimal>(type: "numeric", nullable: true),
                    num7 = table.Column<decimal>(type: "numeric", nullable: true),
                    num8 = table.Column<decimal>(type: "numeric", nullable: true),
                    num9 = table.Column<decimal>(type: "numeric", nullable: true),
                    num10 = table.Column<decimal>(type: "numeric", nullable: true),
                    num11 = table.Column<decimal>(type: "numeric", nullable: true),
                    num12 = table.Column<decimal>(type: "numeric", nullable: true),
                    num13 = table.Column<decimal>(type: "numeric", nullable: true),
                    num14 = table.Column<decimal>(type: "numeric", nullable: true),
                    num15 = table.Column<decimal>(type: "numeric", nullable: true),
                    num16 = table.Column<decimal>(type: "numeric", nullable: true),
                    num17 = table.Column<decimal>(type: "numeric", nullable: true),
                    num18 = table.Column<decimal>(type: "numeric", nullable: true),
                    num19 = table.Column<decimal>(type: "numeric", nullable: true),
                    num20 = table.Column<decimal>(type: "numeric", nullable: true),
                    int1 = table.Column<int>(type: "integer", nullable: true),
                    int2 = table.Column<int>(type: "integer", nullable: true),
                    int3 = table.Column<int>(type: "integer", nullable: true),
                    int4 = table.Column<int>(type: "integer", nullable: true),
                    int5 = table.Column<int>(type: "integer", nullable: true),
                    int6 = table.Column<int>(type: "integer", nullable: true),
                    int7 = table.Column<int>(type: "integer", nullable: true),
                    int8 = table.Column<int>(type: "integer", nullable: true),
                    int9 = table.Column<int>(type: "integer", nullable: true),
                    int10 = table.Column<int>(type: "integer", nullable: true),
                    int11 = table.Column<int>(type: "integer", nullable: true),
                    int12 = table.Column<int>(type: "integer", nullable: true),
                    int13 = table.Column<int>(type: "integer", nullable: true),
                    int14 = table.Column<int>(type: "integer", nullable: true),
                    int15 = table.Column<int>(type: "integer", nullable: true),
                    int16 = table.Column<int>(type: "integer", nullable: true),
                    int17 = table.Column<int>(type: "integer", nullable: true),
                    int18 = table.Column<int>(type: "integer", nullable: true),
                    int19 = table.Column<int>(type: "integer", nullable: true),
                    int20 = table.Column<int>(type: "integer", nullable: true),
                    check1 = table.Column<bool>(type: "boolean", nullable: false),
                    check2 = table.Column<bool>(type: "boolean", nullable: false),
                    check3 = table.Column<bool>(type: "boolean", nullable: false),
                    check4 = table.Column<bool>(type: "boolean", nullable: false),
                    check5 = table.Column<bool>(type: "boolean", nullable: false),
                    check6 = table.Column<bool>(type: "boolean", nullable: false),
                    check7 = table.Column<bool>(type: "boolean", nullable: false),
                    check8 = table.Column<bool>(type: "boolean", nullable: false),
                    check9 = table.Column<bool>(type: "boolean", nullable: false),
                    check10 = table.Column<bool>(type: "boolean", nullable: false),
                    check11 = table.Column<bool>(type: "boolean", nullable: false),
                    check12 = table.Column<bool>(type: "boolean", nullable: false),
                    check13 = table.Column<bool>(type: "boolean", nullable: false),
                    check14 = table.Column<bool>(type: "boolean", nullable: false),
                    check15 = table.Column<bool>(type: "boolean", nullable: false),
                    check16 = table.Column<bool>(type: "boolean", nullable: false),
                    check17 = table.Column<bool>(type: "boolean", nullable: false),
                    check18 = table.Column<bool>(type: "boolean", nullable: false),
                    check19 = table.Column<bool>(type: "boolean", nullable: false),
                    check20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    time1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    time20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    cate1_id = table.Column<int>(type: "integer", nullable: true),
                    cate2_id = table.Column<int>(type: "integer", nullable: true),
                    cate3_id = table.Column<int>(type: "integer", nullable: true),
                    cate4_id = table.Column<int>(type: "integer", nullable: true),
                    cate5_id = table.Column<int>(type: "integer", nullable: true),
                    cate6_id = table.Column<int>(type: "integer", nullable: true),
                    cate7_id = table.Column<int>(type: "integer", nullable: true),
                    cate8_id = table.Column<int>(type: "integer", nullable: true),
                    cate9_id = table.Column<int>(type: "integer", nullable: true),
                    cate10_id = table.Column<int>(type: "integer", nullable: true),
                    cate11_id = table.Column<int>(type: "integer", nullable: true),
                    cate12_id = table.Column<int>(type: "integer", nullable: true),
                    cate13_id = table.Column<int>(type: "integer", nullable: true),
                    cate14_id = table.Column<int>(type: "integer", nullable: true),
                    cate15_id = table.Column<int>(type: "integer", nullable: true),
                    cate16_id = table.Column<int>(type: "integer", nullable: true),
                    cate17_id = table.Column<int>(type: "integer", nullable: true),
                    cate18_id = table.Column<int>(type: "integer", nullable: true),
                    cate19_id = table.Column<int>(type: "integer", nullable: true),
                    cate20_id = table.Column<int>(type: "integer", nullable: true),
                    period1 = table.Column<int>(type: "integer", nullable: true),
                    updated_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    updated_by = table.Column<int>(type: "integer", nullable: false),
                    created_at = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    created_by = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    ex = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    base1_id = table.Column<int>(type: "integer", nullable: false),
                    base2_id = table.Column<int>(type: "integer", nullable: true),
                    base3_id = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_infoz", x => x.id);
                    table.ForeignKey(
                        name: "FK_infoz_account_created_by",
                        column: x => x.created_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoz_account_updated_by",
                        column: x => x.updated_by,
                        principalTable: "account",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_infoz_base_base1_id",
                        column: x => x.base1_id,
                        principalTable: "base",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_infoz_base_base2_id",
                        column: x => x.base2_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_base_base3_id",
                        column: x => x.base3_id,
                        principalTable: "base",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate10_id",
                        column: x => x.cate10_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate11_id",
                        column: x => x.cate11_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate12_id",
                        column: x => x.cate12_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate13_id",
                        column: x => x.cate13_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate14_id",
                        column: x => x.cate14_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate15_id",
                        column: x => x.cate15_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate16_id",
                        column: x => x.cate16_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate17_id",
                        column: x => x.cate17_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate18_id",
                        column: x => x.cate18_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate19_id",
                        column: x => x.cate19_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate1_id",
                        column: x => x.cate1_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate20_id",
                        column: x => x.cate20_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate2_id",
                        column: x => x.cate2_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate3_id",
                        column: x => x.cate3_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate4_id",
                        column: x => x.cate4_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate5_id",
                        column: x => x.cate5_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate6_id",
                        column: x => x.cate6_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate7_id",
                        column: x => x.cate7_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate8_id",
                        column: x => x.cate8_id,
                        principalTable: "category",
                        principalColumn: "id");
                    table.ForeignKey(
                        name: "FK_infoz_category_cate9_id",
                        column: x => x.cate9_id,
                        principalTable: "category",
                        principalColumn: "id");
                });

            migrationBuilder.CreateIndex(
                name: "IX_account_role_id",
                table: "account",
                column: "role_id");

            migrationBuilder.CreateIndex(
                name: "IX_account_other_account_id",
                table: "account_other",
                column: "account_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_auto_number_table_id",
                table: "auto_number",
                column: "table_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_basebase_bb_r_id",
                table: "basebase",
                column: "bb_r_id");

            migrationBuilder.CreateIndex(
                name: "IX_cateset_cate_cate_id",
                table: "cateset_cate",
                column: "cate_id");

            migrationBuilder.CreateIndex(
                name: "IX_d_term_d_set_id",
                table: "d_term",
                column: "d_set_id");

            migrationBuilder.CreateIndex(
                name: "IX_dp_cateitem_s_cate_id",
                table: "dp_cateitem",
                column: "s_cate_id");

            migrationBuilder.CreateIndex(
                name: "IX_dp_cateitem_s_cate_set_id",
                table: "dp_cateitem",
                column: "s_cate_set_id");

            migrationBuilder.CreateIndex(
                name: "IX_dp_cateitem_t_cate_id",
                table: "dp_cateitem",
                column: "t_cate_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_base1_id",
                table: "infoa",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoa_base2_id",
                table: "infoa",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_base3_id",
                table: "infoa",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate1_id",
                table: "infoa",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate10_id",
                table: "infoa",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate11_id",
                table: "infoa",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate12_id",
                table: "infoa",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate13_id",
                table: "infoa",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate14_id",
                table: "infoa",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate15_id",
                table: "infoa",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate16_id",
                table: "infoa",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate17_id",
                table: "infoa",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate18_id",
                table: "infoa",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate19_id",
                table: "infoa",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate2_id",
                table: "infoa",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate20_id",
                table: "infoa",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate3_id",
                table: "infoa",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate4_id",
                table: "infoa",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate5_id",
                table: "infoa",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate6_id",
                table: "infoa",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate7_id",
                table: "infoa",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate8_id",
                table: "infoa",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_cate9_id",
                table: "infoa",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_created_by",
                table: "infoa",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoa_updated_by",
                table: "infoa",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infob_base1_id",
                table: "infob",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infob_base2_id",
                table: "infob",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_base3_id",
                table: "infob",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate1_id",
                table: "infob",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate10_id",
                table: "infob",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate11_id",
                table: "infob",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate12_id",
                table: "infob",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate13_id",
                table: "infob",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate14_id",
                table: "infob",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate15_id",
                table: "infob",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate16_id",
                table: "infob",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate17_id",
                table: "infob",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate18_id",
                table: "infob",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate19_id",
                table: "infob",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate2_id",
                table: "infob",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate20_id",
                table: "infob",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate3_id",
                table: "infob",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate4_id",
                table: "infob",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate5_id",
                table: "infob",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate6_id",
                table: "infob",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate7_id",
                table: "infob",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate8_id",
                table: "infob",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_cate9_id",
                table: "infob",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infob_created_by",
                table: "infob",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infob_updated_by",
                table: "infob",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_base1_id",
                table: "infoc",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoc_base2_id",
                table: "infoc",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_base3_id",
                table: "infoc",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate1_id",
                table: "infoc",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate10_id",
                table: "infoc",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate11_id",
                table: "infoc",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate12_id",
                table: "infoc",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate13_id",
                table: "infoc",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate14_id",
                table: "infoc",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate15_id",
                table: "infoc",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate16_id",
                table: "infoc",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate17_id",
                table: "infoc",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate18_id",
                table: "infoc",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate19_id",
                table: "infoc",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate2_id",
                table: "infoc",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate20_id",
                table: "infoc",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate3_id",
                table: "infoc",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate4_id",
                table: "infoc",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate5_id",
                table: "infoc",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate6_id",
                table: "infoc",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate7_id",
                table: "infoc",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate8_id",
                table: "infoc",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_cate9_id",
                table: "infoc",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_created_by",
                table: "infoc",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoc_updated_by",
                table: "infoc",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infod_base1_id",
                table: "infod",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infod_base2_id",
                table: "infod",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_base3_id",
                table: "infod",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate1_id",
                table: "infod",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate10_id",
                table: "infod",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate11_id",
                table: "infod",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate12_id",
                table: "infod",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate13_id",
                table: "infod",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate14_id",
                table: "infod",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate15_id",
                table: "infod",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate16_id",
                table: "infod",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate17_id",
                table: "infod",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate18_id",
                table: "infod",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate19_id",
                table: "infod",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate2_id",
                table: "infod",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate20_id",
                table: "infod",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate3_id",
                table: "infod",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate4_id",
                table: "infod",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate5_id",
                table: "infod",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate6_id",
                table: "infod",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate7_id",
                table: "infod",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate8_id",
                table: "infod",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_cate9_id",
                table: "infod",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infod_created_by",
                table: "infod",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infod_updated_by",
                table: "infod",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_base1_id",
                table: "infoe",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoe_base2_id",
                table: "infoe",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_base3_id",
                table: "infoe",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate1_id",
                table: "infoe",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate10_id",
                table: "infoe",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate11_id",
                table: "infoe",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate12_id",
                table: "infoe",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate13_id",
                table: "infoe",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate14_id",
                table: "infoe",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate15_id",
                table: "infoe",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate16_id",
                table: "infoe",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate17_id",
                table: "infoe",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate18_id",
                table: "infoe",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate19_id",
                table: "infoe",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate2_id",
                table: "infoe",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate20_id",
                table: "infoe",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate3_id",
                table: "infoe",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate4_id",
                table: "infoe",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate5_id",
                table: "infoe",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate6_id",
                table: "infoe",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate7_id",
                table: "infoe",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate8_id",
                table: "infoe",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_cate9_id",
                table: "infoe",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_created_by",
                table: "infoe",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoe_updated_by",
                table: "infoe",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infof_base1_id",
                table: "infof",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infof_base2_id",
                table: "infof",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_base3_id",
                table: "infof",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate1_id",
                table: "infof",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate10_id",
                table: "infof",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate11_id",
                table: "infof",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate12_id",
                table: "infof",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate13_id",
                table: "infof",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate14_id",
                table: "infof",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate15_id",
                table: "infof",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate16_id",
                table: "infof",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate17_id",
                table: "infof",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate18_id",
                table: "infof",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate19_id",
                table: "infof",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate2_id",
                table: "infof",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate20_id",
                table: "infof",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate3_id",
                table: "infof",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate4_id",
                table: "infof",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate5_id",
                table: "infof",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate6_id",
                table: "infof",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate7_id",
                table: "infof",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate8_id",
                table: "infof",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_cate9_id",
                table: "infof",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infof_created_by",
                table: "infof",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infof_updated_by",
                table: "infof",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infog_base1_id",
                table: "infog",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infog_base2_id",
                table: "infog",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_base3_id",
                table: "infog",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate1_id",
                table: "infog",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate10_id",
                table: "infog",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate11_id",
                table: "infog",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate12_id",
                table: "infog",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate13_id",
                table: "infog",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate14_id",
                table: "infog",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate15_id",
                table: "infog",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate16_id",
                table: "infog",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate17_id",
                table: "infog",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate18_id",
                table: "infog",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate19_id",
                table: "infog",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate2_id",
                table: "infog",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate20_id",
                table: "infog",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate3_id",
                table: "infog",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate4_id",
                table: "infog",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate5_id",
                table: "infog",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate6_id",
                table: "infog",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate7_id",
                table: "infog",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate8_id",
                table: "infog",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_cate9_id",
                table: "infog",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infog_created_by",
                table: "infog",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infog_updated_by",
                table: "infog",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_base1_id",
                table: "infoh",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoh_base2_id",
                table: "infoh",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_base3_id",
                table: "infoh",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate1_id",
                table: "infoh",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate10_id",
                table: "infoh",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate11_id",
                table: "infoh",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate12_id",
                table: "infoh",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate13_id",
                table: "infoh",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate14_id",
                table: "infoh",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate15_id",
                table: "infoh",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate16_id",
                table: "infoh",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate17_id",
                table: "infoh",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate18_id",
                table: "infoh",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate19_id",
                table: "infoh",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate2_id",
                table: "infoh",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate20_id",
                table: "infoh",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate3_id",
                table: "infoh",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate4_id",
                table: "infoh",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate5_id",
                table: "infoh",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate6_id",
                table: "infoh",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate7_id",
                table: "infoh",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate8_id",
                table: "infoh",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_cate9_id",
                table: "infoh",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_created_by",
                table: "infoh",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoh_updated_by",
                table: "infoh",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_base1_id",
                table: "infoi",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoi_base2_id",
                table: "infoi",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_base3_id",
                table: "infoi",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate1_id",
                table: "infoi",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate10_id",
                table: "infoi",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate11_id",
                table: "infoi",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate12_id",
                table: "infoi",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate13_id",
                table: "infoi",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate14_id",
                table: "infoi",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate15_id",
                table: "infoi",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate16_id",
                table: "infoi",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate17_id",
                table: "infoi",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate18_id",
                table: "infoi",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate19_id",
                table: "infoi",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate2_id",
                table: "infoi",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate20_id",
                table: "infoi",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate3_id",
                table: "infoi",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate4_id",
                table: "infoi",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate5_id",
                table: "infoi",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate6_id",
                table: "infoi",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate7_id",
                table: "infoi",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate8_id",
                table: "infoi",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_cate9_id",
                table: "infoi",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_created_by",
                table: "infoi",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoi_updated_by",
                table: "infoi",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_base1_id",
                table: "infoj",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoj_base2_id",
                table: "infoj",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_base3_id",
                table: "infoj",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate1_id",
                table: "infoj",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate10_id",
                table: "infoj",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate11_id",
                table: "infoj",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate12_id",
                table: "infoj",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate13_id",
                table: "infoj",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate14_id",
                table: "infoj",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate15_id",
                table: "infoj",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate16_id",
                table: "infoj",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate17_id",
                table: "infoj",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate18_id",
                table: "infoj",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate19_id",
                table: "infoj",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate2_id",
                table: "infoj",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate20_id",
                table: "infoj",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate3_id",
                table: "infoj",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate4_id",
                table: "infoj",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate5_id",
                table: "infoj",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate6_id",
                table: "infoj",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate7_id",
                table: "infoj",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate8_id",
                table: "infoj",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_cate9_id",
                table: "infoj",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_created_by",
                table: "infoj",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoj_updated_by",
                table: "infoj",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infok_base1_id",
                table: "infok",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infok_base2_id",
                table: "infok",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_base3_id",
                table: "infok",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate1_id",
                table: "infok",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate10_id",
                table: "infok",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate11_id",
                table: "infok",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate12_id",
                table: "infok",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate13_id",
                table: "infok",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate14_id",
                table: "infok",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate15_id",
                table: "infok",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate16_id",
                table: "infok",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate17_id",
                table: "infok",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate18_id",
                table: "infok",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate19_id",
                table: "infok",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate2_id",
                table: "infok",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate20_id",
                table: "infok",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate3_id",
                table: "infok",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate4_id",
                table: "infok",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate5_id",
                table: "infok",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate6_id",
                table: "infok",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate7_id",
                table: "infok",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate8_id",
                table: "infok",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_cate9_id",
                table: "infok",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infok_created_by",
                table: "infok",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infok_updated_by",
                table: "infok",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infol_base1_id",
                table: "infol",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infol_base2_id",
                table: "infol",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_base3_id",
                table: "infol",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate1_id",
                table: "infol",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate10_id",
                table: "infol",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate11_id",
                table: "infol",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate12_id",
                table: "infol",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate13_id",
                table: "infol",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate14_id",
                table: "infol",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate15_id",
                table: "infol",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate16_id",
                table: "infol",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate17_id",
                table: "infol",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate18_id",
                table: "infol",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate19_id",
                table: "infol",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate2_id",
                table: "infol",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate20_id",
                table: "infol",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate3_id",
                table: "infol",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate4_id",
                table: "infol",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate5_id",
                table: "infol",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate6_id",
                table: "infol",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate7_id",
                table: "infol",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate8_id",
                table: "infol",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_cate9_id",
                table: "infol",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infol_created_by",
                table: "infol",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infol_updated_by",
                table: "infol",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infom_base1_id",
                table: "infom",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infom_base2_id",
                table: "infom",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_base3_id",
                table: "infom",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate1_id",
                table: "infom",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate10_id",
                table: "infom",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate11_id",
                table: "infom",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate12_id",
                table: "infom",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate13_id",
                table: "infom",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate14_id",
                table: "infom",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate15_id",
                table: "infom",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate16_id",
                table: "infom",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate17_id",
                table: "infom",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate18_id",
                table: "infom",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate19_id",
                table: "infom",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate2_id",
                table: "infom",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate20_id",
                table: "infom",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate3_id",
                table: "infom",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate4_id",
                table: "infom",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate5_id",
                table: "infom",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate6_id",
                table: "infom",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate7_id",
                table: "infom",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate8_id",
                table: "infom",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_cate9_id",
                table: "infom",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infom_created_by",
                table: "infom",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infom_updated_by",
                table: "infom",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infon_base1_id",
                table: "infon",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infon_base2_id",
                table: "infon",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_base3_id",
                table: "infon",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate1_id",
                table: "infon",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate10_id",
                table: "infon",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate11_id",
                table: "infon",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate12_id",
                table: "infon",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate13_id",
                table: "infon",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate14_id",
                table: "infon",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate15_id",
                table: "infon",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate16_id",
                table: "infon",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate17_id",
                table: "infon",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate18_id",
                table: "infon",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate19_id",
                table: "infon",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate2_id",
                table: "infon",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate20_id",
                table: "infon",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate3_id",
                table: "infon",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate4_id",
                table: "infon",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate5_id",
                table: "infon",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate6_id",
                table: "infon",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate7_id",
                table: "infon",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate8_id",
                table: "infon",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_cate9_id",
                table: "infon",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infon_created_by",
                table: "infon",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infon_updated_by",
                table: "infon",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_base1_id",
                table: "infoo",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoo_base2_id",
                table: "infoo",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_base3_id",
                table: "infoo",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate1_id",
                table: "infoo",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate10_id",
                table: "infoo",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate11_id",
                table: "infoo",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate12_id",
                table: "infoo",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate13_id",
                table: "infoo",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate14_id",
                table: "infoo",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate15_id",
                table: "infoo",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate16_id",
                table: "infoo",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate17_id",
                table: "infoo",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate18_id",
                table: "infoo",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate19_id",
                table: "infoo",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate2_id",
                table: "infoo",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate20_id",
                table: "infoo",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate3_id",
                table: "infoo",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate4_id",
                table: "infoo",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate5_id",
                table: "infoo",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate6_id",
                table: "infoo",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate7_id",
                table: "infoo",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate8_id",
                table: "infoo",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_cate9_id",
                table: "infoo",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_created_by",
                table: "infoo",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoo_updated_by",
                table: "infoo",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infop_base1_id",
                table: "infop",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infop_base2_id",
                table: "infop",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_base3_id",
                table: "infop",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate1_id",
                table: "infop",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate10_id",
                table: "infop",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate11_id",
                table: "infop",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate12_id",
                table: "infop",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate13_id",
                table: "infop",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate14_id",
                table: "infop",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate15_id",
                table: "infop",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate16_id",
                table: "infop",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate17_id",
                table: "infop",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate18_id",
                table: "infop",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate19_id",
                table: "infop",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate2_id",
                table: "infop",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate20_id",
                table: "infop",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate3_id",
                table: "infop",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate4_id",
                table: "infop",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate5_id",
                table: "infop",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate6_id",
                table: "infop",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate7_id",
                table: "infop",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate8_id",
                table: "infop",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_cate9_id",
                table: "infop",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infop_created_by",
                table: "infop",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infop_updated_by",
                table: "infop",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_base1_id",
                table: "infoq",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoq_base2_id",
                table: "infoq",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_base3_id",
                table: "infoq",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate1_id",
                table: "infoq",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate10_id",
                table: "infoq",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate11_id",
                table: "infoq",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate12_id",
                table: "infoq",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate13_id",
                table: "infoq",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate14_id",
                table: "infoq",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate15_id",
                table: "infoq",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate16_id",
                table: "infoq",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate17_id",
                table: "infoq",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate18_id",
                table: "infoq",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate19_id",
                table: "infoq",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate2_id",
                table: "infoq",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate20_id",
                table: "infoq",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate3_id",
                table: "infoq",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate4_id",
                table: "infoq",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate5_id",
                table: "infoq",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate6_id",
                table: "infoq",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate7_id",
                table: "infoq",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate8_id",
                table: "infoq",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_cate9_id",
                table: "infoq",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_created_by",
                table: "infoq",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoq_updated_by",
                table: "infoq",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infor_base1_id",
                table: "infor",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infor_base2_id",
                table: "infor",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_base3_id",
                table: "infor",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate1_id",
                table: "infor",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate10_id",
                table: "infor",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate11_id",
                table: "infor",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate12_id",
                table: "infor",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate13_id",
                table: "infor",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate14_id",
                table: "infor",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate15_id",
                table: "infor",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate16_id",
                table: "infor",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate17_id",
                table: "infor",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate18_id",
                table: "infor",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate19_id",
                table: "infor",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate2_id",
                table: "infor",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate20_id",
                table: "infor",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate3_id",
                table: "infor",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate4_id",
                table: "infor",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate5_id",
                table: "infor",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate6_id",
                table: "infor",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate7_id",
                table: "infor",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate8_id",
                table: "infor",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_cate9_id",
                table: "infor",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infor_created_by",
                table: "infor",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infor_updated_by",
                table: "infor",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infos_base1_id",
                table: "infos",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infos_base2_id",
                table: "infos",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_base3_id",
                table: "infos",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate1_id",
                table: "infos",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate10_id",
                table: "infos",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate11_id",
                table: "infos",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate12_id",
                table: "infos",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate13_id",
                table: "infos",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate14_id",
                table: "infos",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate15_id",
                table: "infos",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate16_id",
                table: "infos",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate17_id",
                table: "infos",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate18_id",
                table: "infos",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate19_id",
                table: "infos",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate2_id",
                table: "infos",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate20_id",
                table: "infos",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate3_id",
                table: "infos",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate4_id",
                table: "infos",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate5_id",
                table: "infos",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate6_id",
                table: "infos",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate7_id",
                table: "infos",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate8_id",
                table: "infos",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_cate9_id",
                table: "infos",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infos_created_by",
                table: "infos",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infos_updated_by",
                table: "infos",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infot_base1_id",
                table: "infot",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infot_base2_id",
                table: "infot",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_base3_id",
                table: "infot",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate1_id",
                table: "infot",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate10_id",
                table: "infot",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate11_id",
                table: "infot",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate12_id",
                table: "infot",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate13_id",
                table: "infot",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate14_id",
                table: "infot",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate15_id",
                table: "infot",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate16_id",
                table: "infot",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate17_id",
                table: "infot",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate18_id",
                table: "infot",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate19_id",
                table: "infot",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate2_id",
                table: "infot",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate20_id",
                table: "infot",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate3_id",
                table: "infot",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate4_id",
                table: "infot",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate5_id",
                table: "infot",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate6_id",
                table: "infot",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate7_id",
                table: "infot",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate8_id",
                table: "infot",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_cate9_id",
                table: "infot",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infot_created_by",
                table: "infot",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infot_updated_by",
                table: "infot",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infou_base1_id",
                table: "infou",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infou_base2_id",
                table: "infou",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_base3_id",
                table: "infou",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate1_id",
                table: "infou",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate10_id",
                table: "infou",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate11_id",
                table: "infou",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate12_id",
                table: "infou",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate13_id",
                table: "infou",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate14_id",
                table: "infou",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate15_id",
                table: "infou",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate16_id",
                table: "infou",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate17_id",
                table: "infou",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate18_id",
                table: "infou",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate19_id",
                table: "infou",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate2_id",
                table: "infou",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate20_id",
                table: "infou",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate3_id",
                table: "infou",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate4_id",
                table: "infou",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate5_id",
                table: "infou",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate6_id",
                table: "infou",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate7_id",
                table: "infou",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate8_id",
                table: "infou",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_cate9_id",
                table: "infou",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infou_created_by",
                table: "infou",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infou_updated_by",
                table: "infou",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infov_base1_id",
                table: "infov",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infov_base2_id",
                table: "infov",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_base3_id",
                table: "infov",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate1_id",
                table: "infov",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate10_id",
                table: "infov",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate11_id",
                table: "infov",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate12_id",
                table: "infov",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate13_id",
                table: "infov",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate14_id",
                table: "infov",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate15_id",
                table: "infov",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate16_id",
                table: "infov",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate17_id",
                table: "infov",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate18_id",
                table: "infov",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate19_id",
                table: "infov",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate2_id",
                table: "infov",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate20_id",
                table: "infov",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate3_id",
                table: "infov",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate4_id",
                table: "infov",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate5_id",
                table: "infov",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate6_id",
                table: "infov",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate7_id",
                table: "infov",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate8_id",
                table: "infov",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_cate9_id",
                table: "infov",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infov_created_by",
                table: "infov",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infov_updated_by",
                table: "infov",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infow_base1_id",
                table: "infow",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infow_base2_id",
                table: "infow",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_base3_id",
                table: "infow",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate1_id",
                table: "infow",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate10_id",
                table: "infow",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate11_id",
                table: "infow",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate12_id",
                table: "infow",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate13_id",
                table: "infow",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate14_id",
                table: "infow",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate15_id",
                table: "infow",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate16_id",
                table: "infow",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate17_id",
                table: "infow",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate18_id",
                table: "infow",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate19_id",
                table: "infow",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate2_id",
                table: "infow",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate20_id",
                table: "infow",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate3_id",
                table: "infow",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate4_id",
                table: "infow",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate5_id",
                table: "infow",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate6_id",
                table: "infow",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate7_id",
                table: "infow",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate8_id",
                table: "infow",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_cate9_id",
                table: "infow",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infow_created_by",
                table: "infow",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infow_updated_by",
                table: "infow",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infox_base1_id",
                table: "infox",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infox_base2_id",
                table: "infox",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_base3_id",
                table: "infox",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate1_id",
                table: "infox",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate10_id",
                table: "infox",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate11_id",
                table: "infox",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate12_id",
                table: "infox",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate13_id",
                table: "infox",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate14_id",
                table: "infox",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate15_id",
                table: "infox",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate16_id",
                table: "infox",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate17_id",
                table: "infox",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate18_id",
                table: "infox",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate19_id",
                table: "infox",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate2_id",
                table: "infox",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate20_id",
                table: "infox",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate3_id",
                table: "infox",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate4_id",
                table: "infox",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate5_id",
                table: "infox",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate6_id",
                table: "infox",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate7_id",
                table: "infox",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate8_id",
                table: "infox",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_cate9_id",
                table: "infox",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infox_created_by",
                table: "infox",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infox_updated_by",
                table: "infox",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_base1_id",
                table: "infoy",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoy_base2_id",
                table: "infoy",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_base3_id",
                table: "infoy",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate1_id",
                table: "infoy",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate10_id",
                table: "infoy",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate11_id",
                table: "infoy",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate12_id",
                table: "infoy",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate13_id",
                table: "infoy",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate14_id",
                table: "infoy",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate15_id",
                table: "infoy",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate16_id",
                table: "infoy",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate17_id",
                table: "infoy",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate18_id",
                table: "infoy",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate19_id",
                table: "infoy",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate2_id",
                table: "infoy",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate20_id",
                table: "infoy",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate3_id",
                table: "infoy",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate4_id",
                table: "infoy",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate5_id",
                table: "infoy",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate6_id",
                table: "infoy",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate7_id",
                table: "infoy",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate8_id",
                table: "infoy",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_cate9_id",
                table: "infoy",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_created_by",
                table: "infoy",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoy_updated_by",
                table: "infoy",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_base1_id",
                table: "infoz",
                column: "base1_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoz_base2_id",
                table: "infoz",
                column: "base2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_base3_id",
                table: "infoz",
                column: "base3_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate1_id",
                table: "infoz",
                column: "cate1_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate10_id",
                table: "infoz",
                column: "cate10_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate11_id",
                table: "infoz",
                column: "cate11_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate12_id",
                table: "infoz",
                column: "cate12_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate13_id",
                table: "infoz",
                column: "cate13_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate14_id",
                table: "infoz",
                column: "cate14_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate15_id",
                table: "infoz",
                column: "cate15_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate16_id",
                table: "infoz",
                column: "cate16_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate17_id",
                table: "infoz",
                column: "cate17_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate18_id",
                table: "infoz",
                column: "cate18_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate19_id",
                table: "infoz",
                column: "cate19_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate2_id",
                table: "infoz",
                column: "cate2_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate20_id",
                table: "infoz",
                column: "cate20_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate3_id",
                table: "infoz",
                column: "cate3_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate4_id",
                table: "infoz",
                column: "cate4_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate5_id",
                table: "infoz",
                column: "cate5_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate6_id",
                table: "infoz",
                column: "cate6_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate7_id",
                table: "infoz",
                column: "cate7_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate8_id",
                table: "infoz",
                column: "cate8_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_cate9_id",
                table: "infoz",
                column: "cate9_id");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_created_by",
                table: "infoz",
                column: "created_by");

            migrationBuilder.CreateIndex(
                name: "IX_infoz_updated_by",
                table: "infoz",
                column: "updated_by");

            migrationBuilder.CreateIndex(
                name: "IX_report_file_image_report_item_id",
                table: "report_file",
                column: "image_report_item_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_report_file_template_report_item_id",
                table: "report_file",
                column: "template_report_item_id",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_table_comb_display_set_id",
                table: "table",
                column: "comb_display_set_id");

            migrationBuilder.CreateIndex(
                name: "IX_table_grid_display_set_id",
                table: "table",
                column: "grid_display_set_id");

            migrationBuilder.CreateIndex(
                name: "IX_table_history_display_set_id",
                table: "table",
                column: "history_display_set_id");

            migrationBuilder.CreateIndex(
                name: "IX_term_cate_set_id",
                table: "term",
                column: "cate_set_id");

            migrationBuilder.CreateIndex(
                name: "IX_total_table_id",
                table: "total",
                column: "table_id");

            migrationBuilder.CreateIndex(
                name: "IX_total_term_id",
                table: "total",
                column: "term_id");
        }
    }
}
