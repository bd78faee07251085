/*
 * Builds part of the starting PostgreSQL schema for the EF Core model tied to PrisarixEntities. Up
 * creates an organizations table and a wide, generic custom_records table, and then indexes two
 * user columns on organizations. The MigrationBuilder runs its operations in the order they are
 * added, so each index comes after the table it points at. Both tables end with the same
 * bookkeeping columns: created and modified timestamps, an xmin row version, a jsonb column of
 * InfoExtra, a required owner id and optional created_user and modified_user ids. No foreign keys
 * are declared here, so the user and owner ids are plain integers as far as this schema is
 * concerned.
 */
using System;
using Prisarix.Core.Entity;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Prisarix.Core.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(PrisarixEntities))]
    [Migration("20230518040822_InitialCreate")]
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Creates organizations with an identity id, a required name, an optional description,
            // and required start, end, subscribe-end and admitted timestamps. Where a column has a
            // name argument, the anonymous property name (for example startdate) is only the
            // builder's handle, and the SQL column is the name argument (start_date). Later
            // operations must use the SQL name, as the indexes below do. Every timestamp here is
            // non-nullable and has no default value, so an insert without one fails. xmin is
            // marked rowVersion, so EF Core treats it as a concurrency token and checks it on
            // update and delete. The array column holds one InfoExtra serialized as jsonb and may
            // be null.
            migrationBuilder.CreateTable(
                name: "organizations",
                columns: table => new
                {
                    id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    name = table.Column<string>(type: "text", nullable: false),
                    description = table.Column<string>(type: "text", nullable: true),
                    startdate = table.Column<DateTime>(name: "start_date", type: "timestamp with time zone", nullable: false),
                    enddate = table.Column<DateTime>(name: "end_date", type: "timestamp with time zone", nullable: false),
                    ispublic = table.Column<bool>(name: "is_public", type: "boolean", nullable: false),
                    subscribeenddate = table.Column<DateTime>(name: "subscribe_end_date", type: "timestamp with time zone", nullable: false),
                    admitted = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    created = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    modified = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false)
                        .Annotation("Npgsql:TypeName", "xid"),
                    array = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    owner = table.Column<int>(type: "integer", nullable: false),
                    createduser = table.Column<int>(name: "created_user", type: "integer", nullable: true),
                    modifieduser = table.Column<int>(name: "modified_user", type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    // The key is on id. Its values come from IdentityByDefaultColumn, which in
                    // PostgreSQL is GENERATED BY DEFAULT AS IDENTITY. Because of this, an insert
                    // may also supply its own id, and the identity sequence does not skip past ids
                    // inserted that way.
                    table.PrimaryKey("PK_organizations", x => x.id);
                });

            // Creates custom_records, a fixed-slot record for user-defined fields. It has 100
            // nullable text columns and 20 columns of each other kind: numeric, integer, boolean
            // flag, timestamp, interval (mapped to TimeSpan) and integer reference. A caller
            // chooses which slot holds which field, for example text3 or number7, so the slot
            // number is the only link between a field and its column. After the slots come
            // required created, category, modified and status columns and the shared bookkeeping
            // columns. Here created_user and modified_user have no name argument, so the property
            // name itself becomes the column name.
            migrationBuilder.CreateTable(
                name: "custom_records",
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
                    number1 = table.Column<decimal>(type: "numeric", nullable: true),
                    number2 = table.Column<decimal>(type: "numeric", nullable: true),
                    number3 = table.Column<decimal>(type: "numeric", nullable: true),
                    number4 = table.Column<decimal>(type: "numeric", nullable: true),
                    number5 = table.Column<decimal>(type: "numeric", nullable: true),
                    number6 = table.Column<decimal>(type: "numeric", nullable: true),
                    number7 = table.Column<decimal>(type: "numeric", nullable: true),
                    number8 = table.Column<decimal>(type: "numeric", nullable: true),
                    number9 = table.Column<decimal>(type: "numeric", nullable: true),
                    number10 = table.Column<decimal>(type: "numeric", nullable: true),
                    number11 = table.Column<decimal>(type: "numeric", nullable: true),
                    number12 = table.Column<decimal>(type: "numeric", nullable: true),
                    number13 = table.Column<decimal>(type: "numeric", nullable: true),
                    number14 = table.Column<decimal>(type: "numeric", nullable: true),
                    number15 = table.Column<decimal>(type: "numeric", nullable: true),
                    number16 = table.Column<decimal>(type: "numeric", nullable: true),
                    number17 = table.Column<decimal>(type: "numeric", nullable: true),
                    number18 = table.Column<decimal>(type: "numeric", nullable: true),
                    number19 = table.Column<decimal>(type: "numeric", nullable: true),
                    number20 = table.Column<decimal>(type: "numeric", nullable: true),
                    integer1 = table.Column<int>(type: "integer", nullable: true),
                    integer2 = table.Column<int>(type: "integer", nullable: true),
                    integer3 = table.Column<int>(type: "integer", nullable: true),
                    integer4 = table.Column<int>(type: "integer", nullable: true),
                    integer5 = table.Column<int>(type: "integer", nullable: true),
                    integer6 = table.Column<int>(type: "integer", nullable: true),
                    integer7 = table.Column<int>(type: "integer", nullable: true),
                    integer8 = table.Column<int>(type: "integer", nullable: true),
                    integer9 = table.Column<int>(type: "integer", nullable: true),
                    integer10 = table.Column<int>(type: "integer", nullable: true),
                    integer11 = table.Column<int>(type: "integer", nullable: true),
                    integer12 = table.Column<int>(type: "integer", nullable: true),
                    integer13 = table.Column<int>(type: "integer", nullable: true),
                    integer14 = table.Column<int>(type: "integer", nullable: true),
                    integer15 = table.Column<int>(type: "integer", nullable: true),
                    integer16 = table.Column<int>(type: "integer", nullable: true),
                    integer17 = table.Column<int>(type: "integer", nullable: true),
                    integer18 = table.Column<int>(type: "integer", nullable: true),
                    integer19 = table.Column<int>(type: "integer", nullable: true),
                    integer20 = table.Column<int>(type: "integer", nullable: true),
                    flag1 = table.Column<bool>(type: "boolean", nullable: false),
                    flag2 = table.Column<bool>(type: "boolean", nullable: false),
                    flag3 = table.Column<bool>(type: "boolean", nullable: false),
                    flag4 = table.Column<bool>(type: "boolean", nullable: false),
                    flag5 = table.Column<bool>(type: "boolean", nullable: false),
                    flag6 = table.Column<bool>(type: "boolean", nullable: false),
                    flag7 = table.Column<bool>(type: "boolean", nullable: false),
                    flag8 = table.Column<bool>(type: "boolean", nullable: false),
                    flag9 = table.Column<bool>(type: "boolean", nullable: false),
                    flag10 = table.Column<bool>(type: "boolean", nullable: false),
                    flag11 = table.Column<bool>(type: "boolean", nullable: false),
                    flag12 = table.Column<bool>(type: "boolean", nullable: false),
                    flag13 = table.Column<bool>(type: "boolean", nullable: false),
                    flag14 = table.Column<bool>(type: "boolean", nullable: false),
                    flag15 = table.Column<bool>(type: "boolean", nullable: false),
                    flag16 = table.Column<bool>(type: "boolean", nullable: false),
                    flag17 = table.Column<bool>(type: "boolean", nullable: false),
                    flag18 = table.Column<bool>(type: "boolean", nullable: false),
                    flag19 = table.Column<bool>(type: "boolean", nullable: false),
                    flag20 = table.Column<bool>(type: "boolean", nullable: false),
                    date1 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date2 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date3 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date4 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date5 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date6 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date7 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date8 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date9 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date10 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date11 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date12 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date13 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date14 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date15 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date16 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date17 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date18 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date19 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    date20 = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    duration1 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration2 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration3 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration4 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration5 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration6 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration7 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration8 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration9 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration10 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration11 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration12 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration13 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration14 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration15 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration16 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration17 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration18 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration19 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    duration20 = table.Column<TimeSpan>(type: "interval", nullable: true),
                    reference1 = table.Column<int>(type: "integer", nullable: true),
                    reference2 = table.Column<int>(type: "integer", nullable: true),
                    reference3 = table.Column<int>(type: "integer", nullable: true),
                    reference4 = table.Column<int>(type: "integer", nullable: true),
                    reference5 = table.Column<int>(type: "integer", nullable: true),
                    reference6 = table.Column<int>(type: "integer", nullable: true),
                    reference7 = table.Column<int>(type: "integer", nullable: true),
                    reference8 = table.Column<int>(type: "integer", nullable: true),
                    reference9 = table.Column<int>(type: "integer", nullable: true),
                    reference10 = table.Column<int>(type: "integer", nullable: true),
                    reference11 = table.Column<int>(type: "integer", nullable: true),
                    reference12 = table.Column<int>(type: "integer", nullable: true),
                    reference13 = table.Column<int>(type: "integer", nullable: true),
                    reference14 = table.Column<int>(type: "integer", nullable: true),
                    reference15 = table.Column<int>(type: "integer", nullable: true),
                    reference16 = table.Column<int>(type: "integer", nullable: true),
                    reference17 = table.Column<int>(type: "integer", nullable: true),
                    reference18 = table.Column<int>(type: "integer", nullable: true),
                    reference19 = table.Column<int>(type: "integer", nullable: true),
                    reference20 = table.Column<int>(type: "integer", nullable: true),
                    created = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    category = table.Column<int>(type: "integer", nullable: false),
                    modified = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    status = table.Column<int>(type: "integer", nullable: false),
                    xmin = table.Column<uint>(type: "xid", rowVersion: true, nullable: false),
                    array = table.Column<InfoExtra>(type: "jsonb", nullable: true),
                    owner = table.Column<int>(type: "integer", nullable: false),
                    created_user = table.Column<int>(type: "integer", nullable: true),
                    modified_user = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    // The key is on id, which uses the same identity-by-default generation as
                    // organizations. No other constraint or index is created on custom_records in
                    // this method. Lookups by category, status, owner or any slot column therefore
                    // scan the table unless an index exists elsewhere.
                    table.PrimaryKey("PK_custom_records", x => x.id);
                });

            // Adds a non-unique index on organizations.created_user. The column argument is the
            // SQL name created_user, taken from the name argument at creation, not the builder
            // handle createduser. Rows with a null created_user are allowed, and many
            // organizations can share one user id. The index has to follow the organizations
            // CreateTable call, because the operations run in order and the table must already
            // exist.
            migrationBuilder.CreateIndex(
                name: "IX_organizations_created_user",
                table: "organizations",
                column: "created_user");

            // Adds the matching non-unique index on organizations.modified_user, again by its SQL
            // column name rather than the handle modifieduser. Like created_user, the column is
            // nullable and has no foreign key here. The index therefore only speeds up lookups by
            // user id and does not check that the user exists.
            migrationBuilder.CreateIndex(
                name: "IX_organizations_modified_user",
                table: "organizations",
                column: "modified_user");
        }
    }
}
