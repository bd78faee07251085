using C1.WebStandards.Css;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Documents.Serialization;
using System.Windows.Media;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using C1.WPF.Core;
using C1.WPF.Grid.Automation;

namespace C1.WPF.Grid
{
    public partial class FlexGrid : C1GridControl, IAutomationProperties, IGridPrintFactory
    {
        #region Public API

        internal ThemeEx Theme => _getThemeFunc.Value;

        #endregion

        #region HtmlSupport

        // can't make it public with the API set like that since it won't be possible to re-implement it in core
        private void SaveHtml(StreamWriter sw, GridSaveOptions options)
        {
            // create stylesheet
            CssStyleSheet stylesheet = GetCss(options);

            // write
            sw.WriteLine("<html" + (this.IsRTL() ? " dir=\"rtl\">" : ">"));
            sw.WriteLine("<head>");
            sw.WriteLine("<style type='text/css'>");
            sw.WriteLine(stylesheet.ToString(true));
            sw.WriteLine("</style>");
            sw.WriteLine("</head>");
            sw.WriteLine("<body>");
            sw.WriteLine("<table cellspacing='0'>");

            var saveCh = HeadersVisibility.Has(GridHeadersVisibility.Column) && options.Has(GridSaveOptions.SaveColumnHeaders);
            var saveRh = HeadersVisibility.Has(GridHeadersVisibility.Row) && options.Has(GridSaveOptions.SaveRowHeaders);
            bool visCols = options.Has(GridSaveOptions.VisibleColumns);

            sw.WriteLine("<colgroup>");

            // The colgroup must list the same columns that SaveRowHtml writes, with row headers
            // first, so that col widths line up with the td cells.
            foreach (var column in (saveRh ? RowHeaderColumns.Concat(Columns) : Columns).Where(c => (!visCols || c.ActualWidth != 0))) 
            {
                var cssStyle = new CssStyle();
                // A column filtered out by VisibleColumns never reaches this point. A column that
                // is kept but not visible gets a col without a width.
                if (column.IsVisible)
                {
                    cssStyle.Width = (CssLength)column.ActualWidth;
                }
                if (!column.Background.IsDefaultBrush())
                {
                    AddCSSBackgroundOrImage(cssStyle, column.Background);
                }
                var style = cssStyle.IsEmpty ? "" : $" style='{cssStyle}'";
                sw.WriteLine($"<col{style}/>");
            }

            sw.WriteLine("</colgroup>");
            if (saveCh)
            {
                sw.WriteLine("<thead>");
                for (int r = 0; r < ColumnHeaders.Rows.Count; r++)
                {
                    var sb = new StringBuilder();

                    if (saveRh)
                    {
                        // The top-left cells are written before the column headers, so each header
                        // row starts with the same number of cells as a body row that has row
                        // headers.
                        SaveRowHtml(sb, TopLeftCells, r, options);
                    }
                    SaveRowHtml(sb, ColumnHeaders, r, options, true);

                    sw.WriteLine("<tr>");
                    sw.Write(sb.ToString());
                    sw.WriteLine("</tr>");
                }
                sw.WriteLine("</thead>");
            }
            sw.WriteLine("<tbody>");
            for (int r = 0; r < Rows.Count; r++)
            {
                // Only data rows are exported; other row kinds are skipped. Skipping them shifts
                // the nth-child parity that the striping rules depend on.
                if (Rows[r].IsDataRow())
                {
                    var sb = new StringBuilder();
                    if (saveRh)
                    {
                        SaveRowHtml(sb, RowHeaders, r, options);
                    }
                    SaveRowHtml(sb, Cells, r, options);

                    sw.WriteLine("<tr>");
                    sw.Write(sb.ToString());
                    sw.WriteLine("</tr>");
                }

            }
            sw.WriteLine("</tbody>");
            sw.WriteLine("</table>\r\n</body>\r\n</html>");

            // The writer is flushed but not closed; the caller owns the stream.
            sw.Flush();
        }

