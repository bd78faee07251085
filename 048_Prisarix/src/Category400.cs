/*
 * Entity mapped to public.Category400 that holds GroupMemoes as its related collection and stores
 * Color and Style strings behind NotMapped picker properties. Assigning Color rebuilds the
 * ForegroundColor brush. PickedColor and PickedColorBackgroundHeader save "" for their default
 * colors and read "" back as those defaults.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Windows.Media;

namespace Prisarix
{
    [Table("public.Category400")]
    public class Category400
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
            // "" is shown as "#FF000000". A null Color is returned unchanged, because only an
            // exact "" matches.
            get => Color == "" ? "#FF000000" : Color;
            set
            {
                _pickedColor = value;
                // Setting "#FF000000" stores "" and the brush becomes Global.ForgroundBrushText.
                // Setting "#FF123456" stores that string and parses its brush.
                Color = value == "#FF000000" ? "" : value;
            }
        }
        [NotMapped]
        public string PickedColorBackgroundHeader
        {
            // Every "BackgroundHeader:" and "|" is removed, so "BackgroundHeader:#FF123456|" reads
            // as "#FF123456". Null or "" gives Global.HeaderColor.
            get => string.IsNullOrEmpty(Style) ? Global.HeaderColor : Style.Replace("BackgroundHeader:", "").Replace("|", "");
            set
            {
                _pickedColorBackgroundHeader = value;
                // Global.HeaderColor is saved as "", and any other value is wrapped as
                // "BackgroundHeader:" + value + "|".
                Style = value == Global.HeaderColor ? "" : "BackgroundHeader:" + value + "|";
            }
        }
        [NotMapped]
        public SolidColorBrush ForegroundColor { get; set; }
        
        public Category400()
        {
            // A new instance starts with an empty GroupMemoes set rather than null.
            GroupMemoes = new HashSet<GroupMemo>();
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
                // Null or "" selects Global.ForgroundBrushText. Other strings go through
                // BrushConverter, and unparsable text throws here.
                ForegroundColor = string.IsNullOrEmpty(value) ? Global.ForgroundBrushText : (SolidColorBrush)new BrushConverter().ConvertFrom(value);
            }
        }

        [StringLength(8000)]
        public string Style { get; set; }

        public bool Is履歴表示除外 { get; set; }

        public bool IsLocked { get; set; }

        public virtual ICollection<GroupMemo> GroupMemoes { get; set; }

        public string TimeStamp { get; set; }
    }
}
