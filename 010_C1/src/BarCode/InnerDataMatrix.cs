/*
 * Builds a Data Matrix symbol in a fixed order: the base conversion runs first, then Encode fills
 * the codeword buffer, then PlaceModule lays out the modules. Both steps are virtual for
 * subclasses to override. Any non-BarCodeException failure during encoding surfaces as a plain
 * BarCodeException.
 */
namespace C1.BarCode
{
    abstract class InnerDataMatrix : InnerBarCodeBase
    {
        /// <summary>
        /// Default quiet zone width, in modules.
        /// </summary>
        const int _defaultQuietZoneModules = 4;

        public DataMatrixEcc200SymbolSize Ecc200SymbolSize = DataMatrixEcc200SymbolSize.SquareAuto;
        public DataMatrixEcc000_140SymbolSize Ecc000_140SymbolSize = DataMatrixEcc000_140SymbolSize.Auto;
        public DataMatrixEcc200EncodingMode Ecc200EncodingMode = DataMatrixEcc200EncodingMode.Auto;
        public DataMatrixEccMode EccMode = DataMatrixEccMode.ECC200;
        public bool StructuredAppend = false;   
        public int StructureNumber = 0;    
        public byte FileIdentifier = 0;     
        public bool UseISOStandardPlacement = false;
        public const int QuietZone = 0;    

        public virtual int MaxCodeWords
        {
            get { return 4096; }
        }

        protected override void OnConvertCode()
        {
            base.OnConvertCode();
            // Callers only ever see BarCodeException from encoding, and PlaceModule runs only if
            // Encode returned normally.
            try
            {
                // encode input data
                Encode();
            }
            catch (BarCodeException ex)
            {
                throw ex;
            }
            catch
            {
                throw new BarCodeException();
            }

            // place module
            PlaceModule();
        }

        protected virtual void Encode()
        {
            // Each encode starts from a fresh buffer of MaxCodeWords bytes (4096 unless
            // overridden), so nothing from an earlier conversion carries over.
            gi = new byte[this.MaxCodeWords];
        }

        protected virtual void PlaceModule()
        {
        }

        protected override void CalculateAutoModuleSize()
        {
            // Every side gets the same quiet zone of four modules; for example, a module size of 2
            // gives 8 on each edge.
            double size = InnerModuleSize * _defaultQuietZoneModules;
            DefaultQuietZone.Left = size;
            DefaultQuietZone.Top = size;
            DefaultQuietZone.Right = size;
            DefaultQuietZone.Bottom = size;
        }
    }
}
