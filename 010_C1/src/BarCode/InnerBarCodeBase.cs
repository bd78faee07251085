/*
 * Base for symbology encoders that turn a string into bytes and then into a symbol; subclasses
 * decide its size and drawing. Assigning Value runs OnProcessValue and StringToByteArray
 * immediately with the current Encoding and resets the converted flag. ConvertCode then runs
 * OnConvertCode at most once per value, and both CalculateSize and Render call it first.
 * CalculateSize settles the module size, from either the subclass's automatic rule or the fixed
 * size, and stores the size that Render later copies into m_DrawSize. The drawing helpers add the
 * location given to Render to every shape before passing it to the IDrawingDevice.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Media;

namespace C1.BarCode
{
    internal abstract class InnerBarCodeBase
    {
        /// <summary>
        /// Characters in this range are not encoded as text. StringToByteArray writes each one as a
        /// single byte equal to its code minus SpecialCharConv, so U+2000 gives 0xF0 and U+200F
        /// gives 0xFF.
        /// </summary>
        protected const char SpecialCharFrom = '\u2000';
        protected const char SpecialCharTo = '\u200f';
        protected const short SpecialCharConv = 0x1f10;
        protected const float TWIPS_PER_INCH = 1440;

        // public propertly
        public bool CheckDigit = true;
        /// <summary>
        /// -1 means no module size has been set. ConvertModuleSize converts any other value from
        /// micrometres to pixels.
        /// </summary>
        public double InnerModuleSize = -1;
        private double m_FixedMoudleSize = -1;
        private bool m_IsAutoModuleSize = true;
        public double MinHeight = -1;
        public int DpiX = 96;
        public int DpiY = 96;
        public int BarAdjustX;
        public int BarAdjustY;
        /// <summary>
        /// Percentage applied by CalcBarRatio; 100 leaves values unchanged.
        /// </summary>
        public int BarRatio = 100;
        /// <summary>
        /// The wrapper sets this before each CalculateSize, using 0 by 0 when no size was
        /// requested.
        /// </summary>
        public Size ClipSize = new Size(0, 0);
        public Size m_RealSize;
        public Size m_DrawSize;
        public Size m_AllSize;
        public int FixLength = -1;

        private static readonly Encoding DEFAULT_ENCODING = BarCodeOptionsBase.DEFAULT_ENCODING;
        private Encoding _encoding = DEFAULT_ENCODING;
        public GS1CompositeType GS1CompositeType;

        // private protected
        private Point _offset;
        private string m_Value;
        protected bool m_IsBinary;
        private bool m_linkage;
        protected byte[] m_Symbol;
        protected byte[] gi;
        protected double m_DataWidth;
        protected double m_yModule;
        /// <summary>
        /// Set by ConvertCode and reset by the Value setter, so a new value is converted again on
        /// the same instance.
        /// </summary>
        private bool _converted;

        protected InnerBarCodeBase()
        {
        }

        protected bool Linkage
        {
            get { return m_linkage; }
            set { m_linkage = value; }
        }

        public double FixedMoudleSize
        {
            get { return m_FixedMoudleSize; }
            set { m_FixedMoudleSize = value; }
        }

        public bool IsAutoModuleSize
        {
            get { return m_IsAutoModuleSize; }
            set { m_IsAutoModuleSize = value; }
        }

        public virtual Encoding Encoding
        {
            get { return _encoding ?? DEFAULT_ENCODING; }
            // Neither the getter nor the setter ever yields null; both fall back to the default
            // encoding.
            set { _encoding = value ?? DEFAULT_ENCODING; }
        }

        public string Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
                _converted = false;
                // A null value skips encoding and leaves m_Symbol as it was. A fresh encoder holds
                // null there, which OnConvertCode rejects.
                if (m_Value != null)
                {
                    // Cleared before OnProcessValue runs, so an override that sets it does so for
                    // this value only.
                    m_IsBinary = false;
                    string temp = OnProcessValue(m_Value);
                    // Uses the Encoding in effect at assignment. Changing Encoding afterwards does
                    // not re-encode the stored bytes.
                    m_Symbol = StringToByteArray(temp, Encoding);
                }
            }
        }

        #region comparison base
#pragma warning disable IDE1006 // Naming Styles
        internal static byte[] StringToByteArray(string str, Encoding encoding)
#pragma warning restore IDE1006 // Naming Styles
        {
            // /////////////////////////////////
            // Characters from "\u2000" to "\u200f" stand for extended codes.
            // Such a character is written as the byte (character code - 0x1f10).
            // /////////////////////////////////
            var buf = new byte[encoding.GetByteCount(str.ToCharArray())];
            var dstIndex = 0;
            var srcIndex = 0;
            var firstIndex = 0;
            var index = srcIndex;
            for (; index < str.Length; index++)
            {
                if (str[index] >= SpecialCharFrom && str[index] <= SpecialCharTo)
                {
                    // when special character,
                    // convert next one charcode from the character.
                    if (index != firstIndex)
                    {
                        // when other character move remaining
                        byte[] newCodes = encoding.GetBytes(str.Substring(firstIndex, index - firstIndex));
                        Array.Copy(newCodes, 0, buf, dstIndex, newCodes.Length);
                        dstIndex += newCodes.Length;
                    }
                    // The next ordinary run starts after the special character.
                    firstIndex = index + 1;
                    // change code already.
                    buf[dstIndex++] = (byte)(str[index] - SpecialCharConv);
                }
            }
            // Flushes the run after the last special character, or the whole string when there was
            // none.
            if (index != firstIndex)
            {
                // when other character move remaining
                byte[] newCodes = encoding.GetBytes(str.Substring(firstIndex, index - firstIndex));
                Array.Copy(newCodes, 0, buf, dstIndex, newCodes.Length);
                dstIndex += newCodes.Length;
            }
            var retBuf = new byte[dstIndex];
            Array.Copy(buf, 0, retBuf, 0, dstIndex);
            return retBuf;
        }
        #endregion

        public virtual string Label
        {
            get
            {
                return m_Value;
            }
        }

        public virtual bool HasFnc1Support
        {
            get
            {
                return false;
            }
        }

        public QuietZone DefaultQuietZone { get; } = new QuietZone();

        /// <summary>
        /// Runs the subclass conversion at most once until Value is assigned again. If
        /// OnConvertCode throws, the flag stays false and the next call tries again.
        /// </summary>
        public void ConvertCode()
        {
            if (_converted)
            {
                return;
            }

            OnConvertCode();
            _converted = true;
        }

        public Size CalculateSize()
        {
            ConvertCode();
            // Automatic sizing is left to the subclass. Otherwise the fixed size is copied
            // straight into InnerModuleSize, including its -1 default when none was given.
            if (m_IsAutoModuleSize)
            {
                CalculateAutoModuleSize();
            }
            else
            {
                InnerModuleSize = FixedMoudleSize;
            }
            // Both stored sizes receive the subclass's result. Render copies m_RealSize, so the
            // size must be computed before drawing.
            m_AllSize = m_RealSize = OnCalculateSize();

            return m_AllSize;
        }

        public void Render(IDrawingDevice dc, Color fillColor, Point location)
        {
            // The drawing helpers add this offset, so subclasses draw in coordinates local to the
            // symbol.
            _offset = location;
            m_DrawSize = m_RealSize;
            ConvertCode();
            OnRender(dc, fillColor);
        }

        protected virtual string OnProcessValue(string value)
        {
            return value;
        }

        protected virtual void OnConvertCode()
        {
            // NotHaveValue is raised for null or empty bytes, which includes an empty string
            // value.
            if (m_Symbol == null || m_Symbol.Length == 0)
            {
                throw new BarCodeException(BarCodeException.EnumErrorCode.NotHaveValue);
            }

            // Any composite type other than None turns on Linkage for the subclass.
            if (GS1CompositeType != GS1CompositeType.None)
            {
                Linkage = true;
            }
        }

        protected abstract void CalculateAutoModuleSize();

        /// <summary>
        /// Uses 25400 micrometres per inch. val * dpi is integer arithmetic before the division;
        /// for example, 254 at 96 dpi gives 24384 / 25400 = 0.96 pixels.
        /// </summary>
        protected double MicronMeterToPixel(int val, int dpi)
        {
            return val * dpi / 25400d;
        }

        protected virtual void ConvertModuleSize()
        {
            // Skips the -1 unset marker. The stored size is truncated to whole micrometres, and a
            // converted size below one pixel is raised to 1, so 0.96 becomes 1.
            if (InnerModuleSize != -1)
            {
                InnerModuleSize = MicronMeterToPixel((int)InnerModuleSize, DpiX);
                if (InnerModuleSize < 1)
                {
                    InnerModuleSize = 1;
                }
            }
        }

        protected double CalcBarRatio(double val)
        {
            // Zero maps to 1 rather than 0. Any other value is scaled by BarRatio percent, so 3 at
            // 150 gives 4.5.
            if (val == 0)
            {
                return 1;
            }
            return val * BarRatio / 100d;
        }

        protected void DrawCompositeSeperatorBar(IDrawingDevice dc, Color fillColor,
                                                            double x1, double y1, double x2, double y2,
                                                            int moduleCount, int moduleIndex, int module,
                                                            int leftOffset, int rightOffset)
        {
            // Works in module units. Only modules from leftOffset to moduleCount - rightOffset - 1
            // may be dark. A bar overlapping either edge is shortened by the overhanging modules
            // times InnerModuleSize, and a bar wholly outside that range is not drawn.
            var forceLight = IsForceLight(moduleCount,
                                          moduleIndex,
                                          module,
                                          leftOffset,
                                          rightOffset,
                                          out var leftEraseCount,
                                          out var rightEraseCount);
            if (!forceLight)
            {
                if (leftEraseCount != 0)
                {
                    x1 += InnerModuleSize * leftEraseCount;
                }
                if (rightEraseCount != 0)
                {
                    x2 -= InnerModuleSize * rightEraseCount;
                }
                DrawBar(dc, fillColor, x1, y1, x2, y2);
            }
        }

        protected void DrawBar(IDrawingDevice dc, Color fillColor, double x1, double y1, double x2, double y2)
        {
            // Coordinates are put in order so x1 is the left edge; x2 and y2 then become width and
            // height.
            if (x2 < x1)
            {
                var tmp = x1;
                x1 = x2;
                x2 = tmp;
            }

            x2 -= x1;
            y2 -= y1;

            // Nothing is drawn when DpiX is -1. The adjustments add pixels to width and height but
            // never shrink either below 1.
            if (DpiX != -1)
            {
                if (BarAdjustX != 0)
                {
                    x2 += BarAdjustX;
                    if (x2 < 1)
                    {
                        x2 = 1;
                    }
                }
                if (BarAdjustY != 0)
                {
                    y2 += BarAdjustY;
                    if (y2 < 1)
                    {
                        y2 = 1;
                    }
                }
                FillRectangle(dc, new Rect((float)x1, (float)y1, (float)x2, (float)y2), fillColor);
            }
        }

        protected void FillPolygon(IDrawingDevice dc, Point[] bounds)
        {
            var pt = new Point[bounds.Length];
            for (var i = 0; i < bounds.Length; i++)
            {
                var p = bounds[i];
                pt[i] = new Point(p.X + _offset.X, p.Y + _offset.Y);
            }

            dc.FillPolygon(pt);
        }

        protected void DrawEllipse(IDrawingDevice dc, Point center, double rx, double ry, double width)
        {
            dc.DrawEllipse(
                new Point(center.X + _offset.X, center.Y + _offset.Y),
                rx,
                ry,
                width);
        }

        /// <summary>
        /// Returns true when the bar lies wholly outside the allowed range. With moduleCount 10,
        /// leftOffset 2 and rightOffset 1, the range is modules 2 to 8. A bar at index 1 with width
        /// 3 spans 1 to 3 and gets leftEraseCount 1, while a bar at index 9 returns true.
        /// </summary>
        protected static bool IsForceLight(int moduleCount, int moduleIndex, int module,
                                           int leftOffset, int rightOffset,
                                           out int leftEraseCount, out int rightEraseCount)
        {
            leftEraseCount = rightEraseCount = 0;

            int forceLightStart = leftOffset;
            int forceLightEnd = moduleCount - rightOffset - 1;
            int start = moduleIndex;
            int end = moduleIndex + module - 1;

            // is light offset 
            if (end < forceLightStart || start > forceLightEnd)
            {
                return true;
            }

            if (start < forceLightStart && end >= forceLightStart)
            {
                leftEraseCount = forceLightStart - start;
            }
            if (start <= forceLightEnd && end > forceLightEnd)
            {
                rightEraseCount = end - forceLightEnd;
            }

            return false;
        }

        private void FillRectangle(IDrawingDevice dc, Rect bounds, Color fillColor)
        {
            var rect = new Rect
            {
                X = bounds.X + _offset.X,
                Y = bounds.Y + _offset.Y,
                Width = bounds.Width,
                Height = bounds.Height
            };
            dc.FillRectangle(rect);
        }

        protected abstract void OnRender(IDrawingDevice dc, Color fillColor);
        protected abstract Size OnCalculateSize();
    }
}
