/*
 * Plain data holder where only 文字色 starts empty, so term, 項目名 and 値 start null and 大きさ starts at
 * zero.
 */
#nullable disable
namespace Prisarix
{
    public class Hist事前準備
    {
        public Term term { get; set; }
        public string 項目名 { get; set; }
        public string 値 { get; set; }
        public int 大きさ { get; set; }
        public string 文字色 { get; set; } = "";

    }
}
