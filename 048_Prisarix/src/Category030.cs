/*
 * Entity for the public.Category030 table with unmapped display helpers. Setting Color rebuilds
 * ForegroundColor, so the brush follows the stored string whether it was loaded or picked.
 * PickedColor and PickedColorBackgroundHeader convert picker values into the stored Color and
 * Style, saving each default color as an empty string.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.ComponentModel.DataAnnotations;

#pragma warning disable 1591
#pragma warning disable 8618

namespace Prisarix
{
    [System.ComponentModel.DataAnnotations.Schema.Table("public.Category030")]
    public partial class Category030
    {
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int IsUsedCount { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsAvailable利用 { get; set; }

        public Category030()
        {
            // Starts with an empty set so groups can be added to a new category without a null
            // check.
            Grps = new HashSet<Grp>();
        }

        public int ID { get; set; }
        public System.DateTime UpdatedAt { get; set; }
        [StringLength(50)] public string UpdatedBy { get; set; }
        public System.DateTime CreatedAt { get; set; }
        [StringLength(50)] public string CreatedBy { get; set; }
        public int 順番 { get; set; }
        [StringLength(8000)] public string 名前 { get; set; }
        [StringLength(8000)] public string ふりがな { get; set; }
        [StringLength(8000)] public string 説明 { get; set; }
        public bool IsDefault { get; set; }
        public bool IsEnable { get; set; }


        private string _pickedColor;
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string PickedColor {
            // An empty stored color reads as opaque black for the picker; a null Color does not
            // equal "" and is returned as null.
            get { return Color == "" ? "#FF000000" : Color; }
            set {
                _pickedColor = value;
                // Picking opaque black stores "", which makes the Color setter choose the global
                // text brush.
                Color = value == "#FF000000" ? "" : value;
            }
        }

        private string _color;
        [StringLength(50)]
        public string Color {
            get { return _color; }
            set {
                _color = value;
                // Example: "#FFFF0000" gives a red SolidColorBrush, while null or "" uses
                // Global.ForgroundBrushText. A string BrushConverter cannot parse makes the
                // converter throw, so this setter fails.
                ForegroundColor = string.IsNullOrEmpty(value) ? Global.ForgroundBrushText :
                    (SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom(value);
            }
        }

        private string _pickedColorBackgroundHeader;

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string PickedColorBackgroundHeader
        {
            // Strips the prefix and bar the setter adds, so "BackgroundHeader:#FF112233|" reads
            // back as "#FF112233"; an empty Style reads as Global.HeaderColor.
            get { return string.IsNullOrEmpty(Style) ? Global.HeaderColor : Style.Replace("BackgroundHeader:", "").Replace("|", ""); }
            set
            {
                _pickedColorBackgroundHeader = value;
                // The global header color is stored as "", keeping the default out of Style.
                Style = value == Global.HeaderColor ? "" : "BackgroundHeader:" + value + "|";
            }
        }

        [StringLength(8000)]
        public string Style { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public System.Windows.Media.SolidColorBrush ForegroundColor { get; set; }

        public bool Is履歴表示除外 { get; set; }
        public bool IsLocked { get; set; }
        public virtual System.Collections.Generic.ICollection<Prisarix.Grp> Grps { get; set; }

        public string TimeStamp { get; set; }
    }
}
