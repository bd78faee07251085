// Stand-in for the barcode engine's small types (namespace C1.BarCode) that C1.WPF.BarCode's
// files use: the IBarCode, INotify and IDrawingDevice interfaces, the QuietZone margins and the
// enums, with the members that those files call.
using System.Windows;

namespace C1.BarCode
{
    /// <summary>
    /// A barcode symbology as its control uses it.
    /// </summary>
    internal interface IBarCode
    {
    }

    /// <summary>
    /// Told by an options object that one of its settings changed.
    /// </summary>
    internal interface INotify
    {
        void ChangeValue(object sender);
    }

    /// <summary>
    /// What a symbology engine draws its modules with.
    /// </summary>
    internal interface IDrawingDevice
    {
        void FillRectangle(Rect bounds);
        void FillPolygon(Point[] bounds);
        void DrawEllipse(Point center, double rx, double ry, double width);
    }

    /// <summary>
    /// The blank margins around a symbol.
    /// </summary>
    internal class QuietZone
    {
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }

    internal enum GS1CompositeType
    {
        None,
    }

    internal enum QRCodeModel
    {
        Model1,
        Model2,
    }

    /// <summary>
    /// The DataMatrix error checking modes: ECC 000 to 140, or ECC 200.
    /// </summary>
    internal enum DataMatrixEccMode
    {
        ECC000,
        ECC050,
        ECC080,
        ECC100,
        ECC140,
        ECC200,
    }

    internal enum DataMatrixEcc200SymbolSize
    {
        SquareAuto,
    }

    internal enum DataMatrixEcc000_140SymbolSize
    {
        Auto,
    }

    internal enum DataMatrixEcc200EncodingMode
    {
        Auto,
    }

    /// <summary>
    /// The way the bars run across the barcode's bounds.
    /// </summary>
    internal enum BarCodeDirection
    {
        LeftToRight,
        RightToLeft,
        TopToBottom,
        BottomToTop,
    }
}
