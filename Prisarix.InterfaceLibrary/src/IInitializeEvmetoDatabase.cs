namespace Prisarix.InterfaceLibrary
{
    /// <summary>
    /// Evmetoの初期データ作成
    /// </summary>
    public interface IInitializeEvmetoDatabase
    {
        void SetDataToEvmetoDatabaseFromCSV();
    }
}
