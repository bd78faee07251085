/*
 * Holds the style settings for a titled border: an accent color kept as a serializable string, and
 * separate nested properties for the title border, the title text and the content border. Each
 * stored value goes through SetField for change notification.
 */
using Prisarix.Core.Utils;
using System.Text.Json.Serialization;
using System.Windows.Media;

namespace Prisarix.Core.ControlProperties
{
    //タイトル付きボーダー。
    public class BorderWithTitleProperty : NotifyBase
    {

        public BorderWithTitleProperty() { }
        /// <summary>
        /// The flag is not read. Calling this overload with either value applies the default color.
        /// </summary>
        public BorderWithTitleProperty(bool setDefault)
        {
            SetDefault();
        }

        public void SetDefault()
        {
            this.ColorS = "#FFFFCA28";
        }


        private string? _colorS;

        /// <summary>
        /// Color is rebuilt from ColorS on every read and is left out of JSON. Setting it converts
        /// the brush back to a string, so only ColorS is stored.
        /// </summary>
        [JsonIgnore]
        public Brush? Color { get => CoreUtil.GetBrushFromString(ColorS); set => ColorS = PropertyUtils.GetColorBrushString(value); }

        public string? ColorS { get => _colorS; set => SetField(ref _colorS, value); }

        private BorderProperty? _borderPropertyOfTitle;
        public BorderProperty? BorderPropertyOfTitle { get => _borderPropertyOfTitle; set => SetField(ref _borderPropertyOfTitle, value); }

        private TextBlockProperty? _textPropertyOfTitle;
        public TextBlockProperty? TextPropertyOfTitle { get => _textPropertyOfTitle; set => SetField(ref _textPropertyOfTitle, value); }

        private BorderProperty? _borderPropertyOfContent;
        public BorderProperty? BorderPropertyOfContent { get => _borderPropertyOfContent; set => SetField(ref _borderPropertyOfContent, value); }
    }
}
