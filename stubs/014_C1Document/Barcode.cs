// Stand-in for the barcode options of the suite's document engine (C1.Document.BarcodeOptions),
// written from the report engine's barcode field: the symbology options that a barcode renderer
// would read. No symbology is encoded here.
using GrapeCity.Documents.Barcode;

namespace C1.Document
{
    public class BarcodeOptions
    {
        /// <summary>
        /// The object told when an option changes; null while options are loaded.
        /// </summary>
        public INotify Notify { get; set; }

        public BarCodeDirection BarCodeDirection { get; set; }
        public bool CaptionGrouping { get; set; }
        public BarCodeCaptionPosition CaptionPosition { get; set; }
        public bool CheckSumEnabled { get; set; }
        public GrapeCity.Documents.Text.TextAlignment TextAlign { get; set; }
        public string SupplementNumber { get; set; }
        public BarcodeSizeOptions SizeOptions { get; } = new BarcodeSizeOptions();
        public Code49Options Code49 { get; } = new Code49Options();
        public PDF417Options PDF417 { get; } = new PDF417Options();
        public QRCodeOptions QRCode { get; } = new QRCodeOptions();
        public RssExpandedStackedOptions RssExpandedStacked { get; } = new RssExpandedStackedOptions();
        public DataMatrixOptions DataMatrix { get; } = new DataMatrixOptions();
        public MicroPDF417Options MicroPDF417 { get; } = new MicroPDF417Options();
        public GS1CompositeOptions GS1Composite { get; } = new GS1CompositeOptions();

        public bool ShouldSerialize() => CaptionGrouping || CheckSumEnabled || !string.IsNullOrEmpty(SupplementNumber);

        public void Reset()
        {
            AssignFrom(new BarcodeOptions());
        }

        public void AssignFrom(BarcodeOptions source)
        {
            if (source == null)
                return;
            BarCodeDirection = source.BarCodeDirection;
            CaptionGrouping = source.CaptionGrouping;
            CaptionPosition = source.CaptionPosition;
            CheckSumEnabled = source.CheckSumEnabled;
            TextAlign = source.TextAlign;
            SupplementNumber = source.SupplementNumber;
        }
    }
}
