/*
 * Loads default term definitions from a comma-separated resource bundled with the WPF application
 * and replaces the whole Term table with them. InitilizeTerms reads every row into a list of
 * string arrays first and only then hands the list to SetPSSQL_Category. That method runs on the
 * context's PostgreSQL connection inside a single transaction: it deletes all rows, restarts the
 * ID sequence at 1, inserts each row whose order field is an integer, restarts the sequence at
 * 1000 and commits. SetSQL_Category does the same load through SQL Server statements, and two
 * small helpers convert strings to booleans and rejoin text lines.
 */
using Microsoft.VisualBasic.FileIO;
using Npgsql;
using System;
using System.Collections;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Resources;

namespace Prisarix
{
    /// <summary>
    /// The enum __敷金 is cast to int to serve as the column index into each parsed row, so its
    /// member order must match the column order of the resource file.
    /// </summary>
    internal class InitilizeEvmetoTerms
    {
        /// <summary>
        /// Relative pack URI of the CSV resource; it can be changed before InitilizeTerms is called
        /// to load a different bundled file.
        /// </summary>
        public string リソース元 { get; set; } = "/Resources/標準/TermsDefault.txt";
        private PrisarixEntities context = PrisarixEntities.Create();

        public void New()
        {
        }

        /// <summary>
        /// Parses the resource fully into memory, then replaces the Term table with its contents.
        /// </summary>
        public void InitilizeTerms()
        {
            //	指定したリソースのファイルから読み込む
            Uri url = new Uri(リソース元, UriKind.Relative);
            // The URI is resolved as a resource of the running application, not as a path on disk.
            StreamResourceInfo info = Application.GetResourceStream(url);
            ArrayList al = new ArrayList();

            // The parser reads the resource stream as UTF-8, so the file must be saved in that
            // encoding for the Japanese text to survive.
            using (TextFieldParser _tfp = new TextFieldParser(info.Stream, Encoding.UTF8))
            {
                //区切り文字はコンマ
                _tfp.TextFieldType = FieldType.Delimited;
                _tfp.SetDelimiters(",");
                // Quoted fields may contain commas and stay one field, e.g. "a,b" yields a single
                // value a,b.
                _tfp.HasFieldsEnclosedInQuotes = true;

                //文字列の前後からスペースを削除するか？⇒しない。
                _tfp.TrimWhiteSpace = false;

                // Every line is kept, including any header line; non-data rows are filtered later
                // by the integer check on the order column.
                while (!_tfp.EndOfData)
                {
                    string[] fields = _tfp.ReadFields();
                    al.Add(fields);
                    Console.WriteLine();
                }

                // Rows are handed on only after the whole file has been read, so a malformed line,
                // which makes TextFieldParser throw MalformedLineException, stops the load before
                // the database is touched.
                SetPSSQL_Category(al);
            }
        }

