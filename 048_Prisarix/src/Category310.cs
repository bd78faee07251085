/*
 * Entity mapped to public.Category310 that stores a Color and a Style string and exposes NotMapped
 * views of them for a color picker and a foreground brush. Assigning Color recomputes
 * ForegroundColor. The Picked setters write "" for the default values, and the Picked getters turn
 * "" back into those defaults.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Windows.Media;

namespace Prisarix
{
    [Table("public.Category310")]
    public class Category310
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
            // Maps the stored "" back to "#FF000000" for the picker. A null Color is returned as
            // null, because only an exact "" matches.
            get => Color == "" ? "#FF000000" : Color;
            set
            {
                _pickedColor = value;
                // Setting "#FF000000" leaves Color "" and the brush Global.ForgroundBrushText.
                // Setting "#FF778899" keeps that string and parses a brush from it.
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
                // Stores "" when value equals Global.HeaderColor. Otherwise it wraps the value, so
                // "#FF778899" is saved as "BackgroundHeader:#FF778899|".
                Style = value == Global.HeaderColor ? "" : "BackgroundHeader:" + value + "|";
            }
        }
        [NotMapped]
        public SolidColorBrush ForegroundColor { get; set; }
        
        public Category310()
        {
            // A new instance starts with an empty InfoBs set instead of null.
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
                // Null or "" falls back to Global.ForgroundBrushText. Other text goes through
                // BrushConverter, which throws if it cannot parse it.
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
