using System;
using System.Linq;

using System.ComponentModel;
using System.Printing;

namespace C1.WPF.Document
{
    /// <summary>
    /// Specifies page scaling options.
    /// </summary>
    /// <remarks>This enumeration is only used by the <see cref="C1PrintOptions"/> class.
    /// It determines how the document pages will be scaled when they are printed.</remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum PageScaling
    {
        /// <summary>Fit to paper.</summary>
        /// <remarks>The contents of the pages will be scalied so
        /// each page corresponds exactly to one sheet of paper.</remarks>
        FitToPaper,
        /// <summary>Fit to page.</summary>
        /// <remarks>The contents of the pages will be scalied so
        /// each page corresponds exactly to the printable area of a sheet of paper
        /// The printable area of a sheet of paper is the portion that the printer can print on
        /// The rest of the sheet is blank margins, where printing is not possible
        /// Some printers allow for borderless printing</remarks>
        FitToPrintableArea,
        /// <summary>No scaling will be applied.</summary>
        /// <remarks>The pages will be printed 'as is', and can occupy
        /// more than one page on paper. Pages that are wider than the sheet will be clipped.
        /// </remarks>
        None
    }

    /// <summary>
    /// Represents the print options that may be applied while printing documents.
    /// </summary>
    public class C1PrintOptions
    {
        internal const PageScaling DefaultPageScaling = PageScaling.FitToPaper;
        internal const float DefaultImagesScaleFactor = 1.0f;
        private PrintTicket _printTicket;
        private PrintQueue _printQueue;
        private OutputRange _outputRange;
        private string _printJobName;
        private PageScaling _pageScaling;
        /// <summary>
        /// Set to 1.0 at declaration so that a new instance already matches its DefaultValue.
        /// </summary>
        private float _imagesScaleFactor = 1.0f; // (DefaultImagesScaleFactor)
        private bool _isTurnOver;

        /// <summary>
        /// Assigns <see cref="C1PrintOptions"/> from another.
        /// </summary>
        /// <param name="source">The <see cref="C1PrintOptions"/> from which to assign.</param>
        public void AssignFrom(C1PrintOptions source)
        {
            // A shallow copy: the ticket and queue are shared references with the source, and are
            // not duplicated.
            _printTicket = source._printTicket; // allow possible nulls
            _printQueue = source._printQueue;// allow possible nulls
            _printJobName = source._printJobName; // allow possible nulls
            _outputRange = source._outputRange; // allow possible nulls
            _pageScaling = source._pageScaling;
            _imagesScaleFactor = source._imagesScaleFactor;
            // IsTurnOver is copied, but ShouldSerialize and Reset both leave it out.
            this.IsTurnOver = source.IsTurnOver;
        }

        internal bool ShouldSerialize()
        {
            // Only scaling and the image factor count as persisted state; the queue, ticket, range
            // and name are for runtime only.
            return _pageScaling != DefaultPageScaling || _imagesScaleFactor != DefaultImagesScaleFactor;
        }

        internal void Reset()
        {
            _pageScaling = DefaultPageScaling;
            _imagesScaleFactor = DefaultImagesScaleFactor;
        }

        #region WXP API - internal

        /// <summary>
        /// These always return true and carry no option state.
        /// </summary>
        internal bool C1ImagesScaleFactor
        {
            get { return true; }
        }
        internal bool C1PageScaling
        {
            get { return true; }
        }
        #endregion

        /// <summary>Returns a string that describes the <see cref="C1PrintOptions"/>.</summary>
        /// <returns>A string that describes the <see cref="C1PrintOptions"/>.</returns>
        public override string ToString()
        {
            // Only the type name is returned, so option values never show up in the text.
            return this.GetType().Name;
        }

        #region Object model

        /// <summary>
        /// Specifies the print queue to print options with.
        /// </summary>
        /// <remarks>If you do not specify any print queue to use the
        /// default local printer queue is used.</remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PrintQueue PrintQueue
        {
            get { return _printQueue; }
            set { _printQueue = value; }
        }

        /// <summary>
        /// Specifies the print ticket to print options with.
        /// </summary>
        /// <remarks>When output is being printed, the system may ignore the print
        /// ticket or may modify the information that it contains. For example, the system
        /// ignores binding information if the destination output does not have binding capabilities.
        /// The application and printer may perform some advanced content modifications without requiring intervention.
        /// For example, the application may print all pages of a multiple page document on a single sheet if
        /// ticket specifies the <see cref="PageOrientation.Landscape">landscape orientation</see>,
        /// but the printer does not specifically support that orientation.</remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PrintTicket PrintTicket
        {
            get { return _printTicket; }
            set { _printTicket = value; }
        }

        /// <summary>
        /// Specifies page scaling option.
        /// </summary>
        [DefaultValue(C1.WPF.Document.PageScaling.FitToPaper)]
        public PageScaling PageScaling
        {
            get { return _pageScaling; }
            set { _pageScaling = value; }
        }

        /// <summary>
        /// Specifies the factor by which images are scaled during rendering.
        /// </summary>
        /// <remarks>The default value is 1.0, which means that the images are left unscaled.</remarks>
        [DefaultValue(DefaultImagesScaleFactor)]
        public float ImagesScaleFactor
        {
            get { return _imagesScaleFactor; }
            set { _imagesScaleFactor = value; }
        }


        /// <summary>
        /// Specifies the range of pages that should be printed or exported.
        /// </summary>
        /// <remarks>Use this property to set the range of pages to render.
        /// If no range is specified, all pages are rendered.</remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OutputRange OutputRange
        {
            get { return _outputRange; }
            set { _outputRange = value; }
        }

        /// <summary>
        /// A value that specifies the job name to use while initiating printing.
        /// </summary>
        /// <remarks>If you do not explicitly provide name for the printing job,
        /// the default one will be used.</remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PrintJobName
        {
            get { return _printJobName; }
            set { _printJobName = value; }
        }

        /// <summary>
        /// Indicates whether document pages should be turned over when printed.
        /// </summary>
        /// <remarks>If this value is <c>true</c>, the pages will be rotated by 180 degrees.</remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsTurnOver
        {
            get { return _isTurnOver; }
            set { _isTurnOver = value; }
        }
        #endregion

    }
}
