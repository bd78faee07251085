/*
 * Creates nine tables and four views in PostgreSQL through EF Core, and removes them again in
 * Down. Up declares each table with its columns and primary key. It adds a separate index on the
 * key column for every table except grpsys. It creates each view with raw SQL, placed after the
 * table from this migration that the view reads. The views left-join these tables to others to
 * attach names and descriptions, so every table a view names must already exist when its statement
 * runs. Down drops the four views before any table, because PostgreSQL refuses to drop a table
 * that a view still depends on.
 */
using System;
using Prisarix.Core.Entity;
using Prisarix.Core.Repositories;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Prisarix.Core.Migrations
{
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The id column is identity by default: PostgreSQL fills it when an insert leaves it
            // out, but still accepts an explicit value. An explicit value does not advance the
            // sequence, so a later generated id can collide with it. Every other column here is
            // nullable text. Columns declared without a type fall back to Npgsql's default string
            // mapping, which is text, so they match the ones typed explicitly. This ehp5_info is
            // plain text, unlike the jsonb column of the same name in agent.
            migrationBuilder.CreateTable(
                name: "accssys",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    descrp = table.Column<string>(type: "text", nullable: true),
                    sequ = table.Column<string>(type: "text", nullable: true),
                    sequlck = table.Column<string>(nullable: true),
                    sacusr = table.Column<string>(nullable: true),
                    sacsys = table.Column<string>(type: "text", nullable: true),
                    sacitem = table.Column<string>(type: "text", nullable: true),
                    sacname = table.Column<string>(nullable: true),
                    sacpnam = table.Column<string>(type: "text", nullable: true),
                    sacvb = table.Column<string>(nullable: true),
                    sacallac = table.Column<string>(nullable: true),
                    sachost = table.Column<string>(nullable: true),
                    sacapp = table.Column<string>(nullable: true),
                    sactmod = table.Column<string>(type: "text", nullable: true),
                    sacctyp = table.Column<string>(type: "text", nullable: true),
                    sacfip1 = table.Column<string>(type: "text", nullable: true),
                    sacfip2 = table.Column<string>(type: "text", nullable: true),
                    sacfnam = table.Column<string>(type: "text", nullable: true),
                    sacfdrv = table.Column<string>(type: "text", nullable: true),
                    sacfpat = table.Column<string>(type: "text", nullable: true),
                    sacfext = table.Column<string>(type: "text", nullable: true),
                    sacuser1 = table.Column<string>(nullable: true),
                    sacuser2 = table.Column<string>(nullable: true),
                    permorg = table.Column<string>(type: "text", nullable: true),
                    ehp5_info = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // The key is named accssys_pkey rather than following the PK_ pattern used by
                    // most tables here, so any later migration that drops or renames it must use
                    // this exact name.
                    table.PrimaryKey("accssys_pkey", x => x.id);
                });

            // Adds a non-unique index named idx_accssys_id on the key column. The same idx_ naming
            // repeats for the other tables, using code as the column where code is the key.
            migrationBuilder.CreateIndex(
                name: "idx_accssys_id",
                table: "accssys",
                column: "id");


            // The left join keeps every accssys row, and org_descrp is null when permorg matches
            // no org id. PostgreSQL expands y.* when the view is created, so columns added to
            // accssys later only appear after the view is recreated.
            migrationBuilder.Sql(@"
create or replace view accssys_vw as
select y.*, x.descrp as org_descrp from accssys y left join org x on y.permorg=x.id
");

            // Only type and name are required among the descriptive columns. idate, iuser and
            // trsqty are non-null with no database default, so every insert must supply them,
            // while udate and uuser stay null until set. iwsid is an xid column flagged as the row
            // version. ehp5_info holds InfoExtra values as jsonb.
            migrationBuilder.CreateTable(
                name: "agent",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    type = table.Column<string>(type: "text", nullable: false),
                    name = table.Column<string>(type: "text", nullable: false),
                    jname = table.Column<string>(type: "text", nullable: true),
                    code = table.Column<string>(type: "text", nullable: true),
                    vname = table.Column<string>(type: "text", nullable: true),
                    vjname = table.Column<string>(type: "text", nullable: true),
                    tel = table.Column<string>(type: "text", nullable: true),
                    fax = table.Column<string>(type: "text", nullable: true),
                    email = table.Column<string>(type: "text", nullable: true),
                    url = table.Column<string>(type: "text", nullable: true),
                    addr = table.Column<string>(type: "text", nullable: true),
                    porg = table.Column<int>(type: "integer", nullable: true),
                    okey = table.Column<string>(type: "text", nullable: true),
                    iorg = table.Column<int>(type: "integer", nullable: true),
                    uorg = table.Column<int>(type: "integer", nullable: true),
                    idate = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    iuser = table.Column<int>(type: "integer", nullable: false),
                    iwsid = table.Column<uint>(type: "xid", rowVersion: true, nullable: true),
                    ehp5_info = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    trsqty = table.Column<int>(type: "integer", nullable: false),
                    udate = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    uuser = table.Column<int>(type: "integer", nullable: true),
                    fkey = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_agent", x => x.id);
                });

            migrationBuilder.CreateIndex(
                name: "idx_agent_id",
                table: "agent",
                column: "id");

            // The view reads agent, so it has to follow that table's creation. The org_id join is
            // a left join, so org_ext_key comes from the matching agent's fkey or is null. The
            // prsnjob and agent G tables enter through the comma list and the WHERE clause, which
            // act as inner joins. For example, a user with prsnjob_id 7 appears only if prsnjob 7
            // and agent 7 both exist, and prsn_id is then 7.
            migrationBuilder.Sql(@"
create or replace view usrsys_vw as
select X.id,x.uid,  x.cdate, X.udate, X.info, x.email, x.tel1, x.tel2,
 x.enable, x.audit_code, x.audit_date, x.capability, X.org_id,
 E1.fkey as org_ext_key, X.last_login_date, X.prmgrp, X.sacgrp, G.id as prsn_id
  from usrsys X left join
agent E1 on X.org_id = E1.id , prsnjob X1 left join agent X2 on X1.id = X2.id
, agent G LEFT OUTER JOIN prsn E4 on G.id = E4.id
WHERE X.prsnjob_id = X1.id AND X1.id = G.id;
");

            // The name, ftype, clevel, odate, cdate, decpt, enable and vol columns are all
            // non-null with no default, so inserts must set each of them. Unlike agent, curr has
            // no organisation columns.
            migrationBuilder.CreateTable(
                name: "curr",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    name = table.Column<string>(type: "text", nullable: false),
                    jname = table.Column<string>(type: "text", nullable: true),
                    ftype = table.Column<string>(type: "text", nullable: false),
                    clevel = table.Column<string>(type: "text", nullable: false),
                    odate = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    cdate = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    decpt = table.Column<int>(type: "integer", nullable: false),
                    idate = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    iuser = table.Column<int>(type: "integer", nullable: false),
                    iwsid = table.Column<uint>(type: "xid", rowVersion: true, nullable: true),
                    udate = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    uuser = table.Column<int>(type: "integer", nullable: true),
                    enable = table.Column<bool>(type: "boolean", nullable: false),
                    vol = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_curr", x => x.id);
                });

            migrationBuilder.CreateIndex(
                name: "idx_curr_id",
                table: "curr",
                column: "id");

            // The table is keyed by a text code that nothing generates, so the caller must supply
            // it. ext is required, while hex and mime may be null.
            migrationBuilder.CreateTable(
                name: "fmtp",
                columns: table => new
                {
                    code = table.Column<string>(type: "text", nullable: false),
                    ext = table.Column<string>(type: "text", nullable: false),
                    hex = table.Column<string>(type: "text", nullable: true),
                    mime = table.Column<string>(type: "text", nullable: true),
                    enable = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_fmtp", x => x.code);
                });

            // The index sits on code because code is the primary key here, not an id.
            migrationBuilder.CreateIndex(
                name: "idx_fmtp_id",
                table: "fmtp",
                column: "code");

            // The table has no idx_ index, so lookups use only the primary key's own index. Its
            // key is named grpsys_pkey, like accssys.
            migrationBuilder.CreateTable(
                name: "grpsys",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    descrp = table.Column<string>(type: "text", nullable: true),
                    sacacs = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("grpsys_pkey", x => x.id);
                });

            // The table holds just a caller-supplied text code and a required enable flag.
            migrationBuilder.CreateTable(
                name: "hr",
                columns: table => new
                {
                    code = table.Column<string>(type: "text", nullable: false),
                    enable = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_hr", x => x.code);
                });

            migrationBuilder.CreateIndex(
                name: "idx_hr_id",
                table: "hr",
                column: "code");

            // consued_flag, dbcr_flag and consact are required text with no check constraint, so
            // the database accepts any string in them, including an empty one.
            migrationBuilder.CreateTable(
                name: "mtvactg",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    type = table.Column<string>(type: "text", nullable: false),
                    name = table.Column<string>(type: "text", nullable: false),
                    jname = table.Column<string>(type: "text", nullable: true),
                    vname = table.Column<string>(type: "text", nullable: true),
                    vjname = table.Column<string>(type: "text", nullable: true),
                    consued_flag = table.Column<string>(type: "text", nullable: false),
                    dbcr_flag = table.Column<string>(type: "text", nullable: false),
                    idate = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    iuser = table.Column<int>(type: "integer", nullable: false),
                    iwsid = table.Column<uint>(type: "xid", rowVersion: true, nullable: true),
                    iorg = table.Column<int>(type: "integer", nullable: true),
                    porg = table.Column<int>(type: "integer", nullable: true),
                    udate = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    uuser = table.Column<int>(type: "integer", nullable: true),
                    consact = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_mtvactg", x => x.id);
                });

            migrationBuilder.CreateIndex(
                name: "idx_mtvactg_id",
                table: "mtvactg",
                column: "id");

            // The table is keyed by a caller-supplied text code, and name and attr are required.
            // sacextp is the column reftb_vw uses to look up a description.
            migrationBuilder.CreateTable(
                name: "reftb",
                columns: table => new
                {
                    code = table.Column<string>(type: "text", nullable: false),
                    name = table.Column<string>(type: "text", nullable: false),
                    desca = table.Column<string>(type: "text", nullable: true),
                    jname = table.Column<string>(type: "text", nullable: true),
                    vname = table.Column<string>(type: "text", nullable: true),
                    vjname = table.Column<string>(type: "text", nullable: true),
                    attr = table.Column<string>(type: "text", nullable: false),
                    sacextp = table.Column<string>(type: "text", nullable: true),
                    sacext = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_reftb", x => x.code);
                });

            migrationBuilder.CreateIndex(
                name: "idx_reftb_id",
                table: "reftb",
                column: "code");

            // The left join keeps reftb rows whose sacextp is null or unmatched, and sactyp_descrp
            // is null for those. As with accssys_vw, y.* is fixed at creation time.
            migrationBuilder.Sql(@"
create or replace view reftb_vw as
select y.*, x.descrp as sactyp_descrp from reftb y left join sactyp_mt x on y.sacextp=x.code;
");

            // The view picks a display name from a different table depending on t.code. Each join
            // carries its own code test, so only the table for a row's code can match. For
            // example, a row with code '3' and object_id 42 takes prsn 42's name, and the other
            // name joins yield nulls. Codes '1' and '2' both use contct, and '1' also joins pcardt
            // for CODE1, giving one output row per matching pcardt row. Any other code leaves
            // code1_name_show null. Owner columns follow iuser through usrsys, prsnjob and prsn to
            // agent. Every step is a left join, so a broken link nulls the owner columns instead
            // of dropping the row.
            migrationBuilder.Sql(@"create or replace view retads_vw as
SELECT t.id, t.object_id, t.code, t.retpnt, t.addrch, t.remark, t.iuser, t.cdate, t.udate, t.enable, Y.code AS CODE1,
    CASE  WHEN t.code::TEXT = '4'::TEXT THEN Z.name::TEXT
          WHEN t.code::TEXT = '3'::TEXT THEN X.name::TEXT
          WHEN t.code::TEXT = '1'::TEXT THEN W.name
          WHEN t.code::TEXT = '2'::TEXT THEN W.name
          WHEN t.code::TEXT = '5'::TEXT THEN X3.name
          ELSE NULL::TEXT
          END AS code1_name_show, t5.name AS owner_usr_name,
          t5.uid as owner_uid
   FROM retads t
   LEFT JOIN pcardt Y ON Y.object_id = t.object_id AND t.code::TEXT = '1'::TEXT
   LEFT JOIN empc Z ON Z.id = t.object_id AND t.code::TEXT = '4'::TEXT
   LEFT JOIN prsn X ON X.id = t.object_id AND t.code::TEXT = '3'::TEXT
   LEFT JOIN contct W ON W.id = t.object_id AND (t.code::TEXT = ANY (ARRAY['1'::character varying::TEXT, '2'::character varying::TEXT]))
   LEFT JOIN agent X3 on X3.id=t.object_id AND (t.code::text =  ANY (ARRAY['5'::character varying::TEXT]))
   LEFT JOIN usrsys t1 on t1.id=t.iuser
   LEFT JOIN prsnjob t2 on t2.id=t1.prsnjob_id
   LEFT JOIN prsn t4 ON t4.id=t2.prsn_id
   LEFT JOIN agent t5 on t5.id=t4.id
");

            // rate is numeric with no precision or scale, so PostgreSQL stores the decimal exactly
            // at whatever scale it is given. domain and passthru_rate are required and have no
            // default.
            migrationBuilder.CreateTable(
                name: "taxlbl",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    name = table.Column<string>(type: "text", nullable: true),
                    descp = table.Column<string>(type: "text", nullable: true),
                    domain = table.Column<string>(type: "text", nullable: false),
                    rate = table.Column<decimal>(type: "numeric", nullable: false),
                    idate = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    iuser = table.Column<int>(type: "integer", nullable: false),
                    iwsid = table.Column<uint>(type: "xid", rowVersion: true, nullable: true),
                    udate = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    uuser = table.Column<int>(type: "integer", nullable: true),
                    passthru_rate = table.Column<bool>(type: "boolean", nullable: false),
                    inc_oncs = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // PK_taxlbl names the primary key on the identity id, following the pattern
                    // used by agent, curr and mtvactg.
                    table.PrimaryKey("PK_taxlbl", x => x.id);
                });

            migrationBuilder.CreateIndex(
                name: "idx_taxlbl_id",
                table: "taxlbl",
                column: "id");
        }

        /// <summary>
        /// Down reverses Up. It must remove the views first, since each one depends on a table
        /// dropped below.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // DROP VIEW without IF EXISTS raises an error when the view is absent, so Down relies
            // on Up having created all four views.
            migrationBuilder.Sql("drop view accssys_vw;");
            migrationBuilder.Sql("drop view reftb_vw;");
            migrationBuilder.Sql("drop view retads_vw;");
            // usrsys_vw reads agent, so it has to be dropped before the agent table is.
            migrationBuilder.Sql("drop view usrsys_vw;");

            // No foreign keys are declared between these tables, so once the views are gone the
            // table order is free. Dropping each table also removes its primary key and its idx_
            // index.
            migrationBuilder.DropTable(
                name: "accssys");

            migrationBuilder.DropTable(
                name: "agent");

            migrationBuilder.DropTable(
                name: "curr");

            migrationBuilder.DropTable(
                name: "fmtp");

            migrationBuilder.DropTable(
                name: "grpsys");

            migrationBuilder.DropTable(
                name: "hr");

            migrationBuilder.DropTable(
                name: "mtvactg");

            migrationBuilder.DropTable(
                name: "reftb");

            // taxlbl is not read by any view here, so it could be dropped at any point in this
            // sequence.
            migrationBuilder.DropTable(
                name: "taxlbl");
        }
    }
}
