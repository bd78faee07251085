namespace Prisarix.Import.Allocation
{
    /// <summary>
    /// パラメータの種類
    /// </summary>
    public enum ParameterTypes
    {
        /// <summary>
        /// ヘッダー名/番号
        /// </summary>
        HeaderNameOrNo = 1,

        /// <summary>
        /// 文字列
        /// </summary>
        String,

        /// <summary>
        /// 置換文字
        /// </summary>
        ThisValue,
    }
}
