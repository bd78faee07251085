/*
 * Extension helpers for charts: a typed option lookup with a fallback value, and side tests that
 * group each Position value with its corner variants.
 */
namespace C1.Chart
{
    static partial class CoreExtensions
    {
        /// <summary>
        /// Returns defValue when the option is missing or its value is not a T. A stored null also
        /// falls back, because null fails the is test.
        /// </summary>
        public static T GetOption<T>(this IChart chart, string name, T defValue)
        {
            var value = defValue;
            var v = chart.GetOption(name);
            if (v is T) value = (T)v;
            return value;
        }
        public static bool IsTop(this Position pos)
        {
            return pos == Position.Top || pos == Position.TopLeft || pos == Position.TopRight;
        }
        public static bool IsBottom(this Position pos)
        {
            return pos == Position.Bottom || pos == Position.BottomLeft || pos == Position.BottomRight;
        }
        public static bool IsLeft(this Position pos)
        {
            return pos == Position.Left || pos == Position.LeftTop || pos == Position.LeftBottom;
        }
        public static bool IsRight(this Position pos)
        {
            return pos == Position.Right || pos == Position.RightTop || pos == Position.RightBottom;
        }
    }
}
