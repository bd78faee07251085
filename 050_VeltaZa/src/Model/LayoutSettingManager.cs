/*
 * Holds an editable copy of a report's page layout, in millimetres, for a settings dialog, and
 * writes it back to the report. The constructor registers itself as Current, fills the paper list,
 * converts the report's twip values into millimetres, picks the paper whose Name equals the stored
 * PaperSize, and then opens the dialog. Each layout property setter raises PropertyChanged so that
 * bound controls refresh. Save converts the values back to twips, sends the new width and height
 * to MainManager.Current as pixel canvas sizes, and asks it to apply the layout. Papers must be
 * filled before the paper lookup, because SelectedPaper is matched against that list.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Linq;
using System;
using System.Collections.ObjectModel;
using System.Reactive.Disposables;
using VeltaZa.View;

namespace VeltaZa.Model
{
    internal class LayoutSettingManager : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Assigned in the constructor, so it points to the most recently constructed manager and
        /// is replaced by each new one.
        /// </summary>
        public static LayoutSettingManager Current { get; set; }
        /// <summary>
        /// Page width in millimetres, converted from and back to Layout.Width in twips.
        /// </summary>
        public double Width
        {
            get { return _width; }
            set { _width = value; OnPropertyChanged(); }
        }
        public double MarginTop
        {
            get { return _marginTop; }
            set { _marginTop = value; OnPropertyChanged(); }
        }
        public double MarginRight
        {
            get { return _marginRight; }
            set { _marginRight = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Read from and written to Layout.Margin, since the layout has no separately named left
        /// margin.
        /// </summary>
        public double MarginLeft
        {
            get { return _marginLeft; }
            set { _marginLeft = value; OnPropertyChanged(); }
        }
        public double MarginBottom
        {
            get { return _marginBottom; }
            set { _marginBottom = value; OnPropertyChanged(); }
        }
        public string Orientation
        {
            get { return _orientation; }
            set { _orientation = value; OnPropertyChanged(); }
        }
        public int Columns
        {
            get { return _columns; }
            set { _columns = value; OnPropertyChanged(); }
        }
        public string ColumnLayout
        {
            get { return _columnLayout; }
            set { _columnLayout = value; OnPropertyChanged(); }
        }
        public string PageHeader
        {
            get { return _pageHeader; }
            set { _pageHeader = value; OnPropertyChanged(); }
        }
        public string PageFooter
        {
            get { return _pageFooter; }
            set { _pageFooter = value; OnPropertyChanged(); }
        }
        public double CustomPageWidth
        {
            get { return _customPageWidth; }
            set { _customPageWidth = value; OnPropertyChanged(); }
        }
        public double CustomPageHeight
        {
            get { return _customPageHeight; }
            set { _customPageHeight = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Height of the first subsection of the first section, in millimetres; it is not a page
        /// height.
        /// </summary>
        public double Height
        {
            get { return _height; }
            set { _height = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Null when the report's PaperSize matches no Name in Papers.
        /// </summary>
        public PaperType SelectedPaper
        {
            get { return _selectedPaper; }
            set { _selectedPaper = value; OnPropertyChanged(); }
        }
        public FlexReport ReportCurrent { get; set; }
        /// <summary>
        /// Filled once by SetPaperList in the constructor, with "Custom" (0 × 0) as the first
        /// entry.
        /// </summary>
        public ObservableCollection<PaperType> Papers { get; set; } = new ObservableCollection<PaperType>();
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();
        /// <summary>
        /// This is the only container released by Dispose.
        /// </summary>
        private System.Reactive.Disposables.CompositeDisposable disposables = new System.Reactive.Disposables.CompositeDisposable();

        private double _width;
        private double _marginTop;
        private double _marginRight;
        private double _marginLeft;
        private double _marginBottom;
        private string _orientation;
        private int _columns;
        private string _columnLayout;
        private string _pageHeader;
        private string _pageFooter;
        private double _customPageWidth;
        private double _customPageHeight;
        private double _height;
        private PaperType _selectedPaper;

        /// <summary>
        /// The steps depend on their order: Papers is filled before the paper lookup, and every
        /// property is set before Show creates the dialog. Sections[0].SubSections[0] must exist,
        /// or indexing throws.
        /// </summary>
        public LayoutSettingManager(FlexReport reportCurrent)
        {
            Current = this;
            ReportCurrent = reportCurrent;
            SetPaperList();
            // twipToMm turns the stored twips into millimetres for display; Save reverses this
            // with mmToTwip.
            Width = TwipsUtils.twipToMm(ReportCurrent.Layout.Width);
            MarginTop = TwipsUtils.twipToMm(ReportCurrent.Layout.MarginTop);
            MarginRight = TwipsUtils.twipToMm(ReportCurrent.Layout.MarginRight);
            MarginLeft = TwipsUtils.twipToMm(ReportCurrent.Layout.Margin);
            MarginBottom = TwipsUtils.twipToMm(ReportCurrent.Layout.MarginBottom);
            Orientation = ReportCurrent.Layout.Orientation;
            Columns = ReportCurrent.Layout.Columns;
            ColumnLayout = ReportCurrent.Layout.ColumnLayout;
            // FirstOrDefault yields null when nothing matches. For example, a stored "A4" selects
            // the A4 entry, while a name missing from the list leaves SelectedPaper null.
            var paper = Papers.Where(x => x.Name == ReportCurrent.Layout.PaperSize).FirstOrDefault();
            SelectedPaper = paper;
            PageHeader = ReportCurrent.Layout.PageHeader;
            PageFooter = ReportCurrent.Layout.PageFooter;
            CustomPageWidth = TwipsUtils.twipToMm(ReportCurrent.Layout.CustomPageWidth);
            CustomPageHeight = TwipsUtils.twipToMm(ReportCurrent.Layout.CustomPageHeight);
            // Only the first subsection's height is edited; any other sections keep their own
            // heights.
            Height = TwipsUtils.twipToMm(ReportCurrent.Sections[0].SubSections[0].Height);
            Show();
        }
        /// <summary>
        /// Copies every edited value back into ReportCurrent in twips and then updates the canvas
        /// through MainManager.Current, which must already be set.
        /// </summary>
        public void Save()
        {
            ReportCurrent.Layout.Width = TwipsUtils.mmToTwip(Width);
            // Reads Layout.Width after it has just been assigned, so this line must stay after the
            // width is stored. The pixel value comes from the rounded twip figure, not from the
            // millimetre value.
            MainManager.Current.CanvasWidth = TwipsUtils.ConvertTwipsToPixels(ReportCurrent.Layout.Width, MeasureDirection.Horizontal);
            ReportCurrent.Layout.MarginTop = TwipsUtils.mmToTwip(MarginTop);
            ReportCurrent.Layout.MarginRight = TwipsUtils.mmToTwip(MarginRight);
            ReportCurrent.Layout.Margin = TwipsUtils.mmToTwip(MarginLeft);
            ReportCurrent.Layout.MarginBottom = TwipsUtils.mmToTwip(MarginBottom);
            ReportCurrent.Layout.Orientation = Orientation;
            ReportCurrent.Layout.Columns = Columns;
            ReportCurrent.Layout.ColumnLayout = ColumnLayout;
            // If the report's PaperSize matches no Name in the list, SelectedPaper starts as null
            // and the stored PaperSize is kept unless the user picks one.
            ReportCurrent.Layout.PaperSize = SelectedPaper?.Name ?? ReportCurrent.Layout.PaperSize;
            ReportCurrent.Layout.PageHeader = PageHeader;
            ReportCurrent.Layout.PageFooter = PageFooter;
            ReportCurrent.Layout.CustomPageWidth = TwipsUtils.mmToTwip(CustomPageWidth);
            ReportCurrent.Layout.CustomPageHeight = TwipsUtils.mmToTwip(CustomPageHeight);
            // Converted once, and the result feeds both the subsection height and the canvas
            // height, so the two always agree.
            var height = TwipsUtils.mmToTwip(Height);
            ReportCurrent.Sections[0].SubSections[0].Height = height;
            MainManager.Current.CanvasHeight = TwipsUtils.ConvertTwipsToPixels(height, MeasureDirection.Vertical);
            // Runs last, after the report and both canvas sizes have been updated.
            MainManager.Current.SetLayoutOnCurrentReport();
        }
        /// <summary>
        /// A new view is created on every call; the constructor calls this once, after all
        /// properties hold the report's values.
        /// </summary>
        public void Show()
        {
            LayoutSettingView dialog = new LayoutSettingView();
            dialog.Show();
        }
        /// <summary>
        /// Name is the key compared with, and written to, Layout.PaperSize; Width and Height are in
        /// millimetres; DisplayName is the label shown. Each Name occurs once, so the lookup in the
        /// constructor finds at most one entry.
        /// </summary>
        private void SetPaperList()
        {
            Papers.Add(new PaperType { Name = "Custom", DisplayName = "カスタム", Width = 0, Height = 0 });
            Papers.Add(new PaperType { Name = "A2", DisplayName = "A2（420 × 594 mm）", Width = 420, Height = 594 });
            Papers.Add(new PaperType { Name = "A3", DisplayName = "A3（297 × 420 mm）", Width = 297, Height = 420 });
            Papers.Add(new PaperType { Name = "A4", DisplayName = "A4（210 × 297 mm）", Width = 210, Height = 297 });
            Papers.Add(new PaperType { Name = "A5", DisplayName = "A5（148 × 210 mm）", Width = 148, Height = 210 });
            Papers.Add(new PaperType { Name = "A6", DisplayName = "A6（105 × 148 mm）", Width = 105, Height = 148 });
            Papers.Add(new PaperType { Name = "B4", DisplayName = "B4（250 × 353 mm）", Width = 250, Height = 353 });
            Papers.Add(new PaperType { Name = "B5", DisplayName = "B5（176 × 250 mm）", Width = 176, Height = 250 });
            Papers.Add(new PaperType { Name = "JapanesePostcard", DisplayName = "はがき（100 × 148 mm）", Width = 100, Height = 148 });
            Papers.Add(new PaperType { Name = "JapaneseDoublePostcard", DisplayName = "往復はがき（200 × 148 mm）", Width = 200, Height = 148 });
            Papers.Add(new PaperType { Name = "JapaneseEnvelopeKakuNumber2", DisplayName = "角2封筒（240 × 332 mm）", Width = 240, Height = 332 });
            Papers.Add(new PaperType { Name = "JapaneseEnvelopeKakuNumber3", DisplayName = "角3封筒（216 × 277 mm）", Width = 216, Height = 277 });
            Papers.Add(new PaperType { Name = "JapaneseEnvelopeChouNumber3", DisplayName = "長3封筒（120 × 235 mm）", Width = 120, Height = 235 });
            Papers.Add(new PaperType { Name = "JapaneseEnvelopeChouNumber4", DisplayName = "長4封筒（90 × 205 mm）", Width = 90, Height = 205 });
            Papers.Add(new PaperType { Name = "DLEnvelope", DisplayName = "DL封筒（110 × 220 mm）", Width = 110, Height = 220 });
            Papers.Add(new PaperType { Name = "C3Envelope", DisplayName = "C3封筒（324 × 458 mm）", Width = 324, Height = 458 });
            Papers.Add(new PaperType { Name = "C4Envelope", DisplayName = "C4封筒（229 × 324 mm）", Width = 229, Height = 324 });
            Papers.Add(new PaperType { Name = "C5Envelope", DisplayName = "C5封筒（162 × 229 mm）", Width = 162, Height = 229 });
            Papers.Add(new PaperType { Name = "C6Envelope", DisplayName = "C6封筒（114 × 162 mm）", Width = 114, Height = 162 });
        }
        /// <summary>
        /// An explicit interface implementation, so it can be reached only through an IDisposable
        /// reference.
        /// </summary>
        void IDisposable.Dispose()
        {
            disposables.Dispose();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name; for example, setting Columns
        /// raises PropertyChanged with "Columns". Nothing is raised when there are no subscribers.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName]string propertyname = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
    }
    
}
