// Stand-in for the barcode engine's symbology encoders (C1.BarCode: InnerCode49, InnerYubin,
// InnerPDF417, the QR Code, MaxiCode, EAN-128 FNC1, GS1 DataBar (RSS), DataMatrix, MicroPDF417 and
// GS1 composite encoders) with the settings that BarCodeBase gives them. Each is a whole
// symbology engine that can't be had here: a plain stand-in that checks that there is a value
// (InnerBarCodeBase.OnConvertCode), lays out nothing (size 0) and draws nothing.
using System.Windows;
using System.Windows.Media;

namespace C1.BarCode
{
    internal abstract class InnerPlainBarCode : InnerBarCodeBase
    {
        protected override void CalculateAutoModuleSize()
        {
        }

        protected override Size OnCalculateSize()
        {
            return new Size();
        }

        protected override void OnRender(IDrawingDevice dc, Color fillColor)
        {
        }
    }

    internal class InnerCode49 : InnerPlainBarCode
    {
        public bool Grouping;
        public int GroupNo;
    }

    /// <summary>
    /// Japanese postal customer barcode.
    /// </summary>
    internal class InnerYubin : InnerPlainBarCode
    {
    }

    internal class InnerPDF417 : InnerPlainBarCode
    {
        public int ErrorLevel;
        public int Col;
        public int Row;
        public int Type;
    }

    internal class InnerMicroPDF417 : InnerPlainBarCode
    {
        public int CompactionMode;
        public int FileID;
        public int SegmentCount;
        public int SegmentIndex;
        public int SymbolVersion;
    }

    internal abstract class InnerQRCode : InnerPlainBarCode
    {
        public int ErrorLevel;
        public int Version;
        public int Mask;
        public bool Connection;
        public int ConnectionNo;
    }

    internal class InnerQRCodeMode1 : InnerQRCode
    {
    }

    internal class InnerQRCodeMode2 : InnerQRCode
    {
    }

    internal class MicroQrCode : InnerQRCode
    {
        public int EncodingCodePage;
    }

    internal class InnerMaxiCode : InnerPlainBarCode
    {
        public int Mode;
    }

    internal class InnerEAN128FNC1 : InnerPlainBarCode
    {
    }

    internal class InnerRSS14 : InnerPlainBarCode
    {
    }

    internal class InnerRSS14Truncated : InnerPlainBarCode
    {
    }

    internal class InnerRSS14Stacked : InnerPlainBarCode
    {
    }

    internal class InnerRSS14StackedOmnidirectional : InnerPlainBarCode
    {
    }

    internal class InnerRSSExpanded : InnerPlainBarCode
    {
    }

    internal class InnerRSSExpandedStacked : InnerPlainBarCode
    {
        public int RowCount;
    }

    internal class InnerRSSLimited : InnerPlainBarCode
    {
    }

    internal class InnerCCA : InnerPlainBarCode
    {
        private readonly int _column;

        public InnerCCA(int column)
        {
            _column = column;
        }
    }

    internal class InnerCCB : InnerPlainBarCode
    {
        private readonly int _column;

        public InnerCCB(int column)
        {
            _column = column;
        }
    }

    /// <summary>
    /// DataMatrix ECC 000 to 140.
    /// </summary>
    internal class InnerDataMatrix140 : InnerDataMatrix
    {
        protected override Size OnCalculateSize()
        {
            return new Size();
        }

        protected override void OnRender(IDrawingDevice dc, Color fillColor)
        {
        }
    }

    /// <summary>
    /// DataMatrix ECC 200.
    /// </summary>
    internal class InnerDataMatrix200 : InnerDataMatrix
    {
        protected override Size OnCalculateSize()
        {
            return new Size();
        }

        protected override void OnRender(IDrawingDevice dc, Color fillColor)
        {
        }
    }
}
