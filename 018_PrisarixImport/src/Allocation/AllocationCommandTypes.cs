namespace Prisarix.Import.Allocation
{
    /// <summary>
    /// 命令の種類
    /// </summary>
    public enum AllocationCommandTypes
    {
        /// <summary>
        /// なし
        /// </summary>
        None = 0,

        /// <summary>
        /// ロード
        /// </summary>
        Load,

        /// <summary>
        /// 内容追加
        /// </summary>
        AddContent,

        /// <summary>
        /// 単語前追加
        /// </summary>
        AddBeforeWord,

        /// <summary>
        /// 単語後追加
        /// </summary>
        AddAfterWord,

        /// <summary>
        /// 除外
        /// </summary>
        Omit,

        /// <summary>
        /// 番地分割ロード
        /// </summary>
        SplitAddressLoad,

        /// <summary>
        /// 分割住所格納
        /// </summary>
        SplitAddress,

        /// <summary>
        /// 等しい
        /// </summary>
        Equal,

        /// <summary>
        /// 等しくない
        /// </summary>
        NotEqual,

        /// <summary>
        /// もし真なら
        /// </summary>
        IsTrue,

        /// <summary>
        /// もし偽なら
        /// </summary>
        IsFalse,

        /// <summary>
        /// 文字置換
        /// </summary>
        RegexReplace,

        /// <summary>
        /// 正規表現
        /// </summary>
        RegexMatches,

        /// <summary>
        /// 正規表現判定
        /// </summary>
        RegexIsMatch,

        /// <summary>
        /// ひらがな化
        /// </summary>
        ToHiragana,

        /// <summary>
        /// カタカナ化
        /// </summary>
        ToKatakana,

        /// <summary>
        /// 半角化
        /// </summary>
        ToHankaku,

        /// <summary>
        /// 全角化
        /// </summary>
        ToZenkaku,

        /// <summary>
        /// 半角カナ化
        /// </summary>
        ToHankakuKana,

        /// <summary>
        /// 全角カナ化
        /// </summary>
        ToZenkakuKana,

        /// <summary>
        /// 桁埋め
        /// </summary>
        ToPadding,

        /// <summary>
        /// トリム
        /// </summary>
        Trim,

        /// <summary>
        /// 後トリム
        /// </summary>
        TrimEnd,

        /// <summary>
        /// 前トリム
        /// </summary>
        TrimStart,

        /// <summary>
        /// その他文字置換
        /// </summary>
        Replace,

        /// <summary>
        /// 上書き
        /// </summary>
        SetContent
    }
}
