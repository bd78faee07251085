/*
 * Holds display-only data for a document resource entry. Every property is marked NotMapped, so
 * Entity Framework maps none of them to the database.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Windows.Media;

namespace Prisarix
{
    public class DocResourceFile
    {
        [NotMapped]
        public string ItemTitle { get; set; }

        [NotMapped]
        public DocResource docResource { get; set; }

        [NotMapped]
        public string ToolTipText { get; set; }

        /// <summary>
        /// ベースとなる基底カラーのOpacity値
        /// </summary>
        [NotMapped]
        public string Opacity { get; set; } = "1";

        [NotMapped]
        public ImageSource ImageSource { get; set; }

        [NotMapped]
        public string IconName { get; set; }
        [NotMapped]
        public string IconColor { get; set; }

    }
}
