/*
 * Plain data holder pairing an integer Id with a Title.
 */
namespace Prisarix.Menu
{
    public class ShowListMenuItemViewModel
    {
        public int Id { get; set; }
        /// <summary>
        /// Starts empty rather than null until assigned.
        /// </summary>
        public string Title { get; set; } = "";
    }
}
