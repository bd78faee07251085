/*
 * Two choices starting at 1, so a value of 0 matches neither.
 */
namespace Prisarix {
    public enum 団体計算数値1Enum {
        利用しない = 1,
        情報Aの分類210と数値1を利用
    }
}
