/*
 * Entity for the public.Category230 table whose stored Color and Style strings drive display
 * values that are not saved. Assigning Color rebuilds the ForegroundColor brush. PickedColor and
 * PickedColorBackgroundHeader convert picker values to and from those two strings, and each stores
 * its default as an empty string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Windows.Media;

namespace Prisarix
{
    [Table("public.Category230")]
    public class Category230
    {
        private string _pickedColor;
        private string _pickedColorBackgroundHeader;
        private string _color;
        [NotMapped]
        public int IsUsedCount { get; set; }
        [NotMapped]
        public bool IsAvailable利用 { get; set; }
        [NotMapped]
        public string PickedColor
        {
            // An empty Color reads as opaque black "#FF000000". A null Color is returned as null,
            // because null is not equal to "".
            get => Color == "" ? "#FF000000" : Color;
            set
            {
                _pickedColor = value;
                // Black is saved as "". Picking "#FF000000" sets Color to "" and ForegroundColor
                // to Global.ForgroundBrushText, while PickedColor still reads "#FF000000".
                Color = value == "#FF000000" ? "" : value;
            }
        }
        [NotMapped]
        public string PickedColorBackgroundHeader
        {
            get => string.IsNullOrEmpty(Style) ? Global.HeaderColor : Style.Replace("BackgroundHeader:", "").Replace("|", "");
            set
            {
                _pickedColorBackgroundHeader = value;
                // Global.HeaderColor clears Style to "". Any other value, for example "#FF336699",
                // is saved as "BackgroundHeader:#FF336699|", which the getter strips back to
                // "#FF336699".
                Style = value == Global.HeaderColor ? "" : "BackgroundHeader:" + value + "|";
            }
        }
        [NotMapped]
        public SolidColorBrush ForegroundColor { get; set; }

        public Category230()
        {
            InfoAs = new HashSet<InfoA>();
        }

        public int ID { get; set; }

        public DateTime UpdatedAt { get; set; }

        [StringLength(50)]
        public string UpdatedBy { get; set; }

        public DateTime CreatedAt { get; set; }

        [StringLength(50)]
        public string CreatedBy { get; set; }

        public int 順番 { get; set; }

        [StringLength(8000)]
        public string 名前 { get; set; }

        [StringLength(8000)]
        public string ふりがな { get; set; }

        [StringLength(8000)]
        public string 説明 { get; set; }

        public bool IsDefault { get; set; }

        public bool IsEnable { get; set; }

        [StringLength(50)]
        public string Color {
            get => _color;
            set
            {
                _color = value;
                // Null or "" selects Global.ForgroundBrushText. Anything else is parsed by
                // BrushConverter, so a string it cannot read makes this setter throw.
                ForegroundColor = string.IsNullOrEmpty(value) ? Global.ForgroundBrushText : (SolidColorBrush)new BrushConverter().ConvertFrom(value);
            }
        }

        [StringLength(8000)]
        public string Style { get; set; }

        public bool Is履歴表示除外 { get; set; }

        public bool IsLocked { get; set; }

        public virtual ICollection<InfoA> InfoAs { get; set; }

        public string TimeStamp { get; set; }
    }
}