        private void SaveRowHtml(StringBuilder sb, GridPanel p, int row, GridSaveOptions options, bool isHeader = false)
        {
            // Hidden rows are dropped entirely, so no tr content is produced for them. SaveHtml
            // still writes the tr wrapper, which leaves an empty row element.
            if (options.Has(GridSaveOptions.VisibleRows) && p.Rows[row].ActualHeight == 0)
            {
                return;
            }

            bool formatted = options.Has(GridSaveOptions.Formatted);
            bool visCols = options.Has(GridSaveOptions.VisibleColumns);

            for (int c = 0; c < p.Columns.Count; c++)
            {
                var col = p.Columns[c];

                if (visCols && col.ActualWidth == 0)
                {
                    continue;
                }

                string txt = GetCellText(p, row, c, formatted);
                txt = HtmlEncode(txt);
                // An empty td collapses in some browsers, so a non-breaking space keeps the cell's
                // height and borders.
                if (string.IsNullOrEmpty(txt))
                {
                    txt = "&nbsp;";
                }

                // Merged cells are written once, at the top-left cell of their range; every other
                // cell covered by the range is skipped, and the colspan and rowspan take its
                // place.
                var rng = MergeManager.GetMergedRange(p.CellType, new GridCellRange(row, c));
                if (rng.Row == row && rng.Column == c)
                {
                    // generate span attributes
                    int cols = rng.Columns.Count();
                    var spanc = cols > 1 ? $" colspan='{cols}'" : "";
                    int rows = rng.Rows.Count();
                    var spanr = rows > 1 ? $" rowspan='{rows}'" : "";

                    var align = GetCSSTextAlign(col.HorizontalAlignment);
                    var alignment = align is not null ? $" style='{new CssStyle() { TextAlign = align }}'" : "";

                    // the style class is the camel-cased name of the panel's cell type
                    var className = p.CellType.ToString().ToCamel();

                    sb.Append($"<td{spanr}{spanc}{alignment} class='{className}'>{txt}</td>\r\n");
                }
            }
        }

        private CssStyleSheet GetCss(GridSaveOptions options)
        {
            var stylesheet = new CssStyleSheet();

            // table base style
            string qFont = FontFamily?.Source;
            double qSize = FontSize;

            var elementStyle = new CssStyle();
            elementStyle.FontFamily = qFont;
            // WPF font sizes are in device-independent units of 1/96 inch, and CSS points are 1/72
            // inch, so 12 becomes 12 / 96 * 72 = 9pt.
            elementStyle.FontSize = new CssFontSize(new CssLength(qSize / 96 * 72, CssLengthUnit.Point));
            elementStyle.Width = CssLength.FitParent;
            elementStyle["border-spacing"] = "0";
            elementStyle.TableLayout = CssTableLayout.Fixed;
            elementStyle.WhiteSpace = CssWhiteSpace.NoWrap;
            elementStyle.BorderCollapse = CssBorderCollapse.Collapse;
            AddStyle(elementStyle, Style);

            stylesheet.AddRule("table", elementStyle);

            // alternate row
            var cssAlternateRowStyle = new CssStyle();
            AddStyle(cssAlternateRowStyle, ActualAlternatingRowStyle);
            cssAlternateRowStyle.Padding = GetCSSThickness(CellPadding);
            cssAlternateRowStyle.Overflow = CssOverflow.Hidden;

            // The alternate style only matches cells whose class is "cell". Header panels get
            // their own class, so their rows are not striped. nth-child counts from 1, so even
            // children are the 2nd, 4th, and so on.
            stylesheet.AddRule("tbody tr:nth-child(even) td.cell", cssAlternateRowStyle);

            // regular row
            var cssRowStyle = new CssStyle();
            AddStyle(cssRowStyle, ActualRowStyle);
            cssRowStyle.Padding = GetCSSThickness(CellPadding);
            cssRowStyle.Overflow = CssOverflow.Hidden;

            stylesheet.AddRule("tbody tr:nth-child(odd) td.cell", cssRowStyle);

            // rules for the cell types
            AddCellTypeStyleRule(stylesheet, GridCellType.Cell, false);
            AddCellTypeStyleRule(stylesheet, GridCellType.ColumnHeader);
            AddCellTypeStyleRule(stylesheet, GridCellType.RowHeader);
            AddCellTypeStyleRule(stylesheet, GridCellType.TopLeft);

            return stylesheet;
        }

