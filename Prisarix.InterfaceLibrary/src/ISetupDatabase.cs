/*
 * Declares two ways to fill a new database with initial data, both addressed by a connection
 * string.
 */
namespace Prisarix.InterfaceLibrary
{
    /// <summary>
    /// 新しいデータベースに初期データを作成する
    /// </summary>
    public interface ISetupDatabase
    {
        void SetupNormalDatabaseWithConnectionString(string connectionString);
        /// <summary>
        /// Takes a folder path alongside the connection string, for setup from CSV files.
        /// </summary>
        void SetupDatabaseOnCSVWithConnectionString(string connectionString, string folderPath);
    }
}
