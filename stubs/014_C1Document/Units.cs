// Stand-in for the measurement and page types of the suite's document engine (C1.Document.Unit,
// C1PageSettings, C1PaperSizeConverter), written from the report engine's layout and
// Prisarix.Report. Unit conversion is done for real.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace C1.Document
{
    /// <summary>
    /// A length with its unit.
    /// </summary>
    public sealed class Unit : IEquatable<Unit>
    {
        public Unit(double value, UnitTypeEnum units)
        {
            Value = value;
            Units = units;
        }

        public double Value { get; }

        public UnitTypeEnum Units { get; }

        /// <summary>
        /// The length of one unit, in inches.
        /// </summary>
        static double Inches(UnitTypeEnum units)
        {
            switch (units)
            {
                case UnitTypeEnum.Inch:
                    return 1;
                case UnitTypeEnum.Point:
                    return 1 / 72d;
                case UnitTypeEnum.Pixel:
                    return 1 / 96d;
                case UnitTypeEnum.Millimeter:
                    return 1 / 25.4;
                case UnitTypeEnum.HundredthsOfInch:
                    return 1 / 100d;
                default:
                    // Twip, Report and Document
                    return 1 / 1440d;
            }
        }

        public static double Convert(double value, UnitTypeEnum from, UnitTypeEnum to)
        {
            return from == to ? value : value * Inches(from) / Inches(to);
        }

        /// <summary>
        /// Converts to device pixels at <paramref name="dpi"/> dots per inch.
        /// </summary>
        public static double Convert(double value, UnitTypeEnum from, double dpi) => value * Inches(from) * dpi;

        /// <summary>
        /// Converts from device pixels at <paramref name="dpi"/> dots per inch.
        /// </summary>
        public static double Convert(double value, double dpi, UnitTypeEnum to) => value / dpi / Inches(to);

        public double Convert(UnitTypeEnum to) => Convert(Value, Units, to);

        public bool Equals(Unit other) => other is object && Convert(Units) == other.Convert(Units);
        public override bool Equals(object obj) => obj is Unit u && Equals(u);
        public override int GetHashCode() => Convert(UnitTypeEnum.Twip).GetHashCode();
        public override string ToString() => Value.ToString(CultureInfo.InvariantCulture) + Units.ToString().ToLowerInvariant();
    }

    /// <summary>
    /// The paper, orientation and margins of the pages.
    /// </summary>
    public class C1PageSettings
    {
        protected Unit m_width;
        protected Unit m_height;
        protected C1PaperSize m_paperSize;
        protected bool m_landscape;
        protected Unit m_leftMargin;
        protected Unit m_topMargin;
        protected Unit m_rightMargin;
        protected Unit m_bottomMargin;

        /// <summary>
        /// Letter, portrait, with one-inch margins.
        /// </summary>
        public C1PageSettings()
        {
            m_width = new Unit(8.5, UnitTypeEnum.Inch);
            m_height = new Unit(11, UnitTypeEnum.Inch);
            m_paperSize = C1PaperSize.Letter;
            m_leftMargin = m_topMargin = m_rightMargin = m_bottomMargin = new Unit(1, UnitTypeEnum.Inch);
        }

        public C1PageSettings(Unit width, Unit height, C1PaperSize paperSize, bool landscape)
        {
            Width = width;
            Height = height;
            m_paperSize = paperSize;
            Landscape = landscape;
        }

        public Unit Width { get => m_width; set => m_width = value; }
        public Unit Height { get => m_height; set => m_height = value; }

        /// <summary>
        /// A change to a named paper takes that paper's size, sides swapped in landscape.
        /// </summary>
        public C1PaperSize PaperSize
        {
            get => m_paperSize;
            set
            {
                if (value == m_paperSize)
                {
                    return;
                }
                m_paperSize = value;
                var paper = C1PaperSizeConverter.PaperSizes.FindPaper(value);
                if (value != C1PaperSize.Custom && paper != null)
                {
                    var units = m_width?.Units ?? UnitTypeEnum.Inch;
                    var w = new Unit(paper.Width.Convert(units), units);
                    var h = new Unit(paper.Height.Convert(units), units);
                    m_width = m_landscape ? h : w;
                    m_height = m_landscape ? w : h;
                }
            }
        }

        public bool Landscape { get => m_landscape; set => m_landscape = value; }
        public Unit LeftMargin { get => m_leftMargin; set => m_leftMargin = value; }
        public Unit TopMargin { get => m_topMargin; set => m_topMargin = value; }
        public Unit RightMargin { get => m_rightMargin; set => m_rightMargin = value; }
        public Unit BottomMargin { get => m_bottomMargin; set => m_bottomMargin = value; }

        /// <summary>
        /// Copies size, paper, orientation and margins from <paramref name="source"/>.
        /// </summary>
        public void AssignFrom(C1PageSettings source)
        {
            m_width = source.m_width;
            m_height = source.m_height;
            m_paperSize = source.m_paperSize;
            m_landscape = source.m_landscape;
            m_leftMargin = source.m_leftMargin;
            m_topMargin = source.m_topMargin;
            m_rightMargin = source.m_rightMargin;
            m_bottomMargin = source.m_bottomMargin;
        }
    }

    /// <summary>
    /// The sizes of the named papers.
    /// </summary>
    public class C1PaperSizeConverter
    {
        public class Paper
        {
            public Paper(C1PaperSize size, double widthMm, double heightMm)
            {
                Size = size;
                Width = new Unit(widthMm, UnitTypeEnum.Millimeter);
                Height = new Unit(heightMm, UnitTypeEnum.Millimeter);
            }

            public C1PaperSize Size { get; }
            public Unit Width { get; }
            public Unit Height { get; }
        }

        public class PaperList : List<Paper>
        {
            public Paper FindPaper(C1PaperSize size) => Find(p => p.Size == size);

            public Paper this[C1PaperSize size] => FindPaper(size);
        }

        public static readonly PaperList PaperSizes = new PaperList
        {
            new Paper(C1PaperSize.Letter, 215.9, 279.4),
            new Paper(C1PaperSize.A2, 420, 594),
            new Paper(C1PaperSize.A3, 297, 420),
            new Paper(C1PaperSize.A4, 210, 297),
            new Paper(C1PaperSize.A5, 148, 210),
            new Paper(C1PaperSize.A6, 105, 148),
            new Paper(C1PaperSize.B4, 250, 353),
            new Paper(C1PaperSize.B5, 176, 250),
            new Paper(C1PaperSize.JapanesePostcard, 100, 148),
            new Paper(C1PaperSize.JapaneseDoublePostcard, 200, 148),
            new Paper(C1PaperSize.JapaneseEnvelopeKakuNumber2, 240, 332),
            new Paper(C1PaperSize.JapaneseEnvelopeKakuNumber3, 216, 277),
            new Paper(C1PaperSize.JapaneseEnvelopeChouNumber3, 120, 235),
            new Paper(C1PaperSize.JapaneseEnvelopeChouNumber4, 90, 205),
            new Paper(C1PaperSize.DLEnvelope, 110, 220),
            new Paper(C1PaperSize.C3Envelope, 324, 458),
            new Paper(C1PaperSize.C4Envelope, 229, 324),
            new Paper(C1PaperSize.C5Envelope, 162, 229),
            new Paper(C1PaperSize.C6Envelope, 114, 162),
        };
    }
}
