/*
 * Builds SQL Server connection strings from the application settings and writes an Entity
 * Framework entry into the executable's config file. GetConnectionStringアプリ設定から置き換えて保存する assembles
 * a plain ADO.NET string and an EF metadata string, stores both in Properties.Settings.Default,
 * and returns the EF one. AddAndSaveOneConnectionStringSettings calls it, writes the result as the
 * PrisarixEntities connection string, saves the file and refreshes that section.
 * GetConnectionStringアプリ設定より builds a separate string with a 15-second timeout and MARS on,
 * without touching the settings or the file.
 */
using System;
using System.Configuration;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;

namespace Prisarix
{
    /// <summary>
    /// app.configを書き換えるクラス
    /// </summary>
    public class ChangeAppConfig
    {
        /// <summary>
        /// ひとつのConnectionStringを追加して保存する
        /// </summary>
        /// <returns></returns>
        public string AddAndSaveOneConnectionStringSettings()
        {
            string strTem;

            // Opens the config of the running executable rather than a per-user file, because of
            // ConfigurationUserLevel.None; the changes below stay in this object until Save writes
            // them.
            var appconfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            // This call also overwrites the ConnectionStringCore and ConnectionString settings as
            // a side effect; strTem is the full metadata=... EF string, not a bare SQL Server
            // string.
            strTem = this.GetConnectionStringアプリ設定から置き換えて保存する();

            // 新しいEntityConnectionStringBuilderオブジェクトの作成します。
            var entityBuilder = new EntityConnectionStringBuilder();

            // プロバイダ別の基本となる接続文字列
            entityBuilder.ProviderConnectionString = strTem;

            // App.config の追加用用データを今させる
            var connectionStringSettings = new ConnectionStringSettings("PrisarixEntities", strTem, "System.Data.EntityClient");

            // 追加用の接続文字列を用意
            var configConnectionStrings = appconfig.ConnectionStrings;

            // 重複しないようにいったん消してから
            configConnectionStrings.ConnectionStrings.Remove(connectionStringSettings);

            // 追加する
            configConnectionStrings.ConnectionStrings.Add(connectionStringSettings);

            // ファイルに保存する
            try
            {
                // Minimal writes only properties that differ from inherited values; if saving
                // throws, the method still returns normally and the RefreshSection below rereads
                // whatever is already on disk.
                appconfig.Save(ConfigurationSaveMode.Minimal);
            }
            catch(System.Exception)
            {
                //ReadOnlyになっていたら保存できないため。
            }

            // App.configを強制的に再読込
            ConfigurationManager.RefreshSection("connectionStrings");

            // Returns the value assigned from strTem above, so callers get the same EF string that
            // was placed in the config.
            return entityBuilder.ProviderConnectionString;

        }

        /// <summary>
        /// SQL Server接続文字列をアプリ設定より取得する。(4つ)
        /// </summary>
        /// <returns></returns>
        public string GetConnectionStringアプリ設定より()
        {
            // new SqlConnectionStringBuilder オブジェクトの作成。
            var sqlBuilder2 = new SqlConnectionStringBuilder();
            // Uses SQL Server authentication with the stored user ID and password when SQL認証 is
            // true, otherwise Windows authentication; both branches use a 15-second timeout and
            // MARS on, unlike the 30-second, MARS-off string built further down.
            if (Prisarix.Properties.Settings.Default.SQL認証)
            {
                sqlBuilder2.DataSource = Prisarix.Properties.Settings.Default.サーバー名;
                sqlBuilder2.InitialCatalog = Server設定.データベース名;
                sqlBuilder2.IntegratedSecurity = false;
                sqlBuilder2.UserID = Prisarix.Properties.Settings.Default.サーバーUserID;
                sqlBuilder2.Password = Prisarix.Properties.Settings.Default.サーバーPassword;
                sqlBuilder2.ConnectTimeout = 15;
                sqlBuilder2.MultipleActiveResultSets = true;  //接続ごとに複数の操作が1つの接続上で実行できる
            }
            else
            {
                // Windows認証を使用してデータベースに接続します。
                // inegratedSecurity パラメータを true に設定します。
                // ユーザー ID とパスワードは無視されます。
                sqlBuilder2.DataSource = Prisarix.Properties.Settings.Default.サーバー名;
                sqlBuilder2.InitialCatalog = Server設定.データベース名;
                sqlBuilder2.IntegratedSecurity = true;
                sqlBuilder2.ConnectTimeout = 15;
                sqlBuilder2.MultipleActiveResultSets = true;  //接続ごとに複数の操作が1つの接続上で実行できる
            }

            // For example, Windows authentication with server srv and database db yields a string
            // containing Data Source=srv, Initial Catalog=db, Integrated Security=True, Connect
            // Timeout=15 and MultipleActiveResultSets=True.
            return sqlBuilder2.ToString();
        }

