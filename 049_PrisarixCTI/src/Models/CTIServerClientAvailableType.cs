/*
 * Three modes: CTI unused, running as server, or running as client.
 */
namespace Prisarix.CTI.Models
{
    /// <summary>
    /// CTIサーバーとして起動しているか
    /// </summary>
    public enum CTIServerClientAvailableType
    {
        利用しない,
        CTIサーバー,
        CTIクライアント
    }
}
