// ReSharper disable InconsistentNaming

using C1.BarCode;

namespace C1.WPF.BarCode
{
    /// <summary>
    /// Translates barcode error codes into message text taken from the WPF resource class.
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// Each listed code returns the matching Error_ member reached through BarCodeResources.
        /// That class only inherits BarcodeRes, so the static strings are BarcodeRes members. A
        /// code with no case returns defaultVaue unchanged.
        /// </summary>
        internal static string GetError(BarCodeException.EnumErrorCode code, string defaultVaue)
        {
            // The fallback is assigned first, and the default branch assigns it again, so
            // unmatched codes get it either way.
            var result = defaultVaue;
            switch (code)
            {
                // The cases map one to one: each code name matches the suffix of the resource it
                // returns.
                case BarCodeException.EnumErrorCode.BadValue:
                    result = BarCodeResources.Error_BadValue;
                    break;
                case (BarCodeException.EnumErrorCode.Code49GroupNo):
                    result = BarCodeResources.Error_Code49GroupNo;
                    break;
                case (BarCodeException.EnumErrorCode.DataMatrixFileIdentifier):
                    result = BarCodeResources.Error_DataMatrixFileIdentifier;
                    break;
                case (BarCodeException.EnumErrorCode.DataMatrixStructureNumber):
                    result = BarCodeResources.Error_DataMatrixStructureNumber;
                    break;
                case (BarCodeException.EnumErrorCode.InvalidStructureNumberDM):
                    result = BarCodeResources.Error_InvalidStructureNumberDM;
                    break;
                case (BarCodeException.EnumErrorCode.InternalErrorAtoL):
                    result = BarCodeResources.Error_InternalErrorAtoL;
                    break;
                case (BarCodeException.EnumErrorCode.InternalErrorPDF417CodeConv):
                    result = BarCodeResources.Error_InternalErrorPDF417CodeConv;
                    break;
                case (BarCodeException.EnumErrorCode.MicroPDF417CompactionMode):
                    result = BarCodeResources.Error_MicroPDF417CompactionMode;
                    break;
                case (BarCodeException.EnumErrorCode.MicroPDF417FileID):
                    result = BarCodeResources.Error_MicroPDF417FileID;
                    break;
                case (BarCodeException.EnumErrorCode.MicroPDF417SegmentCount):
                    result = BarCodeResources.Error_MicroPDF417SegmentCount;
                    break;
                case (BarCodeException.EnumErrorCode.MicroPDF417SegmentIndex):
                    result = BarCodeResources.Error_MicroPDF417SegmentIndex;
                    break;
                case (BarCodeException.EnumErrorCode.MicroPDF417SegmentIndexCount):
                    result = BarCodeResources.Error_MicroPDF417SegmentIndexCount;
                    break;
                case BarCodeException.EnumErrorCode.NoMoreConnection:
                    result = BarCodeResources.Error_NoMoreConnection;
                    break;
                case (BarCodeException.EnumErrorCode.NoMoreGroup):
                    result = BarCodeResources.Error_NoMoreGroup;
                    break;
                // NotHaveValue is the code InnerBarCodeBase.OnConvertCode throws when the value
                // produced no bytes.
                case (BarCodeException.EnumErrorCode.NotHaveValue):
                    result = BarCodeResources.Error_NotHaveValue;
                    break;
                case (BarCodeException.EnumErrorCode.OverConnection):
                    result = BarCodeResources.Error_OverConnection;
                    break;
                case (BarCodeException.EnumErrorCode.ParameterError):
                    result = BarCodeResources.Error_ParameterError;
                    break;
                // These PDF417 codes share their names with the Col, Row and ErrorLevel settings
                // that PDF417.OnCreateBarCode copies from its options.
                case (BarCodeException.EnumErrorCode.PDF417Col):
                    result = BarCodeResources.Error_PDF417Col;
                    break;
                case (BarCodeException.EnumErrorCode.PDF417ErrorLevel):
                    result = BarCodeResources.Error_PDF417ErrorLevel;
                    break;
                case (BarCodeException.EnumErrorCode.PDF417Row):
                    result = BarCodeResources.Error_PDF417Row;
                    break;
                // Shares its name with the ConnectionNo setting that QRCode.OnCreateBarCode copies
                // from the options' ConnectionNumber.
                case (BarCodeException.EnumErrorCode.QRCodeConnectionNo):
                    result = BarCodeResources.Error_QRCodeConnectionNo;
                    break;
                case (BarCodeException.EnumErrorCode.QRCodeModel1Version):
                    result = BarCodeResources.Error_QRCodeModel1Version;
                    break;
                case (BarCodeException.EnumErrorCode.QRCodeModel2Version):
                    result = BarCodeResources.Error_QRCodeModel2Version;
                    break;
                case (BarCodeException.EnumErrorCode.RSSExpandedStackedCount):
                    result = BarCodeResources.Error_RSSExpandedStackedCount;
                    break;
                case BarCodeException.EnumErrorCode.TooBigValue:
                    result = BarCodeResources.Error_TooBigValue;
                    break;
                case BarCodeException.EnumErrorCode.ValueError:
                    result = BarCodeResources.Error_ValueError;
                    break;
                // Every code without a case, including ones added to the enum, lands here.
                default:
                    result = defaultVaue;
                    break;
            }
            return result;
        }
    }
}
