/*
 * Holds the size and placement options for the member search view.
 */
namespace Prisarix.Core.Others
{
    /// <summary>
    /// 会員検索画面の表示オプション
    /// </summary>
    public class CombinationViewOption : NotifyBase
    {
        public bool CenterPosition
        {
            get { return _centerPosition; }
            set { SetField(ref _centerPosition, value); }
        }

        public double Width
        {
            get { return _width; }
            set { SetField(ref _width, value); }
        }

        public double Height
        {
            get { return _height; }
            set { SetField(ref _height, value); }
        }

        /// <summary>
        /// These initializers supply the defaults: centered, width NaN, height 440. Deserialization
        /// from JSON also keeps them for any field that is absent from the text.
        /// </summary>
        private bool _centerPosition = true;
        private double _width = double.NaN;
        private double _height = 440d;
    }
}
