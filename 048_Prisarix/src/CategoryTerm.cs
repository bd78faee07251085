/*
 * Maps a row of the public.CategoryTerm table: an integer ID, a name of at most 8000 characters,
 * and a string TimeStamp.
 */
namespace Prisarix
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.CategoryTerm")]
    public class CategoryTerm
    {
        public int ID { get; set; }

        [StringLength(8000)]
        public string 名前 { get; set; }

        public string TimeStamp { get; set; }
    }
}
