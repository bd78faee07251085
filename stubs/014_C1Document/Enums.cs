// Stand-in for enumerations of the suite's document engine (C1.Document) that the document and
// report engines use and no file of part 014 holds; members as their callers name them.
using System;

namespace C1.Document
{
    public enum AlignHorzEnum
    {
        Left,
        Center,
        Right,
        Justify,
        JustifyChars,
        Near = Left,
        Far = Right,
    }

    public enum AlignVertEnum
    {
        Top,
        Center,
        Bottom,
        Justify,
        Middle = Center,
    }

    public enum WritingMode
    {
        Horizontal,
        VerticalRightToLeft,
        VerticalLeftToRight,
        Default = Horizontal,
    }

    public enum TextFitMode
    {
        None,
        AutoFontSize,
        ShrinkOnly,
        GrowOnly,
        Stretch,
        Ellipsis,
        Default = None,
    }

    public enum BordersSplitMode
    {
        None,
        DoNotSplit,
    }

    public enum DashStyle
    {
        None,
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot,
    }

    public enum ShapeType
    {
        Line,
        Rectangle,
        Ellipse,
        Arc,
        Pie,
        Polygon,
    }

    /// <summary>
    /// The document info fields that an export format writes.
    /// </summary>
    [System.Flags]
    public enum DocumentInfoFields
    {
        None = 0,
        Author = 1,
        Title = 2,
        Subject = 4,
        Keywords = 8,
        Creator = 16,
        Producer = 32,
    }

    /// <summary>
    /// Paper sizes; values up to the last PaperKind member match System.Drawing.Printing.PaperKind.
    /// </summary>
    public enum C1PaperSize
    {
        Default = 0,
        Custom = Default,
        Letter = 1,
        A3 = 8,
        A4 = 9,
        A5 = 11,
        B4 = 12,
        B5 = 13,
        DLEnvelope = 27,
        C5Envelope = 28,
        C3Envelope = 29,
        C4Envelope = 30,
        C6Envelope = 31,
        JapanesePostcard = 43,
        A2 = 66,
        JapaneseDoublePostcard = 69,
        A6 = 70,
        JapaneseEnvelopeKakuNumber2 = 71,
        JapaneseEnvelopeKakuNumber3 = 72,
        JapaneseEnvelopeChouNumber3 = 73,
        JapaneseEnvelopeChouNumber4 = 74,
    }

    /// <summary>
    /// Units of measurement. Twip, Report and Document are 1/1440 inch; Pixel is 1/96 inch; HundredthsOfInch is the printer unit.
    /// </summary>
    public enum UnitTypeEnum
    {
        Twip,
        Inch,
        Point,
        Pixel,
        Millimeter,
        Document,
        Report,
        HundredthsOfInch,
        Dip = Pixel,
        Twips = Twip,
        Mm = Millimeter,
    }

    public enum BarCodeEnum
    {
        None,
        QRCode,
        ECLevelQRCode,
    }

    public enum ParameterType
    {
        String,
        Integer,
        Double,
        Float = Double,
        Boolean,
        Date,
        Time,
        DateTime,
    }

    public enum C1DocumentSourceBusyState
    {
        None,
        Generating,
        Calculating,
        Rendering,
        Render,
        Measure,
        Generative = Generating,
        Ready = None,
    }
}
