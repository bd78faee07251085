// Stand-in for the barcode option types of GcBarcode (GrapeCity.Documents.Barcode), written from
// the calls of the suite's report engine: plain values that a barcode renderer would read.
using System.Text;

namespace GrapeCity.Documents.Barcode
{
    /// <summary>
    /// These enums have no members here, and CodeType has only None and QRCode, so an option can
    /// hold only the zero value or a cast number; GcBarcode's enums name many values.
    /// </summary>
    public enum BarCodeDirection { }
    public enum CodeType { None, QRCode }
    public enum BarCodeCaptionPosition { }
    public enum BarcodeSizeMode { }
    public enum PDF417Type { }
    public enum QRCodeModel { }
    public enum QRCodeErrorLevel { }
    public enum QRCodeMask { }
    public enum DataMatrixEccMode { }
    public enum DataMatrixEcc200SymbolSize { }
    public enum DataMatrixEcc200EncodingMode { }
    public enum DataMatrixEcc000_140SymbolSize { }
    public enum MicroPDF417SymbolCompactionMode { }
    public enum MicroPDF417SymbolVersion { }
    public enum GS1CompositeType { }

    public class BarcodeSizeOptions
    {
        public double ModuleSize { get; set; }
        public double NarrowWideRatio { get; set; }
        public BarcodeSizeMode SizeMode { get; set; }
        public double BarHeight { get; set; }
        public double SupplementSpacing { get; set; }
    }

    public class Code49Options
    {
        public bool Grouping { get; set; }
        public int Group { get; set; }
    }

    public class PDF417Options
    {
        public int Column { get; set; }
        public int Row { get; set; }
        public int ErrorLevel { get; set; }
        public PDF417Type Type { get; set; }
    }

    public class QRCodeOptions
    {
        public QRCodeModel Model { get; set; }
        public QRCodeErrorLevel ErrorLevel { get; set; }
        public int Version { get; set; }
        public QRCodeMask Mask { get; set; }
        public bool Connection { get; set; }
        public int ConnectionNumber { get; set; }
        public Encoding Encoding { get; set; } = Encoding.UTF8;
    }

    public class RssExpandedStackedOptions
    {
        public int RowCount { get; set; }
    }

    public class DataMatrixOptions
    {
        public DataMatrixEccMode EccMode { get; set; }
        public DataMatrixEcc200SymbolSize Ecc200SymbolSize { get; set; }
        public DataMatrixEcc200EncodingMode Ecc200EncodingMode { get; set; }
        public DataMatrixEcc000_140SymbolSize Ecc000_140SymbolSize { get; set; }
        public bool StructuredAppend { get; set; }
        public int StructureNumber { get; set; }
        public byte FileIdentifier { get; set; }
    }

    public class MicroPDF417Options
    {
        public MicroPDF417SymbolCompactionMode CompactionMode { get; set; }
        public int FileID { get; set; }
        public int SegmentCount { get; set; }
        public int SegmentIndex { get; set; }
        public MicroPDF417SymbolVersion Version { get; set; }
    }

    public class GS1CompositeOptions
    {
        public GS1CompositeType Type { get; set; }
        public string Value { get; set; }
    }
}

namespace GrapeCity.Documents.Barcode
{
    /// <summary>
    /// Told by an options object when one of its values changes.
    /// </summary>
    public interface INotify
    {
        void ChangeValue(object obj);
    }
}
