/*
 * Holds an ordered list of color entries in an ObservableCollection that the base list class
 * reaches through DataCollection, and adds helpers to find, add and replace entries by Color.
 * GetColorPalette serves built-in palettes from a static table that BuildThemeTable fills on first
 * use. The Office palette defines ten entries with names and descriptions. GrayScale is cloned
 * from Office, and each later theme is cloned from the one before it, with entries 2 through 9
 * overwritten each time. Because Set keeps an entry's description, every theme from GrayScale
 * onward keeps Office's entries 0 and 1 and all ten Office descriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;
using C1.DataCollection;

namespace C1.WPF.ColorPicker
{
    /// <summary>
    /// Defines a collection of <see cref="ColorPaletteEntry"/> objects.
    /// </summary>
    public sealed class ColorPalette : C1DataCollectionList<ColorPaletteEntry>
    {
        /// <summary>
        /// Returned by ThemeName. Clone does not copy it; the copy gets the name passed to Clone.
        /// </summary>
        private string _themeName;
        /// <summary>
        /// Backing store, handed to the base class through DataCollection.
        /// </summary>
        private ObservableCollection<ColorPaletteEntry> _entries = new ObservableCollection<ColorPaletteEntry>();
        /// <summary>
        /// Static and shared by every caller. It stays null until the first GetColorPalette call.
        /// </summary>
        private static Dictionary<Office2007ColorTheme, ColorPalette> _builtIns;

        /// <summary>
        /// Creates a new instance of the <see cref="ColorPalette"/> class.
        /// </summary>
        /// <param name="themeName">The name of the color palette.</param>
        public ColorPalette(string themeName)
            : base(null)
        {
            _themeName = themeName;
        }

        /// <summary>
        /// Gets the underlying <see cref="C1.DataCollection.IDataCollection{T}"/> data collection.
        /// </summary>
        protected override C1.DataCollection.IDataCollection<ColorPaletteEntry> DataCollection
        {
            // Calls AsDataCollection on _entries on each read.
            get { return _entries.AsDataCollection<ColorPaletteEntry>(); }
        }

        /// <summary>
        /// Gets or sets the name of this color palette.
        /// </summary>
        public string ThemeName
        {
            get
            {
                return _themeName;
            }
            set
            {
                _themeName = value;
            }
        }

        /// <summary>
        /// Determines whether a collection contains a specific value.
        /// </summary>
        /// <param name="color">The color to locate.</param>
        /// <returns><c>true</c> if item is found; otherwise, <c>false</c>.</returns>
        public bool Contains(Color color)
        {
            // A linear scan by Color value equality, with one comparison per entry until a match.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Color.Equals(color))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines the index of a specific item in the <see cref="C1DataCollectionList{T}"/>.
        /// </summary>
        /// <param name="color">The color to locate.</param>
        /// <returns>The index of the item if found in the list; otherwise, -1.</returns>
        public int IndexOf(Color color)
        {
            // Returns the first match. In GrayScale, black is at index 1 and again at index 3, so
            // IndexOf for black returns 1.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Color.Equals(color))
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Adds a <see cref="Color"/> to the end of the <see cref="T:C1.DataCollection.C1DataCollectionList`1"/>.
        /// </summary>
        /// <param name="color">The color to be added to the end of the <see cref="T:C1.DataCollection.C1DataCollectionList`1"/>.</param>
        public void Add(Color color)
        {
            // The entry's name comes from Color.ToString() and its description is empty.
            Add(new ColorPaletteEntry(color));
        }

        /// <summary>
        /// Adds a <see cref="Color"/> to the end of the <see cref="T:C1.DataCollection.C1DataCollectionList`1"/>.
        /// </summary>
        /// <param name="color">The color to be added to the end of the <see cref="T:C1.DataCollection.C1DataCollectionList`1"/>.</param>
        /// <param name="colorName">The color's name.</param>
        public void Add(Color color, string colorName)
        {
            // The description is set to an empty string.
            Add(new ColorPaletteEntry(color, colorName));
        }
        /// <summary>
        /// Adds a <see cref="Color"/> to the end of the <see cref="T:C1.DataCollection.C1DataCollectionList`1"/>.
        /// </summary>
        /// <param name="color">The color to be added to the end of the <see cref="T:C1.DataCollection.C1DataCollectionList`1"/>.</param>
        /// <param name="colorName">The color's name.</param>
        /// <param name="description">The color's description.</param>
        public void Add(Color color, string colorName, string description)
        {
            Add(new ColorPaletteEntry(color, colorName, description));
        }

        /// <summary>
        /// Sets the <see cref="Color"/> at the specified index in <see cref="T:C1.DataCollection.C1DataCollectionList`1"/>.
        /// </summary>
        /// <param name="index">The index of the item to set.</param>
        /// <param name="color">The new color to set at the specified index.</param>
        public void Set(int index, Color color)
        {
            // Replaces the color in place and renames the entry to Color.ToString(). The
            // description is kept. The index must point at an existing entry.
            this[index].SetColor(color);
        }

        /// <summary>
        /// Sets the <see cref="Color"/> at the specified index in <see cref="T:C1.DataCollection.C1DataCollectionList`1"/>.
        /// </summary>
        /// <param name="index">The index of the item to set.</param>
        /// <param name="color">The new color to set at the specified index.</param>
        /// <param name="colorName">The color's name.</param>
        public void Set(int index, Color color, string colorName)
        {
            // Changes only the color and the name. The description stays, which is how the
            // built-in themes keep Office's descriptions.
            this[index].SetColor(color, colorName);
        }

        /// <summary>
        /// Creates a deep copy of this <see cref="ColorPalette"/> instance.
        /// </summary>
        /// <param name="themeName">The name of the new color palette.</param>
        /// <returns>A newly created copy of this <see cref="ColorPalette"/>.</returns>
        public ColorPalette Clone(string themeName)
        {
            // Creates new entry objects instead of sharing them, so Set on the copy leaves this
            // palette unchanged.
            ColorPalette p = new ColorPalette(themeName);
            foreach (var entry in (IEnumerable<ColorPaletteEntry>)this)
            {
                p.Add(new ColorPaletteEntry(entry.Color, entry.ColorName, entry.Description));
            }
            return p;
        }

        /// <summary>
        /// Gets a color palette with specific theme.
        /// </summary>
        /// <param name="colorPalette">A <see cref="Office2007ColorTheme"/> specifying which palette to return.</param>
        /// <returns>The color palette of the specified color theme.</returns>
        public static ColorPalette GetColorPalette(Office2007ColorTheme colorPalette)
        {
            // Builds the table on the first request. Later calls return the same shared instances,
            // so changes made to a returned palette are seen by every later caller.
            if (_builtIns == null)
            {
                BuildThemeTable();
            }
            // This is the Dictionary indexer: a theme value with no table entry throws
            // KeyNotFoundException.
            return _builtIns[colorPalette];
        }

        // builds the table lazily.
        private static void BuildThemeTable()
        {
            // The table is assigned before it is filled. The palettes are stored by reference, so
            // entries added after storing still appear in the table.
            _builtIns = new Dictionary<Office2007ColorTheme, ColorPalette>();

            // standard colors
            ColorPalette standardColors = new ColorPalette("Standard");
            _builtIns[Office2007ColorTheme.Standard] = standardColors;
            // Standard and Highlight use the two-argument Add, so their descriptions are empty
            // strings.
            standardColors.Add(Rgb(0xC00000), "Dark Red");
            standardColors.Add(Rgb(0xFF0000), "Red");
            standardColors.Add(Rgb(0xFFC000), "Orange");
            standardColors.Add(Rgb(0xFFFF00), "Yellow");
            standardColors.Add(Rgb(0x92D050), "Light Green");
            standardColors.Add(Rgb(0x00B050), "Green");
            standardColors.Add(Rgb(0x00B0F0), "Light Blue");
            standardColors.Add(Rgb(0x0070C0), "Blue");
            standardColors.Add(Rgb(0x002060), "Dark Blue");
            standardColors.Add(Rgb(0x7030A0), "Purple");

            // highlight colors
            ColorPalette highlightPalette = new ColorPalette("Highlight");
            // Highlight is built on its own, outside the clone chain. Its Yellow and Red use the
            // same values as Standard's, but each palette holds separate entry objects.
            _builtIns[Office2007ColorTheme.Highlight] = highlightPalette;
            highlightPalette.Add(Rgb(0xFFFF00), "Yellow");
            highlightPalette.Add(Rgb(0x00FF00), "Bright Green");
            highlightPalette.Add(Rgb(0xFF00FF), "Pink");
            highlightPalette.Add(Rgb(0x0000FF), "Blue");
            highlightPalette.Add(Rgb(0xFF0000), "Red");
            highlightPalette.Add(Rgb(0x008080), "Teal");
            highlightPalette.Add(Rgb(0x008000), "Green");
            highlightPalette.Add(Rgb(0x800080), "Violet");
            highlightPalette.Add(Rgb(0x808080), "Gray-50%");
            highlightPalette.Add(Rgb(0x000000), "Black");

            // Office
            ColorPalette palette = new ColorPalette("Office");
            // Office is the only theme built with descriptions. Its ten entries, indices 0 to 9,
            // are the slots every Set below relies on.
            _builtIns[Office2007ColorTheme.Office] = palette;
            palette.Add(Rgb(0xFFFFFF), "White", "Background 1");
            palette.Add(Rgb(0x000000), "Black", "Text 1");
            palette.Add(Rgb(0xEEECE1), "Tan", "Background 2");
            palette.Add(Rgb(0x1F497D), "Dark Blue", "Text 2");
            palette.Add(Rgb(0x4F81BD), "Blue", "Accent 1");
            palette.Add(Rgb(0xC0504D), "Red", "Accent 2");
            palette.Add(Rgb(0x9BBB59), "Olive Green", "Accent 3");
            palette.Add(Rgb(0x8064A2), "Purple", "Accent 4");
            palette.Add(Rgb(0x4BACC6), "Aqua", "Accent 5");
            palette.Add(Rgb(0xF79646), "Orange", "Accent 6");

            // Grayscale
            palette = palette.Clone("GrayScale");
            _builtIns[Office2007ColorTheme.GrayScale] = palette;
            // After this, index 2 has the name White but keeps the description Background 2. Names
            // also repeat across entries (Gray-25% at 4 and 5), so a name does not identify an
            // entry; lookups go by Color.
            palette.Set(2, Rgb(0xF8F8F8), "White");
            palette.Set(3, Rgb(0x000000), "Black");
            palette.Set(4, Rgb(0xDDDDDD), "Gray-25%");
            palette.Set(5, Rgb(0xB2B2B2), "Gray-25%");
            palette.Set(6, Rgb(0x969696), "Gray-50%");
            palette.Set(7, Rgb(0x808080), "Gray-50%");
            palette.Set(8, Rgb(0x5F5F5F), "Gray-80%");
            palette.Set(9, Rgb(0x4D4D4D), "Gray-80%");

            // Apex
            palette = palette.Clone("Apex");
            _builtIns[Office2007ColorTheme.Apex] = palette;
            palette.Set(2, Rgb(0xC9C2D1), "Lavender");
            palette.Set(3, Rgb(0x69676D), "Gray-50%");
            palette.Set(4, Rgb(0xCEB966), "Tan");
            palette.Set(5, Rgb(0x9CB084), "Olive Green");
            palette.Set(6, Rgb(0x6BB1C9), "Aqua");
            palette.Set(7, Rgb(0x6585CF), "Blue");
            palette.Set(8, Rgb(0x7E6BC9), "Lavender");
            palette.Set(9, Rgb(0xA379BB), "Lavender");

            // Aspect
            palette = palette.Clone("Aspect");
            _builtIns[Office2007ColorTheme.Aspect] = palette;
            palette.Set(2, Rgb(0xE3DED1), "Tan");
            palette.Set(3, Rgb(0x323232), "Gray-80%");
            palette.Set(4, Rgb(0xF07F09), "Orange");
            palette.Set(5, Rgb(0x9F2936), "Red");
            palette.Set(6, Rgb(0x1B587C), "Dark Blue");
            palette.Set(7, Rgb(0x4E8542), "Dark Green");
            palette.Set(8, Rgb(0x604878), "Dark Purple");
            palette.Set(9, Rgb(0xC19859), "Tan");

            // Civic
            palette = palette.Clone("Civic");
            _builtIns[Office2007ColorTheme.Civic] = palette;
            palette.Set(2, Rgb(0xC5D1D7), "Ice Blue");
            palette.Set(3, Rgb(0x646B86), "Blue-Gray");
            palette.Set(4, Rgb(0xD16349), "Red");
            palette.Set(5, Rgb(0xCCB400), "Dark Yellow");
            palette.Set(6, Rgb(0x8CADAE), "Teal");
            palette.Set(7, Rgb(0x8C7B70), "Brown");
            palette.Set(8, Rgb(0x8FB08C), "Green");
            palette.Set(9, Rgb(0xD19049), "Orange");

            // Concourse
            palette = palette.Clone("Concourse");
            _builtIns[Office2007ColorTheme.Concourse] = palette;
            palette.Set(2, Rgb(0xDEF5FA), "Light Turquoise");
            palette.Set(3, Rgb(0x464646), "Gray-80%");
            palette.Set(4, Rgb(0x2DA2BF), "Turquoise");
            palette.Set(5, Rgb(0xDA1F28), "Red");
            palette.Set(6, Rgb(0xEB641B), "Orange");
            palette.Set(7, Rgb(0x39639D), "Blue");
            palette.Set(8, Rgb(0x474B78), "Indigo");
            palette.Set(9, Rgb(0x7D3C4A), "Dark Red");

            // Equity
            palette = palette.Clone("Equity");
            _builtIns[Office2007ColorTheme.Equity] = palette;
            palette.Set(2, Rgb(0xE9E5DC), "Tan");
            palette.Set(3, Rgb(0x696464), "Gray-50%");
            palette.Set(4, Rgb(0xD34817), "Orange");
            palette.Set(5, Rgb(0x9B2D1F), "Dark Red");
            palette.Set(6, Rgb(0xA28E6A), "Brown");
            palette.Set(7, Rgb(0x956251), "Brown");
            palette.Set(8, Rgb(0x918485), "Gray-50%");
            palette.Set(9, Rgb(0x855D5D), "Brown");

            // Flow
            palette = palette.Clone("Flow");
            _builtIns[Office2007ColorTheme.Flow] = palette;
            palette.Set(2, Rgb(0xDBF5F9), "Light Turquoise");
            palette.Set(3, Rgb(0x04617B), "Dark Teal");
            palette.Set(4, Rgb(0x0F6FC6), "Blue");
            palette.Set(5, Rgb(0x009DD9), "Turquoise");
            palette.Set(6, Rgb(0x0BD0D9), "Turquoise");
            palette.Set(7, Rgb(0x10CF9B), "Bright Green");
            palette.Set(8, Rgb(0x7CCA62), "Green");
            palette.Set(9, Rgb(0xA5C249), "Lime");

            // Foundry
            palette = palette.Clone("Foundry");
            _builtIns[Office2007ColorTheme.Foundry] = palette;
            palette.Set(2, Rgb(0xEAEBDE), "Tan");
            palette.Set(3, Rgb(0x676A55), "Olive Green");
            palette.Set(4, Rgb(0x72A376), "Green");
            palette.Set(5, Rgb(0xB0CCB0), "Light Green");
            palette.Set(6, Rgb(0xA8CDD7), "Sky Blue");
            palette.Set(7, Rgb(0xC0BEAF), "Tan");
            palette.Set(8, Rgb(0xCEC597), "Tan");
            palette.Set(9, Rgb(0xE8B7B7), "Rose");

            // Median
            palette = palette.Clone("Median");
            _builtIns[Office2007ColorTheme.Median] = palette;
            palette.Set(2, Rgb(0xEBDDC3), "Tan");
            palette.Set(3, Rgb(0x775F55), "Brown");
            palette.Set(4, Rgb(0x94B6D2), "Ice Blue");
            palette.Set(5, Rgb(0xDD8047), "Orange");
            palette.Set(6, Rgb(0xA5AB81), "Olive Green");
            palette.Set(7, Rgb(0xD8B25C), "Gold");
            palette.Set(8, Rgb(0x7BA79D), "Green");
            palette.Set(9, Rgb(0x968C8C), "Gray-50%");

            // Metro
            palette = palette.Clone("Metro");
            _builtIns[Office2007ColorTheme.Metro] = palette;
            palette.Set(2, Rgb(0xD6ECFF), "Light Blue");
            palette.Set(3, Rgb(0x4E5B6F), "Blue-Gray");
            palette.Set(4, Rgb(0x7FD13B), "Green");
            palette.Set(5, Rgb(0xEA157A), "Pink");
            palette.Set(6, Rgb(0xFEB80A), "Gold");
            palette.Set(7, Rgb(0x00ADDC), "Turquoise");
            palette.Set(8, Rgb(0x738AC8), "Periwinkle");
            palette.Set(9, Rgb(0x1AB39F), "Teal");

            // Module
            palette = palette.Clone("Module");
            _builtIns[Office2007ColorTheme.Module] = palette;
            palette.Set(2, Rgb(0xD4D4D6), "Gray-25%");
            palette.Set(3, Rgb(0x5A6378), "Blue-Gray");
            palette.Set(4, Rgb(0xF0AD00), "Gold");
            palette.Set(5, Rgb(0x60B5CC), "Aqua");
            palette.Set(6, Rgb(0xE66C7D), "Rose");
            palette.Set(7, Rgb(0x6BB76D), "Green");
            palette.Set(8, Rgb(0xE88651), "Orange");
            palette.Set(9, Rgb(0xC64847), "Red");

            // Opulent
            palette = palette.Clone("Opulent");
            _builtIns[Office2007ColorTheme.Opulent] = palette;
            palette.Set(2, Rgb(0xF4E7ED), "Lavender");
            palette.Set(3, Rgb(0xB13F9A), "Pink");
            palette.Set(4, Rgb(0xB83D68), "Pink");
            palette.Set(5, Rgb(0xAC66BB), "Purple");
            palette.Set(6, Rgb(0xDE6C36), "Orange");
            palette.Set(7, Rgb(0xF9B639), "Gold");
            palette.Set(8, Rgb(0xCF6DA4), "Pink");
            palette.Set(9, Rgb(0xFA8D3D), "Orange");

            // Oriel
            palette = palette.Clone("Oriel");
            _builtIns[Office2007ColorTheme.Oriel] = palette;
            palette.Set(2, Rgb(0xFFF39D), "Light Yellow");
            palette.Set(3, Rgb(0x575F6D), "Blue-Gray");
            palette.Set(4, Rgb(0xFE8637), "Orange");
            palette.Set(5, Rgb(0x7598D9), "Blue");
            palette.Set(6, Rgb(0xB32C16), "Red");
            palette.Set(7, Rgb(0xF5CD2D), "Gold");
            palette.Set(8, Rgb(0xAEBAD5), "Ice Blue");
            palette.Set(9, Rgb(0x777C84), "Gray-50%");

            // Origin
            palette = palette.Clone("Origin");
            _builtIns[Office2007ColorTheme.Origin] = palette;
            palette.Set(2, Rgb(0xDDE9EC), "Ice Blue");
            palette.Set(3, Rgb(0x464653), "Indigo");
            palette.Set(4, Rgb(0x727CA3), "Blue-Gray");
            palette.Set(5, Rgb(0x9FB8CD), "Ice Blue");
            palette.Set(6, Rgb(0xD2DA7A), "Lime");
            palette.Set(7, Rgb(0xFADA7A), "Light Yellow");
            palette.Set(8, Rgb(0xB88472), "Brown");
            palette.Set(9, Rgb(0x8E736A), "Brown");

            // Paper
            palette = palette.Clone("Paper");
            _builtIns[Office2007ColorTheme.Paper] = palette;
            palette.Set(2, Rgb(0xFEFAC9), "Light Yellow");
            palette.Set(3, Rgb(0x444D26), "Dark Green");
            palette.Set(4, Rgb(0xA5B592), "Olive Green");
            palette.Set(5, Rgb(0xF3A447), "Orange");
            palette.Set(6, Rgb(0xE7BC29), "Gold");
            palette.Set(7, Rgb(0xD092A7), "Lavender");
            palette.Set(8, Rgb(0x9C85C0), "Lavender");
            palette.Set(9, Rgb(0x809EC2), "Blue-Gray");

            // Solstice
            palette = palette.Clone("Solstice");
            _builtIns[Office2007ColorTheme.Solstice] = palette;
            palette.Set(2, Rgb(0xE7DEC9), "Tan");
            palette.Set(3, Rgb(0x4F271C), "Brown");
            palette.Set(4, Rgb(0x3891A7), "Aqua");
            palette.Set(5, Rgb(0xFEB80A), "Gold");
            palette.Set(6, Rgb(0xC32D2E), "Red");
            palette.Set(7, Rgb(0x84AA33), "Green");
            palette.Set(8, Rgb(0x964305), "Brown");
            palette.Set(9, Rgb(0x475A8D), "Indigo");

            // Technic
            palette = palette.Clone("Technic");
            _builtIns[Office2007ColorTheme.Technic] = palette;
            palette.Set(2, Rgb(0xD4D2D0), "Gray-25%");
            palette.Set(3, Rgb(0x3B3B3B), "Gray-80%");
            palette.Set(4, Rgb(0x6EA0B0), "Aqua");
            palette.Set(5, Rgb(0xCCAF0A), "Gold");
            palette.Set(6, Rgb(0x8D89A4), "Lavender");
            palette.Set(7, Rgb(0x748560), "Olive Green");
            palette.Set(8, Rgb(0x9E9273), "Brown");
            palette.Set(9, Rgb(0x7E848D), "Gray-50%");

            // Trek
            palette = palette.Clone("Trek");
            _builtIns[Office2007ColorTheme.Trek] = palette;
            palette.Set(2, Rgb(0xFBEEC9), "Light Yellow");
            palette.Set(3, Rgb(0x4E3B30), "Brown");
            palette.Set(4, Rgb(0xF0A22E), "Orange");
            palette.Set(5, Rgb(0xA5644E), "Brown");
            palette.Set(6, Rgb(0xB58B80), "Brown");
            palette.Set(7, Rgb(0xC3986D), "Brown");
            palette.Set(8, Rgb(0xA19574), "Brown");
            palette.Set(9, Rgb(0xC17529), "Orange");

            // Urban
            palette = palette.Clone("Urban");
            _builtIns[Office2007ColorTheme.Urban] = palette;
            palette.Set(2, Rgb(0xDEDEDE), "Gray-25%");
            palette.Set(3, Rgb(0x424456), "Blue-Gray");
            palette.Set(4, Rgb(0x53548A), "Indigo");
            palette.Set(5, Rgb(0x438086), "Teal");
            palette.Set(6, Rgb(0xA04DA3), "Purple");
            palette.Set(7, Rgb(0xC4652D), "Orange");
            palette.Set(8, Rgb(0x8B5D3D), "Brown");
            palette.Set(9, Rgb(0x5C92B5), "Blue-Gray");

            // Verve
            palette = palette.Clone("Verve");
            _builtIns[Office2007ColorTheme.Verve] = palette;
            palette.Set(2, Rgb(0xD2D2D2), "Gray-25%");
            palette.Set(3, Rgb(0x666666), "Gray-50%");
            palette.Set(4, Rgb(0xFF388C), "Pink");
            palette.Set(5, Rgb(0xE40059), "Pink");
            palette.Set(6, Rgb(0x9C007F), "Plum");
            palette.Set(7, Rgb(0x68007F), "Dark Purple");
            palette.Set(8, Rgb(0x005BD3), "Blue");
            palette.Set(9, Rgb(0x00349E), "Dark Blue");
        }

        // converts 32-bit integer to RGB, assumes alpha of 255.
        private static Color Rgb(int rgb)
        {
            // Masks and shifts out each byte of a 0xRRGGBB value: 0x123456 gives red 0x12, green
            // 0x34 and blue 0x56. The masks drop any bits above the low 24, and alpha is always
            // 255.
            byte redValue = (byte)((rgb & 0xFF0000) >> 16);
            byte greenValue = (byte)((rgb & 0x00FF00) >> 8);
            byte blueValue = (byte)(rgb & 0x0000FF);
            return Color.FromArgb(255, redValue, greenValue, blueValue);
        }
    }
}
