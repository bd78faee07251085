/*
 * Wraps a per-symbology encoder object behind a lazily rebuilt cache. The value, check digit,
 * module size settings and GS1 composite type are stored here, and each setter only marks the
 * wrapper dirty. The next call to CaptionLabel, HasFnc1Support, Render or CalculateSize runs
 * InitBarCode, which asks the subclass's OnCreateBarCode for a fresh InnerBarCodeBase, copies the
 * stored settings into it and converts the code. Subclasses that have options create them in their
 * constructor, pass themselves to them through SetNotify, and read them back each time they create
 * an encoder.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Media;

namespace C1.BarCode
{
    internal abstract class BarCodeBase : IBarCode, INotify
    {
        /// <summary>
        /// Text to encode. It starts empty rather than null, so a fresh wrapper hands the encoder a
        /// non-null value for its Value setter to encode.
        /// </summary>
        private string m_Value = string.Empty;
        private bool m_CheckDigit = true;
        /// <summary>
        /// Starts true so the first InitBarCode builds the encoder. Each change notification sets
        /// it again, and it is cleared only after a rebuild completes.
        /// </summary>
        private bool m_IsDirty = true;
        /// <summary>
        /// Cached encoder. Each rebuild replaces it with a new instance rather than updating it, so
        /// anything set on it outside InitBarCode, such as ClipSize, must be set again after a
        /// change.
        /// </summary>
        private InnerBarCodeBase m_BarCode;
        /// <summary>
        /// Set by subclass constructors. It stays null for subclasses that create no options, such
        /// as JapanesePostal and the RSS types without a constructor.
        /// </summary>
        protected BarCodeOptionsBase m_Options;
        private GS1CompositeType m_GS1CompositeType;
        private bool m_IsAutoModuleSize = true;
        /// <summary>
        /// Read by the encoder only when IsAutoModuleSize is false. It starts at 0.
        /// </summary>
        private double m_FixedModuleSize;

        protected BarCodeBase()
        {
        }

        /// <summary>
        /// Must return a new, unconverted encoder with its symbology-specific settings applied.
        /// InitBarCode assigns Value only after this returns, so the Encoding chosen here is the
        /// one used to turn the value into bytes.
        /// </summary>
        protected abstract InnerBarCodeBase OnCreateBarCode();

        /// <summary>
        /// Does not call InitBarCode, so this returns null until another member has built the
        /// encoder.
        /// </summary>
        public QuietZone DefaultQuietZone
        {
            get { return m_BarCode == null ? null : m_BarCode.DefaultQuietZone; }
        }

        public string CaptionLabel
        {
            get
            {
                // Builds or refreshes the encoder first, so the label reflects the latest value.
                // The base encoder returns the raw value unless a subclass overrides Label.
                InitBarCode();
                return m_BarCode.Label;
            }
        }

        public bool HasFnc1Support
        {
            get
            {
                InitBarCode();
                return m_BarCode.HasFnc1Support;
            }
        }

        public BarCodeOptionsBase Options
        {
            get { return m_Options; }
        }

        public GS1CompositeType GS1CompositeType
        {
            get { return m_GS1CompositeType; }
            set
            {
                // Setting the same value returns early, so it does not force a rebuild. The other
                // setters follow the same pattern.
                if (m_GS1CompositeType == value)
                {
                    return;
                }
                m_GS1CompositeType = value;
                NotifyChangeValue(this);
            }
        }

        public bool IsAutoModuleSize
        {
            get { return m_IsAutoModuleSize; }
            set
            {
                if (m_IsAutoModuleSize == value)
                {
                    return;
                }
                m_IsAutoModuleSize = value;
                NotifyChangeValue(this);
            }
        }

        public double FixedModuleSize
        {
            get { return m_FixedModuleSize; }
            set
            {
                // A difference smaller than double.Epsilon can only be zero, so only an exactly
                // equal value is treated as unchanged.
                if (Math.Abs(m_FixedModuleSize - value) < double.Epsilon)
                {
                    return;
                }
                m_FixedModuleSize = value;
                NotifyChangeValue(this);
            }
        }

        public void Init(string value, bool checkDigit)
        {
            // The early return needs both the value and the check-digit flag to match. Nothing is
            // encoded here; conversion waits until the encoder is next needed.
            if (m_Value == value && m_CheckDigit == checkDigit)
            {
                return;
            }
            m_Value = value;
            m_CheckDigit = checkDigit;
            NotifyChangeValue(this);
        }

        public void Render(IDrawingDevice dc, Color fillColor, Point location)
        {
            // The encoder's Render reads the size stored by its own CalculateSize, so callers size
            // the barcode first and then draw it.
            InitBarCode();
            m_BarCode.Render(dc, fillColor, new Point(location.X, location.Y));
        }

        public Size CalculateSize(Size desiredSize)
        {
            InitBarCode();
            // An empty desired size is passed on as 0 by 0, so the encoder never receives the
            // negative-infinity dimensions of Size.Empty.
            m_BarCode.ClipSize = desiredSize.IsEmpty ? new Size(0, 0) : desiredSize;

            Size output = m_BarCode.CalculateSize();
            // If the encoder reports zero width and the caller gave a size, the caller's width is
            // used.
            if (output.Width == 0 && !desiredSize.IsEmpty)
            {
                output.Width = desiredSize.Width;
            }
            // The desired size is returned as is only when both dimensions are within 0.005 of the
            // computed ones. For example, desired 100x50 against computed 100.003x50 returns
            // 100x50, while computed 120x50 is returned unchanged. The computed size is also
            // returned whenever no size was desired.
            if (desiredSize.IsEmpty || 
                Math.Abs(desiredSize.Width - output.Width) > 0.005 ||
                Math.Abs(desiredSize.Height - output.Height) > 0.005)
            {
                return output;
            }
            return desiredSize;
        }

        /// <summary>
        /// Called through the INotify interface by the options objects that hold this instance. The
        /// sender is ignored, and the change only marks the encoder dirty.
        /// </summary>
        void INotify.ChangeValue(object sender)
        {
            NotifyChangeValue(this);
        }

        /// <summary>
        /// Only flags a rebuild; the sender is not used and no event is raised.
        /// </summary>
        private void NotifyChangeValue(object sender)
        {
            m_IsDirty = true;
        }

        private void InitBarCode()
        {
            // Reuses the cached encoder when one exists and nothing has changed since it was
            // built.
            if (m_BarCode != null && !m_IsDirty)
            {
                return;
            }
            m_BarCode = OnCreateBarCode();
            // Settings are copied before Value, and Value before ConvertCode, because the Value
            // setter encodes immediately and ConvertCode works from those bytes.
            m_BarCode.IsAutoModuleSize = IsAutoModuleSize;
            m_BarCode.FixedMoudleSize = FixedModuleSize;
            m_BarCode.Value = m_Value;
            m_BarCode.CheckDigit = m_CheckDigit;
            m_BarCode.ConvertCode();
            // Cleared last, so an exception from ConvertCode leaves the flag set and the next
            // access retries the rebuild.
            m_IsDirty = false;
        }
    }

    #region 1 Dimension
    internal class Code49 : BarCodeBase
    {
        public Code49()
        {
            // The options object receives this instance so its changes can reach
            // INotify.ChangeValue. Every subclass here that has options does the same.
            var option = new Code49Options();
            option.SetNotify(this);
            m_Options = option;
        }

        protected override InnerBarCodeBase OnCreateBarCode()
        {
            var code49 = new InnerCode49();

            // The cast matches the type created in the constructor. Grouping and Group are read at
            // each rebuild, so option changes apply on the next access.
            var option = (Code49Options)Options;
            code49.Grouping = option.Grouping;
            code49.GroupNo = option.Group;
            // ASCII is fixed for this symbology regardless of options. It is set before
            // InitBarCode assigns Value, which encodes with it.
            code49.Encoding = Encoding.ASCII;

            return code49;
        }
    }

    internal class JapanesePostal : BarCodeBase
    {
        /// <summary>
        /// No options object is created, so Options stays null for this type.
        /// </summary>
        protected override InnerBarCodeBase OnCreateBarCode()
        {
            var code49 = new InnerYubin();

            code49.Encoding = Encoding.ASCII;

            return code49;
        }
    }

    internal class PDF417 : BarCodeBase
    {
        public PDF417()
        {
            var option = new PDF417Options();
            option.SetNotify(this);
            m_Options = option;
        }

        protected override InnerBarCodeBase OnCreateBarCode()
        {
            // Unlike the symbologies fixed to ASCII, this one takes its text encoding from the
            // options.
            var option = (PDF417Options)Options;
            var pdf417 = new InnerPDF417();
            pdf417.ErrorLevel = option.ErrorLevel;
            pdf417.Col = option.Column;
            pdf417.Row = option.Row;
            pdf417.Type = option.Type;
            pdf417.Encoding = option.Encoding;

            return pdf417;
        }
    }

    internal class QRCode : BarCodeBase
    {
        public QRCode()
        {
            var option = new QRCodeOptions();
            option.SetNotify(this);
            m_Options = option;
        }

        protected override InnerBarCodeBase OnCreateBarCode()
        {
            var option = (QRCodeOptions)Options;
            InnerQRCode qrcode;

            // Model1 selects the model 1 encoder; any other model value uses the model 2 encoder.
            if (option.Model == QRCodeModel.Model1)
            {
                qrcode = new InnerQRCodeMode1();
            }
            else
            {
                qrcode = new InnerQRCodeMode2();
            }

            qrcode.ErrorLevel = option.ErrorLevel;
            qrcode.Version = option.Version;
            qrcode.Mask = option.Mask;
            qrcode.Connection = option.Connection;
            qrcode.ConnectionNo = option.ConnectionNumber;
            qrcode.Encoding = option.Encoding;

            return qrcode;
        }
    }

    internal class MicroQRCode : BarCodeBase
    {
        public MicroQRCode()
        {
            var option = new MicroQRCodeOptions();
            option.SetNotify(this);
            m_Options = option;
        }

        protected override InnerBarCodeBase OnCreateBarCode()
        {
            var option = (MicroQRCodeOptions)Options;
            // Takes a code page number from the options instead of an Encoding object, and sets no
            // connection settings.
            InnerQRCode qrcode = new MicroQrCode
            {
                ErrorLevel = option.ErrorLevel,
                Version = option.Version,
                Mask = option.Mask,
                EncodingCodePage = option.EncodingCodePage
            };

            return qrcode;
        }
    }

    internal class MaxiCode : BarCodeBase
    {
        public MaxiCode()
        {
            var option = new MaxiCodeOptions();
            option.SetNotify(this);
            m_Options = option;
        }

        protected override InnerBarCodeBase OnCreateBarCode()
        {
            var option = (MaxiCodeOptions)Options;
            // Only the mode comes from the options; the text encoding stays at the encoder's
            // default.
            return new InnerMaxiCode { Mode = option.Mode };
        }
    }

    internal class EAN128FNC1 : BarCodeBase
    {
        public EAN128FNC1()
        {
            var option = new Ean128Fnc1Options();
            option.SetNotify(this);
            m_Options = option;
        }

        protected override InnerBarCodeBase OnCreateBarCode()
        {
            var option = (Ean128Fnc1Options)Options;

            var ean128FNC1 = new InnerEAN128FNC1();

            // Dpi and ModuleSize are used only when both are nonzero. Otherwise 96 dpi, no bar
            // adjustment and a module size of -1 are used, and -1 is the value ConvertModuleSize
            // treats as not set.
            if (option.Dpi != 0 && option.ModuleSize != 0)
            {
                ean128FNC1.DpiX = ean128FNC1.DpiY = option.Dpi;
                ean128FNC1.InnerModuleSize = option.ModuleSize;
                ean128FNC1.BarAdjustX = option.BarAdjust;
            }
            else
            {
                ean128FNC1.DpiX = ean128FNC1.DpiY = 96;
                ean128FNC1.InnerModuleSize = -1.0;
                ean128FNC1.BarAdjustX = 0;
            }
            ean128FNC1.MinHeight = -1;

            ean128FNC1.Encoding = Encoding.ASCII;
            return ean128FNC1;
        }
    }

    internal class RSS14 : BarCodeBase
    {
        protected override InnerBarCodeBase OnCreateBarCode()
        {
            var rss14 = new InnerRSS14();
            // Besides ASCII encoding, the wrapper's GS1 composite type is the only setting
            // forwarded. The other RSS types without options do the same.
            rss14.GS1CompositeType = GS1CompositeType;
            rss14.Encoding = Encoding.ASCII;
            return rss14;
        }
    }

    internal class RSS14Truncated : BarCodeBase
    {
        protected override InnerBarCodeBase OnCreateBarCode()
        {
            var rss14 = new InnerRSS14Truncated();
            rss14.GS1CompositeType = GS1CompositeType;
            rss14.Encoding = Encoding.ASCII;
            return rss14;
        }
    }

    internal class RSS14Stacked : BarCodeBase
    {
        protected override InnerBarCodeBase OnCreateBarCode()
        {
            var rss14 = new InnerRSS14Stacked();
            rss14.GS1CompositeType = GS1CompositeType;
            rss14.Encoding = Encoding.ASCII;
            return rss14;
        }
    }

    internal class RSS14StackedOmnidirectional : BarCodeBase
    {
        protected override InnerBarCodeBase OnCreateBarCode()
        {
            var rss14 = new InnerRSS14StackedOmnidirectional();
            rss14.GS1CompositeType = GS1CompositeType;
            rss14.Encoding = Encoding.ASCII;
            return rss14;
        }

        internal class RSSExpanded : BarCodeBase
        {
            protected override InnerBarCodeBase OnCreateBarCode()
            {
                var rss = new InnerRSSExpanded();
                rss.GS1CompositeType = GS1CompositeType;
                rss.Encoding = Encoding.ASCII;
                return rss;
            }
        }

        internal class RSSExpandedStacked : BarCodeBase
        {
            public RSSExpandedStacked()
            {
                var option = new RssExpandedStackedOptions();
                option.SetNotify(this);
                m_Options = option;
            }

            protected override InnerBarCodeBase OnCreateBarCode()
            {
                var option = (RssExpandedStackedOptions)Options;
                var rss = new InnerRSSExpandedStacked();
                rss.GS1CompositeType = GS1CompositeType;
                // Minimum height is fixed at 1.0 rather than the -1 default, and the row count
                // comes from the options.
                rss.MinHeight = 1.0;
                rss.Encoding = Encoding.ASCII;
                rss.RowCount = option.RowCount;
                return rss;
            }
        }

        internal class RSSLimited : BarCodeBase
        {
            protected override InnerBarCodeBase OnCreateBarCode()
            {
                var rss = new InnerRSSLimited();
                rss.GS1CompositeType = GS1CompositeType;
                rss.Encoding = Encoding.ASCII;
                return rss;
            }
        }
        #endregion

        #region 2 Dimension
        internal class DataMatrix : BarCodeBase
        {
            public DataMatrix()
            {
                var option = new DataMatrixOptions();
                option.SetNotify(this);
                m_Options = option;
            }

            protected override InnerBarCodeBase OnCreateBarCode()
            {
                var option = (DataMatrixOptions)Options;
                InnerDataMatrix dataMatrix;

                // Only ECC200 selects the 200 encoder; every other mode uses the 140 encoder.
                if (option.EccMode != DataMatrixEccMode.ECC200)
                {
                    dataMatrix = new InnerDataMatrix140();
                }
                else
                {
                    dataMatrix = new InnerDataMatrix200();
                }

                // Both the ECC200 and the ECC000-140 symbol sizes are copied, whichever encoder
                // was chosen.
                dataMatrix.Ecc200SymbolSize = option.Ecc200SymbolSize;
                dataMatrix.Ecc000_140SymbolSize = option.Ecc000_140SymbolSize;
                dataMatrix.Ecc200EncodingMode = option.Ecc200EncodingMode;
                dataMatrix.EccMode = option.EccMode;
                dataMatrix.FileIdentifier = option.FileIdentifier;
                dataMatrix.StructuredAppend = option.StructuredAppend;
                dataMatrix.StructureNumber = option.StructureNumber;
                dataMatrix.Encoding = option.Encoding;

                return dataMatrix;
            }
        }

        internal class MicroPDF417 : BarCodeBase
        {
            public MicroPDF417()
            {
                var option = new MicroPDF417Options();
                option.SetNotify(this);
                m_Options = option;
            }

            protected override InnerBarCodeBase OnCreateBarCode()
            {
                var pdf417 = new InnerMicroPDF417();
                var option = (MicroPDF417Options)Options;
                pdf417.CompactionMode = option.CompactionMode;
                pdf417.FileID = option.FileID;
                pdf417.SegmentCount = option.SegmentCount;
                pdf417.SegmentIndex = option.SegmentIndex;
                pdf417.SymbolVersion = option.Version;
                pdf417.Encoding = option.Encoding;

                return pdf417;
            }
        }

        internal class CCA : BarCodeBase
        {
            /// <summary>
            /// Column count is fixed at construction and passed to every new encoder. Changing it
            /// needs a new instance.
            /// </summary>
            private readonly int _column;
            public CCA(int column)
            {
                _column = column;
                var option = new GS1CompositeOptions();
                option.SetNotify(this);
                m_Options = option;
            }
            protected override InnerBarCodeBase OnCreateBarCode()
            {
                var cca = new InnerCCA(_column);
                cca.Encoding = Encoding.ASCII;
                return cca;
            }
        }

        internal class CCB : BarCodeBase
        {
            /// <summary>
            /// Fixed at construction and passed to each new encoder, as in CCA.
            /// </summary>
            private readonly int _column;
            public CCB(int column)
            {
                _column = column;
                var option = new GS1CompositeOptions();
                option.SetNotify(this);
                m_Options = option;
            }
            protected override InnerBarCodeBase OnCreateBarCode()
            {
                var ccb = new InnerCCB(_column);
                ccb.Encoding = Encoding.ASCII;
                return ccb;
            }
        }
        #endregion
    }
}
