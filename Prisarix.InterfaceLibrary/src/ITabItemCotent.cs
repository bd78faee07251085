namespace Prisarix.InterfaceLibrary
{
    /// <summary>
    /// メイン画面のタブに表示する内容
    /// </summary>
    public interface ITabItemCotent
    {
        /// <summary>
        /// メッセージダイアログのGUIDを変更する
        /// </summary>
        void SetNewGuid(string newGuid);
    }
}
