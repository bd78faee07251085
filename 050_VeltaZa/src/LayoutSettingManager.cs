/*
 * Holds an editable copy of one FlexReport's page layout, converted from the report's twip values
 * to millimetres when the object is built, so a dialog can bind to it. Every property setter goes
 * through SetField, so a bound view model sees each change and can write values back. The
 * constructor builds the paper list before matching the report's paper size against it by enum
 * name, and falls back to the first entry when nothing matches. Save reverses the work: it
 * converts the values back to twips, writes them onto the report, resizes the main manager's ink
 * canvas in pixels and invokes its layout callback.
 */
using C1.Report;
using System.Collections.ObjectModel;
using System.Linq;
using System;
using Prisarix.Core;
using Prisarix.InterfaceLibrary;
using Prisarix.Core.Service;
using DryIoc;

namespace VeltaZa
{
    public class LayoutSettingManager:NotifyBase, IDisposable
    {
        private double _width;
        private double _marginTop;
        private double _marginRight;
        private double _marginLeft;
        private double _marginBottom;
        private string _orientation;
        private int _columns;
        private string _columnLayout;
        private PaperTypes _selectedPaper;
        private string _pageHeader;
        private string _pageFooter;
        private double _customPageWidth;
        private double _customPageHeight;
        private double _height;
        /// <summary>
        /// Used only by Save, to resize the ink canvas and to run the layout callback after the
        /// report has changed.
        /// </summary>
        private readonly MainManager _mainManager;

        public double Width
        {
            get => _width;
            set => SetField(ref _width, value);
        }

        public double MarginTop
        {
            get => _marginTop;
            set => SetField(ref _marginTop, value);
        }

        public double MarginRight
        {
            get => _marginRight;
            set => SetField(ref _marginRight, value);
        }

        public double MarginLeft
        {
            get => _marginLeft;
            set => SetField(ref _marginLeft, value);
        }

        public double MarginBottom
        {
            get => _marginBottom;
            set => SetField(ref _marginBottom, value);
        }

        public string Orientation
        {
            get => _orientation;
            set => SetField(ref _orientation, value);
        }

        public int Columns
        {
            get => _columns;
            set => SetField(ref _columns, value);
        }

        public string ColumnLayout
        {
            get => _columnLayout;
            set => SetField(ref _columnLayout, value);
        }

        /// <summary>
        /// The report being edited: the constructor reads its layout, and Save writes the edited
        /// values back to that same object.
        /// </summary>
        public FlexReport ReportCurrent { get; set; }

        public IDialogService DialogService { get; set; }

        public PaperTypes SelectedPaper
        {
            get => _selectedPaper;
            set => SetField(ref _selectedPaper, value);
        }

        public string PageHeader
        {
            get => _pageHeader;
            set => SetField(ref _pageHeader, value);
        }

        public string PageFooter
        {
            get => _pageFooter;
            set => SetField(ref _pageFooter, value);
        }

        public double CustomPageWidth
        {
            get => _customPageWidth;
            set => SetField(ref _customPageWidth, value);
        }

        public double CustomPageHeight
        {
            get => _customPageHeight;
            set => SetField(ref _customPageHeight, value);
        }

        public double Height
        {
            get => _height;
            set => SetField(ref _height, value);
        }

        /// <summary>
        /// Filled once by SetPaperList; entry 0 is the "Custom" item, which the constructor uses as
        /// the fallback selection.
        /// </summary>
        public ObservableCollection<PaperTypes> Papers { get; set; } = new();

