/*
 * IME modes; Inherit is -1, NoControl is 0, and Auto jumps to 20.
 */
namespace Prisarix {
    public enum IMETypes {
        Inherit = -1,
        NoControl = 0,
        On,
        Off,
        Disable,
        Hiragana,
        Katakana,
        KatakanaHalf,
        AlphaFull,
        Alpha,
        Auto = 20
    }
}
