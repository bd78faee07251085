namespace Prisarix.InterfaceLibrary
{
    /// <summary>
    /// VMインスタンスをDisposeし、DataContextをnullにする
    /// </summary>
    public interface IDisposeVM_DataContextnull
    {
        void DisposeVM_DataContextnull();
    }
}