        private void AddCellTypeStyleRule(CssStyleSheet stylesheet, GridCellType cellType, bool generateColors = true)
        {
            var cssStyle = new CssStyle();

            // Retrieve brushes from grid lines and update to default theme brush if necessary
            var gridLinesBrush = GridLinesBrush ?? Theme.BorderBrush;
            var colHeaderGridLinesBrush = ColumnHeaderGridLinesBrush ?? Theme.BorderBrush;
            var rowHeaderGridLinesBrush = RowHeaderGridLinesBrush ?? Theme.BorderBrush;
            var topLeftHeaderGridLinesBrush = TopLeftHeaderGridLinesBrush ?? Theme.BorderBrush;

            switch (cellType)
            {
                case GridCellType.Cell:
                    AddCSSBorder(cssStyle, GridLinesVisibility, gridLinesBrush, GridLinesWidth);
                    if (generateColors)
                    {
                        AddStyle(cssStyle, ActualCellStyle);
                    }
                    break;
                case GridCellType.ColumnHeader:
                    AddCSSBorder(cssStyle, ColumnHeaderGridLinesVisibility, colHeaderGridLinesBrush, GridLinesWidth);
                    if (generateColors)
                    {
                        AddStyle(cssStyle, ActualColumnHeaderStyle);
                    }
                    break;
                case GridCellType.RowHeader:
                    AddCSSBorder(cssStyle, RowHeaderGridLinesVisibility, rowHeaderGridLinesBrush, GridLinesWidth);
                    if (generateColors)
                    {
                        AddStyle(cssStyle, ActualRowHeaderStyle);
                    }
                    break;
                case GridCellType.TopLeft:
                    AddCSSBorder(cssStyle, TopLeftHeaderGridLinesVisibility, topLeftHeaderGridLinesBrush, GridLinesWidth);
                    if (generateColors)
                    {
                        AddStyle(cssStyle, ActualTopLeftHeaderStyle);
                    }
                    break;
                default: break;
            }

            cssStyle.Padding = GetCSSThickness(CellPadding);
            cssStyle.Overflow = CssOverflow.Hidden;

            // The selector has to match the class name written by SaveRowHtml, the camel-cased
            // cell type, or the rule reaches no cells.
            stylesheet.AddRule("." + cellType.ToString().ToCamel(), cssStyle);
        }

        private void AddStyle(CssStyle cssStyle, Style style)
        {
            if (style is null)
            {
                return;
            }
            AddBackground(cssStyle, style);
            AddForeground(cssStyle, style);
            AddFont(cssStyle, style);
        }

        private void AddFont(CssStyle cssStyle, Style style)
        {
            // default style
            string family = null;
            double? size = null;
            CssFontWeight weight = null;
            CssFontStyle fstyle = null;

            // read the font values from the style
            family = (style.GetValue(FontFamilyProperty) as FontFamily)?.Source;
            size = style.GetValue(FontSizeProperty) as double?;
            // A missing FontWeight becomes a weight built from an empty string, and it is assigned
            // below unconditionally, so the weight from a previously applied style is always
            // replaced.
            weight = (CssFontWeight)((style.GetValue(FontWeightProperty) as FontWeight?)?.ToOpenTypeWeight().ToString() ?? "");
            // Only Italic is carried over; Oblique and Normal both give null, which also
            // overwrites any earlier font style.
            fstyle = (style.GetValue(FontStyleProperty) as FontStyle?) == FontStyles.Italic ? CssFontStyle.Italic : null;

            if (!string.IsNullOrWhiteSpace(family))
            {
                cssStyle.FontFamily = family;
            }

            if (size != null)
            {
                // Same 96-to-72 conversion as the table font, so a style FontSize of 16 is written
                // as 12pt.
                cssStyle.FontSize = new CssFontSize(new CssLength(size.Value / 96 * 72, CssLengthUnit.Point));
            }

            cssStyle.FontWeight = weight;
            cssStyle.FontStyle = fstyle;
        }

