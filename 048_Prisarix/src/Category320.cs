/*
 * Entity for public.Category320 whose saved Color and Style strings back two picker properties and
 * a ForegroundColor brush that are not saved. Each Color assignment rebuilds the brush.
 * PickedColor and PickedColorBackgroundHeader write "" for their default color and read "" back as
 * that default. InfoBs starts as an empty set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Windows.Media;

namespace Prisarix
{
    [Table("public.Category320")]
    public class Category320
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
            // "" reads as "#FF000000". A null Color is not equal to "" and comes back as null.
            get => Color == "" ? "#FF000000" : Color;
            set
            {
                _pickedColor = value;
                // Setting "#FF000000" leaves Color as "" and ForegroundColor as
                // Global.ForgroundBrushText. Setting "#FFAABBCC" keeps that string and builds its
                // brush.
                Color = value == "#FF000000" ? "" : value;
            }
        }
        [NotMapped]
        public string PickedColorBackgroundHeader
        {
            // Both Replace calls remove every match, so any other text kept in Style is returned
            // along with the color.
            get => string.IsNullOrEmpty(Style) ? Global.HeaderColor : Style.Replace("BackgroundHeader:", "").Replace("|", "");
            set
            {
                _pickedColorBackgroundHeader = value;
                // Example: "#FFAABBCC" is saved as "BackgroundHeader:#FFAABBCC|", and
                // Global.HeaderColor is saved as "".
                Style = value == Global.HeaderColor ? "" : "BackgroundHeader:" + value + "|";
            }
        }
        [NotMapped]
        public SolidColorBrush ForegroundColor { get; set; }
        
        public Category320()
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
                // An empty or null Color uses Global.ForgroundBrushText. Other strings are parsed
                // by BrushConverter, and a string it cannot read throws here.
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
