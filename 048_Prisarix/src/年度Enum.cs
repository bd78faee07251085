/*
 * Two choices, 年 = 1 and 年度 = 2, so a value of 0 matches neither.
 */
namespace Prisarix {
    public enum 年度Enum {
        年 = 1,
        年度
    }
}
