namespace Prisarix.Core.BaseTerm {
    public enum IMETypes {
        /// <summary>
        /// Values run from -1 to 8 and then jump to 20, so range checks must not assume contiguous
        /// values.
        /// </summary>
        Inherit = -1, // 親の値を引き継ぐ（WPFには存在しない）
        NoControl = 0, // IMEの制御を行わない
        On = 1, // IMEを有効状態にする
        Off = 2, // IMEを無効状態にする
        Disable = 3, // IMEの機能を禁止する
        Hiragana = 4, // ひらがな入力を行う
        Katakana = 5, // 全角カタカナ入力を行う
        KatakanaHalf = 6, // 半角カタカナ入力を行う
        AlphaFull = 7, // 全角英数字入力を行う
        Alpha = 8, // 半角英数字入力を行う
        Auto = 20 // システムの状態に合わせる（ただし親から継承もされない）

    }
}
