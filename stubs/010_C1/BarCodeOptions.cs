// Stand-in for the barcode engine's options classes (C1.BarCode): BarCodeOptionsBase and the
// per-symbology options that BarCodeBase reads when it builds an encoder. A change to any setting
// is passed to the barcode set with SetNotify, which then rebuilds its encoder.
using System.Collections.Generic;
using System.Text;

namespace C1.BarCode
{
    internal abstract class BarCodeOptionsBase
    {
        /// <summary>
        /// The encoding of the text when none is given.
        /// </summary>
        public static readonly Encoding DEFAULT_ENCODING = Encoding.UTF8;

        private INotify _notify;

        public void SetNotify(INotify notify)
        {
            _notify = notify;
        }

        protected void Set<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }
            field = value;
            _notify?.ChangeValue(this);
        }
    }

    internal class Code49Options : BarCodeOptionsBase
    {
        private bool _grouping;
        private int _group;

        public bool Grouping { get => _grouping; set => Set(ref _grouping, value); }
        public int Group { get => _group; set => Set(ref _group, value); }
    }

    internal class PDF417Options : BarCodeOptionsBase
    {
        private int _errorLevel;
        private int _column;
        private int _row;
        private int _type;
        private Encoding _encoding = DEFAULT_ENCODING;

        public int ErrorLevel { get => _errorLevel; set => Set(ref _errorLevel, value); }
        public int Column { get => _column; set => Set(ref _column, value); }
        public int Row { get => _row; set => Set(ref _row, value); }
        public int Type { get => _type; set => Set(ref _type, value); }
        public Encoding Encoding { get => _encoding; set => Set(ref _encoding, value); }
    }

    internal class QRCodeOptions : BarCodeOptionsBase
    {
        private QRCodeModel _model = QRCodeModel.Model2;
        private int _errorLevel;
        private int _version;
        private int _mask;
        private bool _connection;
        private int _connectionNumber;
        private Encoding _encoding = DEFAULT_ENCODING;

        public QRCodeModel Model { get => _model; set => Set(ref _model, value); }
        public int ErrorLevel { get => _errorLevel; set => Set(ref _errorLevel, value); }
        public int Version { get => _version; set => Set(ref _version, value); }
        public int Mask { get => _mask; set => Set(ref _mask, value); }
        public bool Connection { get => _connection; set => Set(ref _connection, value); }
        public int ConnectionNumber { get => _connectionNumber; set => Set(ref _connectionNumber, value); }
        public Encoding Encoding { get => _encoding; set => Set(ref _encoding, value); }
    }

    internal class MicroQRCodeOptions : BarCodeOptionsBase
    {
        private int _errorLevel;
        private int _version;
        private int _mask;
        private int _encodingCodePage;

        public int ErrorLevel { get => _errorLevel; set => Set(ref _errorLevel, value); }
        public int Version { get => _version; set => Set(ref _version, value); }
        public int Mask { get => _mask; set => Set(ref _mask, value); }
        public int EncodingCodePage { get => _encodingCodePage; set => Set(ref _encodingCodePage, value); }
    }

    internal class MaxiCodeOptions : BarCodeOptionsBase
    {
        private int _mode;

        public int Mode { get => _mode; set => Set(ref _mode, value); }
    }

    internal class Ean128Fnc1Options : BarCodeOptionsBase
    {
        private int _dpi;
        private double _moduleSize;
        private int _barAdjust;

        public int Dpi { get => _dpi; set => Set(ref _dpi, value); }
        public double ModuleSize { get => _moduleSize; set => Set(ref _moduleSize, value); }
        public int BarAdjust { get => _barAdjust; set => Set(ref _barAdjust, value); }
    }

    internal class RssExpandedStackedOptions : BarCodeOptionsBase
    {
        private int _rowCount;

        public int RowCount { get => _rowCount; set => Set(ref _rowCount, value); }
    }

    internal class DataMatrixOptions : BarCodeOptionsBase
    {
        private DataMatrixEccMode _eccMode = DataMatrixEccMode.ECC200;
        private DataMatrixEcc200SymbolSize _ecc200SymbolSize = DataMatrixEcc200SymbolSize.SquareAuto;
        private DataMatrixEcc000_140SymbolSize _ecc000_140SymbolSize = DataMatrixEcc000_140SymbolSize.Auto;
        private DataMatrixEcc200EncodingMode _ecc200EncodingMode = DataMatrixEcc200EncodingMode.Auto;
        private byte _fileIdentifier;
        private bool _structuredAppend;
        private int _structureNumber;
        private Encoding _encoding = DEFAULT_ENCODING;

        public DataMatrixEccMode EccMode { get => _eccMode; set => Set(ref _eccMode, value); }
        public DataMatrixEcc200SymbolSize Ecc200SymbolSize { get => _ecc200SymbolSize; set => Set(ref _ecc200SymbolSize, value); }
        public DataMatrixEcc000_140SymbolSize Ecc000_140SymbolSize { get => _ecc000_140SymbolSize; set => Set(ref _ecc000_140SymbolSize, value); }
        public DataMatrixEcc200EncodingMode Ecc200EncodingMode { get => _ecc200EncodingMode; set => Set(ref _ecc200EncodingMode, value); }
        public byte FileIdentifier { get => _fileIdentifier; set => Set(ref _fileIdentifier, value); }
        public bool StructuredAppend { get => _structuredAppend; set => Set(ref _structuredAppend, value); }
        public int StructureNumber { get => _structureNumber; set => Set(ref _structureNumber, value); }
        public Encoding Encoding { get => _encoding; set => Set(ref _encoding, value); }
    }

    internal class MicroPDF417Options : BarCodeOptionsBase
    {
        private int _compactionMode;
        private int _fileID;
        private int _segmentCount;
        private int _segmentIndex;
        private int _version;
        private Encoding _encoding = DEFAULT_ENCODING;

        public int CompactionMode { get => _compactionMode; set => Set(ref _compactionMode, value); }
        public int FileID { get => _fileID; set => Set(ref _fileID, value); }
        public int SegmentCount { get => _segmentCount; set => Set(ref _segmentCount, value); }
        public int SegmentIndex { get => _segmentIndex; set => Set(ref _segmentIndex, value); }
        public int Version { get => _version; set => Set(ref _version, value); }
        public Encoding Encoding { get => _encoding; set => Set(ref _encoding, value); }
    }

    /// <summary>
    /// The composite components (CC-A, CC-B) have no settings of their own.
    /// </summary>
    internal class GS1CompositeOptions : BarCodeOptionsBase
    {
    }
}