        private void AddBackground(CssStyle cssStyle, Style style)
        {
            var back = style.GetBackground();
            // The theme background is left out so the CSS only carries colors that differ from the
            // default. The comparison is by reference, so an equal but separate brush is still
            // written.
            if (back != null && back != Theme.BackgroundBrush)
            {
                AddCSSBackgroundOrImage(cssStyle, back);
            }
        }

        private void AddForeground(CssStyle cssStyle, Style style)
        {
            var fore = style.GetForeground();
            // so, we exclude base theme brushes, otherwise, we always end up setting fore color explicitly
            if (fore != null && fore != Theme.ForegroundBrush)
            {
                var clr = fore.GetSolidColor();
                // Compares by color as well, because a different brush instance with the theme
                // color would otherwise still be emitted.
                if (clr != Theme.ForegroundBrush.GetSolidColor())
                {
                    cssStyle.Color = GetCssColor(clr);
                }
            }
        }
        private static CssTextAlign GetCSSTextAlign(HorizontalAlignment alignment)
        {
            return alignment switch
            {
                HorizontalAlignment.Center => CssTextAlign.Center,
                HorizontalAlignment.Right => CssTextAlign.Right,
                HorizontalAlignment.Left => CssTextAlign.Left,
                _ => null,
            };
        }
        private void AddCSSBorder(CssStyle cssStyle, GridLinesVisibility visibility, Brush brush, double width)
        {
            var cssColor = GetCssColor(brush);

            switch (visibility)
            {
                case GridLinesVisibility.None:
                    break;
                case GridLinesVisibility.Horizontal:
                    // Two declarations are packed into one property value by embedding the
                    // ";border-bottom:" text; this relies on the value being written out verbatim.
                    cssStyle["border-top"] = $"{(CssLength)width} solid {cssColor}" +
                        $";border-bottom: {(CssLength)width} solid {cssColor}";
                    break;
                case GridLinesVisibility.Vertical:
                    cssStyle["border-left"] = $"{(CssLength)width} solid {cssColor}" +
                        $";border-right: {(CssLength)width} solid {cssColor}";
                    break;
                case GridLinesVisibility.All:
                    cssStyle["border"] = $"{(CssLength)width} solid {cssColor}";
                    break;
            }
        }

        private CssColor GetCssColor(Brush brush)
        {
            if (brush is SolidColorBrush solid)
            {
                return GetCssColor(solid.Color);
            }
            else if (brush is LinearGradientBrush lg && lg.GradientStops.Count > 0)
            {
                // Only the first gradient stop is used for borders and colors, since a CSS border
                // color must be a single color. Any other brush type becomes transparent.
                return GetCssColor(lg.GradientStops.First().Color);
            }

            return CssColor.Transparent;
        }

        private static CssColor GetCssColor(Color color)
        {
            color.GetArgb(out var a, out var r, out var g, out var b);
            return CssColor.FromArgb(a, r, g, b);
        }

        private void AddCSSBackgroundOrImage(CssStyle cssStyle, Brush brush)
        {
            if (brush is SolidColorBrush solid)
            {
                cssStyle.BackgroundColor = GetCssColor(solid);
            }
            else if (brush is LinearGradientBrush lg)
            {
                var gradient = GetLinearGradient(lg);
                cssStyle.BackgroundImage = gradient;
            }
            else if (brush is RadialGradientBrush rg)
            {
                var gradient = GetRadialGradient(rg);
                cssStyle.BackgroundImage = gradient;
            }
        }

