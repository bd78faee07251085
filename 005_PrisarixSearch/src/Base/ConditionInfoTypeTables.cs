/*
 * Pairs an InfoTypes value with a display title and brush; Title and Color go through the base
 * SetField setter, InfoType is a plain auto-property.
 */
using System.Windows.Media;
using Prisarix.Core;
using Prisarix.Core.Entity;

namespace Prisarix.Search.Base
{
    public class ConditionInfoTypeTables : NotifyBase
    {
        public InfoTypes InfoType { get; set; }

        private string _title;
        public string Title
        {
            get => _title;
            set => SetField(ref _title, value);
        }

        /// <summary>
        /// Starts black until a caller assigns another brush.
        /// </summary>
        private Brush _color = Brushes.Black;
        public Brush Color
        {
            get => _color;
            set => SetField(ref _color, value);
        }
    }
}
