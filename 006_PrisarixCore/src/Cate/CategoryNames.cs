/*
 * Names the twenty category slots with explicit values 1–20, so no member is 0 and the default
 * value has no name.
 */
namespace Prisarix.Core.Cate {
    public enum CategoryNames {
        /// <summary>
        /// Values start at 1, unlike TermNames, where Category1 has ordinal 200.
        /// </summary>
        Category1 = 1,
        Category2 = 2,
        Category3 = 3,
        Category4 = 4,
        Category5 = 5,
        Category6 = 6,
        Category7 = 7,
        Category8 = 8,
        Category9 = 9,
        Category10 = 10,
        Category11 = 11,
        Category12 = 12,
        Category13 = 13,
        Category14 = 14,
        Category15 = 15,
        Category16 = 16,
        Category17 = 17,
        Category18 = 18,
        Category19 = 19,
        Category20 = 20
    }
}
