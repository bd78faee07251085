/*
 * Three choices numbered from 1, so a value of 0 matches none of them.
 */
namespace Prisarix {
    public enum AutoNumberUsageType {
        利用しない = 1,
        今の連番を利用,
        最大値を利用
    }
}
