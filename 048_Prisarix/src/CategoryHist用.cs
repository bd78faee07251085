/*
 * Plain data holder whose three string properties 名称, 背景色 and 文字色 each start as an empty string,
 * not null.
 */
#nullable disable
namespace Prisarix
{
    public class CategoryHist用
    {
        public string 名称 { get; set; } = "";
        public string 背景色 { get; set; } = "";
        public string 文字色 { get; set; } = "";
    }
}
