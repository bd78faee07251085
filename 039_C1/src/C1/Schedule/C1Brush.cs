/*
 * Holds a two-colour fill with a style and serializes it through ISerializable, writing only the
 * fields that the style needs. Colours travel as comma-separated "A, R, G, B" text: GetARGBstring
 * writes it and ParseARGBString reads it back. Every property setter and the deserializing
 * constructor end by calling the overridable OnPropertyChanged hook.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace C1.Schedule
{
    [Serializable]
    public class C1Brush : ISerializable
    {
        public C1Brush()
        {
        }

        /// <summary>
        /// Both colours start as ColorFromArgb(0), with all four channels zero, which is a real
        /// ARGB value and not Color.Empty; a deserialized brush keeps these defaults for any colour
        /// its style did not write.
        /// </summary>
        private Color _backColor = ColorFromArgb(0);
        private Color _foreColor = ColorFromArgb(0);
        private C1BrushStyleEnum _style;

        public Color ForeColor
        {
            get
            {
                return _foreColor;
            }
            set
            {
                _foreColor = value;
                OnPropertyChanged();
            }
        }

        public Color BackColor
        {
            get
            {
                return _backColor;
            }
            set
            {
                _backColor = value;
                OnPropertyChanged();
            }
        }

        public C1BrushStyleEnum Style
        {
            get
            {
                return _style;
            }
            set
            {
                _style = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Occurs when the value of any brush property is changed.
        /// </summary>
        protected virtual void OnPropertyChanged()
        {
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Transparent writes only the style, and Solid also writes backColor. Every other style
            // writes both colours. The reading constructor mirrors this order.
            info.AddValue("style", _style, typeof(C1BrushStyleEnum));
            if (_style != C1BrushStyleEnum.Transparent)
            {
                info.AddValue("backColor", GetARGBstring(_backColor));
                if (_style != C1BrushStyleEnum.Solid)
                    info.AddValue("foreColor", GetARGBstring(_foreColor));
            }
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected C1Brush(SerializationInfo info, StreamingContext context)
        {
            // The style is read first because it decides which colour entries exist in the stream,
            // so reading must follow the same order as GetObjectData.
            _style = (C1BrushStyleEnum)info.GetValue("style", typeof(C1BrushStyleEnum));
            if (_style != C1BrushStyleEnum.Transparent)
            {
                string s = info.GetString("backColor");
                _backColor = ParseARGBString(s);
                if (_style != C1BrushStyleEnum.Solid)
                {
                    s = info.GetString("foreColor");
                    _foreColor = ParseARGBString(s);
                }
            }
            // The hook runs once, after every field is restored, so an override sees a complete
            // brush; as a virtual call from a constructor it runs before any derived constructor
            // body.
            OnPropertyChanged();
        }

        /// <summary>
        /// Example: Color.FromArgb(255, 10, 20, 30) gives "255, 10, 20, 30".
        /// </summary>
        public static string GetARGBstring(Color color)
        {
            return color.A.ToString() + ", " + color.R.ToString() + ", " + 
                color.G.ToString() + ", " + color.B.ToString();
        }

        /// <summary>
        /// Accepts three or four comma-separated parts and fills argb from the last slot backwards,
        /// so "10, 20, 30" sets B=30, G=20, R=10 and leaves A at 0, which is fully transparent; a
        /// part that fails to parse still uses up its slot and leaves 0 there.
        /// </summary>
        public static Color ParseARGBString(string str)
        {
            int[] argb = new int[4];
            bool bEmptyColor = true;
            if (!string.IsNullOrEmpty(str))
            {
                string[] argbstr = str.Split(new char[] { ',' });
                if (argbstr.Length >= 3 && argbstr.Length <= 4)
                {
                    int ifield = 3;
                    for (int i = argbstr.Length - 1; i >= 0; i--)
                    {
                        int n = 0;
                        if (int.TryParse(argbstr[i].Trim(), out n))
                        {
                            argb[ifield] = n;
                            bEmptyColor = false;
                        }
                        --ifield;
                    }
                }
            }

            // Null or empty text, a part count outside 3..4, or no part that parses at all gives
            // Color.Empty; parsed values outside 0..255 make Color.FromArgb throw
            // ArgumentException.
            if (bEmptyColor)
                return Color.Empty;

            return Color.FromArgb(argb[0], argb[1], argb[2], argb[3]);
        }

        internal static Color ColorFromArgb(uint value)
        {
            // In the default unchecked context the cast keeps the bit pattern, so a uint with the
            // top alpha bit set becomes a negative int, which FromArgb still reads as packed ARGB.
            return Color.FromArgb((int)value);
        }

    }
}