        public LayoutSettingManager(FlexReport reportCurrent,MainManager mainManager)
        {
            // Resolved from the container rather than injected; the warning below uses it, and the
            // view model uses it for its error dialogs.
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            _mainManager = mainManager;

            ReportCurrent = reportCurrent;
            // Must run before the paper lookup below, which searches this list.
            SetPaperList();

            // The report keeps lengths in twips; they are converted to millimetres for editing,
            // and Save converts them back with ConvertMMToTwip.
            Width = UnitUtils.ConvertTwipToMM(ReportCurrent.Layout.Width);
            MarginTop = UnitUtils.ConvertTwipToMM(ReportCurrent.Layout.MarginTop);
            MarginRight = UnitUtils.ConvertTwipToMM(ReportCurrent.Layout.MarginRight);
            MarginLeft = UnitUtils.ConvertTwipToMM(ReportCurrent.Layout.MarginLeft);
            MarginBottom = UnitUtils.ConvertTwipToMM(ReportCurrent.Layout.MarginBottom);
            // Enum values are held as their member names; Save turns them back with Enum.Parse, so
            // these strings must stay exact member names.
            Orientation = ReportCurrent.Layout.Orientation.ToString();
            Columns = ReportCurrent.Layout.Columns;
            ColumnLayout = ReportCurrent.Layout.ColumnLayout.ToString();

            //ペーパー判定
            var paper = Papers.Where(x => x.Name == ReportCurrent.Layout.PaperSize.ToString()).FirstOrDefault();
            // The match compares the report's PaperSize enum name with PaperTypes.Name, so a size
            // missing from the list selects "Custom" and shows a warning instead of leaving
            // SelectedPaper null.
            if (paper == null)
            {
                SelectedPaper = Papers.First();
                DialogService.ShowWarningDialogOnWindow("PaperSizeがnullのため、カスタムサイズをセットしました。");
            }
            else
            {
                SelectedPaper = paper;
            }

            PageHeader = ReportCurrent.Layout.PageHeader.ToString();
            PageFooter = ReportCurrent.Layout.PageFooter.ToString();
            CustomPageWidth = UnitUtils.ConvertTwipToMM(ReportCurrent.Layout.CustomWidth);
            CustomPageHeight = UnitUtils.ConvertTwipToMM(ReportCurrent.Layout.CustomHeight);

            // The editable height is the height of the first subsection of the first section only,
            // so the report needs at least one section with at least one subsection.
            Height = UnitUtils.ConvertTwipToMM(ReportCurrent.Sections[0].SubSections[0].Height);
        }

        /// <summary>
        /// コンボボックスにセットするペーパーリストをセット
        /// </summary>
        private void SetPaperList()
        {
            // Each Name must be a member name of C1PaperSize, because Save parses
            // SelectedPaper.Name into that enum. Width and Height are portrait millimetres that
            // the view model's SetSection reads; "Custom" has 0 for both because its size comes
            // from CustomPageWidth and CustomPageHeight.
            Papers.Add(new PaperTypes { Name = "Custom", DisplayName = "カスタム", Width = 0, Height = 0 });
            Papers.Add(new PaperTypes { Name = "A2", DisplayName = "A2（420 × 594 mm）", Width = 420, Height = 594 });
            Papers.Add(new PaperTypes { Name = "A3", DisplayName = "A3（297 × 420 mm）", Width = 297, Height = 420 });
            Papers.Add(new PaperTypes { Name = "A4", DisplayName = "A4（210 × 297 mm）", Width = 210, Height = 297 });
            Papers.Add(new PaperTypes { Name = "A5", DisplayName = "A5（148 × 210 mm）", Width = 148, Height = 210 });
            Papers.Add(new PaperTypes { Name = "A6", DisplayName = "A6（105 × 148 mm）", Width = 105, Height = 148 });
            Papers.Add(new PaperTypes { Name = "B4", DisplayName = "B4（250 × 353 mm）", Width = 250, Height = 353 });
            Papers.Add(new PaperTypes { Name = "B5", DisplayName = "B5（176 × 250 mm）", Width = 176, Height = 250 });
            Papers.Add(new PaperTypes { Name = "JapanesePostcard", DisplayName = "はがき（100 × 148 mm）", Width = 100, Height = 148 });
            Papers.Add(new PaperTypes { Name = "JapaneseDoublePostcard", DisplayName = "往復はがき（200 × 148 mm）", Width = 200, Height = 148 });
            Papers.Add(new PaperTypes { Name = "JapaneseEnvelopeKakuNumber2", DisplayName = "角2封筒（240 × 332 mm）", Width = 240, Height = 332 });
            Papers.Add(new PaperTypes { Name = "JapaneseEnvelopeKakuNumber3", DisplayName = "角3封筒（216 × 277 mm）", Width = 216, Height = 277 });
            Papers.Add(new PaperTypes { Name = "JapaneseEnvelopeChouNumber3", DisplayName = "長3封筒（120 × 235 mm）", Width = 120, Height = 235 });
            Papers.Add(new PaperTypes { Name = "JapaneseEnvelopeChouNumber4", DisplayName = "長4封筒（90 × 205 mm）", Width = 90, Height = 205 });
            Papers.Add(new PaperTypes { Name = "DLEnvelope", DisplayName = "DL封筒（110 × 220 mm）", Width = 110, Height = 220 });
            Papers.Add(new PaperTypes { Name = "C3Envelope", DisplayName = "C3封筒（324 × 458 mm）", Width = 324, Height = 458 });
            Papers.Add(new PaperTypes { Name = "C4Envelope", DisplayName = "C4封筒（229 × 324 mm）", Width = 229, Height = 324 });
            Papers.Add(new PaperTypes { Name = "C5Envelope", DisplayName = "C5封筒（162 × 229 mm）", Width = 162, Height = 229 });
            Papers.Add(new PaperTypes { Name = "C6Envelope", DisplayName = "C6封筒（114 × 162 mm）", Width = 114, Height = 162 });
        }

