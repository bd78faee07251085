/*
 * Selectable relation-type entry pairing a SearchRelationTypes value with a title and a WPF Brush.
 * Title and Color go through SetField; Type does not.
 */
using System.Windows.Media;
using Prisarix.Core.Interface;

namespace Prisarix.Core.Entity
{
    public class SearchRelationItem : NotifyBase
    {
        /// <summary>
        /// タイプ
        /// </summary>
        public SearchRelationTypes Type { get; set; }

        private string _title;
        /// <summary>
        /// 名称
        /// </summary>
        public string Title 
        {
            get { return _title; } 
            set { SetField(ref _title, value);}
        }

        /// <summary>
        /// Defaults to the shared predefined Brushes.Black, so a new item draws black until Color
        /// is set.
        /// </summary>
        private Brush _color = Brushes.Black;
        /// <summary>
        /// 色
        /// </summary>
        public Brush Color 
        {
            get { return _color; } 
            set { SetField(ref _color, value); } 
        }
    }
}