        private CssLinearGradient GetLinearGradient(LinearGradientBrush linearGradient)
        {
            var rad = Math.Atan2(linearGradient.EndPoint.Y - linearGradient.StartPoint.Y,
                  linearGradient.EndPoint.X - linearGradient.StartPoint.X);
            // Atan2 measures the angle from the +X axis with Y pointing down, while a CSS gradient
            // angle of 0deg points up; adding 90 maps between them. A left-to-right brush, (0,0)
            // to (1,0), gives 0 + 90 = 90deg, and a top-to-bottom brush gives 90 + 90 = 180deg.
            // The remainder keeps the result below 360 for positive sums, but a negative Atan2
            // result can still leave a negative angle.
            var degrees = (ConvertRadiansToDegrees(rad) + 90) % 360;

            var lgLine = new CssLinearGradientDirection(degrees);
            var stops = linearGradient.GradientStops.Select(gs =>
                    new CssGradientStop(new CssLength(gs.Offset * 100, CssLengthUnit.Percentage), CssColor.FromArgb(gs.Color.A, gs.Color.R, gs.Color.G, gs.Color.B))
                ).ToArray();

            var gradient = new CssLinearGradient(lgLine, stops);
            return gradient;
        }

        internal static double ConvertRadiansToDegrees(double radians) => (180.0 / Math.PI) * radians;

        private CssRadialGradient GetRadialGradient(RadialGradientBrush radialGradient)
        {
            var stops = radialGradient.GradientStops.Select(gs =>
                          new CssGradientStop(new CssLength(gs.Offset * 100, CssLengthUnit.Percentage), CssColor.FromArgb(gs.Color.A, gs.Color.R, gs.Color.G, gs.Color.B))
                      ).ToArray();
            var rgDef = new CssRadialGradientDefinition(CssRadialGradientShape.Circle, CssRadialGradientSize.FarthestCorner,
                (CssLength)radialGradient.GradientOrigin.X, (CssLength)radialGradient.GradientOrigin.Y);

            var gradient = new CssRadialGradient(rgDef, stops);
            return gradient;
        }

        private CssThickness GetCSSThickness(Thickness thickness)
        {
            return new CssThickness(new CssLength(thickness.Left, CssLengthUnit.Pixel),
                new CssLength(thickness.Top, CssLengthUnit.Pixel),
                new CssLength(thickness.Right, CssLengthUnit.Pixel),
                new CssLength(thickness.Bottom, CssLengthUnit.Pixel));
        }

        private static string HtmlEncode(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }

