/*
 * Two choices, 和暦基準 = 1 and 西暦基準 = 2, so a value of 0 matches neither.
 */
namespace Prisarix {
    public enum 年忌計算基準 {
        和暦基準 = 1,
        西暦基準
    }
}
