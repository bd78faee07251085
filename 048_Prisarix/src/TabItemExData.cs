/*
 * Tag data for a tab; WindowTitle becomes the window title.
 */
namespace Prisarix
{
    public class TabItemExData
    {
        public int Type { get; set; }
        public string WindowTitle { get; set; } = "";
    }
}