            // The ampersand must be replaced first; otherwise the "&" inside "&lt;" and "&gt;"
            // would be encoded again. Quotes are not encoded, which is enough for element text
            // only.
            s = s.Replace("&", "&amp;");
            s = s.Replace("<", "&lt;");
            s = s.Replace(">", "&gt;");
            return s;
        }
        #endregion

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // The peer is created once and cached, and is only created when automation is enabled;
            // otherwise no peer is exposed.
            return AutomationEnabled.Value ? _peer ?? (_peer = new FlexGridAutomationPeer(this)) : null;
        }

        internal void SetCreateDetails(Func<GridRow, GridRow> createDetails)
        {
            _rows.SetCreateDetails(createDetails);
        }

        #region Printing

        /// <summary>
        /// Prints the contents of the grid.
        /// </summary>
        /// <param name="docName">
        /// A <see cref="string"/> that can be used to identify the print job in a printer queue.
        /// </param>
        public void Print(string docName)
        {
            Print(new GridPrintParameters()
            {
                DocumentName = docName
            });
        }

        /// <summary>
        /// Prints the contents of the grid, at the scaling level you request and with the margins you specify.
        /// </summary>
        /// <param name="docName">A <see cref="string"/> that can be used to identify the print job in a printer queue.
        /// </param>
        /// <param name="scaleMode">A <see cref="GridScaleMode"/> enumeration value that specifies how the pages
        /// should be scaled.
        /// </param>
        /// <param name="margin">A <see cref="Thickness"/> that your application specifies as the amount of space to leave for the margins of each piece of
        /// paper.
        /// </param>
        /// <param name="maxPages">The number of pages onto which to print the content. Each of these pages gets its own
        /// header(s) and footer(s) in addition to the content itself.
        /// </param>
        public void Print(string docName, GridScaleMode scaleMode, Thickness margin, int maxPages)
        {
            Print(new GridPrintParameters()
            {
                DocumentName = docName,
                ScaleMode = scaleMode,
                Margin = margin,
                MaxPages = maxPages
            });
        }

        /// <summary>
        /// Prints the contents of the grid.
        /// </summary>
        /// <param name="printParameters">A <see cref="GridPrintParameters"/> object that contains parameters that are
        /// used to describe formatting when printing a <see cref="C1.WPF.Grid.FlexGrid"/>.
        /// </param>
        public void Print(GridPrintParameters printParameters)
        {
            PrintInternal(printParameters);
        }

        /// <summary>
        /// Shows a preview of the contents of the grid, at the scaling level you request and with the margins
        /// you specify.
        /// </summary>
        /// <param name="docName">A <see cref="string"/> that can be used to identify the print job in a printer queue.
        /// </param>
        /// <param name="scaleMode">A <see cref="GridScaleMode"/> enumeration value that specifies how the pages
        /// should be scaled.
        /// </param>
        /// <param name="margin">A <see cref="Thickness"/> that your application specifies as the amount of space to leave for the margins of each piece of
        /// paper.
        /// </param>
        /// <param name="maxPages">The number of pages onto which to print the content. Each of these pages gets its own
        /// header(s) and footer(s) in addition to the content itself.
        /// </param>
        public void PrintPreview(string docName, GridScaleMode scaleMode, Thickness margin, int maxPages)
        {
            PrintPreview(new GridPrintParameters()
            {
                DocumentName = docName,
                ScaleMode = scaleMode,
                Margin = margin,
                MaxPages = maxPages,
            });
        }

        /// <summary>
        /// Shows a preview of the contents of the <see cref="C1.WPF.Grid.FlexGrid"/>.
        /// </summary>
        /// <param name="pp">A <see cref="GridPrintParameters"/> object that contains parameters that are
        /// used to describe formatting when printing a <see cref="C1.WPF.Grid.FlexGrid"/> object.
        /// </param>
        public void PrintPreview(GridPrintParameters pp)
        {
            // nothing to preview if scaling to the selection and there is no selection
            if (pp.ScaleMode == GridScaleMode.Selection && this.Selection == null)
            {
                return;
            }
            // A random file name relative to the current directory is deleted first, so that
            // XpsDocument starts from a new, empty package.
            string fileName = Path.GetRandomFileName();
            File.Delete(fileName);

            // get the range to print
            var rng = GetPrintRange(pp.ScaleMode);

            // get paper size
            var pd = new PrintDialog();
            if (pp.PrintQueue != null)
            {
                pd.PrintQueue = pp.PrintQueue;
            }
            if (pp.PrintTicket != null)
            {
                pd.PrintTicket = pp.PrintTicket;
            }
            // PrintDialog is used only to read the printable area of the chosen queue and ticket;
            // it is never shown here.
            var pageSize = new Size(pd.PrintableAreaWidth, pd.PrintableAreaHeight);

            // apply margins
            var contentSize = new Size(pageSize.Width - (pp.Margin.Left + pp.Margin.Right),
                pageSize.Height - (pp.Margin.Top + pp.Margin.Bottom));

            // get initial scaling factor (to determine number of columns per page)
            var zoom = GetZoom(pp.ScaleMode, contentSize);

            // get rows and columns per page
            var colBreaks = new List<int>();
            var rowBreaks = new List<int>();
            GetPageBreaks(rng, pp.ScaleMode, contentSize, zoom, colBreaks, rowBreaks);

            // generate images for each page
            var printingPages = GetPageImages(rng, contentSize, pp.MaxPages, zoom, colBreaks, rowBreaks);

            // and print paginator
            var dp = pp.PrintFactory?.CreatePrintPaginator(pageSize, printingPages, pp, rowBreaks, colBreaks, zoom) ?? CreatePrintPaginator(pageSize, printingPages, pp, rowBreaks, colBreaks, zoom);

            // The viewer reads the fixed document from this package, so it stays open while the
            // window is open and is closed with it.
            var doc = new XpsDocument(fileName, FileAccess.ReadWrite);
            var writer = XpsDocument.CreateXpsDocumentWriter(doc);

            if (pp.PrintTicket != null)
            {
                writer.Write(dp, pp.PrintTicket);
            }
            else
            {
                writer.Write(dp);
            }

            // custom viewer with header and footer
            var dv = new CustomDocumentViewer
            {
                Document = doc.GetFixedDocumentSequence(),
                CustomPrintParameters = pp,
            };

            // show document in window
            var dw = new Window
            {
                Title = pp.DocumentName ?? C1.WPF.Grid.Resources.Resources.PrintPreview,
                Content = dv,
            };

            // The handler is attached before the window is shown, so the cleanup runs both for a
            // modeless Show and for an override that shows the window modally.
            dw.Closed += (s, e) =>
            {
                // Page images and the package stay alive while the preview is open, and are
                // released only when its window closes.
                DisposePrintingCellsPanel();
                printingPages.Clear();
                doc.Close();
            };
            ShowPrintPreviewWindow(dw);
        }

        /// <summary>
        /// Gets page images for the specified scale mode and page size.
        /// </summary>
        /// <returns>A list of <see cref="FrameworkElement"/> to be used for printing purposes.</returns>
        /// <param name="scaleMode">Scale mode of the pages.</param>
        /// <param name="contentSize">Size of the content in the pages.</param>
        /// <param name="maxPages">Maximum number of pages. If set to 0, the number of pages is unlimited.</param>
        /// <remarks>
        /// Note that this method will create the <see cref="FrameworkElement"/> for all pages.
        /// After printing you should call the <see cref="DisposePageImages"/> method to
        /// release the <see cref="FrameworkElement"/>.
        /// </remarks>
        public List<FrameworkElement> GetPageImages(GridScaleMode scaleMode, Size contentSize, int maxPages)
        {
            var rng = GetPrintRange(scaleMode);
            return base.GetPageImages(rng, scaleMode, contentSize, maxPages);
        }

        /// <summary>
        /// Gets page images for the specified cell range, scale mode and page size.
        /// </summary>
        /// <param name="rng">Range with content to print.</param>
        /// <param name="scaleMode">Scale mode of the pages.</param>
        /// <param name="contentSize">Size of the content in the pages.</param>
        /// <param name="maxPages">Maximum number of pages. If set to 0, the number of pages is unlimited.</param>
        /// <returns>A list of <see cref="FrameworkElement"/> to be used for printing purposes.</returns>
        /// <remarks>
        /// Note that this method will create the <see cref="FrameworkElement"/> for all pages.
        /// After printing you should call the <see cref="DisposePageImages"/> method to
        /// release the <see cref="FrameworkElement"/>.
        /// </remarks>
        public List<FrameworkElement> GetPageImages(GridCellRange rng, GridScaleMode scaleMode, Size contentSize, int maxPages)
        {
            // Callers pass a range in data coordinates, and it is converted to view coordinates
            // before the base class renders the pages.
            var viewRange = _adapter.ConvertToViewRange(GridCellType.Cell, rng);
            return base.GetPageImages(viewRange, scaleMode, contentSize, maxPages);
        }

        /// <summary>
        /// Gets a page image for the specified cell range.
        /// </summary>
        /// <param name="rng">The cell range that should be used for the page image.</param>
        /// <param name="scaleMode">The mode used to scale the page.</param>
        /// <returns>A <see cref="FrameworkElement" /> that contains the specified rows and columns at the current zoom level.</returns>
        public FrameworkElement GetPageImage(GridCellRange rng, GridScaleMode scaleMode = GridScaleMode.ActualSize)
        {
            // Size.Empty is passed as the content size, so the zoom and the page size depend on
            // how GetZoom treats an empty size for the chosen mode.
            return GetPageImage(rng, Size.Empty, scaleMode);
        }

        /// <summary>
        /// Gets a page image for the specified cell range.
        /// </summary>
        /// <param name="rng">The cell range that should be used for the page image.</param>
        /// <param name="contentSize">Size of the content in the page.</param>
        /// <param name="scaleMode">The mode used to scale the page.</param>
        /// <returns>A <see cref="FrameworkElement" /> that contains the specified rows and columns at the current zoom level.</returns>
        public FrameworkElement GetPageImage(GridCellRange rng, Size contentSize, GridScaleMode scaleMode = GridScaleMode.ActualSize)
        {
            var zoom = GetZoom(scaleMode, contentSize);
            // The page area is scaled by the zoom here.
            var pageH = contentSize.Height * zoom;
            var pageW = contentSize.Width * zoom;
            var viewRange = _adapter.ConvertToViewRange(GridCellType.Cell, rng);

            return base.GetPageImage(viewRange, pageW, pageH, zoom, TopCellFactory.GetFrozenRows(), TopCellFactory.GetFrozenColumns());
        }


        /// <summary>
        /// Creates a <see cref="DocumentPaginator"/> using the specified pages and control.
        /// </summary>
        /// <param name="pageSize">The page size.</param>
        /// <param name="pages">A list of <see cref="FrameworkElement"/> objects containing the pages for the paginator.</param>
        /// <param name="printParameters">The used print parameters.</param>
        /// <param name="colBreaks">The page column breaks.</param>
        /// <param name="rowBreaks">The page row breaks.</param>
        /// <param name="zoom">The zoom.</param>
        public virtual DocumentPaginator CreatePrintPaginator(Size pageSize, List<FrameworkElement> pages, GridPrintParameters printParameters,
            List<int> colBreaks, List<int> rowBreaks, double zoom)
        {
            return new GridPaginator(this, pageSize, pages, printParameters);
        }

        /// <summary>
        /// Releases the page images objects used.
        /// </summary>
        public void DisposePageImages()
        {
            DisposePrintingCellsPanel();
        }

        #region Protected
        protected virtual void ShowPrintPreviewWindow(Window window)
        {
            window.Show();
        }
        #endregion

        #endregion

        #region Internal methods
        private void PrintInternal(GridPrintParameters pp)
        {
            // save parameters
            _docName = pp.DocumentName;
            _scaleMode = pp.ScaleMode;
            _margin = pp.Margin;
            _maxPages = pp.MaxPages;

            if (pp.ShowPrintPreview)
            {
                PrintPreview(pp);
                return;
            }
            // get printer settings
            var pd = new PrintDialog();
            if (pp.PrintQueue != null)
            {
                pd.PrintQueue = pp.PrintQueue;
            }
            if (pp.PrintTicket != null)
            {
                pd.PrintTicket = pp.PrintTicket;
            }

            // Cancelling the dialog ends printing before any page images are created, so there is
            // nothing to release.
            if (pp.ShowPrintDialog)
            {
                // show print dialog
                if (pd.ShowDialog() != true)
                {
                    return;
                }
            }

            // get paper size
            var pageSize = new Size(pd.PrintableAreaWidth, pd.PrintableAreaHeight);

            // apply margins
            var contentSize = new Size(pageSize.Width - (_margin.Left + _margin.Right),
                pageSize.Height - (_margin.Top + _margin.Bottom));

            // get the range to print
            var rng = GetPrintRange(pp.ScaleMode);

            // get initial scaling factor (to determine number of columns per page)
            var zoom = GetZoom(_scaleMode, contentSize);

            // get rows and columns per page
            var colBreaks = new List<int>();
            var rowBreaks = new List<int>();
            GetPageBreaks(rng, _scaleMode, contentSize, zoom, colBreaks, rowBreaks);

            // print
            List<FrameworkElement> printingPages = null;
            // The finally block releases the page panels even when the paginator or the printer
            // throws.
            try
            {
                // generate images for each page
                printingPages = GetPageImages(rng, contentSize, _maxPages, zoom, colBreaks, rowBreaks);

                // and print paginator
                var dp = pp.PrintFactory?.CreatePrintPaginator(pageSize, printingPages, pp, rowBreaks, colBreaks, zoom) ?? CreatePrintPaginator(pageSize, printingPages, pp, rowBreaks, colBreaks, zoom);
                pd.PrintDocument(dp, _docName);
            }

            finally
            {
                // release printing images
                DisposePrintingCellsPanel();
                printingPages?.Clear();
            }
        }
        #endregion

        private bool IsUIInitialized { get; set; }
    }
}
