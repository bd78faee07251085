/*
 * Strips trailing fractional zeros from a decimal by dividing it by a high-scale one, so 1.500m
 * becomes 1.5m.
 */
namespace Prisarix.Utilities
{
    public static class NumericExtensions
    {
        /// <summary>
        /// 小数点以下0削除
        /// </summary>
        public static decimal Normalize(this decimal value)
        {
            return value / 1.0000000000000000000000000000m;
        }
    }
}
