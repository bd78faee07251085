/*
 * Plain data holder with no initialisers, so term, 名称 and 表示書式 start null and the ints start at
 * zero.
 */
#nullable disable
namespace Prisarix
{
    public class HistItem順番
    {
        public Term term { get; set; }
        public string 名称 { get; set; }
        public int 順番 { get; set; }
        public int 大きさ { get; set; }
        public HistItem順番の表示書式 表示書式 { get; set; }

    }
}
