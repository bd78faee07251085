namespace Prisarix.InterfaceLibrary
{
    /// <summary>
    /// 履歴（コンビ画面から再読込する）
    /// </summary>
    public interface IHistoryMain
    {
        void ReloadCombi();
    }
}
