// Stand-in for the barcode engine's resource strings (C1.BarCode.BarcodeRes, the base of
// C1.WPF.BarCode's BarCodeResources): the error messages that Strings reads.
namespace C1.BarCode
{
    public class BarcodeRes
    {
        public static string Error_BadValue => "The value contains characters that this symbology cannot encode.";
        public static string Error_Code49GroupNo => "The Code49 group number is out of range.";
        public static string Error_DataMatrixFileIdentifier => "The DataMatrix file identifier is out of range.";
        public static string Error_DataMatrixStructureNumber => "The DataMatrix structure number is out of range.";
        public static string Error_InvalidStructureNumberDM => "The DataMatrix structure number is not valid.";
        public static string Error_InternalErrorAtoL => "An internal error occurred while converting the value.";
        public static string Error_InternalErrorPDF417CodeConv => "An internal error occurred while converting the PDF417 codewords.";
        public static string Error_MicroPDF417CompactionMode => "The MicroPDF417 compaction mode is not valid.";
        public static string Error_MicroPDF417FileID => "The MicroPDF417 file ID is out of range.";
        public static string Error_MicroPDF417SegmentCount => "The MicroPDF417 segment count is out of range.";
        public static string Error_MicroPDF417SegmentIndex => "The MicroPDF417 segment index is out of range.";
        public static string Error_MicroPDF417SegmentIndexCount => "The MicroPDF417 segment index must be less than the segment count.";
        public static string Error_NoMoreConnection => "The value is too long: no more QR Code symbols can be connected.";
        public static string Error_NoMoreGroup => "The value is too long: no more Code49 groups are available.";
        public static string Error_NotHaveValue => "There is no value to encode.";
        public static string Error_OverConnection => "The QR Code connection count is exceeded.";
        public static string Error_ParameterError => "A parameter is not valid.";
        public static string Error_PDF417Col => "The PDF417 column count is out of range.";
        public static string Error_PDF417ErrorLevel => "The PDF417 error correction level is out of range.";
        public static string Error_PDF417Row => "The PDF417 row count is out of range.";
        public static string Error_QRCodeConnectionNo => "The QR Code connection number is out of range.";
        public static string Error_QRCodeModel1Version => "The QR Code model 1 version is out of range.";
        public static string Error_QRCodeModel2Version => "The QR Code model 2 version is out of range.";
        public static string Error_RSSExpandedStackedCount => "The RSS Expanded Stacked row count is out of range.";
        public static string Error_TooBigValue => "The value is too long for this symbology.";
        public static string Error_ValueError => "The value is not valid.";
    }
}