        /// <summary>
        /// SQL Server接続文字列をアプリ設定より作成する。(5つ)
        /// </summary>
        /// <returns></returns>
        public string GetConnectionStringアプリ設定から置き換えて保存する()
        {
            // option 1 はConnectionCoreで使用
            // option 2 & 3はEntityConfigurationで使用
            string sthread = "<<置き換え>>;application name=\"Microsoft SQL Server Data Tools, SQL Server Object Explorer\"";
            string sthread2 = @"metadata=res://*/PrisarixDBModel.csdl|res://*/PrisarixDBModel.ssdl|res://*/PrisarixDBModel.msl;provider=System.Data.SqlClient;provider connection string='<<置き換えString2>>'";
            
            // ソースコードで「;MultipleActiveResultSets=False」を追記するとうまくいくため。
            // 本質はわからない。

            // new SqlConnectionStringBuilder オブジェクトの作成。
            var sqlBuilder2 = new SqlConnectionStringBuilder();
            // Same branch choice as GetConnectionStringアプリ設定より, but with Connect Timeout 30 and
            // MARS off.
            if (Prisarix.Properties.Settings.Default.SQL認証)
            {
                sqlBuilder2.DataSource = Prisarix.Properties.Settings.Default.サーバー名;
                sqlBuilder2.InitialCatalog = Server設定.データベース名;
                sqlBuilder2.IntegratedSecurity = false;
                sqlBuilder2.UserID = Prisarix.Properties.Settings.Default.サーバーUserID;
                sqlBuilder2.Password = Prisarix.Properties.Settings.Default.サーバーPassword;
                sqlBuilder2.ConnectTimeout = 30;
                sqlBuilder2.MultipleActiveResultSets = false;  //接続ごとに複数の操作が1つの接続上で実行できる
            }
            else
            {
                // Windows認証を使用してデータベースに接続します。
                // inegratedSecurity パラメータを true に設定します。
                // ユーザー ID とパスワードは無視されます。
                sqlBuilder2.DataSource = Prisarix.Properties.Settings.Default.サーバー名;
                sqlBuilder2.InitialCatalog = Server設定.データベース名;
                sqlBuilder2.IntegratedSecurity = true;
                sqlBuilder2.ConnectTimeout = 30;
                sqlBuilder2.MultipleActiveResultSets = false;  //接続ごとに複数の操作が1つの接続上で実行できる
            }

            // option 1 はConnectionCoreで使用
            string ssqlBuilder2ToStringThreead = sthread.Replace("<<置き換え>>", sqlBuilder2.ToString());
            // Assigned only to the in-memory settings object; nothing in this method calls
            // Settings.Default.Save.
            Prisarix.Properties.Settings.Default.ConnectionStringCore = ssqlBuilder2ToStringThreead;

            // option 2 & 3はEntityで使用
            string strTem = sthread2.Replace("<<置き換えString2>>", ssqlBuilder2ToStringThreead);

            // Trace: if the builder yields X, ConnectionStringCore is X;application name="..." and
            // this value is metadata=...;provider=System.Data.SqlClient;provider connection
            // string='X;application name="..."'.
            Prisarix.Properties.Settings.Default.ConnectionString = strTem;

            return strTem;
        }

        public void ChangeDatasource_DELETE()
        {
        }

        public string GetConnectionString3_DELETE()
        {
            var sqlBuilder = new SqlConnectionStringBuilder();
            sqlBuilder.DataSource = "devpc.example\\SQLEXPRESS1";
            sqlBuilder.InitialCatalog = "TestDB";
            sqlBuilder.IntegratedSecurity = false;
            sqlBuilder.UserID = "sa";
            sqlBuilder.Password = "";
            sqlBuilder.ConnectTimeout = 30;
            sqlBuilder.MultipleActiveResultSets = true;

            return sqlBuilder.ToString();
        }

        public string GetConnection接続テスト用_DELETE()
        {
            var sqlBuilder = new SqlConnectionStringBuilder();
            sqlBuilder.DataSource = "devpc.example\\SQLEXPRESS1";
            sqlBuilder.InitialCatalog = "TestDB";
            sqlBuilder.UserID = "sa";
            sqlBuilder.Password = "";
            sqlBuilder.IntegratedSecurity = false;
            sqlBuilder.ConnectTimeout = 5;

            return sqlBuilder.ToString();
        }
   }
}