        /// <summary>
        /// レイアウトセッティングの保存
        /// </summary>
        public void Save()
        {
            // Width is stored first, so the canvas width is taken from the twip value that is now
            // on the report.
            ReportCurrent.Layout.Width = UnitUtils.ConvertMMToTwip(Width);
            _mainManager.InkCanvasService.CanvasWidth = TwipsUtils.ConvertTwipsToPixels(ReportCurrent.Layout.Width, MeasureDirection.Horizontal);

            ReportCurrent.Layout.MarginTop = UnitUtils.ConvertMMToTwip(MarginTop);
            ReportCurrent.Layout.MarginRight = UnitUtils.ConvertMMToTwip(MarginRight);
            ReportCurrent.Layout.MarginLeft = UnitUtils.ConvertMMToTwip(MarginLeft);
            ReportCurrent.Layout.MarginBottom = UnitUtils.ConvertMMToTwip(MarginBottom);
            // Enum.Parse throws when a string is not a member name. Any assignment above the
            // failing line stays applied to the report, and the view model's Save catches the
            // exception.
            ReportCurrent.Layout.Orientation = Enum.Parse<OrientationEnum>(Orientation);
            ReportCurrent.Layout.Columns = Columns;
            ReportCurrent.Layout.ColumnLayout = Enum.Parse<ColumnLayoutEnum>(ColumnLayout);
            ReportCurrent.Layout.PaperSize = Enum.Parse<C1.Document.C1PaperSize>(SelectedPaper.Name);
            ReportCurrent.Layout.PageHeader = Enum.Parse<HdrFtrEnum>(PageHeader);
            ReportCurrent.Layout.PageFooter = Enum.Parse<HdrFtrEnum>(PageFooter);
            ReportCurrent.Layout.CustomWidth = UnitUtils.ConvertMMToTwip(CustomPageWidth);
            ReportCurrent.Layout.CustomHeight = UnitUtils.ConvertMMToTwip(CustomPageHeight);

            // レポート高さはピクセル変換して反映
            var height = UnitUtils.ConvertMMToTwip(Height);
            ReportCurrent.Sections[0].SubSections[0].Height = height;
            _mainManager.InkCanvasService.CanvasHeight = TwipsUtils.ConvertTwipsToPixels(height, MeasureDirection.Vertical);

            // Runs last, after every value is on the report; if no callback is set, the
            // null-conditional call does nothing.
            _mainManager.SetLayoutOnCurrentReport?.Invoke();
        }

        #region IDisposable Support
        private bool disposedValue = false;
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// One entry in the paper combo box: Name is the enum member name, DisplayName is the text
    /// shown, and Width and Height are portrait sizes in millimetres.
    /// </summary>
    public class PaperTypes
    {
        public string Name { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public double Width { get; set; }
        public double Height { get; set; }
    }
}
