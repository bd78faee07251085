// Stand-in for the barcode engine's BarCodeException (C1.BarCode): the error codes that the
// encoders raise and C1.WPF.BarCode's Strings maps to messages; the message is that text.
using System;
using C1.WPF.BarCode;

namespace C1.BarCode
{
    internal class BarCodeException : Exception
    {
        public enum EnumErrorCode
        {
            BadValue,
            Code49GroupNo,
            DataMatrixFileIdentifier,
            DataMatrixStructureNumber,
            InvalidStructureNumberDM,
            InternalErrorAtoL,
            InternalErrorPDF417CodeConv,
            MicroPDF417CompactionMode,
            MicroPDF417FileID,
            MicroPDF417SegmentCount,
            MicroPDF417SegmentIndex,
            MicroPDF417SegmentIndexCount,
            NoMoreConnection,
            NoMoreGroup,
            NotHaveValue,
            OverConnection,
            ParameterError,
            PDF417Col,
            PDF417ErrorLevel,
            PDF417Row,
            QRCodeConnectionNo,
            QRCodeModel1Version,
            QRCodeModel2Version,
            RSSExpandedStackedCount,
            TooBigValue,
            ValueError,
        }

        public BarCodeException()
        {
        }

        public BarCodeException(EnumErrorCode code)
            : base(Strings.GetError(code, code.ToString()))
        {
        }
    }
}
