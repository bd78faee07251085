/*
 * Loads category definitions from a CSV resource bundled with the application and writes them into
 * 22 category tables. It can rebuild each table from scratch (InitilizeEvmetoCategories) or merge
 * into the rows already there (UpdatePrisarixDBCategories). Both entry points read the whole file
 * once into CategoryInputOutput records. They then call a per-table method for each category name,
 * which filters the records by CategoryName and works on that one table in its own transactions,
 * so a failure partway leaves the earlier tables committed. The rebuild path sends raw Npgsql
 * commands; the merge path works through the context field created with the object, using helpers
 * that map a table's number to its DbSet. SQL Server variants sit beside the PostgreSQL methods
 * and use identity reseeding where PostgreSQL uses sequences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Resources;
using System.IO;

using CsvHelper;
using CsvHelper.Configuration;
using System.Data.Entity;
using Npgsql;
using System.Data.SqlClient;
using System.Globalization;
using Prisarix.Utility;

namespace Prisarix
{
    /// <summary>
    /// Holds the IsUpdate flag, the resource path and one PrisarixEntities context that lives as
    /// long as the object and is shared by every merge method. An EF context is not thread-safe, so
    /// an instance should not be used from several threads at once.
    /// </summary>
    class InitilizeEvmetoDBRecord
    {
        /// <summary>
        /// When false, InitilizeEvmetoCategories first clears the six referencing tables, and the
        /// rebuild methods insert the file's rows. The merge path does not read this flag.
        /// </summary>
        public bool IsUpdate { get; set; }

        public void New()
        {
            
        }

        /// <summary>
        /// Relative resource URI read by both entry points. The file it names must be CSV with a
        /// header row that CategoryInputOutputMapper can map, because both readers set
        /// HasHeaderRecord and register that map.
        /// </summary>
        public string リソース元 { get; set; } = @"/Resources/標準/CategoryDefault.txt";

        /// <summary>
        /// Rebuilds every category table from the CSV. It optionally clears the referencing tables,
        /// reads the file once, then makes one call per table in a fixed order from Category000 to
        /// Category400.
        /// </summary>
        public void InitilizeEvmetoCategories()
        {
            if (!IsUpdate)
            {
                // Runs before any category table is emptied, so no row in InfoA, InfoB, GroupMemo,
                // Hist, Person or Grp keeps a category ID that the renumbering from 1 below would
                // give to a different entry.
                Postgres_DeleteRecordsofTables();
            }
            //指定されたパスからファイルをストリームとして返す
            StreamResourceInfo info = Application.GetResourceStream(new Uri(リソース元, UriKind.Relative));
            // InvariantCulture keeps parsing independent of the machine's regional settings, and
            // the first line of the file is taken as column names.
            var config = new CsvHelper.Configuration.CsvConfiguration(CultureInfo.InvariantCulture)
            {
                HasHeaderRecord = true,
            };
            // The reader decodes as UTF-8; this StreamReader constructor still honours a byte
            // order mark if the resource has one.
            using (var reader = new StreamReader(info.Stream, Encoding.UTF8))
            using (var csv = new CsvReader(reader, config))
            {
                // The map has to be registered before GetRecords runs; otherwise CsvHelper falls
                // back to its default mapping by property name.
                csv.Context.RegisterClassMap<CategoryInputOutputMapper>();
                // CsvHelper's record sequence can be walked only once, and each of the 22 calls
                // below filters it again, so the rows are materialised into a list first.
                List<CategoryInputOutput> cs = csv.GetRecords<CategoryInputOutput>().ToList();

                // Each call empties and refills one table in its own transaction. If one throws,
                // the tables already handled stay committed and the later ones are untouched.
                SetPostgres_CategoryMapper利用(cs, "Category000");
                SetPostgres_CategoryMapper利用(cs, "Category010");
                SetPostgres_CategoryMapper利用(cs, "Category020");
                SetPostgres_CategoryMapper利用(cs, "Category030");
                SetPostgres_CategoryMapper利用(cs, "Category040");
                SetPostgres_CategoryMapper利用(cs, "Category050");
                SetPostgres_CategoryMapper利用(cs, "Category100");
                SetPostgres_CategoryMapper利用(cs, "Category110");
                SetPostgres_CategoryMapper利用(cs, "Category120");
                SetPostgres_CategoryMapper利用(cs, "Category130");
                SetPostgres_CategoryMapper利用(cs, "Category140");
                SetPostgres_CategoryMapper利用(cs, "Category200");
                SetPostgres_CategoryMapper利用(cs, "Category210");
                SetPostgres_CategoryMapper利用(cs, "Category220");
                SetPostgres_CategoryMapper利用(cs, "Category230");
                SetPostgres_CategoryMapper利用(cs, "Category240");
                SetPostgres_CategoryMapper利用(cs, "Category300");
                SetPostgres_CategoryMapper利用(cs, "Category310");
                SetPostgres_CategoryMapper利用(cs, "Category320");
                SetPostgres_CategoryMapper利用(cs, "Category330");
                SetPostgres_CategoryMapper利用(cs, "Category340");
                SetPostgres_CategoryMapper利用(cs, "Category400");


            }
        }

        /// <summary>
        /// Empties the tables that hold references to categories. All six deletes commit together
        /// or not at all.
        /// </summary>
        static void Postgres_DeleteRecordsofTables()
        {
            using (var dataContext = PrisarixEntities.Create())
            using (var ts = dataContext.Database.BeginTransaction())
            {
                // Identifiers are double-quoted because PostgreSQL folds unquoted names to lower
                // case, and these tables use mixed-case names.
                dataContext.Database.ExecuteSqlCommand("DELETE FROM \"InfoA\"");
                dataContext.Database.ExecuteSqlCommand("DELETE FROM \"InfoB\"");
                dataContext.Database.ExecuteSqlCommand("DELETE FROM \"GroupMemo\""); 
                dataContext.Database.ExecuteSqlCommand("DELETE FROM \"Hist\"");
                dataContext.Database.ExecuteSqlCommand("DELETE FROM \"Person\"");
                dataContext.Database.ExecuteSqlCommand("DELETE FROM \"Grp\"");

                // ExecuteSqlCommand sends each delete immediately inside ts. The context tracks no
                // entities, so SaveChanges writes nothing, and ts.Commit is what makes the deletes
                // permanent.
                dataContext.SaveChanges();
                ts.Commit();

            }
        }

        #region Postgres
        /// <summary>
        /// Rebuilds one PostgreSQL category table. It empties the table, restarts its ID sequence
        /// at 1, inserts this CategoryName's rows in file order, and then moves the sequence to
        /// 1000. Rows added later therefore get IDs from 1000 upward, while the file's rows keep
        /// the low range.
        /// </summary>
        private void SetPostgres_CategoryMapper利用(List<CategoryInputOutput> records, string CategoryName)
        {
            // Exact, case-sensitive match on CategoryName. A name with no rows in the file still
            // has its table emptied and its sequence reset below.
            List<CategoryInputOutput> list = records.Where(x => x.CategoryName == CategoryName).ToList();

            // dataContext and ts open a separate EF connection and transaction. All SQL below runs
            // on npgsqlConnection instead, so npgsqlTransaction bounds the actual work.
            using (var dataContext = PrisarixEntities.Create())
            using (var ts = dataContext.Database.BeginTransaction())
            {
                using (var npgsqlConnection = new NpgsqlConnection(Connection.GetConnectionString()))
                {
                    npgsqlConnection.Open();
                    using (var npgsqlTransaction = npgsqlConnection.BeginTransaction())
                    using (NpgsqlCommand command = new NpgsqlCommand())
                    {
                        // Binding the transaction to the command keeps the DELETE and the inserts
                        // in one unit. An exception before the commit disposes npgsqlTransaction
                        // without committing, which rolls them back.
                        command.Connection = npgsqlConnection;
                        command.Transaction = npgsqlTransaction;

                        // One timestamp is taken before the loop, so every row of this table gets
                        // the same CreatedAt and UpdatedAt.
                        DateTime dt = Utils.GetDateTimeNowShort();
                        // Double quotes keep the mixed-case table name. The sequence name follows
                        // PostgreSQL's table_column_seq pattern for the ID column; for example,
                        // Category010 gives Category010_ID_seq.
                        string TableName = $"\"{CategoryName}\"";
                        string sequenceName = $"\"{CategoryName}_ID_seq\"";

                        // Deleting first and restarting at 1 means the n rows inserted below
                        // receive IDs 1 to n in file order. Those rows omit the ID column, so this
                        // holds when the column's default draws from this sequence.
                        command.CommandText = $"DELETE FROM {TableName}";
                        command.ExecuteNonQuery();
                        command.CommandText = $"ALTER SEQUENCE {sequenceName} RESTART WITH 1";
                        command.ExecuteNonQuery();

                        foreach (var item in list)
                        {
                            if (!IsUpdate)
                            {
                                // The column list names 14 columns that match @p1 to @p14. ID is
                                // not listed, so its value comes from the column default.
                                command.CommandText = $"INSERT INTO {TableName} (\"UpdatedAt\", \"UpdatedBy\", \"CreatedAt\", \"CreatedBy\", 順番, 名前, ふりがな, 説明, \"IsDefault\", \"IsEnable\", \"Color\", \"Style\",\"Is履歴表示除外\", \"IsLocked\") " +
                            "VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14)";

                                // p1 to p4 carry the same dt and the fixed user name Admin for
                                // both the created and the updated audit pairs.
                                command.Parameters.AddWithValue("p1", dt);
                                command.Parameters.AddWithValue("p2", "Admin");
                                command.Parameters.AddWithValue("p3", dt);
                                command.Parameters.AddWithValue("p4", "Admin");

                                // int.Parse throws on an empty or non-numeric 順番, which aborts the
                                // method before either commit.
                                command.Parameters.AddWithValue("p5", int.Parse(item.順番));
                                command.Parameters.AddWithValue("p6", item.名前);
                                command.Parameters.AddWithValue("p7", item.ふりがな);
                                command.Parameters.AddWithValue("p8", item.説明);
                                // The four flag columns go through GetBool, so their CSV text is
                                // converted to bool rather than sent as a string.
                                command.Parameters.AddWithValue("p9", item.IsDefault.GetBool());
                                command.Parameters.AddWithValue("p10", item.IsEnable.GetBool());
                                command.Parameters.AddWithValue("p11", item.Color);
                                command.Parameters.AddWithValue("p12", item.Style);
                                command.Parameters.AddWithValue("p13", item.Is履歴表示除外.GetBool());
                                command.Parameters.AddWithValue("p14", item.IsLocked.GetBool());

                                command.ExecuteNonQuery();

                                // Only the row-specific parameters p5 to p14 are removed here, so
                                // the next row can add them again under the same names.
                                command.Parameters.Remove("p5");
                                command.Parameters.Remove("p6");
                                command.Parameters.Remove("p7");
                                command.Parameters.Remove("p8");
                                command.Parameters.Remove("p9");
                                command.Parameters.Remove("p10");
                                command.Parameters.Remove("p11");
                                command.Parameters.Remove("p12");
                                command.Parameters.Remove("p13");
                                command.Parameters.Remove("p14");
                            }
                        }
                        // After the inserts the sequence jumps to 1000. For example, with 5 file
                        // rows holding IDs 1 to 5, the next row added by the application gets
                        // 1000, and 6 to 999 stay free.
                        command.CommandText = $"ALTER SEQUENCE {sequenceName} RESTART WITH 1000";
                        command.ExecuteNonQuery();

                        // dataContext tracks nothing, so SaveChanges writes nothing here.
                        // npgsqlTransaction.Commit publishes this table's work, and ts.Commit only
                        // closes the EF transaction.
                        dataContext.SaveChanges();
                        npgsqlTransaction.Commit();
                        ts.Commit();
                    }
                }
            }
        }

        #endregion

        #region SQLServer
        /// <summary>
        /// SQL Server counterpart of Postgres_DeleteRecordsofTables. It empties the same six
        /// tables in one transaction.
        /// </summary>
        private static void DeleteRecordsofTables()
        {
            using (var dataContext = PrisarixEntities.Create())
            using (var ts = dataContext.Database.BeginTransaction())
            {
                // Square brackets with the dbo schema are the SQL Server form of the double-quoted
                // names in the PostgreSQL version.
                dataContext.Database.ExecuteSqlCommand("DELETE FROM [dbo].[InfoA]");
                dataContext.Database.ExecuteSqlCommand("DELETE FROM [dbo].[InfoB]");
                dataContext.Database.ExecuteSqlCommand("DELETE FROM [dbo].[GroupMemo]");
                dataContext.Database.ExecuteSqlCommand("DELETE FROM [dbo].[Hist]");
                dataContext.Database.ExecuteSqlCommand("DELETE FROM [dbo].[Person]");
                dataContext.Database.ExecuteSqlCommand("DELETE FROM [dbo].[Grp]");

                dataContext.SaveChanges();
                ts.Commit();
            }
        }
        /// <summary>
        /// SQL Server version of the rebuild. When IsUpdate is false, Insertダミー行 empties the table
        /// and resets its identity, and this CategoryName's rows are inserted in file order. The
        /// identity is then reseeded so that later rows start at 1000.
        /// </summary>
        private void SetSQL_CategoryMapper利用(List<CategoryInputOutput> records, string CategoryName)
        {
            List<CategoryInputOutput> list = records.Where(x => x.CategoryName == CategoryName).ToList();

            using (var dataContext = PrisarixEntities.Create())
            using (var ts = dataContext.Database.BeginTransaction())
            {
                // Same timestamp for every row of this table.
                DateTime dt = Utils.GetDateTimeNowShort();
                string TableName = $"[dbo].[{CategoryName}]";

                if (!IsUpdate)
                {
                    // After this call the table is empty and the next identity value is 1, so the
                    // first file row gets ID 1, the second gets 2, and so on.
                    Insertダミー行(dataContext, dt, TableName);
                }

                foreach (var item in list)
                {
                    if(!IsUpdate)
                    {
                        // CategorySQLString has no column list, so its 14 parameters plus the
                        // trailing DEFAULT must line up with the table's column order. The
                        // SqlParameter names bind to the @ placeholders by name, so their order in
                        // this call does not matter.
                        dataContext.Database.ExecuteSqlCommand($"Insert into {TableName}{CategorySQLString}",
                        new SqlParameter("順番", int.Parse(item.順番)),
                        new SqlParameter("名前", item.名前),
                        new SqlParameter("ふりがな", item.ふりがな),
                        new SqlParameter("説明", item.説明),
                        new SqlParameter("IsDefault", item.IsDefault),
                        new SqlParameter("IsEnable", item.IsEnable),
                        new SqlParameter("Color", item.Color),
                        new SqlParameter("Style", item.Style),
                        new SqlParameter("Is履歴表示除外", item.Is履歴表示除外.GetBool()),
                        new SqlParameter("IsLocked", item.IsLocked.GetBool()),
                        new SqlParameter("CreatedAt", dt),
                        new SqlParameter("CreatedBy", "Admin"),
                        new SqlParameter("UpdatedAt", dt),
                        new SqlParameter("UpdatedBy", "Admin"));
                    }
                }

                // The inserts were already sent by ExecuteSqlCommand inside ts; the context tracks
                // no entities, so this SaveChanges has nothing to write.
                dataContext.SaveChanges();

                // RESEED 999 on a table that has held rows makes the next identity 1000. For
                // example, after file rows with IDs 1 to 8, the next application-created row gets
                // 1000.
                dataContext.Database.ExecuteSqlCommand($"DBCC CHECKIDENT ('{TableName}', RESEED, 999)");
                 dataContext.SaveChanges();

                ts.Commit();
            }
        }

        /// <summary>
        /// Empties tableName and leaves its identity so that the next insert gets 1. In SQL Server,
        /// RESEED 0 gives a next value of 1 only if the table has held rows since it was created or
        /// truncated; on a fresh table the next value would be 0 itself. Inserting one throwaway
        /// row first guarantees the has-held-rows case before the delete and reseed.
        /// </summary>
        private void Insertダミー行(PrisarixEntities dataContext, DateTime dt, string tableName)
        {
            // The placeholder row uses fixed values and exists only until the delete below, so its
            // contents never reach the caller.
            dataContext.Database.ExecuteSqlCommand($"Insert into {tableName}{CategorySQLString}",
                        new SqlParameter("順番", 999),
                        new SqlParameter("名前", "ダミー"),
                        new SqlParameter("ふりがな", ""),
                        new SqlParameter("説明", ""),
                        new SqlParameter("IsDefault", false),
                        new SqlParameter("IsEnable", false),
                        new SqlParameter("Color", ""),
                        new SqlParameter("Style", ""),
                        new SqlParameter("Is履歴表示除外", false),
                        new SqlParameter("IsLocked", false),
                        new SqlParameter("CreatedAt", dt),
                        new SqlParameter("CreatedBy", "Admin"),
                        new SqlParameter("UpdatedAt", dt),
                        new SqlParameter("UpdatedBy", "Admin"));

            // Removes the placeholder together with every row already in the table.
            dataContext.Database.ExecuteSqlCommand($"DELETE FROM {tableName}");
            dataContext.Database.ExecuteSqlCommand($"DBCC CHECKIDENT ('{tableName}', RESEED, 0)");
            dataContext.SaveChanges();
        }
        //順番,名前,ふりがな,説明,IsDefault,IsEnable,色,表示設定
        private static readonly string CategorySQLString =
        " Values(@順番, @名前, @ふりがな,@説明,@IsDefault,@IsEnable,@Color,@Style,@Is履歴表示除外,@IsLocked,@CreatedAt,@CreatedBy,@UpdatedAt,@UpdatedBy,DEFAULT)";
        #endregion

        #region UpdatePrisarixDB
        /// <summary>
        /// Merge path for PostgreSQL. It reads the same CSV once and merges each table through
        /// PostgreSQL_Update_CategoryMapper利用, keeping referenced category rows and their IDs
        /// instead of renumbering. It ignores IsUpdate and does not clear the referencing tables.
        /// </summary>
        public void UpdatePrisarixDBCategories()
        {
            //指定されたパスからファイルをストリームとして返す
            StreamResourceInfo info = Application.GetResourceStream(new Uri(リソース元, UriKind.Relative));
            // Same reader settings as the rebuild path, so both entry points accept the same file.
            var config = new CsvHelper.Configuration.CsvConfiguration(CultureInfo.InvariantCulture)
            {
                HasHeaderRecord = true,
            };
            using (var reader = new StreamReader(info.Stream, Encoding.UTF8))
            using (var csv = new CsvReader(reader, config))
            {
                csv.Context.RegisterClassMap<CategoryInputOutputMapper>();
                // As in InitilizeEvmetoCategories, the file is read once and split per table by the
                // calls below.
                List<CategoryInputOutput> cs = csv.GetRecords<CategoryInputOutput>().ToList();

                // Same fixed table order as InitilizeEvmetoCategories. Every call works through
                // the one shared context and its tracked entities.
                PostgreSQL_Update_CategoryMapper利用(cs, "Category000");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category010");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category020");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category030");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category040");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category050");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category100");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category110");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category120");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category130");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category140");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category200");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category210");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category220");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category230");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category240");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category300");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category310");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category320");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category330");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category340");
                PostgreSQL_Update_CategoryMapper利用(cs, "Category400");

            }
        }
        /// <summary>
        /// Merges one table's file rows into PostgreSQL through the shared context. Unused rows
        /// other than ID 1 are deleted, and rows whose file ID still exists are updated in place.
        /// The remaining rows are added as new entities, and the sequence is finally moved past the
        /// highest ID.
        /// </summary>
        private void PostgreSQL_Update_CategoryMapper利用(List<CategoryInputOutput> records, string CategoryName)
        {
            List<CategoryInputOutput> list = records.Where(x => x.CategoryName == CategoryName).ToList();

            string TableName = $"\"{CategoryName}\"";
            // Only the sequence name is needed on the PostgreSQL side, because all row changes go
            // through the context.
            string sequenceName = $"\"{CategoryName}_ID_seq\"";

            // Referenced rows and ID 1 survive the delete. SaveChanges commits the deletions
            // before the maximum is read, so AutoIncrement reflects only the surviving rows.
            DeleteRowsCategory(CategoryName);     // バイパス処理
            context.SaveChanges();

            // AutoIncrement is the first free ID after the survivors. For example, survivors 1, 4
            // and 7 give 8, and an empty table keeps the default 1.
            int AutoIncrement = 1;
            int? MaxId = GetCategoryMaxID(CategoryName);
            if (MaxId != null)
                AutoIncrement = (int)MaxId + 1;

            // ts belongs to the context's connection. npgsqlConnection below is a separate
            // connection whose command has no transaction, so the ALTER SEQUENCE it sends takes
            // effect on its own, before ts commits.
            using (var ts = context.Database.BeginTransaction())
            {
                using (var npgsqlConnection = new NpgsqlConnection(Connection.GetConnectionString()))
                {
                    npgsqlConnection.Open();
                    using (NpgsqlCommand command = new NpgsqlCommand())
                    {
                        command.Connection = npgsqlConnection;

                        DateTime dt = Utils.GetDateTimeNowShort();

                        foreach (var item in list)
                        {
                            int tempno;
                            // Rows whose ID is empty or not an integer are skipped entirely, so
                            // they are neither updated nor added.
                            if (int.TryParse(item.ID, out tempno))
                            {
                                // バイパス処理で、DeleteRecord だと削除された TableB 参照レコードがある場合、その TableB レコードを確保する
                                // new TableName().で 新規作成し、参照先TableB レコードを引継ぎ、SaveChange で DBへ再側入する
                                // バイパス処理 （2団体対応バイパス） 2022.1.20 

                                bool isNew = false;
                                // The lookup goes through the shared context, so a found entity is
                                // tracked, and the assignments below are saved as an update by the
                                // later SaveChanges.
                                object objC = GetCategoryObject(CategoryName, tempno);
                                // dynamic lets one block set the same-named properties on
                                // whichever entity type the table uses. A property missing on that
                                // type throws a RuntimeBinderException at run time.
                                dynamic c;
                                if (objC == null)
                                {
                                    isNew = true;
                                    // The entity class is resolved by name, so the class
                                    // Prisarix.<CategoryName> must exist with the same name as the
                                    // table. Otherwise Type.GetType returns null and
                                    // CreateInstance throws.
                                    c = Activator.CreateInstance(Type.GetType("Prisarix." + CategoryName));
                                }
                                else
                                {
                                    c = objC;
                                }

                                // Convert.ToInt32 turns a null 順番 into 0 instead of throwing, but
                                // it still throws a FormatException for non-numeric text.
                                c.順番 = Convert.ToInt32(item.順番);
                                c.名前 = item.名前;
                                c.ふりがな = item.ふりがな;
                                c.説明 = item.説明;
                                c.IsDefault = item.IsDefault.GetBool();
                                c.IsEnable = item.IsEnable.GetBool();
                                c.Color = item.Color;
                                c.Style = item.Style;
                                c.Is履歴表示除外 = item.Is履歴表示除外.GetBool();
                                c.IsLocked = item.IsLocked.GetBool();
                                // CreatedAt and CreatedBy are overwritten for existing rows as
                                // well as new ones, with the same dt for every row of the table.
                                c.CreatedAt = dt;
                                c.CreatedBy = "Admin";
                                c.UpdatedAt = dt;
                                c.UpdatedBy = "Admin";

                                // Only new entities need attaching, because found ones are already
                                // tracked. ID is never assigned here, so the file's ID serves only
                                // to find an existing row.
                                if (isNew)
                                {
                                    ContextSetObject(CategoryName, c);
                                }

                            }
                        }

                        // The restart comes before SaveChanges, so new entities inserted by it
                        // draw IDs from AutoIncrement upward when the ID default uses this
                        // sequence. For example, two new rows after survivors 1, 4 and 7 get 8 and
                        // 9.
                        command.CommandText = $"ALTER SEQUENCE {sequenceName} RESTART WITH {AutoIncrement.ToString()}";
                        command.ExecuteNonQuery();
                        // バイパス
                        context.SaveChanges();
                        ts.Commit();
                    }
                }
            }
            
            // バイパス
            using (var ts = context.Database.BeginTransaction())
            {
                using (var npgsqlConnection = new NpgsqlConnection(Connection.GetConnectionString()))
                {
                    npgsqlConnection.Open();
                    using (NpgsqlCommand command = new NpgsqlCommand())
                    {
                        command.Connection = npgsqlConnection;

                        // After the inserts, the sequence moves to one past the new highest ID;
                        // for example, a maximum of 9 restarts it at 10. 1000 is used only when
                        // the table ended up empty.
                        int NewInverment = 1000;
                        int? MaxIDnew = GetCategoryMaxID(CategoryName);
                        if (MaxIDnew != null)
                            NewInverment = (int)MaxIDnew + 1;       // 新インクリメント

                        command.CommandText = $"ALTER SEQUENCE {sequenceName} RESTART WITH {NewInverment.ToString()}";
                        command.ExecuteNonQuery();

                        // No context work is pending here; the ALTER SEQUENCE has already taken
                        // effect on its own connection, so committing ts only closes the context's
                        // transaction.
                        ts.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// SQL Server merge for one table, following the same steps as the PostgreSQL version. The
        /// difference is that a new row gets exactly its file ID, because the identity is reseeded
        /// just before its insert.
        /// </summary>
        private void SQLServer_Update_CategoryMapper利用(List<CategoryInputOutput> records, string CategoryName)
        {
            List<CategoryInputOutput> list = records.Where(x => x.CategoryName == CategoryName).ToList();
            string TableName = $"[dbo].[{CategoryName}]";

            DeleteRowsCategory(CategoryName);     // バイパス処理
            context.SaveChanges();

            // All updates and inserts for this table, and the final reseed, run inside ts on the
            // context's own connection.
            using (var ts = context.Database.BeginTransaction())
            {
                DateTime dt = Utils.GetDateTimeNowShort();

                foreach (var item in list)
                {
                    int tempno;
                    if (int.TryParse(item.ID, out tempno))
                    {
                        // バイパス処理で、DeleteRecord だと削除された TableB 参照レコードがある場合、その TableB レコードを確保する
                        // new TableName().で 新規作成し、参照先TableB レコードを引継ぎ、SaveChange で DBへ再側入する
                        // バイパス処理 （2団体対応バイパス） 2022.1.20 

                        bool isNew = false;
                        object objC = GetCategoryObject(CategoryName, tempno);
                        dynamic c;
                        if (objC == null)
                        {
                            isNew = true;
                            c = Activator.CreateInstance(Type.GetType("Prisarix." + CategoryName));
                        }
                        else
                        {
                            c = objC;
                        }

                        c.順番 = Convert.ToInt32(item.順番);
                        c.名前 = item.名前;
                        c.ふりがな = item.ふりがな;
                        c.説明 = item.説明;
                        c.IsDefault = item.IsDefault.GetBool();
                        c.IsEnable = item.IsEnable.GetBool();
                        c.Color = item.Color;
                        c.Style = item.Style;
                        c.Is履歴表示除外 = item.Is履歴表示除外.GetBool();
                        c.IsLocked = item.IsLocked.GetBool();
                        c.CreatedAt = dt;
                        c.CreatedBy = "Admin";
                        c.UpdatedAt = dt;
                        c.UpdatedBy = "Admin";

                        if (isNew)
                        {
                            // Reseeding to tempno - 1 makes the next identity equal the file ID;
                            // for example, file ID 7 reseeds to 6 and the insert gets 7. The
                            // SaveChanges before the reseed flushes earlier pending changes, and
                            // the one after it inserts this entity alone, so no other insert takes
                            // the reseeded value.
                            context.Database.ExecuteSqlCommand($"DBCC CHECKIDENT ('{TableName}', RESEED, {(tempno - 1).ToString()})");
                            context.SaveChanges();
                            ContextSetObject(CategoryName, c);
                            context.SaveChanges();
                        }
                        else
                        {
                            // Existing entities are saved one at a time as they are updated.
                            context.SaveChanges();
                        }
                    }
                }

                // The final reseed leaves the next identity at 1000 or above. A maximum of 12
                // reseeds to 999, so the next row gets 1000; a maximum of 1003 reseeds to 1003, so
                // the next row gets 1004.
                int NewInverment = 999;
                int? MaxID = GetCategoryMaxID(CategoryName);
                if (MaxID != null && MaxID >= 1000)
                    NewInverment = (int)MaxID;       // 新インクリメント

                context.Database.ExecuteSqlCommand($"DBCC CHECKIDENT ('{TableName}', RESEED, {NewInverment.ToString()})");
                context.SaveChanges();


                ts.Commit();
            }
        }

        /// <summary>
        /// Marks for deletion every row of the named table that no row in its referencing set
        /// points to, keeping ID 1 whatever its count. Tables 000 to 050 are counted in Grps, 100
        /// to 140 in People, 200 to 240 in InfoAs, 300 to 340 in InfoBs and 400 in GroupMemoes.
        /// Removals take effect only at the caller's SaveChanges.
        /// </summary>
        private void DeleteRowsCategory(string CategoryName)
        {
            //IDを削除した状態で渡してくる都合上、使用数が0でも消さないカテゴリを残す必要がある。
            //ID1のカテゴリを消さないということになる。
            int Deleteno = int.Parse(CategoryName.Right(3));
            // The integer parsed from CategoryName.Right(3) picks the case. The case labels are
            // the table numbers without leading zeros, for example 10 for Category010.
            switch (Deleteno)
            {
                case 0:
                    // ToList loads the whole table first, so rows can be removed from the DbSet
                    // while the loop walks the loaded copy.
                    foreach (var item in context.Category000.ToList())
                    {
                        var checkID = item.ID;
                        // One count query runs per category row. The count is stored in
                        // IsUsedCount, and a zero count on a row whose ID is not 1 removes the
                        // row.
                        item.IsUsedCount = context.Grps.Where(x => x.Category000ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category000.Remove(item);
                    }
                    break;
                case 10:
                    foreach (var item in context.Category010.ToList())
                    {
                        var checkID = item.ID;
                        item.IsUsedCount = context.Grps.Where(x => x.Category010ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category010.Remove(item);
                    }
                    break;
                case 20:
                    foreach (var item in context.Category020.ToList())
                    {
                        var checkID = item.ID;
                        item.IsUsedCount = context.Grps.Where(x => x.Category020ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category020.Remove(item);
                    }
                    break;
                case 30:
                    foreach (var item in context.Category030.ToList())
                    {
                        var checkID = item.ID;
                        item.IsUsedCount = context.Grps.Where(x => x.Category030ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category030.Remove(item);
                    }
                    break;
                case 40:
                    foreach (var item in context.Category040.ToList())
                    {
                        var checkID = item.ID;
                        item.IsUsedCount = context.Grps.Where(x => x.Category040ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category040.Remove(item);
                    }
                    break;
                case 50:
                    foreach (var item in context.Category050.ToList())
                    {
                        var checkID = item.ID;
                        item.IsUsedCount = context.Grps.Where(x => x.Category050ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category050.Remove(item);
                    }
                    break;
                case 100:
                    foreach (var item in context.Category100.ToList())
                    {
                        var checkID = item.ID;
                        // From Category100 on, usage is counted in People instead of Grps.
                        item.IsUsedCount = context.People.Where(x => x.Category100ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category100.Remove(item);
                    }
                    break;
                case 110:
                    foreach (var item in context.Category110.ToList())
                    {
                        var checkID = item.ID;
                        item.IsUsedCount = context.People.Where(x => x.Category110ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category110.Remove(item);
                    }
                    break;
                case 120:
                    foreach (var item in context.Category120.ToList())
                    {
                        var checkID = item.ID;
                        item.IsUsedCount = context.People.Where(x => x.Category120ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category120.Remove(item);
                    }
                    break;
                case 130:
                    foreach (var item in context.Category130.ToList())
                    {
                        var checkID = item.ID;
                        item.IsUsedCount = context.People.Where(x => x.Category130ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category130.Remove(item);
                    }
                    break;
                case 140:
                    foreach (var item in context.Category140.ToList())
                    {
                        var checkID = item.ID;
                        item.IsUsedCount = context.People.Where(x => x.Category140ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category140.Remove(item);
                    }
                    break;
                case 200:
                    foreach (var item in context.Category200.ToList())
                    {
                        var checkID = item.ID;
                        // Tables 200 to 240 are counted in InfoAs.
                        item.IsUsedCount = context.InfoAs.Where(x => x.Category200ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category200.Remove(item);
                    }
                    break;
                case 210:
                    foreach (var item in context.Category210.ToList())
                    {
                        var checkID = item.ID;
                        item.IsUsedCount = context.InfoAs.Where(x => x.Category210ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category210.Remove(item);
                    }
                    break;
                case 220:
                    foreach (var item in context.Category220.ToList())
                    {
                        var checkID = item.ID;
                        item.IsUsedCount = context.InfoAs.Where(x => x.Category220ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category220.Remove(item);
                    }
                    break;
                case 230:
                    foreach (var item in context.Category230.ToList())
                    {
                        var checkID = item.ID;
                        item.IsUsedCount = context.InfoAs.Where(x => x.Category230ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category230.Remove(item);
                    }
                    break;
                case 240:
                    foreach (var item in context.Category240.ToList())
                    {
                        var checkID = item.ID;
                        item.IsUsedCount = context.InfoAs.Where(x => x.Category240ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category240.Remove(item);
                    }
                    break;
                case 300:
                    foreach (var item in context.Category300.ToList())
                    {
                        var checkID = item.ID;
                        // Tables 300 to 340 are counted in InfoBs.
                        item.IsUsedCount = context.InfoBs.Where(x => x.Category300ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category300.Remove(item);
                    }
                    break;
                case 310:
                    foreach (var item in context.Category310.ToList())
                    {
                        var checkID = item.ID;
                        item.IsUsedCount = context.InfoBs.Where(x => x.Category310ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category310.Remove(item);
                    }
                    break;
                case 320:
                    foreach (var item in context.Category320.ToList())
                    {
                        var checkID = item.ID;
                        item.IsUsedCount = context.InfoBs.Where(x => x.Category320ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category320.Remove(item);
                    }
                    break;
                case 330:
                    foreach (var item in context.Category330.ToList())
                    {
                        var checkID = item.ID;
                        item.IsUsedCount = context.InfoBs.Where(x => x.Category330ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category330.Remove(item);
                    }
                    break;
                case 340:
                    foreach (var item in context.Category340.ToList())
                    {
                        var checkID = item.ID;
                        item.IsUsedCount = context.InfoBs.Where(x => x.Category340ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category340.Remove(item);
                    }
                    break;
                case 400:
                    foreach (var item in context.Category400.ToList())
                    {
                        var checkID = item.ID;
                        // Category400 is the one table counted in GroupMemoes.
                        item.IsUsedCount = context.GroupMemoes.Where(x => x.Category400ID == checkID).Count();
                        if (item.ID != 1 && item.IsUsedCount == 0) context.Category400.Remove(item);
                    }
                    break;
                // Unlike the other dispatch helpers, which throw, this method ignores an unknown
                // number and changes nothing.
                default:
                    break;
            }
        }
        /// <summary>
        /// Returns the highest ID in the named table through the shared context, or null when the
        /// table has no rows.
        /// </summary>
        private int? GetCategoryMaxID(string CategoryName)
        {
            int 比較変数 = int.Parse(CategoryName.Right(3));

            switch (比較変数)
            {
                case 0:
                    // Casting ID to int? makes Max return null on an empty table instead of
                    // throwing an InvalidOperationException.
                    return context.Category000.Max(x => (int?)x.ID);
                case 10:
                    return context.Category010.Max(x => (int?)x.ID);
                case 20:
                    return context.Category020.Max(x => (int?)x.ID);
                case 30:
                    return context.Category030.Max(x => (int?)x.ID);
                case 40:
                    return context.Category040.Max(x => (int?)x.ID);
                case 50:
                    return context.Category050.Max(x => (int?)x.ID);
                case 100:
                    return context.Category100.Max(x => (int?)x.ID);
                case 110:
                    return context.Category110.Max(x => (int?)x.ID);
                case 120:
                    return context.Category120.Max(x => (int?)x.ID);
                case 130:
                    return context.Category130.Max(x => (int?)x.ID);
                case 140:
                    return context.Category140.Max(x => (int?)x.ID);
                case 200:
                    return context.Category200.Max(x => (int?)x.ID);
                case 210:
                    return context.Category210.Max(x => (int?)x.ID);
                case 220:
                    return context.Category220.Max(x => (int?)x.ID);
                case 230:
                    return context.Category230.Max(x => (int?)x.ID);
                case 240:
                    return context.Category240.Max(x => (int?)x.ID);
                case 300:
                    return context.Category300.Max(x => (int?)x.ID);
                case 310:
                    return context.Category310.Max(x => (int?)x.ID);
                case 320:
                    return context.Category320.Max(x => (int?)x.ID);
                case 330:
                    return context.Category330.Max(x => (int?)x.ID);
                case 340:
                    return context.Category340.Max(x => (int?)x.ID);
                case 400:
                    return context.Category400.Max(x => (int?)x.ID);
                default:
                    // Any number outside the 22 listed tables throws. A new category table
                    // therefore needs a case here, in ContextSetObject, in GetCategoryObject and
                    // in DeleteRowsCategory.
                    throw new System.Exception();
                
            }
        }
        /// <summary>
        /// Attaches a new entity to the DbSet for the named table. c must be an instance of that
        /// table's entity type, which the callers create from the same CategoryName; nothing is
        /// written until SaveChanges.
        /// </summary>
        private void ContextSetObject(string CategoryName, dynamic c)
        {
            int temp = int.Parse(CategoryName.Right(3));
            switch (temp)
            {
                case 0:
                    context.Category000.Add(c);
                    break;
                case 10:
                    context.Category010.Add(c);
                    break;
                case 20:
                    context.Category020.Add(c);
                    break;
                case 30:
                    context.Category030.Add(c);
                    break;
                case 40:
                    context.Category040.Add(c);
                    break;
                case 50:
                    context.Category050.Add(c);
                    break;
                case 100:
                    context.Category100.Add(c);
                    break;
                case 110:
                    context.Category110.Add(c);
                    break;
                case 120:
                    context.Category120.Add(c);
                    break;
                case 130:
                    context.Category130.Add(c);
                    break;
                case 140:
                    context.Category140.Add(c);
                    break;
                case 200:
                    context.Category200.Add(c);
                    break;
                case 210:
                    context.Category210.Add(c);
                    break;
                case 220:
                    context.Category220.Add(c);
                    break;
                case 230:
                    context.Category230.Add(c);
                    break;
                case 240:
                    context.Category240.Add(c);
                    break;
                case 300:
                    context.Category300.Add(c);
                    break;
                case 310:
                    context.Category310.Add(c);
                    break;
                case 320:
                    context.Category320.Add(c);
                    break;
                case 330:
                    context.Category330.Add(c);
                    break;
                case 340:
                    context.Category340.Add(c);
                    break;
                case 400:
                    context.Category400.Add(c);
                    break;
                default:
                    // An unknown number throws before anything is added to the context.
                    throw new System.Exception();
            }
        }


        /// <summary>
        /// Looks up the row with ID temp in the named table through the shared context and returns
        /// it as object, or null when no such row exists. The callers treat null as the signal to
        /// create a new entity.
        /// </summary>
        private object GetCategoryObject(string CategoryName,int temp)
        {
            int 比較変数 = int.Parse(CategoryName.Right(3));

            switch (比較変数)
            {
                case 0:
                    // SingleOrDefault returns null when nothing matches and throws if more than
                    // one row has this ID.
                    return context.Category000.SingleOrDefault(x => x.ID == temp);
                case 10:
                    return context.Category010.SingleOrDefault(x => x.ID == temp);
                case 20:
                    return context.Category020.SingleOrDefault(x => x.ID == temp);
                case 30:
                    return context.Category030.SingleOrDefault(x => x.ID == temp);
                case 40:
                    return context.Category040.SingleOrDefault(x => x.ID == temp);
                case 50:
                    return context.Category050.SingleOrDefault(x => x.ID == temp);
                case 100:
                    return context.Category100.SingleOrDefault(x => x.ID == temp);
                case 110:
                    return context.Category110.SingleOrDefault(x => x.ID == temp);
                case 120:
                    return context.Category120.SingleOrDefault(x => x.ID == temp);
                case 130:
                    return context.Category130.SingleOrDefault(x => x.ID == temp);
                case 140:
                    return context.Category140.SingleOrDefault(x => x.ID == temp);
                case 200:
                    return context.Category200.SingleOrDefault(x => x.ID == temp);
                case 210:
                    return context.Category210.SingleOrDefault(x => x.ID == temp);
                case 220:
                    return context.Category220.SingleOrDefault(x => x.ID == temp);
                case 230:
                    return context.Category230.SingleOrDefault(x => x.ID == temp);
                case 240:
                    return context.Category240.SingleOrDefault(x => x.ID == temp);
                case 300:
                    return context.Category300.SingleOrDefault(x => x.ID == temp);
                case 310:
                    return context.Category310.SingleOrDefault(x => x.ID == temp);
                case 320:
                    return context.Category320.SingleOrDefault(x => x.ID == temp);
                case 330:
                    return context.Category330.SingleOrDefault(x => x.ID == temp);
                case 340:
                    return context.Category340.SingleOrDefault(x => x.ID == temp);
                case 400:
                    return context.Category400.SingleOrDefault(x => x.ID == temp);
                default:
                    throw new System.Exception();

            }
        }

        //context取得 バイパス対応
        private PrisarixEntities context = PrisarixEntities.Create();

        #endregion

    }
}
