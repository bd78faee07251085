using System.Windows.Media;

namespace C1.WPF.ColorPicker
{
    /// <summary>
    /// Represents a <see cref="Color"/> and information about its color.
    /// </summary>
    public class ColorPaletteEntry
    {
        private Color _color;
        private string _colorName;
        private string _description;

        internal ColorPaletteEntry(Color color)
        {
            _color = color;
            // With no name given, the colour's own string form, such as #FF4F81BD, is used as the
            // name.
            _colorName = _color.ToString();
            _description = string.Empty;
        }
        internal ColorPaletteEntry(Color color, string colorName)
            : this(color, colorName, string.Empty)
        {
        }
        internal ColorPaletteEntry(Color color, string colorName, string description)
        {
            _color = color;
            _colorName = colorName;
            _description = description;
        }

        /// <summary>
        /// Gets the <see cref="Color"/> associated with this <see cref="ColorPaletteEntry"/> object.
        /// </summary>
        public Color Color
        {
            get
            {
                return _color;
            }
        }

        /// <summary>
        /// Gets the name of the color associated with this <see cref="ColorPaletteEntry"/> object.
        /// </summary>
        public string ColorName
        {
            get
            {
                return _colorName;
            }
        }

        /// <summary>
        /// Gets or sets the color's description.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// Sets the color for this <see cref="ColorPaletteEntry" /> instance.
        /// </summary>
        /// <param name="color">The color to set for this instance.</param>
        public void SetColor(Color color)
        {
            // The name is reset along with the colour, so a name from the old colour does not stay
            // attached.
            _color = color;
            _colorName = _color.ToString();
        }
        /// <summary>
        /// Sets the color for this <see cref="ColorPaletteEntry" /> instance.
        /// </summary>
        /// <param name="color">The color to set for this instance.</param>
        /// <param name="colorName">The name of the color.</param>
        public void SetColor(Color color, string colorName)
        {
            // The description is kept, not cleared, when the colour is replaced.
            _color = color;
            _colorName = colorName;
        }
    }
}
