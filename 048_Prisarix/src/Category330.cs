/*
 * Entity mapped to public.Category330 with InfoBs as its related collection. Its stored Color and
 * Style strings are read and written through NotMapped picker properties. Setting Color recomputes
 * ForegroundColor, and the picker setters save "" for their default colors, which the getters turn
 * back into those defaults.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Windows.Media;

namespace Prisarix
{
    [Table("public.Category330")]
    public class Category330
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
            // Shows a stored "" as "#FF000000". Null is returned as null, because only "" is
            // treated as black.
            get => Color == "" ? "#FF000000" : Color;
            set
            {
                _pickedColor = value;
                // For "#FF000000" this stores "" and the brush becomes Global.ForgroundBrushText.
                // For "#FF0A0B0C" the string is stored as is and parsed into a brush.
                Color = value == "#FF000000" ? "" : value;
            }
        }
        [NotMapped]
        public string PickedColorBackgroundHeader
        {
            // "BackgroundHeader:#FF0A0B0C|" reads as "#FF0A0B0C". An empty or null Style gives
            // Global.HeaderColor.
            get => string.IsNullOrEmpty(Style) ? Global.HeaderColor : Style.Replace("BackgroundHeader:", "").Replace("|", "");
            set
            {
                _pickedColorBackgroundHeader = value;
                // The inverse of the getter: the value is wrapped in the prefix and a closing "|",
                // and Global.HeaderColor is stored as "".
                Style = value == Global.HeaderColor ? "" : "BackgroundHeader:" + value + "|";
            }
        }
        [NotMapped]
        public SolidColorBrush ForegroundColor { get; set; }
        public Category330()
        {
            InfoBs = new HashSet<InfoB>();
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
                // Null or "" selects Global.ForgroundBrushText. Other values go to BrushConverter,
                // which throws on text it cannot parse.
                ForegroundColor = string.IsNullOrEmpty(value) ? Global.ForgroundBrushText : (SolidColorBrush)new BrushConverter().ConvertFrom(value);
            }
        }

        [StringLength(8000)]
        public string Style { get; set; }

        public bool Is履歴表示除外 { get; set; }

        public bool IsLocked { get; set; }

        public virtual ICollection<InfoB> InfoBs { get; set; }

        public string TimeStamp { get; set; }
    }
}
