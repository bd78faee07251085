using System.ComponentModel;

namespace Prisarix.CTI.Models
{
    /// <summary>
    /// メール接続のセキュリティ設定（ガンジスと違って自動もあるみたい）
    /// </summary>
    public enum SecureSocketType
    {
        /// <summary>
        /// セキュリティ プロトコルを使用しません。
        /// </summary>
        [Description("なし")]
        None,
        /// <summary>
        /// セキュリティ プロトコルの選択はクライアントに任されています。
        /// </summary>
        [Description("自動")]
        Auto,
        /// <summary>
        /// SSL を使用して、代替ポートへの接続を確立します。
        /// </summary>
        [Description("SSL/TLS")]
        SslOnConnect,
        /// <summary>
        /// STARTTLS を使用して、クリア テキスト ポートへの接続を暗黙的に引き上げます。
        /// </summary>
        [Description("STARTTLS")]
        StartTls,
        /// <summary>
        /// STARTTLS を使用して、サーバーが STARTTLS をアドバタイズする場合にのみ、クリア テキスト ポートへの接続を暗黙的に引き上げます。
        /// </summary>
        [Description("利用可能の時TLS")]
        StartTlsWhenAvailable
    }

    /// <summary>
    /// ガンジス起動方法
    /// </summary>
    public enum TitleClickMethods
    {
        /// <summary>
        /// Starts at 1 with later members following on as 2 to 5; OpenEvmeto is fixed at 100 so new
        /// ones can be inserted below it without renumbering.
        /// </summary>
        [Description("ガンジスで開く")]
        OpenPrisarix = 1,
        [Description("何もしない")]
        NoProcess,
        [Description("URLで開く")]
        OpenURL,
        [Description("プログラムで開く")]
        StartProcess,
        [Description("クリップボードにコピー")]
        SetClipboard,
        [Description("ご縁帳で開く")]
        OpenEvmeto = 100
    }
}
