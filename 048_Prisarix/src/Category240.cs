/*
 * Entity mapped to public.Category240 that turns its stored Color and Style strings into picker
 * values and a brush. PickedColor and PickedColorBackgroundHeader translate to and from those
 * strings and keep default choices as empty strings. Each Color assignment recomputes
 * ForegroundColor, and the constructor starts InfoAs as an empty set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Windows.Media;

namespace Prisarix
{
    [Table("public.Category240")]
    public class Category240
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
            // A stored "" is shown as "#FF000000", so the picker displays black for it. A null
            // Color passes through as null.
            get => Color == "" ? "#FF000000" : Color;
            set
            {
                _pickedColor = value;
                // Setting "#FF000000" stores Color as "", which gives the brush
                // Global.ForgroundBrushText. Setting "#FF112233" stores it unchanged and parses a
                // brush from it.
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
                // "#FF112233" becomes "BackgroundHeader:#FF112233|". Passing Global.HeaderColor
                // stores "" instead, which the getter maps back to Global.HeaderColor.
                Style = value == Global.HeaderColor ? "" : "BackgroundHeader:" + value + "|";
            }
        }
        [NotMapped]
        public SolidColorBrush ForegroundColor { get; set; }
        public Category240()
        {
            // Gives a new instance an empty InfoAs set, so items can be added without a null
            // check.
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
        public string Color
        {
            get => _color; 
            set
            {
                _color = value;
                // Runs on every assignment to Color. Null or "" gives Global.ForgroundBrushText,
                // and other strings go through BrushConverter, which throws on text it cannot
                // parse.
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
