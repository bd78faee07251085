namespace Prisarix.InterfaceLibrary
{
    /// <summary>
    /// 日本郵便APIのヘルパーを作る（呼び出し側で型変換する）
    /// </summary>
    public interface IJapanPostApiHelperFactory
    {
        object Create(string clientId, string secretKey, string ipAddress);
    }
}
