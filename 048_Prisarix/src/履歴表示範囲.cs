/*
 * 全て is 0 and the others run from 1 to 9 in declaration order.
 */
namespace Prisarix {
    public enum 履歴表示範囲 {
        全て = 0,

        未定義1 = 1,

        過去1ヶ月,

        過去1年,

        未定義2,

        今年,

        去年,

        一昨年,

        未定義3,

        未設定の日付,
    }
}