        /// <summary>
        /// Replaces all Term rows on PostgreSQL; every statement shares one command and one
        /// transaction, so an exception before Commit leaves the table as it was when the
        /// transaction is disposed.
        /// </summary>
        private void SetPSSQL_Category(ArrayList al)
        {
            using (PrisarixEntities entities = PrisarixEntities.Create())
            {
                using (DbContextTransaction transaction = entities.Database.BeginTransaction())
                {
                    // The cast requires the context to be configured with the Npgsql provider; any
                    // other connection type throws InvalidCastException here.
                    var cnnection = (NpgsqlConnection)entities.Database.Connection;
                    {
                        // The connection is opened only when needed, because starting the
                        // transaction may already have opened it.
                        if (cnnection.State != System.Data.ConnectionState.Open) { cnnection.Open(); }
                        using (var cmd = new NpgsqlCommand())
                        {
                            // A fixed timestamp, written to both CreatedAt and UpdatedAt of every
                            // row, so repeated loads produce identical audit values.
                            DateTime dateTime = new DateTime(2018, 6, 17);

                            cmd.Connection = cnnection;
                            // Binding the raw command to the transaction the context began makes
                            // the delete, the inserts and the sequence changes commit or roll back
                            // together.
                            cmd.Transaction = (NpgsqlTransaction)transaction.UnderlyingTransaction;

                            //すべてのレコード削除
                            cmd.CommandText = @"DELETE FROM ""Term""";
                            cmd.ExecuteNonQuery();

                            //ID自動採番をリセット
                            cmd.CommandText = @"ALTER SEQUENCE ""Term_ID_seq"" RESTART WITH 1";
                            // Starting at 1 lets rows inserted below without an ID take
                            // consecutive IDs in file order, if the ID column draws its default
                            // from this sequence.
                            cmd.ExecuteNonQuery();

                            foreach (string[] _fields in al)
                            {
                                // Rows whose order field is not an integer, such as a header line,
                                // are skipped; a row with fewer fields than the highest enum index
                                // used throws IndexOutOfRangeException and aborts the load.
                                if (int.TryParse(_fields[(int)__敷金.順番], out int 順番))
                                {
                                    //データベースにパラメータ化クエリを使用して挿入
                                    cmd.CommandText = $@"INSERT INTO ""Term"" (""UpdatedAt"", ""UpdatedBy"", ""CreatedAt"", ""CreatedBy"", 順番,出力用名称,用語,解説,選択名称,任意名称,表示,""Is任意名称のみ"",""Type"",""SubType"",選択肢,内部名称,""LabelCtrlName"",""inputCtrlName"",""CtrlType"",大きさ,書式,""Style"",""IsReadOnlyPropertyLock連動"",""ElementName"",""Path"",""Mode"",""NotifyOnValidationError"",""ValidatesOnExceptions"",""DataType"",計算式,標準) VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19, @p20, @p21, @p22, @p23, @p24, @p25, @p26, @p27, @p28, @p29, @p30, @p31)";

                                    cmd.Parameters.AddWithValue("p1", dateTime);
                                    cmd.Parameters.AddWithValue("p2", "Admin");
                                    cmd.Parameters.AddWithValue("p3", dateTime);
                                    cmd.Parameters.AddWithValue("p4", "Admin");
                                    // The order field has already passed TryParse, so this
                                    // conversion cannot fail.
                                    cmd.Parameters.AddWithValue("p5", Convert.ToInt32(_fields[(int)__敷金.順番]));
                                    cmd.Parameters.AddWithValue("p6", _fields[(int)__敷金.出力用名称]);
                                    cmd.Parameters.AddWithValue("p7", _fields[(int)__敷金.用語]);
                                    cmd.Parameters.AddWithValue("p8", _fields[(int)__敷金.解説]);
                                    cmd.Parameters.AddWithValue("p9", _fields[(int)__敷金.選択名称]);
                                    cmd.Parameters.AddWithValue("p10", _fields[(int)__敷金.任意名称]);
                                    cmd.Parameters.AddWithValue("p11", _fields[(int)__敷金.表示]);
                                    cmd.Parameters.AddWithValue("p12", GetBool(_fields[(int)__敷金.Is任意名称のみ]));
                                    // Type, SubType and 標準 are converted with Convert.ToInt32,
                                    // which throws FormatException on non-numeric text and so
                                    // rolls back the whole load.
                                    cmd.Parameters.AddWithValue("p13", Convert.ToInt32 (_fields[(int)__敷金.Type]));
                                    cmd.Parameters.AddWithValue("p14", Convert.ToInt32(_fields[(int)__敷金.SubType]));
                                    cmd.Parameters.AddWithValue("p15", _fields[(int)__敷金.選択肢]);
                                    cmd.Parameters.AddWithValue("p16", _fields[(int)__敷金.内部名称]);
                                    cmd.Parameters.AddWithValue("p17", _fields[(int)__敷金.LabelCtrlName]);
                                    cmd.Parameters.AddWithValue("p18", _fields[(int)__敷金.inputCtrlName]);
                                    cmd.Parameters.AddWithValue("p19", _fields[(int)__敷金.CtrlType]);
                                    cmd.Parameters.AddWithValue("p20", _fields[(int)__敷金.大きさ]);
                                    cmd.Parameters.AddWithValue("p21", _fields[(int)__敷金.書式]);
                                    cmd.Parameters.AddWithValue("p22", _fields[(int)__敷金.Style]);
                                    cmd.Parameters.AddWithValue("p23", GetBool(_fields[(int)__敷金.IsReadOnlyPropertyLock連動]));
                                    cmd.Parameters.AddWithValue("p24", _fields[(int)__敷金.ElementName]);
                                    cmd.Parameters.AddWithValue("p25", _fields[(int)__敷金.Path]);
                                    cmd.Parameters.AddWithValue("p26", _fields[(int)__敷金.Mode]);
                                    cmd.Parameters.AddWithValue("p27", GetBool(_fields[(int)__敷金.NotifyOnValidationError]));
                                    cmd.Parameters.AddWithValue("p28", GetBool(_fields[(int)__敷金.ValidatesOnExceptions]));
                                    cmd.Parameters.AddWithValue("p29", _fields[(int)__敷金.DataType]);
                                    cmd.Parameters.AddWithValue("p30", _fields[(int)__敷金.計算式]);
                                    cmd.Parameters.AddWithValue("p31", Convert.ToInt32(_fields[(int)__敷金.標準]));

                                    cmd.ExecuteNonQuery();
                                    // The row-specific parameters p5 to p31 are removed after each
                                    // insert so the next row can add them again under the same
                                    // names.
                                    cmd.Parameters.Remove("p5"); 
                                    cmd.Parameters.Remove("p6"); 
                                    cmd.Parameters.Remove("p7"); 
                                    cmd.Parameters.Remove("p8"); 
                                    cmd.Parameters.Remove("p9"); 
                                    cmd.Parameters.Remove("p10");
                                    cmd.Parameters.Remove("p11");
                                    cmd.Parameters.Remove("p12");
                                    cmd.Parameters.Remove("p13");
                                    cmd.Parameters.Remove("p14");
                                    cmd.Parameters.Remove("p15");
                                    cmd.Parameters.Remove("p16");
                                    cmd.Parameters.Remove("p17");
                                    cmd.Parameters.Remove("p18");
                                    cmd.Parameters.Remove("p19");
                                    cmd.Parameters.Remove("p20");
                                    cmd.Parameters.Remove("p21");
                                    cmd.Parameters.Remove("p22");
                                    cmd.Parameters.Remove("p23");
                                    cmd.Parameters.Remove("p24");
                                    cmd.Parameters.Remove("p25");
                                    cmd.Parameters.Remove("p26");
                                    cmd.Parameters.Remove("p27");
                                    cmd.Parameters.Remove("p28");
                                    cmd.Parameters.Remove("p29");
                                    cmd.Parameters.Remove("p30");
                                    cmd.Parameters.Remove("p31");
                                }
                            }

                            //フロント向けIDはからに戻す
                            cmd.CommandText = @"ALTER SEQUENCE ""Term_ID_seq"" RESTART WITH 1000";
                            // After the seeded rows, the sequence continues from 1000, so rows
                            // created later get IDs starting there, apart from the loaded ones.
                            cmd.ExecuteNonQuery();

                            entities.SaveChanges();

                            // Nothing in the Term table changes for other sessions until this
                            // commit succeeds.
                            transaction.Commit();

                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// SQL Server version of the same load: a dummy insert, deleting every row, reseeding the
        /// identity, inserting the file rows and reseeding again, all in one transaction.
        /// </summary>
        private void SetSQL_Category(ArrayList al)
        {
            // The value list has no column list, so it must follow the table's column order; the
            // trailing DEFAULT fills the last column with its default.
            const string 初期値設定ValuesSQL =
                " Values(@順番,@出力用名称,@用語,@解説,@選択名称,@任意名称,@表示,@Is任意名称のみ,@Type,@SubType,@選択肢,@内部名称,@LabelCtrlName,@inputCtrlName,@CtrlType,@大きさ,@書式,@Style,@IsReadOnlyPropertyLock連動,@ElementName,@Path,@Mode,@NotifyOnValidationError,@ValidatesOnExceptions,@DataType,@計算式,@標準,@CreatedAt,@CreatedBy,@UpdatedAt,@UpdatedBy,DEFAULT)";

            using (PrisarixEntities entities = PrisarixEntities.Create())
            {
                using (DbContextTransaction transaction = entities.Database.BeginTransaction())
                {
                    DateTime dateTime = new DateTime(2018, 6, 17);

                    // The dummy row (order 999) is inserted and deleted so the table has held a
                    // row; SQL Server then gives the next row the reseed value plus the increment,
                    // so RESEED 0 leads to ID 1 with an increment of 1, whereas on a never-used
                    // table the first row would receive 0.
                    const string tableName = "[dbo].[Term]";

                    //データベースにパラメータ化クエリを使用して挿入
                    entities.Database.ExecuteSqlCommand($@"Insert into {tableName}{初期値設定ValuesSQL}",
                        new System.Data.SqlClient.SqlParameter("順番", 999),
                        new System.Data.SqlClient.SqlParameter("出力用名称", "ダミー"),
                        new System.Data.SqlClient.SqlParameter("用語", ""),
                        new System.Data.SqlClient.SqlParameter("解説", ""),
                        new System.Data.SqlClient.SqlParameter("選択名称", ""),
                        new System.Data.SqlClient.SqlParameter("任意名称", ""),
                        new System.Data.SqlClient.SqlParameter("表示", ""),
                        new System.Data.SqlClient.SqlParameter("Is任意名称のみ", GetBool("0")),
                        new System.Data.SqlClient.SqlParameter("Type", 1),
                        new System.Data.SqlClient.SqlParameter("SubType", 1),
                        new System.Data.SqlClient.SqlParameter("選択肢", ""),
                        new System.Data.SqlClient.SqlParameter("内部名称", ""),
                        new System.Data.SqlClient.SqlParameter("LabelCtrlName", ""),
                        new System.Data.SqlClient.SqlParameter("inputCtrlName", ""),
                        new System.Data.SqlClient.SqlParameter("CtrlType", ""),
                        new System.Data.SqlClient.SqlParameter("大きさ", ""),
                        new System.Data.SqlClient.SqlParameter("書式", ""),
                        new System.Data.SqlClient.SqlParameter("Style", ""),
                        new System.Data.SqlClient.SqlParameter("IsReadOnlyPropertyLock連動", GetBool("0")),
                        new System.Data.SqlClient.SqlParameter("ElementName", ""),
                        new System.Data.SqlClient.SqlParameter("Path", ""),
                        new System.Data.SqlClient.SqlParameter("Mode", ""),
                        new System.Data.SqlClient.SqlParameter("NotifyOnValidationError", GetBool("0")),
                        new System.Data.SqlClient.SqlParameter("ValidatesOnExceptions", GetBool("0")),
                        new System.Data.SqlClient.SqlParameter("DataType", ""),
                        new System.Data.SqlClient.SqlParameter("計算式", ""),
                        new System.Data.SqlClient.SqlParameter("標準", 1),
                        new System.Data.SqlClient.SqlParameter("UpdatedAt", dateTime),
                        new System.Data.SqlClient.SqlParameter("UpdatedBy", "Admin"),
                        new System.Data.SqlClient.SqlParameter("CreatedAt", dateTime),
                        new System.Data.SqlClient.SqlParameter("CreatedBy", "Admin"));

                    //すべてのレコード削除
                    entities.Database.ExecuteSqlCommand($@"DELETE FROM {tableName}");

                    //挿入済表のID自動採番をリセット
                    entities.Database.ExecuteSqlCommand($@"DBCC CHECKIDENT ('{tableName}', RESEED, 0)");

                    entities.SaveChanges();
                    // As in the PostgreSQL path, only rows whose order field parses as an integer
                    // are inserted.
                    foreach (string[] _fields in al)
                    {
                        // Here Type, SubType and 標準 are passed as the raw strings from the file
                        // instead of being converted to integers first.
                        if (int.TryParse(_fields[(int)__敷金.順番], out int 順番))
                        {
                            //データベースにパラメータ化クエリを使用して挿入
                            entities.Database.ExecuteSqlCommand($@"Insert into {tableName}{初期値設定ValuesSQL}",
                                new System.Data.SqlClient.SqlParameter("順番", Convert.ToInt32(_fields[(int)__敷金.順番])),
                                new System.Data.SqlClient.SqlParameter("出力用名称", _fields[(int)__敷金.出力用名称]),
                                new System.Data.SqlClient.SqlParameter("用語", _fields[(int)__敷金.用語]),
                                new System.Data.SqlClient.SqlParameter("解説", _fields[(int)__敷金.解説]),
                                new System.Data.SqlClient.SqlParameter("選択名称", _fields[(int)__敷金.選択名称]),
                                new System.Data.SqlClient.SqlParameter("任意名称", _fields[(int)__敷金.任意名称]),
                                new System.Data.SqlClient.SqlParameter("表示", _fields[(int)__敷金.表示]),
                                new System.Data.SqlClient.SqlParameter("Is任意名称のみ", GetBool(_fields[(int)__敷金.Is任意名称のみ])),
                                new System.Data.SqlClient.SqlParameter("Type", _fields[(int)__敷金.Type]),
                                new System.Data.SqlClient.SqlParameter("SubType", _fields[(int)__敷金.SubType]),
                                new System.Data.SqlClient.SqlParameter("選択肢", _fields[(int)__敷金.選択肢]),
                                new System.Data.SqlClient.SqlParameter("内部名称", _fields[(int)__敷金.内部名称]),
                                new System.Data.SqlClient.SqlParameter("LabelCtrlName", _fields[(int)__敷金.LabelCtrlName]),
                                new System.Data.SqlClient.SqlParameter("inputCtrlName", _fields[(int)__敷金.inputCtrlName]),
                                new System.Data.SqlClient.SqlParameter("CtrlType", _fields[(int)__敷金.CtrlType]),
                                new System.Data.SqlClient.SqlParameter("大きさ", _fields[(int)__敷金.大きさ]),
                                new System.Data.SqlClient.SqlParameter("書式", _fields[(int)__敷金.書式]),
                                new System.Data.SqlClient.SqlParameter("Style", _fields[(int)__敷金.Style]),
                                new System.Data.SqlClient.SqlParameter("IsReadOnlyPropertyLock連動", GetBool(_fields[(int)__敷金.IsReadOnlyPropertyLock連動])),
                                new System.Data.SqlClient.SqlParameter("ElementName", _fields[(int)__敷金.ElementName]),
                                new System.Data.SqlClient.SqlParameter("Path", _fields[(int)__敷金.Path]),
                                new System.Data.SqlClient.SqlParameter("Mode", _fields[(int)__敷金.Mode]),
                                new System.Data.SqlClient.SqlParameter("NotifyOnValidationError", GetBool(_fields[(int)__敷金.NotifyOnValidationError])),
                                new System.Data.SqlClient.SqlParameter("ValidatesOnExceptions", GetBool(_fields[(int)__敷金.ValidatesOnExceptions])),
                                new System.Data.SqlClient.SqlParameter("DataType", _fields[(int)__敷金.DataType]),
                                new System.Data.SqlClient.SqlParameter("計算式", _fields[(int)__敷金.計算式]),
                                new System.Data.SqlClient.SqlParameter("標準", _fields[(int)__敷金.標準]),
                                new System.Data.SqlClient.SqlParameter("CreatedAt", dateTime),
                                new System.Data.SqlClient.SqlParameter("CreatedBy", "Admin"),
                                new System.Data.SqlClient.SqlParameter("UpdatedAt", dateTime),
                                new System.Data.SqlClient.SqlParameter("UpdatedBy", "Admin"));
                        }
                    }
                    entities.SaveChanges();

                    // Reseeding at 999 makes the next identity 1000 with an increment of 1,
                    // matching the PostgreSQL path's restart at 1000.
                    entities.Database.ExecuteSqlCommand($@"DBCC CHECKIDENT ('{tableName}', RESEED, 999)");

                    entities.SaveChanges();

                    // All statements since BeginTransaction become visible together here; an
                    // exception earlier rolls back when the transaction is disposed.
                    transaction.Commit();

                    return;
                }
            }
        }

        /// <summary>
        /// Rejoins text that contains the literal four-character sequence backslash, r, backslash,
        /// n (the verbatim string is not a real line break), putting Environment.NewLine in its
        /// place. For example, a\r\nb written with literal backslashes becomes a, a newline, then
        /// b. Null or empty input returns an empty builder.
        /// </summary>
        public StringBuilder ChangeSqlParameter(string s)
        {
            StringBuilder sb = new StringBuilder();
            if (String.IsNullOrEmpty(s)) { return sb; }
            // StringSplitOptions.None keeps empty pieces, so consecutive separators produce blank
            // lines.
            string[] wd = s.Split(new[] { @"\r\n" }, StringSplitOptions.None);
            string endwd = wd.Last();

            foreach (string w in wd)
            {
                // The final piece gets no trailing newline, so the result does not end with a line
                // break.
                if (w.Equals(endwd))
                {
                    sb.Append(w.ToString());
                }
                else
                {
                    sb.Append(w.ToString());
                    sb.Append(Environment.NewLine);
                }
            }

            return sb;
        }

        /// <summary>
        /// Maps the file's flag text to a boolean for the bool parameters.
        /// </summary>
        private bool GetBool(string st)
        {
            // Only "1" or "true" in any letter case gives true; "0", "yes", an empty string and
            // padded text such as " 1" all give false, and a null argument throws at ToLower.
            if (st == "1" || st.ToLower() == "true") { return true; } else { return false; };
        }
    }
}
