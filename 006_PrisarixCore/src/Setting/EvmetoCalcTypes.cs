/*
 * Two calculation modes; Eclectic is 0 and thus the default.
 */
namespace Prisarix.Core.Setting {
    public enum EvmetoCalcTypes {
        // 「暦を計算する」方式（リアルタイムな計算）
        Eclectic,
        // 帳票用（そのデータ発生時点ですぐにDBに保存する方式）
        Gregorian
    }
}
