/*
 * Moves most of the mapped PostgreSQL tables from their earlier primary keys to a key on the
 * RecordIndex identity column, swaps their table descriptions, and records the model that results.
 * Up and Down each make three passes over the same tables in the same order: drop every primary
 * key, set or clear the table comments, then add a key under the old constraint name. Down puts
 * back the earlier keys and the exact strings Up cleared. BuildTargetModel never touches the
 * database; it lists each entity's columns, identity sequences, caps and xmin concurrency token as
 * they stand after Up, for EF to diff the next model against.
 */
#region

using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#endregion

namespace Prisarix.Core.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(PrisarixEntities))]
    [Migration("20230518040822_InitialCreate")]
    public partial class InitialCreate : Migration
    {
        /// <summary>
        /// Up moves most tables to a single-column primary key, usually the RecordIndex identity
        /// column, and clears their table descriptions. It works in three passes: drop every key,
        /// change the comments, then add the new keys. PostgreSQL allows only one primary key per
        /// table, and each new constraint reuses the old name. So every drop has to run before the
        /// matching add.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // DropPrimaryKey is issued without CASCADE, so PostgreSQL rejects it while any foreign
            // key still references the constraint. The target model below declares no foreign keys
            // onto these tables. One created by other means would have to be dropped before this
            // line and recreated after the matching AddPrimaryKey.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_vToolTransSpecData",
                "tbl_vToolTransSpecData");

            // Frees PK_tbl_vToolTransSpec, whose columns Down gives as (TransType, RecordIndex).
            // Dropping a primary key also drops the unique index PostgreSQL built for it under the
            // same name, so until the add in the third pass the table has neither a constraint nor
            // an index on those columns.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_vToolTransSpec",
                "tbl_vToolTransSpec");

            // Removes the (UserName, RecordIndex) key from tbl_UserPreference. Like every ALTER
            // TABLE in this migration, the drop takes an ACCESS EXCLUSIVE lock on its table, and
            // PostgreSQL holds that lock until the surrounding transaction ends. Other sessions
            // can neither read nor write the table until all of Up has finished.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_UserPreference",
                "tbl_UserPreference");

            // tbl_UserExtra is dropped here and keyed again on the same Username column in the
            // third pass, so in effect its key does not change. The pair still rebuilds the unique
            // index, and that rebuild reads every row of the table.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_UserExtra",
                "tbl_UserExtra");

            // Frees the name PK_tbl_User. PostgreSQL names the index behind a primary key after
            // the constraint, and index names must be unique within a schema. So the later
            // AddPrimaryKey with this name could not create its index while the old one still
            // existed.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_User",
                "tbl_User");

            // tbl_UserActivity keeps RecordIndex as its key. The lock taken here lasts until
            // commit, so no other session can insert between this drop and the matching add. The
            // recreated key therefore covers exactly the rows the old one held unique and finds
            // nothing new to reject.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_UserActivity",
                "tbl_UserActivity");

            // Drops the tbl_UOMLink key, which Down gives as the single column UOMLinkCode. From
            // the add below onward, RecordIndex alone decides which rows count as distinct.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_UOMLink",
                "tbl_UOMLink");

            // Drops the UOMCode key of tbl_UOM together with its unique index. The target model
            // declares no index on UOMCode, so after Up a lookup by unit code has no declared
            // index to use.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_UOM",
                "tbl_UOM");

            // tbl_TransProcessTime is keyed on RecordIndex on both sides of this migration. This
            // drop and the later add leave the key as it was and only change the moment the index
            // is built.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_TransProcessTime",
                "tbl_TransProcessTime");

            // Drops the three-column key (TTLedgerType, AccessCode, RecordIndex) of
            // tbl_TTLedgerAccessCode. A B-tree index on those columns also served lookups by
            // TTLedgerType, or by TTLedgerType and AccessCode, through its leading columns. The
            // model declares no index to take that over.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_TTLedgerAccessCode",
                "tbl_TTLedgerAccessCode");

            // Drops the (TTLedgerType, RecordIndex) key of tbl_TTLedger. A query filtering on
            // TTLedgerType alone loses the index it could reach through that leading column.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_TTLedger",
                "tbl_TTLedger");

            // Drops the (TransProcessType, RecordIndex) key of tbl_TransProcessType. The new key
            // covers RecordIndex only, and TransProcessType becomes an ordinary integer column
            // with no index.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_TransProcessType",
                "tbl_TransProcessType");

            // Drops the (TransType, ProcessNo) key of tbl_TransProcess. It is the only composite
            // key in this migration without RecordIndex, and its pair is what Down must find
            // unique again.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_TransProcess",
                "tbl_TransProcess");

            // tbl_TransLedgerHistError keeps RecordIndex as its key. The drops run in list order,
            // but none of them depends on another, so their order among themselves does not
            // matter. What matters is that all of them come before the adds.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_TransLedgerHistError",
                "tbl_TransLedgerHistError");

            // tbl_TransLedgerHist keeps its RecordIndex key. Rebuilding the index on the add reads
            // and sorts every history row, so the time this pair takes grows with the size of the
            // table.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_TransLedgerHist",
                "tbl_TransLedgerHist");

            // tbl_SupplierCostLink keeps its RecordIndex key. Together, the drop and the add leave
            // the constraint definition identical.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_SupplierCostLink",
                "tbl_SupplierCostLink");

            // tbl_SourceTenant keeps its RecordIndex key. Like every table in this pass, its
            // description is also cleared in the comment pass that follows.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_SourceTenant",
                "tbl_SourceTenant");

            // tbl_GroupAccessItem keeps RecordIndex as its key. Its other integer identifiers,
            // GroupAccessID and GroupAccessItemID, belong to no key before or after.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_GroupAccessItem",
                "tbl_GroupAccessItem");

            // tbl_GroupAccessHist keeps its RecordIndex key. Neither GroupAccessHistID nor
            // GroupAccessID takes part in any key on either side.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_GroupAccessHist",
                "tbl_GroupAccessHist");

            // tbl_GroupAccess keeps its RecordIndex key. GroupAccessID is an identity column in
            // the model, but no key or index declared here covers it.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_GroupAccess",
                "tbl_GroupAccess");

            // tbl_GroupAccessClaim keeps its RecordIndex key. Its other two identity columns,
            // GroupAccessClaimID and GroupAccessID, stay outside it.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_GroupAccessClaim",
                "tbl_GroupAccessClaim");

            // Drops the LedgerTypeID key of tbl_LedgerType. In the model LedgerTypeID is a plain
            // integer, not an identity, so after Up it has no key, no index and no sequence behind
            // it.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_LedgerType",
                "tbl_LedgerType");

            // Drops the LedgerID key of tbl_Ledger. This does not touch the LedgerID identity
            // sequence, so new rows keep getting LedgerID values from it after the key moves.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_Ledger",
                "tbl_Ledger");

            // tbl_ItemLink keeps RecordIndex as its key. ItemID and ItemIDLink are in no key on
            // either side of the migration.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_ItemLink",
                "tbl_ItemLink");

            // Drops the InstanceID key of tbl_ItemInstance. The InstanceID sequence keeps running,
            // but after Up nothing rejects two rows that hold the same InstanceID.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_ItemInstance",
                "tbl_ItemInstance");

            // Drops the BrandCode key of tbl_ItemBrand, and with it the unique index that served
            // lookups by brand code.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_ItemBrand",
                "tbl_ItemBrand");

            // tbl_Item's key moves off ItemID, a text column of up to 50 characters, onto a 4-byte
            // integer. The index built for the new key is therefore narrower per entry than the
            // one dropped here for any ItemID longer than a few characters.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_Item",
                "tbl_Item");

            // Drops the four-column key (LedgerID, ItemID, InstanceID, RecordIndex) of
            // tbl_GeneralLedger, the widest key in this migration. Its leading LedgerID column
            // made it usable for lookups by ledger, and the target model declares no index to take
            // that over.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_GeneralLedger",
                "tbl_GeneralLedger");

            // tbl_vToolChecklist keeps its RecordIndex key. RecordIndexChecklist, RecordIndexTT
            // and RecordIndexTrans stay ordinary columns.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_vToolChecklist",
                "tbl_vToolChecklist");

            // Drops the (ChartType, RecordIndex) key of tbl_vToolChartData. ChartType stays a
            // required text column with no index.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_vToolChartData",
                "tbl_vToolChartData");

            // Drops the (ChartType, RecordIndex) key of tbl_vToolChart, the last drop of the first
            // pass. From here until each table's add, none of the listed tables has a primary key,
            // and the open transaction holds the locks on all of them at once.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_vToolChart",
                "tbl_vToolChart");

            // An AlterTable that gives only oldComment sets the table comment to null. oldComment
            // is not applied in Up; it records the text the table had, so Down can write the
            // identical string back.
            migrationBuilder.AlterTable(
                "tbl_vToolTransSpecData",
                oldComment: "Table to contain vTool Specific Data relating to a Transaction");

            // Clears the description of tbl_vToolTransSpec. COMMENT ON changes only catalog data,
            // so no row of the table is read or rewritten.
            migrationBuilder.AlterTable(
                "tbl_vToolTransSpec",
                oldComment: "Table to store the vTool Report specification files");

            // Clears the description of tbl_UserPreference. The text kept as oldComment is the one
            // Down writes back.
            migrationBuilder.AlterTable(
                "tbl_UserPreference",
                oldComment: "Per-user Preference settings table");

            // Clears the description of tbl_UserExtra, the one table keyed on a text column both
            // before and after this migration.
            migrationBuilder.AlterTable(
                "tbl_UserExtra",
                oldComment: "Extra Information used to augment the Users Table");

            // Clears the description of tbl_User, in the same transaction as its move from a
            // Username key to RecordIndex.
            migrationBuilder.AlterTable(
                "tbl_User",
                oldComment: "User Table");

            // Clears the description of tbl_UserActivity. Catalog comments show up in tools such
            // as psql's \d+ listing, which will show this table without one after Up.
            migrationBuilder.AlterTable(
                "tbl_UserActivity",
                oldComment: "Activity Log Table for Tracking Users");

            // Clears the description of tbl_UOMLink. The oldComment text is carried only so Down
            // can put it back.
            migrationBuilder.AlterTable(
                "tbl_UOMLink",
                oldComment: "List of Links between Units of Measure");

            // Clears the description of tbl_UOM. The oldComment string is kept exactly as the
            // database held it.
            migrationBuilder.AlterTable(
                "tbl_UOM",
                oldComment: "Unit of Measures, used to label the measurment of a quantity");

            // Clears the description of tbl_TransProcessTime, whose key this migration leaves
            // unchanged.
            migrationBuilder.AlterTable(
                "tbl_TransProcessTime",
                oldComment: "Actual Process Time for a Given Transaction Record");

            // Clears the description of tbl_TTLedgerAccessCode. The recorded string is the one
            // Down restores for this table.
            migrationBuilder.AlterTable(
                "tbl_TTLedgerAccessCode",
                oldComment: "Access Codes relating to a Template Transaction Ledger");

            // Clears the description of tbl_TTLedger. It is one of the shortest recorded
            // descriptions, and Down must repeat it exactly.
            migrationBuilder.AlterTable(
                "tbl_TTLedger",
                oldComment: "Template Transaction Ledger");

            // Clears the description of tbl_TransProcessType. The comma inside the string is plain
            // text and needs no escaping in the generated COMMENT statement.
            migrationBuilder.AlterTable(
                "tbl_TransProcessType",
                oldComment: "Type of Transaction Process, allows conditional processing based on type");

            // Clears the description of tbl_TransProcess, in the same transaction as the move of
            // its key off (TransType, ProcessNo).
            migrationBuilder.AlterTable(
                "tbl_TransProcess",
                oldComment: "Defines a Transaction Process line, determines parent transaction and Actions to be Exicuted");

            // Clears the description of tbl_TransLedgerHistError. The text recorded here and in
            // the tbl_TransLedgerHist entry below differ only in their last word.
            migrationBuilder.AlterTable(
                "tbl_TransLedgerHistError",
                oldComment: "History of Transaction Ledger Exceptions");

            // Clears the description of tbl_TransLedgerHist. oldComment holds the string Down
            // writes back.
            migrationBuilder.AlterTable(
                "tbl_TransLedgerHist",
                oldComment: "History of Transaction Ledger Events");

            // Clears the description of tbl_SupplierCostLink. Removing a comment has no effect on
            // queries or constraints.
            migrationBuilder.AlterTable(
                "tbl_SupplierCostLink",
                oldComment: "List of Links between Cost Items and Items supplied by a particular Supplier");

            // Clears the description of tbl_SourceTenant, kept exactly in oldComment for Down.
            migrationBuilder.AlterTable(
                "tbl_SourceTenant",
                oldComment: "Source Tenant, used to store information orginating for a particular Tenant");

            // Clears the description of tbl_GroupAccessItem. The recorded text is copied verbatim,
            // with nothing normalised.
            migrationBuilder.AlterTable(
                "tbl_GroupAccessItem",
                oldComment: "Relates a Group with an individual perimission system");

            // Clears the description of tbl_GroupAccessHist.
            migrationBuilder.AlterTable(
                "tbl_GroupAccessHist",
                oldComment: "Track Group Access History");

            // Clears the description of tbl_GroupAccess, the table whose flags and text columns
            // tbl_GroupAccessHist repeats.
            migrationBuilder.AlterTable(
                "tbl_GroupAccess",
                oldComment: "GroupAccess Table");

            // Clears the description of tbl_GroupAccessClaim. Down writes back the same sentence.
            migrationBuilder.AlterTable(
                "tbl_GroupAccessClaim",
                oldComment: "Relates a Group, and an Object to a particular Claim");

            // Clears the description of tbl_LedgerType, in the same transaction as its move off
            // the LedgerTypeID key.
            migrationBuilder.AlterTable(
                "tbl_LedgerType",
                oldComment: "List of possible ledger types, ledgers must conform to a given type spesification");

            // Clears the description of tbl_Ledger.
            migrationBuilder.AlterTable(
                "tbl_Ledger",
                oldComment: "Ledgers per Entity");

            // Clears the description of tbl_ItemLink. The short recorded text must match the Down
            // string exactly for the round trip to hold.
            migrationBuilder.AlterTable(
                "tbl_ItemLink",
                oldComment: "List of Links between Items");

            // Clears the description of tbl_ItemInstance. The recorded text is one long sentence,
            // and Down repeats it whole.
            migrationBuilder.AlterTable(
                "tbl_ItemInstance",
                oldComment: "Instance of an item, related to a LedgerID, used to track items at the single item level, as oppose to the balance of grouped item records");

            // Clears the description of tbl_ItemBrand, with the exact earlier text kept in
            // oldComment.
            migrationBuilder.AlterTable(
                "tbl_ItemBrand",
                oldComment: "List of Item Brands, and thier extra information");

            // Clears the description of tbl_Item, in the same transaction as its move off the
            // ItemID key.
            migrationBuilder.AlterTable(
                "tbl_Item",
                oldComment: "Generic Item Table, contains all data fields to represent any single item kind of object");

            // Clears the description of tbl_GeneralLedger. The recorded text ends with a space,
            // and that space is part of the string Down writes back.
            migrationBuilder.AlterTable(
                "tbl_GeneralLedger",
                oldComment: "General Ledger associated with a Ledgetr ID. ");

            // Clears the longest description in this migration. PostgreSQL comments have no length
            // limit, so the whole paragraph fits in one COMMENT ON statement, and Down has to
            // repeat it whole.
            migrationBuilder.AlterTable(
                "tbl_vToolChecklist",
                oldComment: "Table to record the vTool checklist for a Transaction and the Process Time for a checklist operation. A checklist allows a user to check off and keep track of important aspects of a transaction process (either a Transaction or anAction). The ProcessTime allows a user to track the amount of time (in seconds) spent performing the specified checklist operation within a Transaction process prior to the user clicking Checked. If the ProcessTime is zero then the operation was performed prior to the user beginning the transaction.");

            // These two run the other way: the chart tables had no comment before Up, Up gives
            // them one, and Down clears it again.
            migrationBuilder.AlterTable(
                "tbl_vToolChartData",
                comment: "Table to contain vTool Specific Data relating to a Chart");

            // Gives tbl_vToolChart a description, as the line above does for tbl_vToolChartData.
            // It is the last statement of the comment pass, and the key additions begin right
            // after it.
            migrationBuilder.AlterTable(
                "tbl_vToolChart",
                comment: "Table to store the vTool Chart Report specification files");

            // An AddPrimaryKey on RecordIndex alone needs that column to be non-null and unique
            // across the whole table, not just within the old composite key. Here the old key was
            // (TransType, RecordIndex). Rows (TransType 1, RecordIndex 5) and (TransType 2,
            // RecordIndex 5) were both legal before and make this statement fail. The same applies
            // to every table below whose old key paired RecordIndex with another column.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_vToolTransSpecData",
                "tbl_vToolTransSpecData",
                "RecordIndex");

            // EF Core runs a migration inside one transaction unless told otherwise, and
            // PostgreSQL DDL is transactional. A failing AddPrimaryKey therefore rolls back the
            // drops and comment changes above instead of leaving tables without a key.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_vToolTransSpec",
                "tbl_vToolTransSpec",
                "RecordIndex");

            // tbl_UserPreference narrows from (UserName, RecordIndex), so RecordIndex must already
            // be unique across all users' rows.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_UserPreference",
                "tbl_UserPreference",
                "RecordIndex");

            // tbl_UserExtra is the one table keyed on a text column instead of RecordIndex; its
            // entity below has no RecordIndex property.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_UserExtra",
                "tbl_UserExtra",
                "Username");

            // tbl_User moves from Username to RecordIndex. From here on the key no longer rejects
            // a repeated Username.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_User",
                "tbl_User",
                "RecordIndex");

            // tbl_UserActivity is keyed on RecordIndex before and after, so here the drop and add
            // only recreate the constraint. The same is true for tbl_TransProcessTime,
            // tbl_TransLedgerHistError, tbl_TransLedgerHist, tbl_SupplierCostLink,
            // tbl_SourceTenant, the four tbl_GroupAccess tables, tbl_ItemLink and
            // tbl_vToolChecklist.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_UserActivity",
                "tbl_UserActivity",
                "RecordIndex");

            // tbl_UOMLink moves from UOMLinkCode to RecordIndex, and every existing row must
            // already hold a distinct non-null RecordIndex.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_UOMLink",
                "tbl_UOMLink",
                "RecordIndex");

            // tbl_UOM moves from UOMCode to RecordIndex. Afterwards the key no longer rejects a
            // repeated UOMCode.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_UOM",
                "tbl_UOM",
                "RecordIndex");

            // Recreates the RecordIndex key of tbl_TransProcessTime. The lock from its drop has
            // kept other writers out, so the rows are the same ones the old key already held
            // unique.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_TransProcessTime",
                "tbl_TransProcessTime",
                "RecordIndex");

            // tbl_TTLedgerAccessCode narrows from (TTLedgerType, AccessCode, RecordIndex). A
            // RecordIndex repeated under different access codes stops this statement.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_TTLedgerAccessCode",
                "tbl_TTLedgerAccessCode",
                "RecordIndex");

            // tbl_TTLedger narrows from (TTLedgerType, RecordIndex), so RecordIndex must be unique
            // across all ledger types.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_TTLedger",
                "tbl_TTLedger",
                "RecordIndex");

            // tbl_TransProcessType narrows from (TransProcessType, RecordIndex), so RecordIndex
            // must be unique across all process types.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_TransProcessType",
                "tbl_TransProcessType",
                "RecordIndex");

            // tbl_TransProcess was keyed on (TransType, ProcessNo), which does not include
            // RecordIndex. Every row must already have a non-null, distinct RecordIndex for this
            // to succeed.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_TransProcess",
                "tbl_TransProcess",
                "RecordIndex");

            // Recreates the RecordIndex key of tbl_TransLedgerHistError. Building the index reads
            // and sorts every row, so the time it takes grows with the size of the table.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_TransLedgerHistError",
                "tbl_TransLedgerHistError",
                "RecordIndex");

            // Recreates the RecordIndex key of tbl_TransLedgerHist, the key the target model
            // declares for that entity.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_TransLedgerHist",
                "tbl_TransLedgerHist",
                "RecordIndex");

            // Recreates the RecordIndex key of tbl_SupplierCostLink. LedgerID, also an identity
            // column in this table, stays outside the key.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_SupplierCostLink",
                "tbl_SupplierCostLink",
                "RecordIndex");

            // Recreates the RecordIndex key of tbl_SourceTenant, the only key this entity has in
            // the target model.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_SourceTenant",
                "tbl_SourceTenant",
                "RecordIndex");

            // Recreates the RecordIndex key of tbl_GroupAccessItem. A repeated GroupAccessItemID
            // is still accepted, since no key covers that column.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_GroupAccessItem",
                "tbl_GroupAccessItem",
                "RecordIndex");

            // Recreates the RecordIndex key of tbl_GroupAccessHist. Rows are told apart by
            // RecordIndex alone, so rows that repeat every other column are all accepted.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_GroupAccessHist",
                "tbl_GroupAccessHist",
                "RecordIndex");

            // Recreates the RecordIndex key of tbl_GroupAccess. Two groups with the same
            // GroupAccessID or the same GroupRole are not rejected by it.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_GroupAccess",
                "tbl_GroupAccess",
                "RecordIndex");

            // Recreates the RecordIndex key of tbl_GroupAccessClaim, the last of the four group
            // access tables.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_GroupAccessClaim",
                "tbl_GroupAccessClaim",
                "RecordIndex");

            // tbl_LedgerType moves from LedgerTypeID to RecordIndex, and Down restores
            // LedgerTypeID.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_LedgerType",
                "tbl_LedgerType",
                "RecordIndex");

            // tbl_Ledger moves from LedgerID to RecordIndex. LedgerID stays an identity column in
            // the model, so the table keeps two independent sequences.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_Ledger",
                "tbl_Ledger",
                "RecordIndex");

            // Recreates the RecordIndex key of tbl_ItemLink. A link repeated between the same
            // ItemID and ItemIDLink is accepted, just as it was under the old key.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_ItemLink",
                "tbl_ItemLink",
                "RecordIndex");

            // tbl_ItemInstance moves from InstanceID to RecordIndex, and InstanceID keeps its own
            // identity sequence.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_ItemInstance",
                "tbl_ItemInstance",
                "RecordIndex");

            // tbl_ItemBrand moves from BrandCode to RecordIndex. Afterwards the key no longer
            // rejects a repeated brand code.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_ItemBrand",
                "tbl_ItemBrand",
                "RecordIndex");

            // tbl_Item moves from ItemID to RecordIndex. Afterwards the key no longer rejects a
            // repeated ItemID.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_Item",
                "tbl_Item",
                "RecordIndex");

            // tbl_GeneralLedger narrows from (LedgerID, ItemID, InstanceID, RecordIndex) to its
            // last column. RecordIndex must be unique without the three columns that used to
            // qualify it.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_GeneralLedger",
                "tbl_GeneralLedger",
                "RecordIndex");

            // Recreates the RecordIndex key of tbl_vToolChecklist. Two checklist rows that point
            // at the same RecordIndexTrans are still allowed.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_vToolChecklist",
                "tbl_vToolChecklist",
                "RecordIndex");

            // tbl_vToolChartData narrows from (ChartType, RecordIndex), so RecordIndex must be
            // unique across all chart types; the same applies to tbl_vToolChart next.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_vToolChartData",
                "tbl_vToolChartData",
                "RecordIndex");

            // Last statement of Up. Once it succeeds, EF adds this migration's id to its history
            // table inside the same transaction and commits, so the key changes and their record
            // become visible together.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_vToolChart",
                "tbl_vToolChart",
                "RecordIndex");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down drops every key before adding any, for the same reason as Up: one primary key
            // per table and the same constraint names on both sides.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_vToolTransSpecData",
                "tbl_vToolTransSpecData");

            // Drops the RecordIndex key Up gave tbl_vToolTransSpec. The add in Down's third pass
            // puts TransType back in front of RecordIndex.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_vToolTransSpec",
                "tbl_vToolTransSpec");

            // Drops the RecordIndex key of tbl_UserPreference, so the third pass can restore the
            // two-column key under the same name.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_UserPreference",
                "tbl_UserPreference");

            // Drops the Username key of tbl_UserExtra. Down adds it back on the same column, so
            // this table's key comes out of the round trip unchanged.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_UserExtra",
                "tbl_UserExtra");

            // Drops the RecordIndex key of tbl_User. If the later Username key fails, all of Down
            // rolls back with it. This drop is then undone too, and the RecordIndex key stays in
            // place.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_User",
                "tbl_User");

            // Drops the RecordIndex key of tbl_UserActivity; it is recreated unchanged in the
            // third pass.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_UserActivity",
                "tbl_UserActivity");

            // Drops the RecordIndex key of tbl_UOMLink. Down's add brings back the single-column
            // key on UOMLinkCode.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_UOMLink",
                "tbl_UOMLink");

            // Drops the RecordIndex key of tbl_UOM, ahead of keying the table on UOMCode again.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_UOM",
                "tbl_UOM");

            // Drops the RecordIndex key of tbl_TransProcessTime; Down recreates it as it was.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_TransProcessTime",
                "tbl_TransProcessTime");

            // Drops the single-column key Up gave tbl_TTLedgerAccessCode, which Down widens back
            // to three columns.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_TTLedgerAccessCode",
                "tbl_TTLedgerAccessCode");

            // Drops the RecordIndex key of tbl_TTLedger, ahead of restoring (TTLedgerType,
            // RecordIndex).
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_TTLedger",
                "tbl_TTLedger");

            // Drops the RecordIndex key of tbl_TransProcessType, ahead of restoring
            // (TransProcessType, RecordIndex).
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_TransProcessType",
                "tbl_TransProcessType");

            // Drops the RecordIndex key of tbl_TransProcess. After Down, no constraint in this
            // table covers RecordIndex, while its identity sequence keeps supplying values.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_TransProcess",
                "tbl_TransProcess");

            // Drops the RecordIndex key of tbl_TransLedgerHistError; the matching add recreates it
            // unchanged.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_TransLedgerHistError",
                "tbl_TransLedgerHistError");

            // Drops the RecordIndex key of tbl_TransLedgerHist. As in Up, this takes a lock held
            // until the end of the transaction, so the table is unavailable to other sessions for
            // all of Down.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_TransLedgerHist",
                "tbl_TransLedgerHist");

            // Drops the RecordIndex key of tbl_SupplierCostLink, to be rebuilt identically.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_SupplierCostLink",
                "tbl_SupplierCostLink");

            // Drops the RecordIndex key of tbl_SourceTenant. Rebuilding it later reads every row
            // of the table.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_SourceTenant",
                "tbl_SourceTenant");

            // Drops the RecordIndex key of tbl_GroupAccessItem, freeing the constraint and index
            // name for the add.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_GroupAccessItem",
                "tbl_GroupAccessItem");

            // Drops the RecordIndex key of tbl_GroupAccessHist; the key is the same before and
            // after Down.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_GroupAccessHist",
                "tbl_GroupAccessHist");

            // Drops the RecordIndex key of tbl_GroupAccess, to be recreated unchanged.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_GroupAccess",
                "tbl_GroupAccess");

            // Drops the RecordIndex key of tbl_GroupAccessClaim, the last of the group access
            // tables in this pass.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_GroupAccessClaim",
                "tbl_GroupAccessClaim");

            // Drops the RecordIndex key of tbl_LedgerType. The key Down restores is on
            // LedgerTypeID, a column the model fills from no sequence.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_LedgerType",
                "tbl_LedgerType");

            // Drops the RecordIndex key of tbl_Ledger, ahead of restoring LedgerID as its sole key
            // column.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_Ledger",
                "tbl_Ledger");

            // Drops the RecordIndex key of tbl_ItemLink; it comes back unchanged.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_ItemLink",
                "tbl_ItemLink");

            // Drops the RecordIndex key of tbl_ItemInstance, ahead of keying the table on
            // InstanceID again.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_ItemInstance",
                "tbl_ItemInstance");

            // Drops the RecordIndex key of tbl_ItemBrand, ahead of keying the table on BrandCode
            // again.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_ItemBrand",
                "tbl_ItemBrand");

            // Drops the RecordIndex key of tbl_Item, ahead of keying the table on ItemID again.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_Item",
                "tbl_Item");

            // Drops the RecordIndex key of tbl_GeneralLedger. The add puts back the four-column
            // key, with RecordIndex last.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_GeneralLedger",
                "tbl_GeneralLedger");

            // Drops the RecordIndex key of tbl_vToolChecklist; it is recreated unchanged.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_vToolChecklist",
                "tbl_vToolChecklist");

            // Drops the RecordIndex key of tbl_vToolChartData, ahead of restoring (ChartType,
            // RecordIndex).
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_vToolChartData",
                "tbl_vToolChartData");

            // Last drop of Down. From here until each add, none of the listed tables has a primary
            // key, and every one of them stays locked until Down commits or rolls back.
            migrationBuilder.DropPrimaryKey(
                "PK_tbl_vToolChart",
                "tbl_vToolChart");

            // Down writes back, character for character, the text Up recorded as oldComment,
            // spelling included. Up followed by Down therefore leaves each description as it was.
            // Editing one string without the other breaks that round trip.
            migrationBuilder.AlterTable(
                "tbl_vToolTransSpecData",
                comment: "Table to contain vTool Specific Data relating to a Transaction");

            // Writes back the description of tbl_vToolTransSpec, matching the oldComment Up
            // recorded.
            migrationBuilder.AlterTable(
                "tbl_vToolTransSpec",
                comment: "Table to store the vTool Report specification files");

            // Writes back the description of tbl_UserPreference as a COMMENT ON TABLE statement.
            migrationBuilder.AlterTable(
                "tbl_UserPreference",
                comment: "Per-user Preference settings table");

            // Writes back the description of tbl_UserExtra.
            migrationBuilder.AlterTable(
                "tbl_UserExtra",
                comment: "Extra Information used to augment the Users Table");

            // Writes back the two-word description of tbl_User.
            migrationBuilder.AlterTable(
                "tbl_User",
                comment: "User Table");

            // Writes back the description of tbl_UserActivity, exactly as Up recorded it.
            migrationBuilder.AlterTable(
                "tbl_UserActivity",
                comment: "Activity Log Table for Tracking Users");

            // Writes back the description of tbl_UOMLink.
            migrationBuilder.AlterTable(
                "tbl_UOMLink",
                comment: "List of Links between Units of Measure");

            // Writes back the description of tbl_UOM. The string must match Up's oldComment
            // exactly, or a later diff will see a changed comment.
            migrationBuilder.AlterTable(
                "tbl_UOM",
                comment: "Unit of Measures, used to label the measurment of a quantity");

            // Writes back the description of tbl_TransProcessTime.
            migrationBuilder.AlterTable(
                "tbl_TransProcessTime",
                comment: "Actual Process Time for a Given Transaction Record");

            // Writes back the description of tbl_TTLedgerAccessCode.
            migrationBuilder.AlterTable(
                "tbl_TTLedgerAccessCode",
                comment: "Access Codes relating to a Template Transaction Ledger");

            // Writes back the description of tbl_TTLedger.
            migrationBuilder.AlterTable(
                "tbl_TTLedger",
                comment: "Template Transaction Ledger");

            // Writes back the description of tbl_TransProcessType, with its comma as plain text.
            migrationBuilder.AlterTable(
                "tbl_TransProcessType",
                comment: "Type of Transaction Process, allows conditional processing based on type");

            // Writes back the description of tbl_TransProcess.
            migrationBuilder.AlterTable(
                "tbl_TransProcess",
                comment: "Defines a Transaction Process line, determines parent transaction and Actions to be Exicuted");

            // Writes back the description of tbl_TransLedgerHistError.
            migrationBuilder.AlterTable(
                "tbl_TransLedgerHistError",
                comment: "History of Transaction Ledger Exceptions");

            // Writes back the description of tbl_TransLedgerHist.
            migrationBuilder.AlterTable(
                "tbl_TransLedgerHist",
                comment: "History of Transaction Ledger Events");

            // Writes back the description of tbl_SupplierCostLink.
            migrationBuilder.AlterTable(
                "tbl_SupplierCostLink",
                comment: "List of Links between Cost Items and Items supplied by a particular Supplier");

            // Writes back the description of tbl_SourceTenant.
            migrationBuilder.AlterTable(
                "tbl_SourceTenant",
                comment: "Source Tenant, used to store information orginating for a particular Tenant");

            // Writes back the description of tbl_GroupAccessItem, character for character.
            migrationBuilder.AlterTable(
                "tbl_GroupAccessItem",
                comment: "Relates a Group with an individual perimission system");

            // Writes back the description of tbl_GroupAccessHist.
            migrationBuilder.AlterTable(
                "tbl_GroupAccessHist",
                comment: "Track Group Access History");

            // Writes back the description of tbl_GroupAccess.
            migrationBuilder.AlterTable(
                "tbl_GroupAccess",
                comment: "GroupAccess Table");

            // Writes back the description of tbl_GroupAccessClaim.
            migrationBuilder.AlterTable(
                "tbl_GroupAccessClaim",
                comment: "Relates a Group, and an Object to a particular Claim");

            // Writes back the description of tbl_LedgerType.
            migrationBuilder.AlterTable(
                "tbl_LedgerType",
                comment: "List of possible ledger types, ledgers must conform to a given type spesification");

            // Writes back the description of tbl_Ledger.
            migrationBuilder.AlterTable(
                "tbl_Ledger",
                comment: "Ledgers per Entity");

            // Writes back the description of tbl_ItemLink.
            migrationBuilder.AlterTable(
                "tbl_ItemLink",
                comment: "List of Links between Items");

            // Writes back the long description of tbl_ItemInstance in one statement.
            migrationBuilder.AlterTable(
                "tbl_ItemInstance",
                comment: "Instance of an item, related to a LedgerID, used to track items at the single item level, as oppose to the balance of grouped item records");

            // Writes back the description of tbl_ItemBrand.
            migrationBuilder.AlterTable(
                "tbl_ItemBrand",
                comment: "List of Item Brands, and thier extra information");

            // Writes back the description of tbl_Item.
            migrationBuilder.AlterTable(
                "tbl_Item",
                comment: "Generic Item Table, contains all data fields to represent any single item kind of object");

            // Writes back the description of tbl_GeneralLedger, including its final space, which
            // PostgreSQL stores as given.
            migrationBuilder.AlterTable(
                "tbl_GeneralLedger",
                comment: "General Ledger associated with a Ledgetr ID. ");

            // Writes back the paragraph-long description of tbl_vToolChecklist. The whole text is
            // one literal, so changing any word here without changing Up leaves the two directions
            // out of step.
            migrationBuilder.AlterTable(
                "tbl_vToolChecklist",
                comment: "Table to record the vTool checklist for a Transaction and the Process Time for a checklist operation. A checklist allows a user to check off and keep track of important aspects of a transaction process (either a Transaction or anAction). The ProcessTime allows a user to track the amount of time (in seconds) spent performing the specified checklist operation within a Transaction process prior to the user clicking Checked. If the ProcessTime is zero then the operation was performed prior to the user beginning the transaction.");

            // Clears the comment Up set, returning tbl_vToolChartData to having no description.
            migrationBuilder.AlterTable(
                "tbl_vToolChartData",
                oldComment: "Table to contain vTool Specific Data relating to a Chart");

            // Clears the description Up gave tbl_vToolChart, and ends Down's comment pass.
            migrationBuilder.AlterTable(
                "tbl_vToolChart",
                oldComment: "Table to store the vTool Chart Report specification files");

            // Down puts back the keys that existed before Up. Keys that still end in RecordIndex
            // are already unique, because Up forced RecordIndex to be unique on its own; they need
            // only their other columns to be non-null. Keys on other columns carry no such
            // guarantee. Rows added while Up was in force may repeat those values and stop the
            // rollback.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_vToolTransSpecData",
                "tbl_vToolTransSpecData",
                new[] {"TransType", "RecordIndex"});

            // Restores (TransType, RecordIndex) on tbl_vToolTransSpec. ADD PRIMARY KEY also marks
            // every key column NOT NULL and fails if any row holds null there. TransType is a
            // non-nullable int in the model.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_vToolTransSpec",
                "tbl_vToolTransSpec",
                new[] {"TransType", "RecordIndex"});

            // Restores the two-column key of tbl_UserPreference. Uniqueness comes from
            // RecordIndex, which Up made unique, so many rows for one user do not block it.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_UserPreference",
                "tbl_UserPreference",
                new[] {"UserName", "RecordIndex"});

            // Down keys tbl_UserExtra on a single text column, as before Up, so a repeated name
            // stops this line.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_UserExtra",
                "tbl_UserExtra",
                "Username");

            // Restores Username as the sole key of tbl_User. Once Up has run, nothing in this
            // migration or model keeps Username unique. Two rows sharing one Username are both
            // legal under the RecordIndex key, and they make this statement fail and halt the
            // rollback.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_User",
                "tbl_User",
                new[] {"Username"});

            // Recreates the RecordIndex key of tbl_UserActivity, which the round trip leaves
            // unchanged.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_UserActivity",
                "tbl_UserActivity",
                "RecordIndex");

            // A UOMLinkCode repeated by rows added after Up stops this key and the rest of the
            // rollback.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_UOMLink",
                "tbl_UOMLink",
                "UOMLinkCode");

            // A UOMCode repeated by rows added after Up stops this key. For example, two rows both
            // holding the same unit code, legal under RecordIndex, fail here.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_UOM",
                "tbl_UOM",
                "UOMCode");

            // Recreates the RecordIndex key of tbl_TransProcessTime as it was before Up.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_TransProcessTime",
                "tbl_TransProcessTime",
                "RecordIndex");

            // Ends in RecordIndex, which Up made unique, so uniqueness is guaranteed. TTLedgerType
            // and AccessCode need only be non-null.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_TTLedgerAccessCode",
                "tbl_TTLedgerAccessCode",
                new[] {"TTLedgerType", "AccessCode", "RecordIndex"});

            // Restores (TTLedgerType, RecordIndex) on tbl_TTLedger. Rows sharing a TTLedgerType
            // are accepted as long as their RecordIndex differs, and Up has kept that true.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_TTLedger",
                "tbl_TTLedger",
                new[] {"TTLedgerType", "RecordIndex"});

            // Restores (TransProcessType, RecordIndex) on tbl_TransProcessType. For example, rows
            // (TransProcessType 2, RecordIndex 7) and (2, 8) both satisfy it.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_TransProcessType",
                "tbl_TransProcessType",
                new[] {"TransProcessType", "RecordIndex"});

            // This key is (TransType, ProcessNo) and does not include RecordIndex. Down fails if
            // rows added after Up repeat a TransType and ProcessNo pair, e.g. two rows with
            // TransType 3 and ProcessNo 1.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_TransProcess",
                "tbl_TransProcess",
                new[] {"TransType", "ProcessNo"});

            // Recreates the RecordIndex key of tbl_TransLedgerHistError, unchanged by the round
            // trip.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_TransLedgerHistError",
                "tbl_TransLedgerHistError",
                "RecordIndex");

            // Recreates the RecordIndex key of tbl_TransLedgerHist. No rows were written in
            // between, so this cannot find a duplicate the earlier key allowed.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_TransLedgerHist",
                "tbl_TransLedgerHist",
                "RecordIndex");

            // Recreates the RecordIndex key of tbl_SupplierCostLink.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_SupplierCostLink",
                "tbl_SupplierCostLink",
                "RecordIndex");

            // Recreates the RecordIndex key of tbl_SourceTenant.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_SourceTenant",
                "tbl_SourceTenant",
                "RecordIndex");

            // Recreates the RecordIndex key of tbl_GroupAccessItem.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_GroupAccessItem",
                "tbl_GroupAccessItem",
                "RecordIndex");

            // Recreates the RecordIndex key of tbl_GroupAccessHist.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_GroupAccessHist",
                "tbl_GroupAccessHist",
                "RecordIndex");

            // Recreates the RecordIndex key of tbl_GroupAccess.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_GroupAccess",
                "tbl_GroupAccess",
                "RecordIndex");

            // Recreates the RecordIndex key of tbl_GroupAccessClaim, the last of the unchanged
            // group access keys.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_GroupAccessClaim",
                "tbl_GroupAccessClaim",
                "RecordIndex");

            // Restores LedgerTypeID as the key of tbl_LedgerType. No sequence fills LedgerTypeID
            // in the model, so rows added after Up may share a value, and a shared value stops
            // this key and the rest of Down.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_LedgerType",
                "tbl_LedgerType",
                "LedgerTypeID");

            // LedgerID is an identity column in the model, and values drawn from its sequence do
            // not repeat. Only rows inserted with an explicit LedgerID can stop this key.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_Ledger",
                "tbl_Ledger",
                "LedgerID");

            // Recreates the RecordIndex key of tbl_ItemLink.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_ItemLink",
                "tbl_ItemLink",
                "RecordIndex");

            // InstanceID is also an identity column. Only explicitly written values can collide
            // here.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_ItemInstance",
                "tbl_ItemInstance",
                "InstanceID");

            // BrandCode is a plain string of up to 10 characters with nothing generating it. A
            // code repeated after Up stops this key.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_ItemBrand",
                "tbl_ItemBrand",
                "BrandCode");

            // ItemID is a plain string, and a value repeated after Up stops this key.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_Item",
                "tbl_Item",
                "ItemID");

            // Ends in RecordIndex, so uniqueness is guaranteed once Up has run. LedgerID, ItemID
            // and InstanceID are all non-nullable in the model.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_GeneralLedger",
                "tbl_GeneralLedger",
                new[] {"LedgerID", "ItemID", "InstanceID", "RecordIndex"});

            // Recreates the RecordIndex key of tbl_vToolChecklist.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_vToolChecklist",
                "tbl_vToolChecklist",
                "RecordIndex");

            // Restores (ChartType, RecordIndex) on tbl_vToolChartData. ChartType is required in
            // the model, so the NOT NULL part of the key is already met by rows written through
            // it.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_vToolChartData",
                "tbl_vToolChartData",
                new[] {"ChartType", "RecordIndex"});

            // Last statement of Down. When it succeeds, EF deletes this migration's row from its
            // history table in the same transaction, so the database reads as not having had Up
            // applied.
            migrationBuilder.AddPrimaryKey(
                "PK_tbl_vToolChart",
                "tbl_vToolChart",
                new[] {"ChartType", "RecordIndex"});
        }

        /// <summary>
        /// BuildTargetModel records the model as it stands after Up and is never run against the
        /// database. EF compares the next model with it to work out the next migration. A change
        /// here without a matching change in Up makes that comparison start from a state the
        /// database is not in.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // MaxIdentifierLength 63 is PostgreSQL's limit on names, and EF shortens generated
            // table, key and index names beyond it. For example, "PK_" plus a 61-character table
            // name is 64 characters and would not be kept as written. ProductVersion is metadata
            // and changes no schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.5")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Every int declared with UseIdentityByDefaultColumn becomes GENERATED BY DEFAULT AS
            // IDENTITY. The database fills the value when the insert leaves it out. It still
            // accepts an explicit value and does not move the sequence past it. Suppose
            // RecordIndex 10 is inserted by hand while the sequence's next value is 4. The insert
            // works, and the seventh generated row later collides with it on the key.
            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            // Entities are named by their CLR type names as strings. EF matches these names
            // against the next model, so renaming a type appears in the next diff as a different
            // entity, not as the same one.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.SourceTenant",
                    b =>
                    {
                        // RecordIndex is a 32-bit integer, so its sequence stops at 2,147,483,647;
                        // inserts that need a generated value fail after that.
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // Records the identity strategy on the property itself, so the snapshot
                        // does not rely on the model-wide default set above. A later change to
                        // that default leaves this column's recorded strategy as it is.
                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // HasMaxLength(50) on a text column is model metadata only. PostgreSQL
                        // text has no length limit, so the database accepts longer strings.
                        // IsRequired makes the column NOT NULL, but an empty string is still
                        // accepted. The same holds for every capped text column below.
                        b.Property<string>("Address3Field")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // Required and never generated, so EF always sends the property's current
                        // value. A null string reaches the NOT NULL column and the save fails
                        // there.
                        b.Property<string>("CityPostCodeField")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // Another required 50-character field. Like the rest of this entity's text
                        // fields, it has no index declared, so filtering tenants on it finds no
                        // declared index to use.
                        b.Property<string>("CompanyRegEtcField")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // Nothing in the model checks what this value looks like. Any string, the
                        // empty one included, is stored as given.
                        b.Property<string>("ContactEmailField")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // Stored as text, so leading zeros or a plus sign in a number entered here
                        // are kept as written.
                        b.Property<string>("ContactMobileField")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ContactNameField")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ContactPositionField")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ContactTelField")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // The last of the nine required 50-character text fields of this entity,
                        // listed in alphabetical order as the snapshot writes properties.
                        b.Property<string>("CountryField")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // Npgsql maps DateTime to timestamp with time zone and writes only values
                        // whose Kind is Utc; Local or Unspecified values throw on save.
                        // ValueGeneratedOnAdd makes EF leave the column out of an INSERT while the
                        // property still holds DateTime.MinValue. That value cannot be stored
                        // explicitly on insert, and whatever the database supplies is read back.
                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // DateUpdated is generated on add only, and nothing in this model changes
                        // it on update. The code saving a change has to set it itself, as a UTC
                        // value.
                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // RowVersion maps to PostgreSQL's xmin system column, which holds the id
                        // of the transaction that last wrote the row, so no real column is created
                        // or migrated for it. As a concurrency token, EF adds a match on the
                        // original xmin to each UPDATE and DELETE. If any other writer, through EF
                        // or not, changed the row since it was read, no row matches and
                        // SaveChanges throws DbUpdateConcurrencyException. xid is 32 bits wide,
                        // hence uint.
                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        // Matches PK_tbl_SourceTenant as Up creates it. The snapshot and the
                        // database must name the same key column, or the next migration will try
                        // to change it.
                        b.HasKey("RecordIndex");

                        // Npgsql quotes table and column names in the SQL it generates, which
                        // keeps their mixed case. Raw SQL therefore has to write
                        // "tbl_SourceTenant" in double quotes too; unquoted, PostgreSQL folds the
                        // name to lower case and does not find the table.
                        b.ToTable("tbl_SourceTenant");
                    });

            // Maps tblGroupAccess to tbl_GroupAccess, keyed on RecordIndex, with GroupAccessID as
            // a second identity column that is generated separately.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblGroupAccess",
                    b =>
                    {
                        // EF reads RecordIndex back after the insert through a RETURNING clause,
                        // so the tracked entity holds the database's value once SaveChanges
                        // returns.
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // false is the CLR default for bool, so with ValueGeneratedOnAdd EF leaves
                        // the column out of an INSERT whenever the flag is false. The stored value
                        // is then whatever the database supplies; only true is sent explicitly.
                        // The same rule covers the other flags in this entity.
                        b.Property<bool>("AutoConnectNewEntites")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        // Same rule as the flag above: true is sent, and false is left for the
                        // database to fill.
                        b.Property<bool>("AutoConnectNewProject")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<bool>("AutoConnectNewVTools")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<bool>("AutoEntityForNewProject")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<bool>("AutoVToolForNewEntities")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // DeployedCostsForNewProject and the Disable flags that follow are
                        // booleans under the same rule as the Auto flags.
                        b.Property<bool>("DeployedCostsForNewProject")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<bool>("DisablePackingListsForNewProject")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<bool>("DisableProductionLists")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<bool>("DisableRePrintLog")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<bool>("DisableSOLforSL")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        // GroupAccessID is a second identity column in this table. PostgreSQL
                        // allows several per table, and each draws from its own sequence,
                        // independent of RecordIndex.
                        b.Property<int>("GroupAccessID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // GroupAccessID's sequence runs independently of RecordIndex. In a fresh
                        // table the first row gets RecordIndex 1 and GroupAccessID 1, and the two
                        // drift apart as soon as either is set explicitly or a failed insert uses
                        // up a value. PostgreSQL never hands a used-up value out again.
                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("GroupAccessID"));

                        // Required text; the empty string is allowed, and a null fails on save.
                        b.Property<string>("GroupDescription")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("GroupRole")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // GroupRoleData allows 200 characters, four times the cap of the other
                        // role columns beside it.
                        b.Property<string>("GroupRoleData")
                            .IsRequired()
                            .HasMaxLength(200)
                            .HasColumnType("text");

                        b.Property<string>("GroupRoleType")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // Regions is capped at 250 and GroupRoleData at 200, the two widest text
                        // fields in this table; like the 50-character ones, the database does not
                        // enforce these caps.
                        b.Property<string>("Regions")
                            .IsRequired()
                            .HasMaxLength(250)
                            .HasColumnType("text");

                        // Generated on add or update, so EF reads xmin back after every insert and
                        // update. A second update of the same tracked entity is checked against
                        // the new xmin, not the one first loaded.
                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        // EF's change tracker tells tracked entities apart by this key. Attaching
                        // a second instance with the same RecordIndex to one context throws, while
                        // new entities carry temporary key values until the insert returns the
                        // real ones.
                        b.HasKey("RecordIndex");

                        // The table name is quoted in generated SQL and must be written with the
                        // same case in raw SQL.
                        b.ToTable("tbl_GroupAccess");
                    });

            // Maps tblGroupAccessClaim to tbl_GroupAccessClaim, keyed on RecordIndex, with
            // GroupAccessClaimID and GroupAccessID as further identity columns.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblGroupAccessClaim",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // Claim, ClaimGroupAccessType, ItemID, ResourceName and ResourceType are
                        // all required 50-character text with no index or uniqueness declared. The
                        // same claim can therefore be stored twice for one group.
                        b.Property<string>("Claim")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ClaimGroupAccessType")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // GroupAccessClaimID, and GroupAccessID below it, are identity columns as
                        // well, so this table carries three sequences. A value left at 0 on insert
                        // is taken from that column's own sequence.
                        b.Property<int>("GroupAccessClaimID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("GroupAccessClaimID"));

                        b.Property<int>("GroupAccessID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // Because GroupAccessID is an identity here too, a claim inserted with
                        // GroupAccessID left at 0 gets the next number from this table's own
                        // sequence, not a value from tbl_GroupAccess. The model declares no
                        // foreign key between the two tables.
                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("GroupAccessID"));

                        b.Property<string>("ItemID")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ResourceName")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ResourceType")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // The same xmin token as in the other tables. Deleting a claim that
                        // someone else changed since it was read fails the same way an update
                        // does.
                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        // The claim rows are identified by RecordIndex alone, not by group and
                        // claim.
                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_GroupAccessClaim");
                    });

            // tbl_GroupAccessHist repeats the flag and text columns of tbl_GroupAccess but has no
            // RowVersion. Its rows are not concurrency-checked, and the last write wins. It has
            // DateChanged in place of DateCreated and DateUpdated.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblGroupAccessHist",
                    b =>
                    {
                        // RecordIndex gives each history row its own number from this table's
                        // sequence.
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        b.Property<bool>("AutoConnectNewEntites")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<bool>("AutoConnectNewProject")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<bool>("AutoConnectNewVTools")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<bool>("AutoEntityForNewProject")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<bool>("AutoVToolForNewEntities")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        // DateChanged is the only timestamp in this entity. Like DateCreated
                        // elsewhere, it is generated on add only and must be a UTC DateTime when
                        // set.
                        b.Property<DateTime>("DateChanged")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<bool>("DeployedCostsForNewProject")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<bool>("DisablePackingListsForNewProject")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<bool>("DisableProductionLists")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<bool>("DisableRePrintLog")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<bool>("DisableSOLforSL")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        // GroupAccessHistID is an identity, and so is GroupAccessID below. A
                        // history row built from a tbl_GroupAccess row has to set GroupAccessID
                        // explicitly; left at 0, it gets this table's own next number instead.
                        b.Property<int>("GroupAccessHistID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("GroupAccessHistID"));

                        b.Property<int>("GroupAccessID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // Explicit GroupAccessID values do not advance this sequence, so a copied
                        // value and a later generated one can be equal.
                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("GroupAccessID"));

                        b.Property<string>("GroupDescription")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("GroupRole")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("GroupRoleData")
                            .IsRequired()
                            .HasMaxLength(200)
                            .HasColumnType("text");

                        b.Property<string>("GroupRoleType")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("Regions")
                            .IsRequired()
                            .HasMaxLength(250)
                            .HasColumnType("text");

                        // RowNumber is not an identity column. ValueGeneratedOnAdd only makes EF
                        // omit it from an INSERT while it is 0.
                        b.Property<int>("RowNumber")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // With no RowVersion, EF writes an update to a history row without
                        // checking whether the row changed since it was read.
                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_GroupAccessHist");
                    });

            // Maps tblGroupAccessItem to tbl_GroupAccessItem. It carries only the two dates, three
            // identity columns, GroupRoleType, ItemID and RowVersion.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblGroupAccessItem",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // GroupAccessID is generated from this table's sequence when left at 0. No
                        // foreign key links it to tbl_GroupAccess.
                        b.Property<int>("GroupAccessID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("GroupAccessID"));

                        // GroupAccessItemID is this table's second identity column, next to
                        // GroupAccessID and RecordIndex, each with its own sequence.
                        b.Property<int>("GroupAccessItemID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("GroupAccessItemID"));

                        // GroupRoleType has the same 50-character cap as the column of that name
                        // in tbl_GroupAccess.
                        b.Property<string>("GroupRoleType")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // ItemID has the 50-character cap shared by ItemID columns across these
                        // tables. No foreign key to tbl_Item is declared.
                        b.Property<string>("ItemID")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        // Keyed on RecordIndex, so one item may be linked to one group in several
                        // rows.
                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_GroupAccessItem");
                    });

            // tbl_GeneralLedger is keyed on RecordIndex alone. Here LedgerID is an identity
            // column, while InstanceID is not.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblGeneralLedger",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // A UTC value is required on insert once it differs from
                        // DateTime.MinValue; the MinValue case is left to the database.
                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // InstanceID is not an identity column here, so an InstanceID of 0 is left
                        // out of the INSERT and the stored value is whatever the database
                        // supplies.
                        b.Property<int>("InstanceID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // ItemID has tbl_Item.ItemID's 50-character cap, but no foreign key is
                        // declared, so a ledger line can name an ItemID that no item row holds.
                        b.Property<string>("ItemID")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<int>("LedgerID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // LedgerID is generated from this table's own sequence when left at 0,
                        // independently of tbl_Ledger.LedgerID.
                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("LedgerID"));

                        // HasPrecision(25, 4) describes 25 significant digits with 4 after the
                        // point, leaving 21 before it; 123456789012345678901.2345 is the widest
                        // value of that shape. With ValueGeneratedOnAdd, a Quantity of 0 is left
                        // out of the INSERT, so zero is never sent explicitly on insert.
                        b.Property<decimal>("Quantity")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        // RecordHash is capped at 20 and RecordString at 30, a pair that recurs in
                        // most tables below with the same caps.
                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        // xmin changes on every write to the row, so any update of a ledger line,
                        // even one that sets the same values, invalidates copies read earlier.
                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        // With the key on RecordIndex only, two lines with the same LedgerID,
                        // ItemID and InstanceID are both accepted after Up.
                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_GeneralLedger");
                    });

            // tbl_Item is keyed on RecordIndex since Up. The model declares no index on ItemID, so
            // nothing here rejects a repeated ItemID.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblItem",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // BrandCode has the same 10-character cap as tbl_ItemBrand.BrandCode; keep
                        // the two equal so a code fits both.
                        b.Property<string>("BrandCode")
                            .IsRequired()
                            .HasMaxLength(10)
                            .HasColumnType("text");

                        // CategoryCode is capped at 20 characters.
                        b.Property<string>("CategoryCode")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // (25, 10) leaves 15 digits before the point and 10 after, e.g.
                        // 123456789012345.0123456789. A FactorA of 0 is left out of the INSERT.
                        b.Property<decimal>("FactorA")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 10)
                            .HasColumnType("numeric");

                        // FactorB has the same (25, 10) shape as FactorA. A System.Decimal holds
                        // 28 to 29 significant digits, so every value of that shape fits in the
                        // CLR type.
                        b.Property<decimal>("FactorB")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 10)
                            .HasColumnType("numeric");

                        // HasInstances false is left out of the INSERT like every other false
                        // flag, and true is sent explicitly.
                        b.Property<bool>("HasInstances")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        // Index is a plain integer, not an identity. A value of 0 is left out of
                        // the INSERT.
                        b.Property<int>("Index")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<string>("ItemClosingTimeResource")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // ItemCompletedGroup, ItemManager, ItemPurchaser and ItemUserGroup share a
                        // 20-character cap; the two time resource columns allow 50.
                        b.Property<string>("ItemCompletedGroup")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        // ItemID is required text of up to 50 characters, and no index on it is
                        // declared in this model.
                        b.Property<string>("ItemID")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // ItemKindID is text, not an integer, despite being an identifier column.
                        b.Property<string>("ItemKindID")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ItemLabel")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ItemManager")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        // ItemParentID has the same 50-character cap as ItemID, so any ItemID fits
                        // as a parent reference.
                        b.Property<string>("ItemParentID")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ItemPurchaser")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("ItemReceptionTimeResource")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ItemUserGroup")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        // Quantity has the (25, 4) shape used for quantities across these tables:
                        // 21 digits before the point and 4 after.
                        b.Property<decimal>("Quantity")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        // RecordHash is required and capped at 20; the model gives no rule for how
                        // its value is formed.
                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        // UOMCode has the same 20-character cap as tbl_UOM.UOMCode.
                        b.Property<string>("UOMCode")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        // Keyed on RecordIndex since Up, so EF identifies a tracked item by that
                        // number, not by ItemID.
                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_Item");
                    });

            // Maps tblItemBrand to tbl_ItemBrand, keyed on RecordIndex since Up, with BrandCode as
            // an ordinary required column.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblItemBrand",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // BrandCode is capped at 10, the same as tbl_Item.BrandCode, and has no
                        // index declared.
                        b.Property<string>("BrandCode")
                            .IsRequired()
                            .HasMaxLength(10)
                            .HasColumnType("text");

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // ItemBrandDisplay allows 50 characters against the 10 of BrandCode.
                        b.Property<string>("ItemBrandDisplay")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        // One brand code may appear in several rows, each with its own
                        // RecordIndex.
                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_ItemBrand");
                    });

            // tbl_ItemInstance keeps InstanceID as an identity column though the key is
            // RecordIndex, so each insert draws from two sequences.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblItemInstance",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // InstanceID is filled from its own sequence when left at 0. A generated
                        // InstanceID is independent of the RecordIndex drawn for the same row.
                        b.Property<int>("InstanceID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("InstanceID"));

                        // InstanceQty uses the same (25, 4) shape as Quantity elsewhere: 21 digits
                        // before the point, 4 after.
                        b.Property<decimal>("InstanceQty")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<string>("ItemID")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // LedgerID is an identity here too, so a new instance left at LedgerID 0
                        // gets this table's next number, not a ledger from tbl_Ledger.
                        b.Property<int>("LedgerID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("LedgerID"));

                        // Month and Year are plain integers with no range in the model, so 0 or 13
                        // is accepted. A Month of 0 is left out of the INSERT.
                        b.Property<int>("Month")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        // StatusCode is required text capped at 50.
                        b.Property<string>("StatusCode")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // StockTake false is the CLR default and is left out of the INSERT, like
                        // the other flags.
                        b.Property<bool>("StockTake")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        // Year is a plain integer with no range. A Year of 0 is left out of the
                        // INSERT.
                        b.Property<int>("Year")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // Keyed on RecordIndex alone since Up; InstanceID no longer identifies the
                        // row to EF.
                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_ItemInstance");
                    });

            // Maps tblItemLink to tbl_ItemLink, keyed on RecordIndex on both sides of this
            // migration.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblItemLink",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // DefaultLink false is never sent explicitly on insert.
                        b.Property<bool>("DefaultLink")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<string>("ItemID")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // ItemIDLink has the same 50-character cap as ItemID, so any item id fits
                        // on either side of a link.
                        b.Property<string>("ItemIDLink")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        // RuleMax and RuleRounding are text capped at 20, not numbers, so any
                        // string is accepted.
                        b.Property<string>("RuleMax")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        // RuleQuantity is (25, 4), and a rule quantity of 0 is left out of the
                        // INSERT.
                        b.Property<decimal>("RuleQuantity")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        // RuleRounding is stored as text beside the numeric RuleQuantity.
                        b.Property<string>("RuleRounding")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        // UOMResource allows 50 characters, more than the 20 of the UOMCode
                        // columns.
                        b.Property<string>("UOMResource")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_ItemLink");
                    });

            // tbl_Ledger is keyed on RecordIndex while LedgerID stays an identity column; Down
            // makes LedgerID the key again.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblLedger",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // Address is a single required 50-character column. City and Country are
                        // separate columns of the same size.
                        b.Property<string>("Address")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // AlphaCode is capped at 3, as metadata only.
                        b.Property<string>("AlphaCode")
                            .IsRequired()
                            .HasMaxLength(3)
                            .HasColumnType("text");

                        b.Property<string>("City")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // ColourIndex is a plain integer. A value of 0 is left out of the INSERT.
                        b.Property<int>("ColourIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<string>("Country")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // FullCompanyName allows 100 characters, twice the cap of
                        // ShortCompanyName.
                        b.Property<string>("FullCompanyName")
                            .IsRequired()
                            .HasMaxLength(100)
                            .HasColumnType("text");

                        // LedgerID is generated from this table's own sequence when left at 0. It
                        // keeps doing so after Up, although it is no longer the key.
                        b.Property<int>("LedgerID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("LedgerID"));

                        // ProductFactor is (25, 10): 15 digits before the point, 10 after.
                        b.Property<decimal>("ProductFactor")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 10)
                            .HasColumnType("numeric");

                        // ProductResource is capped at 20.
                        b.Property<string>("ProductResource")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        b.Property<string>("ShortCompanyName")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // TaskProcessingSequence is a plain integer. Nothing in the model
                        // generates or orders it.
                        b.Property<int>("TaskProcessingSequence")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // TransFilter1 to TransFilter5 are five separate required columns of up to
                        // 50 characters each, not a list.
                        b.Property<string>("TransFilter1")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("TransFilter2")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("TransFilter3")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("TransFilter4")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("TransFilter5")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // TTLedgerResourceName is required text capped at 50.
                        b.Property<string>("TTLedgerResourceName")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("Type")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // UserData1 is a single required text field; the model has no UserData2.
                        b.Property<string>("UserData1")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_Ledger");
                    });

            // Maps tblLedgerType to tbl_LedgerType, keyed on RecordIndex since Up.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblLedgerType",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // LedgerTypeID is not an identity column, so a 0 is left out of the INSERT
                        // and nothing here assigns it. It is the column Down keys tbl_LedgerType
                        // on.
                        b.Property<int>("LedgerTypeID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // LedgerTypeString is required text capped at 50, with no index declared.
                        b.Property<string>("LedgerTypeString")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_LedgerType");
                    });

            // tbl_SupplierCostLink has RecordIndex and LedgerID as identity columns, each with its
            // own sequence.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblSupplierCostLink",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // ActivationDay and ActivationHours are plain integers with no range. A
                        // value of 0 is left out of the INSERT.
                        b.Property<int>("ActivationDay")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<int>("ActivationHours")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // Cost and Rounding below are (25, 10): up to 15 digits before the point
                        // and 10 after.
                        b.Property<decimal>("Cost")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 10)
                            .HasColumnType("numeric");

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // DayEnd and DayStart are plain integers with no range or ordering
                        // enforced; DayStart 20 with DayEnd 5 is accepted.
                        b.Property<int>("DayEnd")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<int>("DayStart")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // ItemCost is text, not a number; the numeric amount sits in Cost.
                        b.Property<string>("ItemCost")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ItemID")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // LedgerID is an identity here, so a cost link left at LedgerID 0 gets
                        // this table's next number, not an existing ledger.
                        b.Property<int>("LedgerID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("LedgerID"));

                        // ReceptionDate is timestamp with time zone and must be written as a UTC
                        // DateTime when set.
                        b.Property<DateTime>("ReceptionDate")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<int>("ReceptionDay")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        // ReportingMonth, ReportingQuarter and ReportingYear carry no range in the
                        // model, so a quarter of 5 is accepted and 0 is left out of the INSERT.
                        b.Property<int>("ReportingMonth")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<int>("ReportingQuarter")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<int>("ReportingYear")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // Rounding has the same (25, 10) shape as Cost.
                        b.Property<decimal>("Rounding")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 10)
                            .HasColumnType("numeric");

                        // Row is an ordinary integer column and is unrelated to RowVersion, which
                        // maps to xmin.
                        b.Property<int>("Row")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        // Value is required text capped at 50, separate from the numeric Cost.
                        b.Property<string>("Value")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_SupplierCostLink");
                    });

            // tbl_TransLedgerHist has no RowVersion, so updates to its rows are not
            // concurrency-checked.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblTransLedgerHist",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // Action and AllowPostProcess are capped at 20 here, while Action in
                        // tbl_UserActivity allows 50.
                        b.Property<string>("Action")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("AllowPostProcess")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("BatchNumber")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("ChecklistData")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // EntityLedgerID is text here, although LedgerID is an integer in
                        // tbl_Ledger.
                        b.Property<string>("EntityLedgerID")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ExceptionLevel")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // InfoExtraID is an identity column, as are InfoExtraTransferID,
                        // ItemIDInt32 and PermissionInt32 below. That gives five sequences
                        // counting RecordIndex, each filling its column when the insert leaves it
                        // at 0.
                        b.Property<int>("InfoExtraID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("InfoExtraID"));

                        b.Property<int>("InfoExtraTransferID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("InfoExtraTransferID"));

                        // ItemDateLocked and the three ItemDateTime columns are UTC timestamps,
                        // generated on add only.
                        b.Property<DateTime>("ItemDateLocked")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("ItemDateTime1")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("ItemDateTime2")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("ItemDateTime3")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<int>("ItemIDInt32")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("ItemIDInt32"));

                        b.Property<string>("ItemIndex")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // ItemLockedState false is left out of the INSERT; true is sent
                        // explicitly.
                        b.Property<bool>("ItemLockedState")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        // ItemNumeric1 to ItemNumeric3 use the (25, 4) shape: 21 digits before the
                        // point and 4 after.
                        b.Property<decimal>("ItemNumeric1")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<decimal>("ItemNumeric2")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<decimal>("ItemNumeric3")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<string>("ItemResourceName")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ItemString1")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ItemString2")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ItemString3")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // LedgerDateTime is a UTC timestamp, left out of the INSERT while it holds
                        // DateTime.MinValue.
                        b.Property<DateTime>("LedgerDateTime")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<string>("LedgerIndex")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("LedgerTTResourceName")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // Month is a (25, 4) decimal here while Year is an integer.
                        b.Property<decimal>("Month")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        // NetProcessingTime is (25, 8): 17 digits before the point and 8 after,
                        // e.g. 12345678901234567.12345678.
                        b.Property<decimal>("NetProcessingTime")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 8)
                            .HasColumnType("numeric");

                        b.Property<string>("Opcode")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<int>("PermissionInt32")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("PermissionInt32"));

                        // ProcessTimeFinish and ProcessTimeStart are independent columns. Nothing
                        // in the model requires the finish to come after the start.
                        b.Property<DateTime>("ProcessTimeFinish")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("ProcessTimeStart")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<decimal>("Quantity")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        b.Property<string>("StateCode")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // TransIndex and TransType are plain integers, not sequences. A 0 in
                        // either is left out of the INSERT.
                        b.Property<int>("TransIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<int>("TransType")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // TreeNO and TreeNOParent are (25, 4) decimals, so fractional tree numbers
                        // such as 1.5 fit.
                        b.Property<decimal>("TreeNO")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<decimal>("TreeNOParent")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<string>("Username")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // UtcOffset is stored as timestamp with time zone, so as a DateTime it
                        // must carry Kind Utc like every other date column.
                        b.Property<DateTime>("UtcOffset")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<string>("vToolResourceName")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // Year is an integer with no range check.
                        b.Property<int>("Year")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // Keyed on RecordIndex, so every history event gets its own row, even one
                        // that repeats another row's values.
                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_TransLedgerHist");
                    });

            // tbl_TransLedgerHistError repeats every column of tbl_TransLedgerHist and adds
            // ErrorDescription, ErrorProcedure and ErrorSource. Like that table, it has no
            // RowVersion.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblTransLedgerHistError",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // Action is capped at 20, the same as in tbl_TransLedgerHist.
                        b.Property<string>("Action")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("AllowPostProcess")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("BatchNumber")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("ChecklistData")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // ErrorDescription is required, so an error row needs a string here, even
                        // an empty one.
                        b.Property<string>("ErrorDescription")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ErrorProcedure")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // ErrorSource is capped at 20, while ErrorDescription and ErrorProcedure
                        // allow 50.
                        b.Property<string>("ErrorSource")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        // EntityLedgerID is text capped at 50, as in tbl_TransLedgerHist.
                        b.Property<string>("EntityLedgerID")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ExceptionLevel")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<int>("InfoExtraID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("InfoExtraID"));

                        b.Property<int>("InfoExtraTransferID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("InfoExtraTransferID"));

                        b.Property<DateTime>("ItemDateLocked")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("ItemDateTime1")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("ItemDateTime2")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("ItemDateTime3")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<int>("ItemIDInt32")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("ItemIDInt32"));

                        b.Property<string>("ItemIndex")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<bool>("ItemLockedState")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<decimal>("ItemNumeric1")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<decimal>("ItemNumeric2")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<decimal>("ItemNumeric3")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<string>("ItemResourceName")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ItemString1")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ItemString2")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ItemString3")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<DateTime>("LedgerDateTime")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<string>("LedgerIndex")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("LedgerTTResourceName")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // Month is a (25, 4) decimal, as in tbl_TransLedgerHist.
                        b.Property<decimal>("Month")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        // NetProcessingTime keeps 8 decimal places here too, so values copied from
                        // tbl_TransLedgerHist keep their full scale.
                        b.Property<decimal>("NetProcessingTime")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 8)
                            .HasColumnType("numeric");

                        b.Property<string>("Opcode")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<int>("PermissionInt32")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("PermissionInt32"));

                        b.Property<DateTime>("ProcessTimeFinish")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("ProcessTimeStart")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<decimal>("Quantity")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        b.Property<string>("StateCode")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<int>("TransIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<int>("TransType")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<decimal>("TreeNO")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<decimal>("TreeNOParent")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<string>("Username")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<DateTime>("UtcOffset")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<string>("vToolResourceName")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<int>("Year")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // Keyed on RecordIndex only; nothing links an error row to its
                        // tbl_TransLedgerHist row.
                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_TransLedgerHistError");
                    });

            // tbl_TransProcess has no RowVersion, so concurrent updates to a process line are not
            // detected.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblTransProcess",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // ActionData1 and ActionData2 are plain integers. A value of 0 is left out
                        // of the INSERT.
                        b.Property<int>("ActionData1")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<int>("ActionData2")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<bool>("ActionUseItemInstance")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<string>("AllowProcess")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // CalculatedResourceTask is a plain integer, not an identity.
                        b.Property<int>("CalculatedResourceTask")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<string>("ChecklistData")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<int>("InfoExtraID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("InfoExtraID"));

                        b.Property<int>("InfoExtraTransferID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("InfoExtraTransferID"));

                        b.Property<DateTime>("ItemDateLocked")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("ItemDateTime1")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("ItemDateTime2")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("ItemDateTime3")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<int>("ItemIDInt32")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("ItemIDInt32"));

                        b.Property<string>("ItemIndex")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<bool>("ItemLockedState")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<decimal>("ItemNumeric1")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<decimal>("ItemNumeric2")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<decimal>("ItemNumeric3")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<string>("ItemResourceName")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ItemString1")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ItemString2")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ItemString3")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<DateTime>("LedgerDateTime")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<string>("LedgerIndex")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("LedgerTTResourceName")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<decimal>("Month")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<string>("Opcode")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<int>("PermissionInt32")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("PermissionInt32"));

                        // ProcessHierachyData, ProcessLogResult and ProcessLogState are plain
                        // integers, generated on add only while 0.
                        b.Property<int>("ProcessHierachyData")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<int>("ProcessLogResult")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<int>("ProcessLogState")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // ProcessNo with TransType formed the key before Up, and Down restores
                        // that pair.
                        b.Property<int>("ProcessNo")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // ProcessOperationCode is a plain integer with no range declared.
                        b.Property<int>("ProcessOperationCode")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        // TransIndex is a plain integer, not a sequence.
                        b.Property<int>("TransIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // TransProcessType is a plain integer here; tbl_TransProcessType holds a
                        // column of the same name and type.
                        b.Property<int>("TransProcessType")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<int>("TransType")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<decimal>("TreeNO")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<decimal>("TreeNOParent")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<string>("Username")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<DateTime>("UtcOffset")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<string>("vToolResourceName")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<int>("Year")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // Keyed on RecordIndex since Up, so several rows may share one TransType
                        // and ProcessNo.
                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_TransProcess");
                    });

            // tbl_TransProcessTime is keyed on RecordIndex before and after this migration.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblTransProcessTime",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // DateCreated is generated on add only, and must be a UTC DateTime when
                        // written.
                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // ProcessTime and TotalProcessingTime are 32-bit integers, topping out at
                        // 2,147,483,647. A value of 0 is left out of the INSERT.
                        b.Property<int>("ProcessTime")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // RecordHash and RecordString follow the caps used in every table here: 20
                        // and 30.
                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        // TableCode is capped at 10.
                        b.Property<string>("TableCode")
                            .IsRequired()
                            .HasMaxLength(10)
                            .HasColumnType("text");

                        // TotalProcessingTime is a 32-bit integer like ProcessTime, with the same
                        // limit.
                        b.Property<int>("TotalProcessingTime")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // The xmin token is declared after the other columns, but that does not
                        // matter. It is a system column and takes no place among the table's own
                        // columns.
                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_TransProcessTime");
                    });

            // tbl_TransProcessType is keyed on RecordIndex alone since Up; TransProcessType is no
            // longer part of the key.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblTransProcessType",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // RecodAlt is a (25, 4) decimal, and 0 is left out of the INSERT.
                        b.Property<decimal>("RecodAlt")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        // TransProcessType is a plain integer and, since Up, no longer part of the
                        // key.
                        b.Property<int>("TransProcessType")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_TransProcessType");
                    });

            // TTLedgerType was part of this table's key before Up, and Down puts it back in front
            // of RecordIndex.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblTTLedger",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // BehaviorFlags is text capped at 50, not a bitmask integer.
                        b.Property<string>("BehaviorFlags")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ChecklistData")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<string>("LedgerStateCode")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        // TTLedgerType is a plain integer. A value of 0 is left out of the INSERT.
                        b.Property<int>("TTLedgerType")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_TTLedger");
                    });

            // tbl_TTLedgerAccessCode is keyed on RecordIndex alone after Up. Down restores
            // (TTLedgerType, AccessCode, RecordIndex).
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblTTLedgerAccessCode",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // AccessCode is capped at 20.
                        b.Property<string>("AccessCode")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        // TTLedgerType here is a plain integer with the same name as the column in
                        // tbl_TTLedger. No foreign key joins the two.
                        b.Property<int>("TTLedgerType")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_TTLedgerAccessCode");
                    });

            // tbl_UOM is keyed on RecordIndex since Up; UOMCode is now an ordinary column.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblUOM",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // ConvertAlgo allows 100 characters, the widest text field in this table.
                        b.Property<string>("ConvertAlgo")
                            .IsRequired()
                            .HasMaxLength(100)
                            .HasColumnType("text");

                        // ConvertMultiplier has a scale of 4, so a multiplier such as 0.00001,
                        // which needs five places, does not fit the declared shape.
                        b.Property<decimal>("ConvertMultiplier")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        // ConvertOperator is text capped at 20, stored alongside the numeric
                        // ConvertMultiplier.
                        b.Property<string>("ConvertOperator")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        b.Property<string>("UOMCode")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        // UOMName is capped at 20, the same as UOMCode.
                        b.Property<string>("UOMName")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_UOM");
                    });

            // UOMCode, UOMCodeBase and UOMCodeLink all share the 20-character cap of
            // tbl_UOM.UOMCode.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblUOMLink",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        b.Property<string>("UOMCode")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        // UOMCodeBase is required text and has no foreign key to tbl_UOM.
                        b.Property<string>("UOMCodeBase")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        // UOMCodeLink is required text, with no foreign key to tbl_UOM either.
                        b.Property<string>("UOMCodeLink")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_UOMLink");
                    });

            // tbl_User is keyed on RecordIndex since Up, and this model declares no index on
            // Username.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblUser",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        b.Property<string>("Address")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // EmailAddress is required text capped at 50; nothing in the model checks
                        // its format.
                        b.Property<string>("EmailAddress")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("Fax")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("FirstName")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // HashData and HashSalt allow 100 characters and HashKey 50, all as
                        // metadata only.
                        b.Property<string>("HashData")
                            .IsRequired()
                            .HasMaxLength(100)
                            .HasColumnType("text");

                        b.Property<string>("HashKey")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("HashSalt")
                            .IsRequired()
                            .HasMaxLength(100)
                            .HasColumnType("text");

                        // LoginParam and LoginState are plain integers. A value of 0 is left out
                        // of the INSERT.
                        b.Property<int>("LoginParam")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<int>("LoginState")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<string>("MobilePhone")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // UserExtraKey has the 50-character cap of tbl_UserExtra.Username. No
                        // foreign key joins them.
                        b.Property<string>("UserExtraKey")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        // Username was the key before Up and Down restores it. Here it is only a
                        // required text column.
                        b.Property<string>("Username")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // Keyed on RecordIndex, so EF identifies a tracked user by that number,
                        // not by Username.
                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_User");
                    });

            // tbl_UserActivity has no RowVersion, so updates to its rows are not
            // concurrency-checked.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblUserActivity",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        b.Property<string>("Action")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<bool>("AppStartUp")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        // ClientIP is capped at 20 characters, which covers a dotted IPv4 address
                        // of at most 15 characters but not a full IPv6 address of up to 39. The
                        // cap is metadata, so the database accepts either.
                        b.Property<string>("ClientIP")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("ClientMachineName")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("ClientOSNameVersion")
                            .IsRequired()
                            .HasMaxLength(100)
                            .HasColumnType("text");

                        b.Property<string>("Comment")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // DBName is capped at 20.
                        b.Property<string>("DBName")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("EntityLedgerID")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // ExceptionCode is a plain integer. A code of 0 is left out of the INSERT.
                        b.Property<int>("ExceptionCode")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // InfoExtraID is an identity column, as are InfoExtraTransferID,
                        // ItemIDInt32 and PermissionInt32 below, each with its own sequence.
                        b.Property<int>("InfoExtraID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("InfoExtraID"));

                        b.Property<int>("InfoExtraTransferID")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("InfoExtraTransferID"));

                        b.Property<DateTime>("ItemDateLocked")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("ItemDateTime1")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("ItemDateTime2")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("ItemDateTime3")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<int>("ItemIDInt32")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("ItemIDInt32"));

                        b.Property<string>("ItemIndex")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<bool>("ItemLockedState")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<decimal>("ItemNumeric1")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<decimal>("ItemNumeric2")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<decimal>("ItemNumeric3")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<string>("ItemResourceName")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ItemString1")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ItemString2")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("ItemString3")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // Log is required text capped at 50.
                        b.Property<string>("Log")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // LogDate is timestamp with time zone and must be written as a UTC
                        // DateTime.
                        b.Property<DateTime>("LogDate")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<string>("LogTable")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        // Month is an integer here, unlike the decimal Month of
                        // tbl_TransLedgerHist.
                        b.Property<int>("Month")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // NetProcessingTime keeps 4 decimals here against 8 in
                        // tbl_TransLedgerHist.
                        b.Property<decimal>("NetProcessingTime")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<int>("PermissionInt32")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("PermissionInt32"));

                        b.Property<DateTime>("ProcessTimeFinish")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("ProcessTimeStart")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<decimal>("Quantity")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        b.Property<string>("Username")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<DateTime>("UtcOffset")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<int>("Year")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // Keyed on RecordIndex; activity rows are never merged, however alike they
                        // are.
                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_UserActivity");
                    });

            // tbl_UserExtra has no RecordIndex, no DateCreated and no DateUpdated; its only key is
            // Username.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblUserExtra",
                    b =>
                    {
                        // Username is the key and nothing generates it, so every insert must
                        // supply it. Being the key, it is NOT NULL even without IsRequired.
                        b.Property<string>("Username")
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // These nullable ints map to nullable columns. Without
                        // ValueGeneratedOnAdd, EF sends null as written.
                        b.Property<int?>("DefaultColourIndex")
                            .HasColumnType("integer");

                        // DefaultGroupAccessIndex is nullable, so null means no default is set.
                        b.Property<int?>("DefaultGroupAccessIndex")
                            .HasColumnType("integer");

                        b.Property<int?>("DefaultItemDecPoints")
                            .HasColumnType("integer");

                        b.Property<int?>("DefaultLedgerColourIndex")
                            .HasColumnType("integer");

                        b.Property<int?>("DefaultLedgerIndex")
                            .HasColumnType("integer");

                        b.Property<int?>("DefaultTransDecPoints")
                            .HasColumnType("integer");

                        // LastLogin is non-nullable and not generated, so EF always writes it. It
                        // must be a UTC DateTime even for a user who has never logged in.
                        b.Property<DateTime>("LastLogin")
                            .HasColumnType("timestamp with time zone");

                        b.Property<int?>("PreferenceLogLevel")
                            .HasColumnType("integer");

                        // RowVersion is the same xmin token as in other tables, so updates to a
                        // user's extra row are concurrency-checked.
                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        // UserExtraData is required, unlike the nullable int columns of this
                        // entity.
                        b.Property<string>("UserExtraData")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // Up and Down both key tbl_UserExtra on a single text column.
                        b.HasKey("Username");

                        // The only entity here that has no RecordIndex column.
                        b.ToTable("tbl_UserExtra");
                    });

            // tbl_UserPreference is keyed on RecordIndex alone since Up. A user may have any
            // number of rows, including repeats of one PreferenceName.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblUserPreference",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<string>("PreferenceCategory")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("PreferenceData")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("PreferenceName")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("PreferenceType")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("RecordHash")
                            .IsRequired()
                            .HasMaxLength(20)
                            .HasColumnType("text");

                        b.Property<string>("RecordString")
                            .IsRequired()
                            .HasMaxLength(30)
                            .HasColumnType("text");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        // Username is required text. No foreign key to tbl_User or tbl_UserExtra
                        // is declared.
                        b.Property<string>("Username")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // Keyed on RecordIndex alone, the key Up gave it in place of (UserName,
                        // RecordIndex).
                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_UserPreference");
                    });

            // tbl_vToolChart is keyed on RecordIndex alone since Up.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblvToolChart",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // The four date offsets are (25, 4) decimals, so fractional values such as
                        // 1.5 days fit, and 0 is left out of the INSERT.
                        b.Property<decimal>("FromDateOffsetDays")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<decimal>("FromDateOffsetMonths")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<decimal>("ToDateOffsetDays")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<decimal>("ToDateOffsetMonths")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        // UtcOffset is a UTC timestamp, generated on add only.
                        b.Property<DateTime>("UtcOffset")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // vToolChartType is capped at 50.
                        b.Property<string>("vToolChartType")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        b.HasKey("RecordIndex");

                        // Maps to tbl_vToolChart, keyed on RecordIndex since Up.
                        b.ToTable("tbl_vToolChart");
                    });

            // tbl_vToolChartData has no DateCreated or DateUpdated, only its data fields and
            // RowVersion.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblvToolChartData",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // ChartType is required text capped at 50. It was part of the key before
                        // Up.
                        b.Property<string>("ChartType")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<string>("vToolDataType")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // vToolDataValue allows 100 characters, twice the cap of vToolDataType.
                        b.Property<string>("vToolDataValue")
                            .IsRequired()
                            .HasMaxLength(100)
                            .HasColumnType("text");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_vToolChartData");
                    });

            // tbl_vToolChecklist is keyed on RecordIndex before and after this migration.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblvToolChecklist",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // Checked false is left out of the INSERT, and true is sent explicitly.
                        b.Property<bool>("Checked")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("boolean");

                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // ProcessTime is a plain integer. A value of 0 is left out of the INSERT,
                        // so a stored zero comes from the database, not from EF.
                        b.Property<int>("ProcessTime")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // RecordIndexChecklist, RecordIndexTT and RecordIndexTrans are plain
                        // integers. This model declares no foreign key behind them.
                        b.Property<int>("RecordIndexChecklist")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<int>("RecordIndexTT")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<int>("RecordIndexTrans")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // RecordTableType is capped at 10.
                        b.Property<string>("RecordTableType")
                            .IsRequired()
                            .HasMaxLength(10)
                            .HasColumnType("text");

                        // TotalProcessingTime is a plain 32-bit integer. A value of 0 is left out
                        // of the INSERT.
                        b.Property<int>("TotalProcessingTime")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        // Username is required text capped at 50, with no foreign key declared.
                        b.Property<string>("Username")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<DateTime>("UtcOffset")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_vToolChecklist");
                    });

            // Mapped to tbl_vToolTransSpec and keyed on RecordIndex alone since Up; Down restores
            // (TransType, RecordIndex).
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tbl_vToolTransSpec",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // DateCreated and DateUpdated are UTC timestamps, generated on add only.
                        b.Property<DateTime>("DateCreated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<DateTime>("DateUpdated")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        b.Property<decimal>("FromDateOffsetDays")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<decimal>("FromDateOffsetMonths")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<decimal>("ToDateOffsetDays")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        b.Property<decimal>("ToDateOffsetMonths")
                            .ValueGeneratedOnAdd()
                            .HasPrecision(25, 4)
                            .HasColumnType("numeric");

                        // TransType was the leading key column before Up and is now an ordinary
                        // integer.
                        b.Property<int>("TransType")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        b.Property<DateTime>("UtcOffset")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("timestamp with time zone");

                        // vToolTransRepType is required text capped at 50.
                        b.Property<string>("vToolTransRepType")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        b.HasKey("RecordIndex");

                        b.ToTable("tbl_vToolTransSpec");
                    });

            // Mapped to tbl_vToolTransSpecData and keyed on RecordIndex alone since Up. TransType
            // is no longer part of the key.
            modelBuilder.Entity(
                    "ElteRel.Net.DataManagement.tblvToolTransSpecData",
                    b =>
                    {
                        b.Property<int>("RecordIndex")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                            b.Property<int>("RecordIndex"));

                        // TransType is a plain integer. A value of 0 is left out of the INSERT.
                        b.Property<int>("TransType")
                            .ValueGeneratedOnAdd()
                            .HasColumnType("integer");

                        // vToolDataType is required text capped at 50, as in tbl_vToolChartData.
                        b.Property<string>("vToolDataType")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("text");

                        // vToolDataValue allows 100 characters, as in tbl_vToolChartData.
                        b.Property<string>("vToolDataValue")
                            .IsRequired()
                            .HasMaxLength(100)
                            .HasColumnType("text");

                        // The xmin token makes updates to spec data concurrency-checked.
                        b.Property<uint>("RowVersion")
                            .IsConcurrencyToken()
                            .ValueGeneratedOnAddOrUpdate()
                            .HasColumnType("xid")
                            .HasColumnName("xmin");

                        // Keyed on RecordIndex alone since Up.
                        b.HasKey("RecordIndex");

                        // Last entity of the target model. EF diffs the next model against
                        // everything declared above.
                        b.ToTable("tbl_vToolTransSpecData");
                    });
        }
    }
}
