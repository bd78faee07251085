/*
 * Exports a laid-out document to Word format. When ShapesWord2007Compatible is off, it builds a
 * GcWordDocument page by page and saves it to the main stream. When it is on, it copies every
 * export setting to an RtfFilter with OpenXml enabled and lets that filter write the output. In
 * paged mode each page becomes one page-sized group shape, and its fragments are placed as
 * absolutely positioned text boxes and floating pictures. Otherwise a structure tree is built per
 * page, and the base traversal calls back into the CreateStructure overrides, which emit
 * paragraphs, tables, images and shape groups. Shared fields carry the insertion point, current
 * paragraph and coordinate offsets between calls; most methods save and restore them around nested
 * content.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.IO;
using C1.Util;
using GrapeCity.Documents.Word;
using GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Imaging;
using System.Linq;
using Table = GrapeCity.Documents.Word.Table;
using Cell = GrapeCity.Documents.Word.Cell;
using Image = GrapeCity.Documents.Word.Picture;
using Font = GrapeCity.Documents.Word.Font;
using Shape = GrapeCity.Documents.Word.Shape;
using II = GrapeCity.Documents.Drawing.IImage;
using Range = GrapeCity.Documents.Word.Range;

namespace C1.Document.Export
{
    #region GsWordFilter

    public class GsWordFilter : RtfStructureFilter
    {
        #region fields - private

        /// <summary>
        /// Target document, created anew by CreateFromImplementation. Every print and structure
        /// method adds content to it, so none of them can run before that call.
        /// </summary>
        GcWordDocument m_document;

        /// <summary>
        /// Page currently being exported. Its PageNo, PageIndex and PageCount feed the page-number
        /// fields, and its index is recorded in the object map.
        /// </summary>
        C1Page m_page;
        /// <summary>
        /// Horizontal offset added to fragment coordinates when shapes are positioned. It starts at
        /// the negated left margin, so page-relative bounds become margin-relative, and it grows
        /// while the children of a container are printed.
        /// </summary>
        float m_left;
        /// <summary>
        /// Vertical counterpart of m_left. It starts at the negated top margin and is raised by
        /// container positions while their children are printed.
        /// </summary>
        float m_top;
        /// <summary>
        /// Pending extra horizontal offset equal to half of the last outline width drawn by
        /// CreateImage or SetShapeLayout, truncated to an integer. The next paged SetClipRange adds
        /// it to m_left and then clears it.
        /// </summary>
        float m_leftI0;
        /// <summary>
        /// Vertical counterpart of m_leftI0. It is set and consumed together with it.
        /// </summary>
        float m_topI0;
        /// <summary>
        /// Paragraph that most recently received structure content. Floating images are appended to
        /// it as new runs, and vertical gaps between sibling objects are written into its
        /// SpaceBefore, so it must be non-null before CreateImage or CreateStructureFloatImage
        /// runs.
        /// </summary>
        Paragraph m_par;
        /// <summary>
        /// Current insertion point, where paragraphs, shapes, pictures, tables and bookmarks are
        /// added. Methods that nest content point it into a text box, cell, hyperlink or group
        /// shape and put the previous value back afterwards.
        /// </summary>
        RangeBase m_range;
        /// <summary>
        /// Render objects already emitted, mapped to the page index they were emitted on. In
        /// non-paged mode PrintRenderObject returns early for any object already in the map, so an
        /// object is printed once even if it is reached again.
        /// </summary>
        Dictionary<RenderObject, int> m_objMap;
        /// <summary>
        /// Fragment list, reset to empty at the start of each export together with the two maps.
        /// </summary>
        List<RenderFragment> m_frags;
        Dictionary<int, int> m_fragMap;
        /// <summary>
        /// Bookmark list, reset to empty at the start of each export.
        /// </summary>
        List<Object> m_bookmarks;


        /// <summary>
        /// True while the children of a structure shape group are printed. During that time, values
        /// and render paragraphs become shapes inside m_groupShape instead of flowing paragraphs,
        /// and paragraph indent, borders and shading are skipped.
        /// </summary>
        bool m_isTxbxTextEdit;

        /// <summary>
        /// When true, CreateParagraph adds a fresh paragraph instead of reusing m_par. Creating
        /// that fresh paragraph clears the flag again.
        /// </summary>
        bool m_paragraphIndentDisabled;
        /// <summary>
        /// Set once PrintRenderObject reaches its fallback branch. While it is set, zero-z-order
        /// centered text and images are no longer diverted to that branch. Each paged page resets
        /// it to false.
        /// </summary>
        bool m_isDrawingFill;

        /// <summary>
        /// Left edge of the current shape group in source units. Child shapes are placed at their
        /// own left minus this value, so their offsets are relative to the group.
        /// </summary>
        float m_x0;
        /// <summary>
        /// Top edge of the current shape group in source units, subtracted from child tops in the
        /// same way as m_x0.
        /// </summary>
        float m_y0;

        /// <summary>
        /// Group shape that receives child shapes while m_isTxbxTextEdit is set; null outside a
        /// shape group.
        /// </summary>
        GroupShape m_groupShape;

        /// <summary>
        /// Body of the first-page header or footer while a Header or Footer structure node is
        /// printed; null for ordinary body content. When it is set, content outside a table cell is
        /// redirected into that body.
        /// </summary>
        Body m_headerAndFooter;
        #endregion

        #region Export

        /// <summary>
        /// Chooses between writing the document directly with the Word library and delegating the
        /// whole export to an RtfFilter in OpenXml mode. Both paths produce their output during
        /// this call.
        /// </summary>
        protected override void InternalExport(IExecutionContext context)
        {
            // The direct path builds the document in m_document and saves it to the main output
            // stream as a Word document.
            if (!this.ShapesWord2007Compatible)
            {
                this.CreateFromImplementation();
                this.m_document.Save(this.GetMainStream(), DocumentType.Document);
            }
            else
            {
                // The using block disposes the RTF filter after the export. Every setting that
                // affects content, range and page layout is copied so that both paths honour the
                // same options.
                using (RtfFilter rtf = new RtfFilter())
                {
                    rtf.DocumentInfo = this.DocumentInfo;
                    rtf.Document = this.Document;
                    rtf.FileName = this.FileName;
                    rtf.Preview = this.Preview;
                    rtf.Range = this.Range;
                    rtf.Pages = this.Pages;
                    rtf.PageSettings = this.PageSettings;
                    rtf.ShapesWord2007Compatible = this.ShapesWord2007Compatible;
                    rtf.OpenXml = true;
                    rtf.Paged = this.Paged;
                    try
                    {
                        rtf.CreateFromImplementation(context);
                    }
                    finally
                    {
                        // This runs in the finally block, so files the RTF filter already produced
                        // are recorded, and its export is finished, even when
                        // CreateFromImplementation throws.
                        this.OutputFiles.AddRange(rtf.OutputFiles);
                        rtf.FinishExport();
                    }
                }
            }
        }

        #endregion

        #region Export (internal)

        /// <summary>
        /// Builds m_document from scratch: it copies document properties, sets up the first
        /// section, then walks the selected pages in order. Paged output draws each page's
        /// fragments into a page-sized group shape. Other output goes through the structure tree,
        /// whose callbacks fill paragraphs and tables. All pages are written into the document's
        /// first section, whose size and margins are updated per page.
        /// </summary>
        internal void CreateFromImplementation()
        {
            // A new document is created on every call, and the maps and lists below are reset, so
            // repeated exports do not share state.
            m_document = new GcWordDocument(Utils.Licensing);
            Section a = m_document.Body.Sections.First;
            // Until a page sets its own target, the insertion point is the range of the first
            // section.
            m_range = a.GetRange();

            m_objMap = new Dictionary<RenderObject, int>();
            m_fragMap = new Dictionary<int, int>();
            m_frags = new List<RenderFragment>();
            m_bookmarks = new List<Object>();

            BuiltInPropertyCollection p = m_document.Settings.BuiltinProperties;
            // Explicit DocumentInfo on the filter wins over the document's own info. If both are
            // null, the built-in properties are left unset.
            DocumentInfo i = this.DocumentInfo != null ? this.DocumentInfo : this.Document.DocumentInfo;

            if (i != null)
            {
                p.Title = i.Title;
                p.Author = i.Author;
                p.Subject = i.Subject;
                p.Manager = i.Manager;
                p.Company = i.Company;
                p.Comments = i.Comment;
                // DateTime.MinValue marks an unset revision time, so the creation time is only
                // copied when a real value is present.
                if (i.RevisionTime != DateTime.MinValue)
                {
                    p.CreatedTime = i.RevisionTime;
                }
            }

            // Applies the filter's page settings as the initial size and margins. Per-page values
            // below may replace them.
            SetupSection(m_document.Body.Sections.First, PageSettings);


            OutputRange range = Range;
            for (int i2 = 0; i2 < Pages.Count; i2++)
            {
                // With an inverted range the pages are walked from last to first. For example,
                // with three pages, i2 = 0 selects index 2 and i2 = 2 selects index 0.
                int index = range != null && range.Inverted
                    ? Pages.Count - i2 - 1
                    : i2;
                m_page = Pages[index];
                // The range is tested against the page number, not the loop index, so pages
                // outside it are skipped wherever they sit in the list.
                if (range != null && !range.Contains(m_page.PageNo))
                {
                    continue;
                }

                #region Section size/margins

                Section section = m_document.Body.Sections.First;

                SizeF pageSize = new SizeF(
                    GetPoints(m_page.FullWidth, 0.0),
                    GetPoints(m_page.FullHeight, 0.0));

                // The section size is only replaced when either dimension differs from the current
                // one by more than 25. For example, a current width of 600 and a page width of 610
                // keep 600, while 640 would replace it.
                if (Math.Abs(pageSize.Width - section.PageSetup.Size.Width) > 25.0
                    || Math.Abs(pageSize.Height - section.PageSetup.Size.Height) > 25.0)
                {
                    section.PageSetup.Size.Width = pageSize.Width;
                    section.PageSetup.Size.Height = pageSize.Height;
                }

                C1.Interop.Thickness margins = m_page.Margins;
                float leftI = GetPoints(margins.Left, 0.0);
                float topI = GetPoints(margins.Top, 0.0);
                float rightI = GetPoints(margins.Right, 0.0);
                float bottomI = GetPoints(margins.Bottom, 0.0);
                // Margins are copied only when the section exposes a Margin object; the offsets
                // below are set either way.
                if (section.PageSetup.Margin != null)
                {
                    section.PageSetup.Margin.Left = leftI;
                    section.PageSetup.Margin.Top = topI;
                    section.PageSetup.Margin.Right = rightI;
                    section.PageSetup.Margin.Bottom = bottomI;
                }

                // Fragment bounds are measured from the page edge, while shapes are positioned
                // from the margin box. Starting the offsets at the negated margins makes a
                // fragment at (leftI, topI) land at offset (0, 0).
                m_left = -leftI;
                m_top = -topI;

                #endregion

                // Paged output appends one paragraph, one run and a group shape the size of the
                // page. m_range points into that group, so every fragment of the page becomes a
                // shape inside it.
                if (Paged)
                {
                    m_par = m_document.Body.Paragraphs.Add();
                    Run run = m_par.GetRange().Runs.Add();
                    m_range = run.GetRange().GroupShapes.Add(pageSize.Width, pageSize.Height).GetRange();

                    m_isDrawingFill = false;

                    // Each top-level fragment recurses through its child fragments via
                    // PrintFragment and SetClipRange.
                    foreach (RenderFragment f in m_page.Fragments)
                    {
                        PrintFragment(f);
                    }
                }
                else
                {
                    // Non-paged output rebuilds the page as a structure tree, corrects its
                    // z-order, and lets the base traversal call the CreateStructure overrides of
                    // this class.
                    StructureTree root = StructureTree.Build(this, m_page);
                    RtfStructureFilter.FixZOrder(root.Root);
                    PrintStructureTree(root.Root);
                }
            }

            if (ShapesWord2007Compatible)
            {
                m_document.Settings.CompatibilityOptions.CompatibiltyMode = WordVersion.Word2007;
            }

            return;
        }

        #endregion

        #region Translate

        /// <summary>
        /// Converts a value to twips at 96 DPI with Utils.ToTwips, then passes that twip count
        /// through Unit.Convert as a twip value at 96 DPI.
        /// </summary>
        private static float GetWordPoints(double value)
        {
            return (float)Unit.Convert(Utils.ToTwips(value, 96.0), UnitTypeEnum.Twip, 96.0);
        }

        /// <summary>
        /// Converts a value expressed in the given unit with Unit.Convert at 96 DPI.
        /// </summary>
        private static float ConvertToPoints(UnitTypeEnum unit, double value)
        {
            return (float)Unit.Convert(value, unit, 96.0);
        }

        /// <summary>
        /// Returns the unit converted to points, or the supplied default when the unit is null.
        /// Layout code therefore treats an unset position or size as 0.
        /// </summary>
        private static float ConvertToPoints(Unit unit, double defaultValue)
        {
            return unit != null ? (float)unit.Convert(UnitTypeEnum.Point) : (float)defaultValue;
        }

        /// <summary>
        /// Converts a fragment's bounds with GetPoints, using 0 for any part that cannot be
        /// converted. A null fragment yields RectangleF.Empty, which callers such as CreatePicture
        /// treat as no size override.
        /// </summary>
        private RectangleF GetRectangle(RenderFragment fragment)
        {
            if (fragment == null)
            {
                return RectangleF.Empty;
            }
            else
            {
                C1.Interop.Rect bounds = fragment.Bounds;
                float left = GetPoints(bounds.Left, 0.0);
                float top = GetPoints(bounds.Top, 0.0);
                float width = GetPoints(bounds.Width, 0.0);
                float height = GetPoints(bounds.Height, 0.0);
                return new RectangleF(left, top, width, height);
            }
        }

        /// <summary>
        /// Converts each part of a C1Position separately, so a missing X, Y, Width or Height
        /// becomes 0 rather than making the whole rectangle empty.
        /// </summary>
        private RectangleF GetRectangle(C1Position position)
        {
            if (position == null)
            {
                return RectangleF.Empty;
            }
            else
            {
                float left = ConvertToPoints(position.X, 0.0);
                float top = ConvertToPoints(position.Y, 0.0);
                float width = ConvertToPoints(position.Width, 0.0);
                float height = ConvertToPoints(position.Height, 0.0);
                return new RectangleF(left, top, width, height);
            }
        }

        /// <summary>
        /// Prefers the laid-out fragment's bounds over the object's declared position. An object
        /// whose Position is not a C1Position yields an empty rectangle, because the as cast
        /// produces null.
        /// </summary>
        private RectangleF GetRectangle(RenderObject obj, RenderFragment fragment = null)
        {
            if (fragment != null)
            {
                return GetRectangle(fragment);
            }
            else if (obj != null)
            {
                return GetRectangle(obj.Position as C1Position);
            }
            else
            {
                return RectangleF.Empty;
            }
        }

        #endregion

        #region Private Print functions

        /// <summary>
        /// Returns the number of items in the range, or 0 when the range is null.
        /// </summary>
        private static int GetObjCount(RangeBase rb)
        {
            int num = 0;
            if (rb != null)
            {
                num += rb.Count;
            }
            return num;
        }

        /// <summary>
        /// Replaces page and date placeholders in place with literal text. When the [Pages] or
        /// [Page] replacement changes the text length, every ampersand and double quote left in the
        /// text is stripped, which removes the concatenation syntax that surrounds such
        /// placeholders. For example, "[Page]" on page 12 becomes "12": the length drops by four,
        /// so the stripping runs. Both date placeholders are filled with the current local date and
        /// time in short formats.
        /// </summary>
        void AdjustAnchor(StringBuilder dst, C1Hyperlink hyper)
        {
            int pageNumber = m_page.PageNo;
            int pageCount = m_page.PageCount;
            if ((hyper != null) && (hyper.LinkTarget is C1LinkTarget))
            {
                int pageNo = -1;
                if (pageNo != -1)
                {
                    dst.Replace("[HyperlinkPageNo]", pageNo.ToString());
                }
            }
            int length = dst.Length;
            dst.Replace("[Pages]", pageCount.ToString());
            dst.Replace("[Page]", pageNumber.ToString());
            if (length != dst.Length)
            {
                dst.Replace(" & ", string.Empty);
                dst.Replace("&", string.Empty);
                dst.Replace("\"", string.Empty);
            }
            dst.Replace("[PageNo]", pageNumber.ToString());
            dst.Replace("[PageCount]", pageCount.ToString());
            dst.Replace("[GeneratedDateTime]", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
            dst.Replace("[PrintedDateTime]", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
        }

        ContentObject[] AddText(Paragraph par, string text, C1.Document.Export.Style style, C1Hyperlink hyper, double maxWidth)
        {
            // Field values use PageIndex + 1, while AdjustAnchor, called below, uses PageNo for
            // the literal replacements.
            int pageIndex = m_page.PageIndex;
            int pageNumber = 1 + pageIndex;
            int pageCount = m_page.PageCount;
            StringBuilder process = new StringBuilder(text);
            // Tabs become eight spaces, and both CRLF and lone LF become CR, so every line break
            // below is a single CR character.
            process.Replace("\t", new string(' ', 8));
            process.Replace(Environment.NewLine, "\r");
            process.Replace('\n', '\r');
            // Placeholders that should become live Word fields are first swapped for control
            // characters 1 to 4. This must happen before AdjustAnchor, which would otherwise
            // replace them with fixed numbers.
            process.Replace("\" & [Page]", "\x0001");
            process.Replace("\" & [Pages]", "\x0002");
            // Brace placeholders become fields only for flowing text. Text placed in a text box
            // (non-zero maxWidth) keeps them as plain text.
            if (maxWidth == 0.0)
            {
                process.Replace("{Page}", "\x0001");
                process.Replace("{Pages}", "\x0002");
            }
            // A printed date becomes a DATE field, a literal space, and a TIME field.
            process.Replace("[PrintedDateTime]", "\x0003 \x0004");
            process.Replace("[PageCount]", "\x0002");
            process.Replace("[PageNo]", "\x0001");
            AdjustAnchor(process, hyper);
            StringBuilder buffer = new StringBuilder();
            List<ContentObject> list = new List<ContentObject>();
            Range range = par.GetRange();

            // Splits the encoded text into runs and fields. Ordinary characters collect in a
            // buffer, and any character below a space first flushes the buffer as a run. For
            // example, "A\rB" yields the runs "A" and "\rB", because the CR flushes "A" and then
            // starts the next buffer.
            for (int i = 0; i < process.Length; i++)
            {
                if ((buffer.Length > 0) && (process[i] < ' '))
                {
                    list.Add(this.AddRun(par, buffer.ToString(), style, hyper, maxWidth));
                    buffer.Remove(0, buffer.Length);
                }

                switch (process[i])
                {
                    // Marker 1 becomes a PAGE field whose cached result is the current page
                    // number.
                    case (char)1:
                        {
                            SimpleField field = range.SimpleFields.Add("PAGE", pageNumber.ToString());
                            list.Add(field);
                            break;
                        }
                    // Marker 2 becomes a NUMPAGES field cached with the page count.
                    case (char)2:
                        {
                            SimpleField field = range.SimpleFields.Add("NUMPAGES", pageCount.ToString());
                            list.Add(field);
                            break;
                        }
                    // Marker 3 becomes a DATE field cached with today's short date.
                    case '\x0003':
                        {
                            SimpleField field = range.SimpleFields.Add("DATE", DateTime.Now.ToShortDateString());
                            list.Add(field);
                            break;
                        }
                    // Marker 4 becomes a TIME field cached with the current short time.
                    case '\x0004':
                        {
                            SimpleField field = range.SimpleFields.Add("TIME", DateTime.Now.ToShortTimeString());
                            list.Add(field);
                            break;
                        }
                    // A CR is kept as text. Because it also triggered the flush above, it always
                    // starts a new run.
                    case '\r':
                        buffer.Append(process[i]);
                        break;

                    default:
                        buffer.Append(process[i]);
                        break;
                }
            }
            // Flushes whatever trails the last control character, so text without any markers
            // becomes exactly one run.
            if (buffer.Length > 0)
            {
                list.Add(this.AddRun(par, buffer.ToString(), style, hyper, maxWidth));
            }
            return list.ToArray();
        }

        /// <summary>
        /// Adds one run of text to the paragraph and formats it from the style. Paragraph shading,
        /// text position, auto-fit sizing and hyperlink colouring are applied on top of the font
        /// from SetFont. Without a style, only hyperlink formatting can apply.
        /// </summary>
        Run AddRun(Paragraph par, string text, C1.Document.Export.Style style, C1Hyperlink hyper, double maxWidth)
        {
            Run run = par.GetRange().Runs.Add(text);
            if (style != null)
            {

                SetFont(run.Font, style);
                // Paragraph shading is applied only for flowing text (maxWidth 0). Text boxes get
                // their fill from SetShapeLayout instead. A visible back colour wins over the
                // brush colour.
                if (maxWidth == 0.0)
                {
                    if (style.BackColor.A > 0)
                    {
                        par.Format.Shading.BackgroundPatternColor.RGB = style.BackColor;
                    }
                    else if (style.Brush != null)
                    {
                        par.Format.Shading.BackgroundPatternColor.RGB = StructureFilter.GetBrushColor(style.Brush);
                    }
                }
                if (style.RightToLeft)
                {
                    run.Font.RightToLeft = true;
                }
                switch (style.TextPosition)
                {
                    case TextPositionEnum.Subscript:
                        run.Font.VerticalPosition = VerticalTextPosition.Subscript;
                        break;

                    case TextPositionEnum.Superscript:
                        run.Font.VerticalPosition = VerticalTextPosition.Superscript;
                        break;
                }
                // Auto-fit is the only fit mode handled. It rescales the run's font size so that
                // the text spans maxWidth.
                switch (style.TextFitMode)
                {
                    case TextFitMode.AutoFontSize:
                        {
                            AutoFitFor(run.Font, text, maxWidth);
                            break;
                        }
                }
            }
            // The hyperlink state picks which attribute set to use. A transparent colour leaves
            // the style's colour in place, and underline is only ever added here, never removed.
            if (hyper != null)
            {
                C1HyperlinkAttrs attrs = GetHyperAttr(style, hyper.LinkState);
                if (attrs.ForeColor.A > 0)
                {
                    run.Font.Color.RGB = attrs.ForeColor;
                }
                if (attrs.Underline.Value)
                {
                    run.Font.Underline = GrapeCity.Documents.Word.Underline.Single;
                }
            }
            return run;
        }

        /// <summary>
        /// Searches for a font size whose measured text width matches maxWidth, stepping the size
        /// by twice the slack per character. It stops when the slack is under 0.1 or the text
        /// overflows by more than one unit per character. Example: maxWidth 100 and a 10-character
        /// text measuring 80 at size 10 give slack 20, so the size becomes 14. If that measures
        /// 112, the slack of -12 is below -10, so the search stops and returns 14.
        /// </summary>
        static C1.Util.Font AdjustFontSize(string text, C1.Util.Font font, double maxWidth)
        {
            C1.Util.Font font2 = font;
            while (true)
            {
                SizeF ef = StructureFilter.MeasureText(text, font2);
                double slack = maxWidth - ef.Width;
                if ((Math.Abs(slack) < .1) || (slack < -text.Length))
                {
                    break;
                }
                float size = font2.Size + (float)((2.0 * slack) / text.Length);
                font2 = new C1.Util.Font(font2.Name, size, font2.Style);
            }
            return font2;
        }

        /// <summary>
        /// Builds a measurable font from the run's name, size and bold/italic state (the
        /// bidirectional flags count too), fits it, and writes back only the new size.
        /// </summary>
        static void AutoFitFor(Font font, String text, double maxWidth)
        {
            C1.Util.FontStyle regular = C1.Util.FontStyle.Regular;
            if (font.Bold || font.BoldBi)
            {
                regular |= C1.Util.FontStyle.Bold;
            }
            if (font.Italic || font.ItalicBi)
            {
                regular |= C1.Util.FontStyle.Italic;
            }
            C1.Util.Font a = new C1.Util.Font(font.Name, font.Size, regular);
            C1.Util.Font font3 = AdjustFontSize(text, a, maxWidth);
            font.Size = font3.Size;
        }

        /// <summary>
        /// Draws a single-line box around the paragraph, but only when all four sides have the same
        /// positive width. All sides then use the left border's colour and width.
        /// </summary>
        void SetBorder(Paragraph par, C1.Document.Export.Style style)
        {
            if (((style != null) && (style.Borders != null)) && (style.Borders.Left != null))
            {
                ILine left = style.Borders.Left;
                if ((left.Width == style.Borders.Top.Width) && (left.Width == style.Borders.Right.Width) && (left.Width == style.Borders.Bottom.Width))
                {
                    if (left.Width <= 0.0)
                    {
                        return;
                    }
                    par.Format.Borders.Left.Color.RGB = left.Color;
                    par.Format.Borders.Left.LineStyle = LineStyle.Single;
                    par.Format.Borders.Left.LineWidth = GetPoints(left.Width, 1.0);
                    par.Format.Borders.Right.Color.RGB = left.Color;
                    par.Format.Borders.Right.LineStyle = LineStyle.Single;
                    par.Format.Borders.Right.LineWidth = par.Format.Borders.Left.LineWidth;
                    par.Format.Borders.Top.Color.RGB = left.Color;
                    par.Format.Borders.Top.LineStyle = LineStyle.Single;
                    par.Format.Borders.Top.LineWidth = par.Format.Borders.Left.LineWidth;
                    par.Format.Borders.Bottom.Color.RGB = left.Color;
                    par.Format.Borders.Bottom.LineStyle = LineStyle.Single;
                    par.Format.Borders.Bottom.LineWidth = par.Format.Borders.Left.LineWidth;
                }
            }
        }

        /// <summary>
        /// Copies page size and margins from the page settings into the section. With null settings
        /// the section keeps its existing values.
        /// </summary>
        void SetupSection(Section docSection, C1PageSettings pageSettings)
        {
            if (pageSettings != null)
            {
                float width = ConvertToPoints(pageSettings.Width, 0.0);
                float height = ConvertToPoints(pageSettings.Height, 0.0);
                SizeF ef = new SizeF(width, height);
                docSection.PageSetup.Size.Width = ef.Width;
                docSection.PageSetup.Size.Height = ef.Height;
                docSection.PageSetup.Margin.Left = ConvertToPoints(pageSettings.LeftMargin, 0.0);
                docSection.PageSetup.Margin.Top = ConvertToPoints(pageSettings.TopMargin, 0.0);
                docSection.PageSetup.Margin.Right = ConvertToPoints(pageSettings.RightMargin, 0.0);
                docSection.PageSetup.Margin.Bottom = ConvertToPoints(pageSettings.BottomMargin, 0.0);
            }
        }

        /// <summary>
        /// Convenience overload that lets CreateParagraph pick or create the paragraph.
        /// </summary>
        Paragraph CreateParagraph(RenderObject obj, bool firstPar = false)
        {
            return this.CreateParagraph(null, obj, firstPar);
        }

        /// <summary>
        /// Picks the paragraph to fill: an explicit one, else m_par unless indenting is disabled or
        /// m_par is null, else a new paragraph in m_range, which also clears the disabled flag.
        /// Alignment is applied from the object's style. For a hyperlinked object, runs already in
        /// the paragraph are recoloured and underlined from the hyperlink attributes.
        /// </summary>
        Paragraph CreateParagraph(Paragraph par, RenderObject obj, bool firstPar = false)
        {
            if (par == null)
            {
                if (m_par != null && !m_paragraphIndentDisabled)
                {
                    par = m_par;
                }
                else
                {
                    par = m_range.Paragraphs.Add();
                    m_paragraphIndentDisabled = false;
                }
            }
            C1.Document.Export.Style style = obj.Style;
            SetAlignment(style, par, firstPar);
            if (obj.Hyperlink != null)
            {
                C1HyperlinkAttrs attrs = GetHyperAttr(style, obj.Hyperlink.LinkState);
                var children = par.Children;
                foreach (ContentObject item in children)
                {
                    Run r = item as Run;
                    if (r != null)
                    {
                        if (attrs.ForeColor.A > 0)
                        {
                            r.Font.Color.RGB = attrs.ForeColor;
                        }
                        if (attrs.Underline.Value)
                        {
                            r.Font.Underline = GrapeCity.Documents.Word.Underline.Single;
                        }
                    }
                }
            }
            return par;
        }

        /// <summary>
        /// Name and size are always overwritten from the style, and colour only when the style's
        /// foreground colour is not empty. Bold covers Bold, ExtraBold and DemiBold. Underline and
        /// strikethrough both come from the single TextDecoration value, so a style gets at most
        /// one of them. A null style leaves the font unchanged.
        /// </summary>
        internal static void SetFont(Font font, C1.Document.Export.Style style)
        {
            if (style != null)
            {
                font.Name = style.FontName;
                if (!StructureFilter.IsEmpty(style.ForeColor))
                {
                    font.Color.RGB = style.ForeColor;
                }
                font.Size = style.FontSize;
                font.Italic = style.FontStyle.HasFlag(C1FontStyle.Italic);
                font.Bold = (style.FontWeight == C1FontWeight.Bold) || (style.FontWeight == C1FontWeight.ExtraBold) || (style.FontWeight == C1FontWeight.DemiBold);
                font.Underline = (style.TextDecoration == C1TextDecoration.Underline) ? Underline.Single : Underline.None;
                font.StrikeThrough = style.TextDecoration == C1TextDecoration.Strikeout;
            }
        }

        /// <summary>
        /// Returns the paragraph to write structure content into and makes it m_par. With
        /// useLastOccurrence, a table cell whose range holds exactly one paragraph reuses it, so
        /// the cell's initial empty paragraph is filled instead of leaving a blank line above the
        /// content. Every other case adds a new paragraph to m_range.
        /// </summary>
        Paragraph CreateStructureParagraph(C1.Document.Export.Style style, bool firstPar = false, bool useLastOccurrence = false)
        {
            Paragraph p;
            if (useLastOccurrence)
            {
                Range range = m_range as Range;
                if (range != null && range.ParentCell != null && m_range.Paragraphs.Count == 1
                    && m_range.Last as Paragraph is Paragraph last)
                {
                    p = last;
                }
                else
                {
                    p = m_range.Paragraphs.Add();
                }
            }
            else
            {
                p = m_range.Paragraphs.Add();
            }
            m_par = p;
            SetAlignment(style, p, firstPar);
            return p;
        }

        /// <summary>
        /// Uses the document's measurement units to convert style values.
        /// </summary>
        void SetAlignment(C1.Document.Export.Style style, Paragraph p, bool firstPar = false)
        {
            SetAlignment(this.Document.MeasurementUnits, style, p, firstPar);
        }

        /// <summary>
        /// Maps style layout onto paragraph format: writing mode, horizontal and vertical
        /// alignment, first-line indent, spacing, padding, shading, rotation and word wrap. With
        /// firstPar set, padding and shading are skipped, so a first paragraph does not get the
        /// container's insets twice. A null style leaves the paragraph unchanged.
        /// </summary>
        internal static void SetAlignment(UnitTypeEnum unit, C1.Document.Export.Style style, Paragraph p, bool firstPar = false)
        {
            if (style != null)
            {
                // Only the two vertical writing modes set a flow direction. Horizontal modes leave
                // the existing direction in place, and a rotation below may still override it.
                switch (style.WritingMode)
                {
                    case WritingMode.VerticalRightToLeft:
                        p.Format.TextFlowDirection = TextFlowDirection.TopToBottomRightToLeft;
                        break;

                    case WritingMode.VerticalLeftToRight:
                        p.Format.TextFlowDirection = TextFlowDirection.TopToBottomLeftToRight;
                        break;
                }
                // Near and any unlisted alignment map to Left, and both justify variants map to
                // Both.
                switch (style.TextAlignHorz)
                {
                    case AlignHorzEnum.Center:
                        p.Format.Alignment = ParagraphAlignment.Center;
                        break;

                    case AlignHorzEnum.Far:
                        p.Format.Alignment = ParagraphAlignment.Right;
                        break;

                    case AlignHorzEnum.Justify:
                    case AlignHorzEnum.JustifyChars:
                        p.Format.Alignment = ParagraphAlignment.Both;
                        break;

                    default:
                        p.Format.Alignment = ParagraphAlignment.Left;
                        break;
                }
                switch (style.TextAlignVert)
                {
                    case AlignVertEnum.Center:
                        p.Format.BaseLineAlignment = BaseLineAlignment.Center;
                        break;

                    case AlignVertEnum.Bottom:
                        p.Format.BaseLineAlignment = BaseLineAlignment.Bottom;
                        break;

                    case AlignVertEnum.Justify:
                        p.Format.BaseLineAlignment = BaseLineAlignment.Auto;
                        break;

                    default:
                        p.Format.BaseLineAlignment = BaseLineAlignment.Top;
                        break;
                }
                // The current first-line indent is passed as the fallback, so a style without a
                // usable indent keeps what the paragraph already had.
                p.Format.Indentation.FirstLineIndent = RtfStructureFilter.GetTwips(
                    unit, style.TextIndent, p.Format.Indentation.FirstLineIndent);
                // Line spacing is reset to automatic for every styled paragraph, so spacing left
                // over from a reused paragraph is cleared.
                p.Format.Spacing.LineSpacing = 0.0f;
                p.Format.Spacing.LineSpacingRule = GrapeCity.Documents.Word.LineSpacingRule.Auto;
                double val = style.Spacing.Top;
                // Top spacing applies only when positive, whereas bottom spacing below applies
                // when zero too. A zero bottom spacing therefore explicitly removes the space
                // after a paragraph.
                if (val > 0.0)
                {
                    p.Format.Spacing.SpaceBefore = RtfStructureFilter.GetTwips(unit, val, p.Format.Spacing.SpaceBefore);
                    p.Format.Spacing.SpaceBeforeAuto = false;
                }
                double num2 = style.Spacing.Bottom;
                if (num2 >= 0.0)
                {
                    p.Format.Spacing.SpaceAfter = RtfStructureFilter.GetTwips(unit, num2, p.Format.Spacing.SpaceAfter);
                    p.Format.Spacing.SpaceAfterAuto = false;
                }
                // Padding is added on top of the spacing and indents already set, rather than
                // replacing them.
                if (!firstPar && (style.Padding.Top > 0.0))
                {
                    p.Format.Spacing.SpaceBefore += RtfStructureFilter.GetTwips(unit, style.Padding.Top, 0.0);
                    p.Format.Spacing.SpaceBeforeAuto = false;
                }
                if (!firstPar && (style.Padding.Left > 0.0))
                {
                    p.Format.Indentation.LeftIndent += RtfStructureFilter.GetTwips(unit, style.Padding.Left, 0.0);
                }
                if (!firstPar && (style.Padding.Right > 0.0))
                {
                    p.Format.Indentation.RightIndent += RtfStructureFilter.GetTwips(unit, style.Padding.Right, 0.0);
                    p.Format.Indentation.AutoAdjustRightIndent = false;
                }
                if (!firstPar && (style.Padding.Bottom > 0.0))
                {
                    p.Format.Spacing.SpaceAfter += RtfStructureFilter.GetTwips(unit, style.Padding.Bottom, 0.0);
                    p.Format.Spacing.SpaceAfterAuto = false;
                }

                SetShading(p.Format.Shading, style, firstPar);


                // Rotations within 0.5 degrees of 90 or 270 become vertical text flow, replacing
                // any direction the writing mode set. For example, 89.7 gives top-to-bottom
                // right-to-left. Other angles leave the flow unchanged.
                if (style.Rotation != 0)
                {
                    if (Math.Abs(style.Rotation - 90f) < 0.5f)
                    {
                        p.Format.TextFlowDirection = TextFlowDirection.TopToBottomRightToLeft;
                    }
                    if (Math.Abs(style.Rotation - 270f) < 0.5f)
                    {
                        p.Format.TextFlowDirection = TextFlowDirection.TopToBottomLeftToRight;
                    }
                }
                p.Format.WordWrap = (style.WordWrap);
            }
        }

        /// <summary>
        /// Creates or reuses a paragraph for a table cell object and keeps cell and paragraph
        /// formatting in step. The cell's shading fills the paragraph only where the paragraph has
        /// none. The paragraph's center or right alignment is mirrored onto the cell's first
        /// paragraph, with Left for anything else, and the object's vertical alignment becomes the
        /// cell's vertical alignment. A non-first paragraph with no shading takes the parent's back
        /// colour or brush colour.
        /// </summary>
        Paragraph CreateTableCellParagraph(Cell tc, RenderObject obj, bool firstPar = false)
        {
            Paragraph p = CreateParagraph(obj, firstPar);
            AlignVertEnum textAlignVert = obj.Style.TextAlignVert;
            if (tc != null)
            {
                if (tc.Format.Shading.BackgroundPatternColor.RGB.A > 0)
                {
                    if (p.Format.Shading.BackgroundPatternColor.RGB.A == 0)
                    {
                        p.Format.Shading.BackgroundPatternColor.RGB = tc.Format.Shading.BackgroundPatternColor.RGB;
                    }
                }
                if (tc.Format.Shading.ForegroundPatternColor.RGB.A > 0)
                {
                    if (p.Format.Shading.ForegroundPatternColor.RGB.A == 0)
                    {
                        p.Format.Shading.ForegroundPatternColor.RGB = tc.Format.Shading.ForegroundPatternColor.RGB;
                    }
                }
                switch (p.Format.Alignment)
                {
                    case ParagraphAlignment.Center:
                    case ParagraphAlignment.Right:
                        tc.GetRange().Paragraphs.First().Format.Alignment = p.Format.Alignment;
                        break;

                    default:
                        tc.GetRange().Paragraphs.First().Format.Alignment = ParagraphAlignment.Left;
                        break;
                }
                switch (textAlignVert)
                {
                    case AlignVertEnum.Center:
                        tc.Format.VerticalAlignment = CellVerticalAlignment.Center;
                        break;

                    case AlignVertEnum.Bottom:
                        tc.Format.VerticalAlignment = CellVerticalAlignment.Bottom;
                        break;

                    default:
                        tc.Format.VerticalAlignment = CellVerticalAlignment.Top;
                        break;
                }
            }
            if (!firstPar)
            {
                if (((obj.Parent != null) && (obj.Parent.Style != null))
                    && (p.Format.Shading.BackgroundPatternColor.RGB.A == 0))
                {
                    Color color = obj.Parent.Style.BackColor;
                    if (color.A > 0)
                    {
                        p.Format.Shading.BackgroundPatternColor.RGB = color;
                    }
                    else if (obj.Parent.Style.Brush != null)
                    {
                        p.Format.Shading.BackgroundPatternColor.RGB = StructureFilter.GetBrushColor(obj.Parent.Style.Brush);
                    }
                }
            }
            return p;
        }

        /// <summary>
        /// Adds the image as an inline picture at m_range and aligns the paragraph that contains it
        /// according to the style's image alignment. If the current range cannot hold a picture,
        /// the library's InvalidParentContentException is caught and null is returned, so the image
        /// is skipped.
        /// </summary>
        GrapeCity.Documents.Word.Picture CreatePicture(II img, C1.Document.Export.Style style)
        {
            try
            {
                Image pic = m_range.Pictures.Add(GetImageData(img));
                if ((style != null) && (style.ImageAlign != null))
                {
                    IImageAlign imageAlign = style.ImageAlign;
                    Paragraph paragraph = pic.GetRange().Paragraphs.First();

                    switch (imageAlign.AlignHorz)
                    {
                        case ImageAlignHorzEnum.Center:
                            paragraph.Format.Alignment = ParagraphAlignment.Center;
                            break;

                        case ImageAlignHorzEnum.Right:
                            paragraph.Format.Alignment = ParagraphAlignment.Right;
                            break;

                        case ImageAlignHorzEnum.Left:
                        default:
                            paragraph.Format.Alignment = ParagraphAlignment.Left;
                            break;
                    }
                }
                return pic;
            }
            catch (InvalidParentContentException)
            {
                return null;
            }
        }

        /// <summary>
        /// Adds the image as a picture at m_range, sizing it from the given rectangle unless that
        /// rectangle is empty. When an image alignment is given and the picture is larger than the
        /// first section's page in either direction, it is set to exactly the page size, and its
        /// aspect ratio is not preserved.
        /// </summary>
        Image CreatePicture(Cell tc, II img, IImageAlign imgAlign, RectangleF size)
        {
            Image pic = m_range.Pictures.Add(GetImageData(img));
            if (!size.IsEmpty)
            {
                pic.Size.Width.Value = (float)size.Width;
                pic.Size.Height.Value = (float)size.Height;
            }
            if (imgAlign != null)
            {
                if ((pic.Size.Width.Value > m_document.Body.Sections.First.PageSetup.Size.Width) ||
                    (pic.Size.Height.Value > m_document.Body.Sections.First.PageSetup.Size.Height))
                {
                    pic.Size.Height.Value = m_document.Body.Sections.First.PageSetup.Size.Height;
                    pic.Size.Width.Value = m_document.Body.Sections.First.PageSetup.Size.Width;
                }
            }
            return pic;
        }

        #endregion

        #region Private Helper functions

        /// <summary>
        /// Selects the hyperlink attribute set that matches the link state. Normal and any unlisted
        /// state use the normal set.
        /// </summary>
        static C1HyperlinkAttrs GetHyperAttr(C1.Document.Export.Style style, LocationEnum type)
        {
            switch (type)
            {
                case LocationEnum.Active:
                    return style.ActiveHyperlinkAttrs;

                case LocationEnum.Hover:
                    return style.HoverHyperlinkAttrs;

                case LocationEnum.Normal:
                default:
                    return style.HyperlinkAttrs;

                case LocationEnum.Visited:
                    return style.VisitedHyperlinkAttrs;
            }
        }

        /// <summary>
        /// Builds the target URL for a hyperlink. Internal targets become "#" plus the bookmark
        /// name with spaces turned into underscores, or "#" alone for a null bookmark. File targets
        /// have leading and trailing '#' trimmed. Text that already looks like a web address is
        /// returned unchanged (untrimmed). An existing local file gets a file:\\ prefix and a
        /// host-like name gets an http:\\ prefix. Any other target type gives null, so AddHyperlink
        /// adds no link.
        /// </summary>
        string GetHyperURL(C1Hyperlink hyper)
        {
            if (hyper.LinkTarget is C1LinkTarget)
            {
                C1LinkTarget t = (C1LinkTarget)hyper.LinkTarget;
                string str = (t.Bookmark == null) ? "" : t.Bookmark.Replace(" ", "_");
                return string.Format("#{0}", str);
            }
            if (!(hyper.LinkTarget is C1LinkTargetFile))
            {
                return null;
            }
            string link = ((C1LinkTargetFile)hyper.LinkTarget).FileName;
            string trimmed = link.Trim(new char[] { '#' });
            if (!IsWebFile(trimmed))
            {
                if (IsValidFile(trimmed))
                {
                    return ("file:\\\\" + trimmed);
                }
                if (IsWebHost(link))
                {
                    return ("http:\\\\" + trimmed);
                }
            }
            return link;
        }

        /// <summary>
        /// Treats text as a web address when it starts with a known scheme or ends with a slash or
        /// a web page extension. The checks are case-sensitive, so "HTTP:" is not matched.
        /// </summary>
        internal static bool IsWebFile(string link)
        {
            if ((link != null) && (link.Length > 0))
            {
                if (link.StartsWith("http:")
                    || link.StartsWith("https:")
                    || link.StartsWith("mailto:")
                    || link.StartsWith("ftp:")
                    || link.StartsWith("file:"))
                {
                    return true;
                }
                if (link.EndsWith("/")
                    || link.EndsWith(".htm")
                    || link.EndsWith(".html")
                    || link.EndsWith(".asp")
                    || link.EndsWith(".aspx"))
                {
                    return true;
                }
            }
            return false;
        }

        internal static bool IsWebHost(string link)
        {
            if ((link != null) && (link.Length > 0))
            {
                if (link.StartsWith("www."))
                {
                    return true;
                }
                if (link.EndsWith(".com")
                    || link.EndsWith(".net")
                    || link.EndsWith(".biz")
                    || link.EndsWith(".info")
                    || link.EndsWith(".gov")
                    || link.EndsWith(".org")
                    || link.EndsWith(".de")
                    || link.EndsWith(".ru")
                    || link.EndsWith(".it")
                    || link.EndsWith(".tw")
                    || link.EndsWith(".fr")
                    || link.EndsWith(".jp"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Requires non-empty text that does not start with '#' and that File.Exists finds on disk,
        /// so the result depends on the machine running the export.
        /// </summary>
        internal static bool IsValidFile(string link)
        {
            return ((((link != null) && (link.Length > 0)) && (!link.StartsWith("#"))) && File.Exists(link));
        }

        /// <summary>
        /// Adds an empty hyperlink to the given range when a URL can be built. Callers then move
        /// their insertion point into the returned link. Null is returned when there is no
        /// hyperlink or the URL is null or empty.
        /// </summary>
        Hyperlink AddHyperlink(RangeBase d, C1.Document.Export.Style style, C1Hyperlink hyper)
        {
            if (hyper == null)
            {
                return null;
            }
            string url = GetHyperURL(hyper);
            if (!string.IsNullOrEmpty(url))
            {
                return d.Hyperlinks.Add(null, url);
            }
            return null;
        }

        /// <summary>
        /// Records the page on which an object first appeared. Later calls for the same object keep
        /// the first page index.
        /// </summary>
        void AddToFragMap(RenderObject obj)
        {
            if (obj != null)
            {
                if (!m_objMap.ContainsKey(obj))
                {
                    m_objMap.Add(obj, m_page.PageIndex);
                }
            }
        }

        /// <summary>
        /// Maps a dash style to a shape outline dash. DashDotDot becomes the long dash-dot-dot
        /// variant, and any unlisted style becomes solid.
        /// </summary>
        LineDashType GetDashType(DashStyle style)
        {
            switch (style)
            {
                case DashStyle.Dash:
                    return LineDashType.Dash;

                case DashStyle.DashDot:
                    return LineDashType.DashDot;

                case DashStyle.DashDotDot:
                    return LineDashType.LongDashDotDot;

                case DashStyle.Dot:
                    return LineDashType.Dot;
            }
            return LineDashType.Solid;
        }

        /// <summary>
        /// Creates a text box for a fragment, lays it out from the fragment bounds, and moves
        /// m_range into it, so callers must restore m_range afterwards. When the current range
        /// belongs to a Shape, the new box is added to that range's last run rather than to the
        /// range itself.
        /// </summary>
        Shape CreateTextBox(RenderFragment arg)
        {
            Shape textBox;
            Range range = m_range as Range;
            if (range.ParentObject is Shape)
            {
                textBox = range.Runs.Last.GetRange().Shapes.Add();
            }
            else
            {
                textBox = range.Shapes.Add();
            }
            textBox.AddTextFrame();
            SetTextBoxLayout(textBox, arg.RenderObject, arg.Bounds);

            m_range = textBox.GetRange();
            AddToFragMap(arg.RenderObject);
            return textBox;
        }

        /// <summary>
        /// Renders a fragment to an image at 96 DPI and adds it as a floating picture in a new run
        /// of m_par. It is positioned with the current page offsets, and its outline, rotation,
        /// fill and background image are styled in the same way SetShapeLayout styles a text box.
        /// </summary>
        Image CreateImage(RenderFragment arg)
        {
            II img = this.GetImage(arg, new C1.Interop.Point(96.0, 96.0));
            RectangleF bounds = GetRectangle(arg);
            // The size passed to Pictures.Add is twenty times the bounds. The picture size is then
            // set explicitly to the bounds below.
            int width = (int)Math.Round((double)(20f * bounds.Width));
            int height = (int)Math.Round((double)(20f * bounds.Height));
            var (bytes, encoding) = GetImageBytes(img);
            Image image = m_par.GetRange().Runs.Add().GetRange().Pictures.Add(
                bytes,
                $"image/{encoding.ToString().ToLower()}",
                width,
                height);
            // No wrapping and overlap allowed let the picture sit at an absolute offset without
            // pushing text around.
            image.WrapFormat.Type = WrapType.None;
            image.Position.AllowOverlap = true;
            image.Position.Horizontal.Offset = m_left + bounds.Left;
            image.Position.Vertical.Offset = m_top + bounds.Top;

            // Fragments from embedded PDF pages are positioned relative to the page instead of the
            // default reference.
            if (arg is RenderPdfFragment)
            {
                image.Position.Horizontal.RelativeTo = ShapeHorizontalRelativePosition.Page;
                image.Position.Vertical.RelativeTo = ShapeVerticalRelativePosition.Page;
            }

            image.Size.Width.Value = bounds.Width;
            image.Size.Height.Value = bounds.Height;


            C1.Document.Export.Style obj = arg.RenderObject.Style;
            ILine line = null;
            // A visible shape line takes priority. Otherwise an outline is drawn only when all
            // four borders have a style, a non-empty colour and a positive width, and then the
            // widest side is used. For example, widths 1, 2, 2, 3 for top, left, right and bottom
            // pick the bottom line. On ties the earlier side is kept.
            if ((obj.ShapeLine != null) && (obj.ShapeLine.Style != DashStyle.None) && !StructureFilter.IsEmpty(obj.ShapeLine.Color) && (obj.ShapeLine.Width > 0.0))
            {
                line = obj.ShapeLine;
            }
            else
            {
                IBorder borders = obj.Borders;
                if (((((borders.Top.Style != DashStyle.None) && !StructureFilter.IsEmpty(borders.Top.Color)) && ((borders.Top.Width > 0.0) && (borders.Left.Style != DashStyle.None))) && (!StructureFilter.IsEmpty(borders.Left.Color) && (borders.Left.Width > 0.0))) && ((((borders.Right.Style != DashStyle.None) && !StructureFilter.IsEmpty(borders.Right.Color)) && ((borders.Right.Width > 0.0) && (borders.Bottom.Style != DashStyle.None))) && (!StructureFilter.IsEmpty(borders.Bottom.Color) && (borders.Bottom.Width > 0.0))))
                {
                    line = borders.Top;
                    if (line.Width < borders.Left.Width)
                    {
                        line = borders.Left;
                    }
                    if (line.Width < borders.Right.Width)
                    {
                        line = borders.Right;
                    }
                    if (line.Width < borders.Bottom.Width)
                    {
                        line = borders.Bottom;
                    }
                }
            }
            if (((line != null) && (line.Style != DashStyle.None) && !StructureFilter.IsEmpty(line.Color)) && (line.Width > 0.0))
            {
                image.Line.Fill.SolidFill.RGB = line.Color;
                image.Line.DashType = this.GetDashType(line.Style);
                image.Line.Width = GetPoints(line.Width, 1.0);
                // Half of the outline width, truncated to an integer, is stored as the pending
                // offset for the next paged SetClipRange. For example, a width of 3 gives 1.
                m_leftI0 = (int)(image.Line.Width / 2.0f);
                m_topI0 = (int)(image.Line.Width / 2.0f);
            }
            if (obj.Rotation != 0)
            {
                image.Rotation.Angle = obj.Rotation;
            }
            Color color = obj.BackColor;
            if (StructureFilter.IsEmpty(color) && (obj.Brush != null))
            {
                color = StructureFilter.GetBrushColor(obj.Brush);
            }
            if (!StructureFilter.IsEmpty(color))
            {
                image.Fill.Type = FillType.Solid;
                image.Fill.SolidFill.RGB = color;
                // Transparency is set as 65536 × alpha / 255, so alpha 128 gives 32896. A fully
                // opaque colour leaves the transparency untouched.
                if (color.A < 0xff)
                {
                    image.Fill.SolidFill.Transparency = 65536 * color.A / 0xff;
                }
            }
            if (obj.BackgroundImage != null)
            {
                image.Title = obj.BackgroundImageName;
                image.Fill.ImageFill.SetImage(GetImageData(obj.BackgroundImage));
            }

            AddToFragMap(arg.RenderObject);
            return image;
        }

        /// <summary>
        /// Applies outline, rotation, fill and background image from a style to a shape, using the
        /// same line selection as CreateImage. Here the outline width is rounded to a whole number,
        /// so 1.4 becomes 1, before half of it is stored as the pending offset.
        /// </summary>
        void SetShapeLayout(Shape tb, C1.Document.Export.Style obj)
        {
            ILine line = null;
            IBorder borders;
            if ((obj.ShapeLine != null) && (obj.ShapeLine.Style != DashStyle.None) && !StructureFilter.IsEmpty(obj.ShapeLine.Color) && (obj.ShapeLine.Width > 0.0))
            {
                line = obj.ShapeLine;
            }
            else
            {
                borders = obj.Borders;
                if (((((borders.Top.Style != DashStyle.None) && !StructureFilter.IsEmpty(borders.Top.Color)) && ((borders.Top.Width > 0.0) && (borders.Left.Style != DashStyle.None))) && (!StructureFilter.IsEmpty(borders.Left.Color) && (borders.Left.Width > 0.0))) && ((((borders.Right.Style != DashStyle.None) && !StructureFilter.IsEmpty(borders.Right.Color)) && ((borders.Right.Width > 0.0) && (borders.Bottom.Style != DashStyle.None))) && (!StructureFilter.IsEmpty(borders.Bottom.Color) && (borders.Bottom.Width > 0.0))))
                {
                    line = borders.Top;
                    if (line.Width < borders.Left.Width)
                    {
                        line = borders.Left;
                    }
                    if (line.Width < borders.Right.Width)
                    {
                        line = borders.Right;
                    }
                    if (line.Width < borders.Bottom.Width)
                    {
                        line = borders.Bottom;
                    }
                }
            }
            if (((line != null) && (line.Style != DashStyle.None) && !StructureFilter.IsEmpty(line.Color)) && (line.Width > 0.0))
            {
                tb.Line.Fill.SolidFill.RGB = line.Color;
                tb.Line.DashType = this.GetDashType(line.Style);
                tb.Line.Width = (int)Math.Round(GetPoints(line.Width, 1.0));
                m_leftI0 = (int)(tb.Line.Width / 2.0f);
                m_topI0 = (int)(tb.Line.Width / 2.0f);
            }
            if (obj.Rotation != 0)
            {
                tb.Rotation.Angle = obj.Rotation;
            }
            Color color = obj.BackColor;
            if (StructureFilter.IsEmpty(color) && (obj.Brush != null))
            {
                color = StructureFilter.GetBrushColor(obj.Brush);
            }
            if (!StructureFilter.IsEmpty(color))
            {
                tb.Fill.Type = FillType.Solid;
                tb.Fill.SolidFill.RGB = color;
                if (color.A < 0xff)
                {
                    tb.Fill.SolidFill.Transparency = (65536 * color.A / 0xff);
                }
            }
            if (obj.BackgroundImage != null)
            {
                tb.Title = obj.BackgroundImageName;
                tb.Fill.ImageFill.SetImage(GetImageData(obj.BackgroundImage));
            }
        }

        /// <summary>
        /// Positions and sizes the text box from the render bounds plus the current page offsets,
        /// styles its outline and fill, and turns the style padding into text frame margins. Only
        /// RenderValue objects change the vertical anchor, and only for Center and Bottom;
        /// everything else keeps the default anchor.
        /// </summary>
        void SetTextBoxLayout(Shape tb, RenderObject obj, C1.Interop.Rect bounds)
        {
            C1.Interop.Rect rect = bounds;
            RenderObject obj2 = obj;
            float left = m_left + GetPoints(rect.Left, 0.0);
            float top = m_top + GetPoints(rect.Top, 0.0);
            float width = GetPoints(rect.Width, 0.0);
            float height = GetPoints(rect.Height, 0.0);

            tb.Position.Horizontal.Offset = left;
            tb.Position.Vertical.Offset = top;
            tb.Size.Width.Value = width;
            tb.Size.Height.Value = height;
            SetShapeLayout(tb, obj2.Style);
            Shape shape = tb;
            shape.TextFrame.Format.Margin.LeftEdge = GetPoints(obj2.Style.Padding.Left, 0.0);
            shape.TextFrame.Format.Margin.TopEdge = GetPoints(obj2.Style.Padding.Top, 0.0);
            shape.TextFrame.Format.Margin.RightEdge = GetPoints(obj2.Style.Padding.Right, 0.0);
            shape.TextFrame.Format.Margin.BottomEdge = GetPoints(obj2.Style.Padding.Bottom, 0.0);

            if (obj2 is RenderValue)
            {
                switch (obj2.Style.TextAlignVert)
                {
                    case AlignVertEnum.Center:
                        shape.TextFrame.Format.VerticalAnchor = TextVerticalAnchor.Center;
                        return;

                    case AlignVertEnum.Bottom:
                        shape.TextFrame.Format.VerticalAnchor = TextVerticalAnchor.Bottom;
                        return;
                }
            }
        }

        /// <summary>
        /// Reports whether any side has a positive width, regardless of its colour or dash style.
        /// </summary>
        static bool HasBorder(C1.Document.Export.Style style)
        {
            if ((style == null) || (style.Borders == null))
            {
                return false;
            }
            if ((style.Borders.Left != null) && (style.Borders.Left.Width > .0))
            {
                return true;
            }
            if ((style.Borders.Top != null) && (style.Borders.Top.Width > .0))
            {
                return true;
            }
            if ((style.Borders.Right != null) && (style.Borders.Right.Width > .0))
            {
                return true;
            }
            if ((style.Borders.Bottom != null) && (style.Borders.Bottom.Width > .0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps a dash style to a paragraph or cell border line style. None gives no line and any
        /// unlisted style gives a single line.
        /// </summary>
        static LineStyle GetLineStyle(DashStyle style)
        {
            if (style == DashStyle.Dash)
            {
                return LineStyle.Dashed;
            }
            if (style == DashStyle.DashDot)
            {
                return LineStyle.DotDash;
            }
            if (style == DashStyle.DashDotDot)
            {
                return LineStyle.DotDotDash;
            }
            if (style == DashStyle.Dot)
            {
                return LineStyle.Dotted;
            }
            if (style == DashStyle.None)
            {
                return LineStyle.None;
            }
            return LineStyle.Single;
        }

        void SetBorders(BorderCollection b, C1.Document.Export.Style style)
        {
            SetBorders(this.Document.MeasurementUnits, b, style);
        }

        /// <summary>
        /// Sets each border side from the style only when that side has a positive width, a visible
        /// colour, and is wider than the side's current width. Repeated calls on the same
        /// collection therefore keep the thickest border, for example when a row style and a
        /// paragraph style both apply.
        /// </summary>
        internal static void SetBorders(UnitTypeEnum unit, BorderCollection b, C1.Document.Export.Style style)
        {
            if ((style != null) && (style.Borders != null))
            {
                ILine left = style.Borders.Left;
                if (((left != null) && (left.Width > .0))
                    && ((left.Color.A > 0) && (RtfStructureFilter.GetTwips(unit, left.Width, .0) > b.Left.LineWidth)))
                {
                    b.Left.Color.RGB = left.Color;
                    b.Left.LineStyle = GetLineStyle(left.Style);
                    b.Left.LineWidth = RtfStructureFilter.GetTwips(unit, left.Width, 1.0);
                }
                left = style.Borders.Top;
                if (((left != null) && (left.Width > .0))
                    && ((left.Color.A > 0) && (RtfStructureFilter.GetTwips(unit, left.Width, .0) > b.Top.LineWidth)))
                {
                    b.Top.Color.RGB = left.Color;
                    b.Top.LineStyle = GetLineStyle(left.Style);
                    b.Top.LineWidth = RtfStructureFilter.GetTwips(unit, left.Width, 1.0);
                }
                left = style.Borders.Right;
                if (((left != null) && (left.Width > .0))
                    && (left.Color.A > 0) && (RtfStructureFilter.GetTwips(unit, left.Width, .0) > b.Right.LineWidth))
                {
                    b.Right.Color.RGB = left.Color;
                    b.Right.LineStyle = GetLineStyle(left.Style);
                    b.Right.LineWidth = RtfStructureFilter.GetTwips(unit, left.Width, 1.0);
                }
                left = style.Borders.Bottom;
                if (((left != null) && (left.Width > .0))
                    && (left.Color.A > 0) && (RtfStructureFilter.GetTwips(unit, left.Width, .0) > b.Bottom.LineWidth))
                {
                    b.Bottom.Color.RGB = left.Color;
                    b.Bottom.LineStyle = GetLineStyle(left.Style);
                    b.Bottom.LineWidth = RtfStructureFilter.GetTwips(unit, left.Width, 1.0);
                }
            }
        }

        /// <summary>
        /// Fills the shading from the style unless noBg is set. A non-empty back colour gives a
        /// solid texture in that colour. Otherwise a brush gives a 75% pattern in the brush colour
        /// forced to full opacity.
        /// </summary>
        internal static void SetShading(Shading s, C1.Document.Export.Style style, bool noBg = false)
        {
            if (style != null && !noBg)
            {
                Color bgc = style.BackColor;
                // TexturePattern must be updated as well
                if (!StructureFilter.IsEmpty(bgc))
                {
                    s.Texture = TexturePattern.Solid;
                    s.ForegroundPatternColor.RGB = bgc;
                }
                else if (style.Brush != null)
                {
                    s.Texture = TexturePattern.Pct75;
                    Color fgc = StructureFilter.GetBrushColor(style.Brush);
                    fgc = Color.FromArgb(255, fgc.R, fgc.G, fgc.B);
                    s.ForegroundPatternColor.RGB = fgc;
                }
            }
        }

        /// <summary>
        /// Prints the contents of an area, either as the fragment's child fragments (paged) or as
        /// the area's child objects (flow). The insertion range and page offsets are saved and
        /// restored in the finally block, so whatever the children change does not leak to the
        /// area's siblings.
        /// </summary>
        void SetClipRange(RenderArea area, RenderFragment fragment = null)
        {
            // A fragment passed in must belong to this area; a mismatch throws.
            if (fragment != null && area != fragment.RenderObject)
            {
                throw new Exception(BadFragmentExcpMsg);
            }
            RangeBase oldRange = m_range;
            float oldLeft = m_left;
            float oldTop = m_top;
            m_paragraphIndentDisabled = false;

            // In paged mode the fragment's own position, truncated to an integer, plus any pending
            // half outline width becomes part of the offset for its children. The pending value is
            // then cleared, so it is consumed only once.
            if (Paged && fragment != null)
            {
                m_left += m_leftI0 + (int)GetPoints(fragment.Bounds.Left, 0.0);
                m_top += m_topI0 + (int)GetPoints(fragment.Bounds.Top, 0.0);
                m_leftI0 = 0;
                m_topI0 = 0;
            }

            try
            {
                if (fragment != null)
                {
                    if (fragment.ChildFragments != null)
                    {
                        foreach (RenderFragment f in fragment.ChildFragments)
                        {
                            PrintFragment(f);
                        }
                    }
                }
                else
                {
                    RenderObject prevChild = null;
                    // In flow mode children print in order. After each child after the first, a
                    // vertical gap between the two positions that is larger than the previous
                    // child's height becomes SpaceBefore on m_par. For example, a previous child
                    // at Y 10 with height 20 and a child at Y 45 give at least 15.
                    foreach (RenderObject child in area.ChildObjects)
                    {
                        RectangleF rect = GetRectangle(child);
                        if (prevChild != null)
                        {
                            GetRectangle(prevChild);
                            m_paragraphIndentDisabled = false;
                        }
                        else
                        {
                            if (rect.Y < 0f)
                            {
                                GetObjCount(m_range);
                            }
                        }
                        PrintRenderObject(child);

                        if ((prevChild != null) && (child.Position is C1Position) && (prevChild.Position is C1Position))
                        {
                            C1Position pos = (child.Position as C1Position);
                            C1Position prevPos = (prevChild.Position as C1Position);
                            float prevPar = ConvertToPoints(prevPos.Height, 1.0);
                            if (pos != null)
                            {
                                float xx = ConvertToPoints(pos.Y, 0.0) - ConvertToPoints(prevPos.Y, 0.0);
                                if (m_par != null && xx > prevPar)
                                {
                                    m_par.Format.Spacing.SpaceBefore = (float)Math.Max(
                                        m_par.Format.Spacing.SpaceBefore, xx - prevPar);
                                    m_par.Format.Spacing.SpaceBeforeAuto = false;
                                }
                            }
                        }
                        prevChild = child;
                    }
                }
            }
            finally
            {
                m_range = oldRange;
                m_left = oldLeft;
                m_top = oldTop;
            }
        }

        /// <summary>
        /// Handles a render section. In paged mode its fragment offset is added, scaled by twenty
        /// and rounded, and its child fragments are printed. In flow mode the children are walked
        /// to widen SpaceBefore on m_par from the gaps between consecutive positions, using the
        /// same rule as the area overload. Range and offsets are restored in the finally block.
        /// </summary>
        void SetClipRange(RenderSection section, RenderFragment fragment = null)
        {
            if (fragment != null && section != fragment.RenderObject)
            {
                throw new Exception(BadFragmentExcpMsg);
            }
            RangeBase oldRange = m_range;
            float oldLeft = m_left;
            float oldTop = m_top;
            m_paragraphIndentDisabled = false;

            try
            {
                if (fragment != null)
                {
                    RectangleF rect = GetRectangle(fragment);
                    m_left += (float)(int)Math.Round((double)(20f * rect.Left));
                    m_top += (float)(int)Math.Round((double)(20f * rect.Top));

                    if (fragment.ChildFragments != null)
                    {
                        foreach (RenderFragment f in fragment.ChildFragments)
                        {
                            PrintFragment(f);
                        }
                    }
                }
                else
                {
                    RenderObject previousObj = null;
                    foreach (RenderObject child in section.ChildObjects)
                    {
                        if (previousObj != null && previousObj.Position is C1Position)
                        {
                            C1Position pos = (child.Position as C1Position);
                            C1Position prevPos = (previousObj.Position as C1Position);
                            float prevPar = ConvertToPoints(prevPos.Height, 1.0);
                            if (pos != null)
                            {
                                float xx = ConvertToPoints(pos.Y, 0.0) - ConvertToPoints(prevPos.Y, 0.0);
                                if (m_par != null && xx > prevPar)
                                {
                                    m_par.Format.Spacing.SpaceBefore = (float)Math.Max(
                                        m_par.Format.Spacing.SpaceBefore, xx - prevPar);
                                    m_par.Format.Spacing.SpaceBeforeAuto = false;
                                }
                            }
                        }
                        previousObj = child;
                    }
                }
            }
            finally
            {
                m_range = oldRange;
                m_left = oldLeft;
                m_top = oldTop;
            }
        }

        /// <summary>
        /// Adds the fragment as a floating picture and places it behind text, so text printed over
        /// the same area stays visible.
        /// </summary>
        void AddFloatImage(RenderFragment frag)
        {
            Image pic = this.CreateImage(frag);
            pic.WrapFormat.BehindText = true;
        }

        /// <summary>
        /// Forwards a render image with its own style and fragment.
        /// </summary>
        void PrintImage(RenderImage image, RenderFragment fragment = null)
        {
            this.PrintImage(image.Image, image, fragment);
        }

        /// <summary>
        /// A null image is skipped. In paged mode with a fragment, the fragment becomes a floating
        /// picture at its laid-out bounds. Otherwise the image is added inline at m_range.
        /// </summary>
        void PrintImage(II img, RenderObject obj, RenderFragment fragment = null)
        {
            if (img != null)
            {
                if (this.Paged && fragment != null)
                {
                    this.AddFloatImage(fragment);
                }
                else
                {
                    this.CreatePicture(img, obj.Style);
                }
            }
        }

        /// <summary>
        /// Prints a render paragraph into a text box built from its fragment, so it expects a
        /// non-null fragment, since CreateTextBox reads its bounds. The box width becomes the
        /// maximum width used for auto-fitted font sizes. Text before the fragment's first
        /// character index is skipped, so a paragraph split across fragments continues where the
        /// previous fragment ended. m_range is restored at the end.
        /// </summary>
        void PrintParagraph(RenderParagraph paragraph, RenderFragment fragment = null)
        {
            double originalWidth = 0.0;
            RangeBase oldRange = m_range;
            int firstCharIndex = (fragment is RenderParagraphFragment)
                                    ? ((RenderParagraphFragment)fragment).FirstCharIndex
                                    : 0;
            Shape textBox = CreateTextBox(fragment);
            m_range = textBox.TextFrame.GetRange();

            // record the original Width
            originalWidth = textBox.Size.Width.Value;

            #region create RenderParagraphObjects

            Paragraph newPar = m_range.Paragraphs.Add();
            int charCount = 0;
            foreach (RenderParagraphObject obj in paragraph.Content)
            {
                if (((obj is RenderParagraphValue) || (obj is RenderParagraphText)))
                {
                    C1.Document.Export.Style objStyle;
                    C1Hyperlink objHyperlink;
                    string text = string.Empty;

                    if (obj is RenderParagraphValue)
                    {
                        objHyperlink = ((RenderParagraphValue)obj).Hyperlink;
                        objStyle = ((RenderParagraphValue)obj).Style;
                        text = ((RenderParagraphValue)obj).Text;
                    }
                    else
                    {
                        objHyperlink = ((RenderParagraphText)obj).Hyperlink;
                        objStyle = ((RenderParagraphText)obj).Style;
                        text = ((RenderParagraphText)obj).Text;
                    }

                    // charCount holds the total length of the pieces seen so far. Pieces ending
                    // before the first character index are skipped, and the piece that contains it
                    // is cut. Example: pieces "Hello" and "World" with index 7 skip "Hello" and
                    // print "rld" from "World".
                    if (!(string.IsNullOrEmpty(text)))
                    {
                        int runStart = charCount;
                        charCount += text.Length;
                        if (firstCharIndex <= charCount)
                        {
                            if (firstCharIndex > runStart)
                            {
                                text = text.Substring(firstCharIndex - runStart);
                            }
                            ContentObject[] que = this.AddText(newPar, text, objStyle, objHyperlink, originalWidth);

                            for (int j = 0; j < que.Length; j++)
                            {
                                // Just flag this as false, the rest of the lines we add will not be the start of a line. 
                                m_paragraphIndentDisabled = false;
                            }
                        }
                    }
                }
            }
            #endregion

            m_range = oldRange;
        }

        /// <summary>
        /// Only RenderValue text is printed here; other text types produce nothing.
        /// </summary>
        void PrintText(RenderTextBase text, RenderFragment fragment = null)
        {
            if (text is RenderValue)
            {
                PrintText(((RenderValue)text).Text, text, fragment);
            }
        }

        /// <summary>
        /// Prints a text value as one paragraph, either in a new text box for a paged fragment or
        /// in the current range. A non-zero maxWidth marks text-box output: borders, background
        /// image, paragraph shading and brace page fields are skipped, and auto-fit uses the box
        /// width. m_range is restored in the finally block.
        /// </summary>
        void PrintText(string text, RenderObject obj, RenderFragment fragment = null)
        {
            double maxWidth = 0.0;
            RangeBase oldRange = m_range;

            #region create Cell

            // The enclosing table cell is read before m_range may move into a text box.
            Cell tc = (m_range is Range) ? ((Range)m_range).ParentCell : null;
            if (Paged && fragment != null)
            {
                Shape tb = this.CreateTextBox(fragment);
                m_range = tb.TextFrame.GetRange();
                maxWidth = tb.Size.Width.Value;
            }
            try
            {
                Paragraph par = m_range.Paragraphs.Add();
                // The paragraph is treated as a first paragraph, so style padding and shading are
                // not applied to it.
                this.SetAlignment(obj.Style, par, true);
                if (maxWidth == 0.0)
                {
                    this.SetBorders(par.Format.Borders, obj.Style);
                }
                if (text == null)
                {
                    text = string.Empty;
                }
                // A single trailing CRLF is removed so the text does not end with an empty line.
                // The length must exceed two, so a bare CRLF is kept and later becomes a run
                // holding a CR.
                if ((text.Length > 2) && (text.Substring(text.Length - 2, 2) == Environment.NewLine))
                {
                    text = text.Substring(0, text.Length - 2);
                }


                if (maxWidth == 0.0)
                {
                    if (obj.Style.BackgroundImage != null)
                    {
                        RectangleF rect = this.GetRectangle(fragment);
                        this.CreatePicture(tc, obj.Style.BackgroundImage, obj.Style.BackgroundImageAlign, rect);
                    }
                }
                if (text.Length > 0)
                {
                    this.AddText(par, text, obj.Style, obj.Hyperlink, maxWidth);
                }
            }
            finally
            {
                m_range = oldRange;
            }
            #endregion
        }

        void PrintRtf(RenderRtf rs, RenderFragment fragment = null)
        {
            PrintRtf(rs.Rtf, rs.Style, fragment);
        }

        /// <summary>
        /// In paged mode with a fragment, a text box is created first and becomes the target. The
        /// RTF is then parsed into the current range, which must be a Range because the as cast
        /// yields null otherwise.
        /// </summary>
        void PrintRtf(string text, C1.Document.Export.Style style, RenderFragment fragment = null)
        {
            if (Paged && fragment != null)
            {
                CreateTextBox(fragment);
            }
            RtfFilter.PrintRtf(text, m_range as Range, style, this.Document.MeasurementUnits);
        }

        /// <summary>
        /// Substitutes the fragment's bounds when no explicit bounds are given.
        /// </summary>
        internal override void CreateRenderShape(RenderShape shape, C1.Interop.Rect bounds, RenderFragment fragment = null)
        {
            if ((fragment != null) && bounds.IsEmpty)
            {
                bounds = fragment.Bounds;
            }
        }

        /// <summary>
        /// Prints a fragment through the object it was laid out from, passing the fragment so that
        /// its bounds and children are used.
        /// </summary>
        void PrintFragment(RenderFragment fragment)
        {
            PrintRenderObject(fragment.RenderObject, fragment);
        }

        /// <summary>
        /// Dispatches a render object to the printer for its type. Flow-mode objects are printed
        /// once, a bookmark is added, and a hyperlinked object prints into a new hyperlink
        /// paragraph whose range and m_par are restored afterwards. A mismatched fragment throws.
        /// </summary>
        void PrintRenderObject(RenderObject obj, RenderFragment fragment = null)
        {
            if (obj == null)
            {
                return;
            }
            if (fragment != null && obj != fragment.RenderObject)
            {
                throw new Exception(BadFragmentExcpMsg);
            }

            // Only flow mode deduplicates. In paged mode the same object may legitimately appear
            // in several fragments.
            if (!Paged)
            {
                if (m_objMap.ContainsKey(obj))
                {
                    return;
                }
                m_objMap.Add(obj, m_page.PageIndex);
            }
            if (!Paged || fragment == null)
            {
                if (!string.IsNullOrEmpty(obj.Bookmark))
                {
                    m_range.Bookmarks.Add(obj.Bookmark);
                }
            }

            bool blockHyperlink = false;
            RangeBase oldRange = null;
            Paragraph oldPar = null;
            // The hyperlink wrapper applies only outside paged fragments. For a paged fragment,
            // hyperlink formatting is left to AddRun.
            if (!Paged || fragment == null)
            {
                if (obj.Hyperlink != null)
                {
                    Paragraph paragraph = this.CreateStructureParagraph(obj.Style, false, false);
                    Hyperlink res = AddHyperlink(paragraph.GetRange(), obj.Style, obj.Hyperlink);

                    oldPar = this.m_par;
                    oldRange = m_range;
                    m_range = res != null ? res.GetRange() : paragraph.GetRange();
                    blockHyperlink = true;
                }
            }

            #region print RenderObject

            // Before any fallback branch has run, a zero-z-order text object centered both ways,
            // or a zero-z-order image centered both ways, sets fin. It then skips the paragraph,
            // text and image branches. Unless it is also a RenderRtf or RenderShape, it reaches
            // the final branch, which sets m_isDrawingFill and, in paged mode, draws the fragment
            // as a floating image behind text.
            bool fin = false;
            C1.Document.Export.Style pStyle = obj.Style;
            if (!m_isDrawingFill && (pStyle != null) && (obj.ZOrder == 0))
            {
                if (obj is RenderTextBase)
                {
                    fin = pStyle.TextAlignHorz == AlignHorzEnum.Center
                          && pStyle.TextAlignVert == AlignVertEnum.Center;
                }
                if (obj is RenderImage)
                {
                    IImageAlign align = pStyle.ImageAlign;
                    if (align != null)
                    {
                        fin = (align.AlignHorz == ImageAlignHorzEnum.Center) && (align.AlignVert == ImageAlignVertEnum.Center);
                    }
                }
            }
            if (obj is RenderArea)
            {
                this.SetClipRange((RenderArea)obj, fragment);
            }
            else if (obj is RenderSection)
            {
                this.SetClipRange((RenderSection)obj, fragment);
            }
            else if ((obj is RenderParagraph) && !fin)
            {
                this.PrintParagraph((RenderParagraph)obj, fragment);
            }
            else if ((obj is RenderTextBase) && !fin)
            {
                this.PrintText((RenderTextBase)obj, fragment);
            }
            else if ((obj is RenderImage) && !fin)
            {
                this.PrintImage((RenderImage)obj, fragment);
            }
            else if (obj is RenderRtf)
            {
                this.PrintRtf((RenderRtf)obj, fragment);
            }
            else if (obj is RenderShape)
            {
                this.CreateRenderShape((RenderShape)obj, C1.Interop.Rect.Empty, fragment);
            }
            else
            {
                // Any object type not listed above also lands here. Once set, the flag stops the
                // centered check for the rest of the page.
                m_isDrawingFill = true;

                if (Paged && fragment != null)
                    AddFloatImage(fragment);
            }

            #endregion

            if (blockHyperlink)
            {
                m_par = oldPar;
                m_range = oldRange;
            }
        }

        #endregion

        #region Semantic Structure Methods

        /// <summary>
        /// Places a structure tag's bookmark at the start of the current range when it is empty. If
        /// the range starts with a run, the bookmark goes after that first element. Otherwise it is
        /// placed at the start of the document body's last element.
        /// </summary>
        internal override void CreateTagStart(string bookmark)
        {
            if (m_range.Start.Content == null)
            {
                m_range.Bookmarks.Insert(bookmark, RangeLocation.BeforeFirst);
            }
            else
            {
                if (m_range.First as Run is Run)
                {
                    m_range.Bookmarks.Insert(bookmark, RangeLocation.AfterFirst);
                }
                else
                {
                    m_document.Body.Last.GetRange().Bookmarks.Insert(bookmark, RangeLocation.BeforeFirst);
                }
            }
        }

        internal override void CreateTagEnd(string bookmark)
        { }

        /// <summary>
        /// Adds a break at the current range. When the range is not inside a run, a new paragraph
        /// and run are created to hold it. m_range is restored afterwards either way.
        /// </summary>
        internal override void PageBreak()
        {
            RangeBase oldRange = m_range;
            if ((m_range as Range).ParentRun == null)
            {
                Paragraph p = m_range.Paragraphs.Add();
                m_range = p.GetRange().Runs.Add().GetRange();
            }
            m_range.Texts.AddBreak();
            m_range = oldRange;
        }

        internal override void FormatParagraphStart(StructureTree.Node node)
        {
        }

        internal override void FormatParagraphEnd(StructureTree.Node node)
        {
        }

        /// <summary>
        /// Writes a structure value. Inside a shape group it becomes its own shape placed relative
        /// to the group origin. Otherwise it becomes a styled paragraph in the current range, or in
        /// the header or footer body. A page-numbering format string replaces the value's text, so
        /// page markers in it become fields in AddText.
        /// </summary>
        internal override void CreateStructureValue(StructureTree.Node node)
        {
            RenderValue rv = node.RenderObject as RenderValue;
            if (rv == null)
            {
                return;
            }

            Range pa = m_range as Range;
            Paragraph par;

            if (m_isTxbxTextEdit && m_groupShape != null)
            {
                // Fragment bounds are preferred for the shape's size, while its offset always
                // comes from the node bounds minus the group origin.
                C1.Interop.Rect bounds = (node.Fragment != null) ? node.Fragment.Bounds : node.Bounds;
                float width = GetPoints(bounds.Width, 0.0);
                float height = GetPoints(bounds.Height, 0.0);
                string shapeText = (node.RenderObject as RenderValue)?.Text ?? string.Empty;
                PageNumberingInfo info = node.RenderObject.SpecialInfo as PageNumberingInfo;
                if (info != null && !string.IsNullOrEmpty(info.FormatString))
                    shapeText = info.FormatString;

                Shape shape = m_groupShape.AddShape(width, height, shapeText);
                shape.Position.Horizontal.Offset = GetPoints(node.Bounds.Left - m_x0, 0.0);
                shape.Position.Vertical.Offset = GetPoints(node.Bounds.Top - m_y0, 0.0);
                shape.Size.Width.Value = width;
                shape.Size.Height.Value = height;
                SetShapeLayout(shape, node.RenderObject.Style);

                if (shape.TextFrame is TextFrame tf)
                {
                    tf.Format.Margin.LeftEdge = GetPoints(node.RenderObject.Style.Padding.Left, 0.0);
                    tf.Format.Margin.TopEdge = GetPoints(node.RenderObject.Style.Padding.Top, 0.0);
                    tf.Format.Margin.RightEdge = GetPoints(node.RenderObject.Style.Padding.Right, 0.0);
                    tf.Format.Margin.BottomEdge = GetPoints(node.RenderObject.Style.Padding.Bottom, 0.0);

                    par = tf.GetRange().Paragraphs.First();
                    if (par != null)
                    {
                        SetAlignment(node.RenderObject.Style, par);
                        foreach (Run r in par.GetRange().Runs)
                        {
                            SetFont(r.Font, node.RenderObject.Style);
                        }
                    }
                }

                // restore pa: shape.GetRange() destroyed the ParentCell in range
                m_range = pa;
                return;
            }
            // In a header or footer, content outside a table cell goes into the last element of
            // the header or footer body, or into a new paragraph when the body is empty.
            if (m_headerAndFooter != null)
            {
                if ((m_range as Range)?.ParentCell == null)
                {
                    m_range = m_headerAndFooter.Count > 0 ?
                        m_headerAndFooter.Children.Last().GetRange() : m_headerAndFooter.Paragraphs.Add().GetRange();
                }
            }

            // A value at the very top of a cell, or of a header or footer, reuses the existing
            // empty paragraph instead of starting below it.
            bool useLastOccurrence = ((pa.ParentCell != null) || (m_headerAndFooter != null))
                                     && (node.Bounds.Top == 0.0);
            par = CreateStructureParagraph(node, useLastOccurrence);
            // In a text box, a vertical flow direction is copied to the range's first paragraph as
            // well.
            if (m_isTxbxTextEdit && par.Format.TextFlowDirection != TextFlowDirection.LeftToRight)
            {
                m_range.Paragraphs.First().Format.TextFlowDirection = par.Format.TextFlowDirection;
            }

            RangeBase range = par.GetRange();
            String text = rv.Text;

            PageNumberingInfo info1 = node.RenderObject.SpecialInfo as PageNumberingInfo;
            if (info1 != null && !string.IsNullOrEmpty(info1.FormatString))
                text = info1.FormatString;

            Hyperlink hyperlink = AddHyperlink(range, node.RenderObject.Style, node.RenderObject.Hyperlink);
            if (hyperlink != null)
            {
                range = hyperlink.GetRange();
            }
            {
                // AddText receives maxWidth 0, so flowing text gets paragraph shading and the
                // brace page placeholders become fields.
                AddText(par,
                        text,
                        node.RenderObject.Style,
                        node.RenderObject.Hyperlink,
                        0.0);
            }

            m_range = pa;
        }

        /// <summary>
        /// Writes a render paragraph. It is skipped entirely when none of its value or text pieces
        /// has text. Inside a shape group its pieces are concatenated into one shape. Otherwise
        /// each piece becomes runs and fields in a single paragraph. Unlike values, paragraphs
        /// reuse an existing paragraph only in headers and footers, not in table cells.
        /// </summary>
        internal override void CreateStructureRenderParagraph(StructureTree.Node node)
        {
            RenderParagraph rp = node.RenderObject as RenderParagraph;
            if (rp == null)
            {
                return;
            }


            bool isValid = false;
            foreach (RenderParagraphObject content in rp.Content)
            {

                RenderParagraphValue paragraphValue = content as RenderParagraphValue;
                if (paragraphValue != null && !String.IsNullOrEmpty(paragraphValue.Text))
                {
                    isValid = true;
                    break;
                }

                RenderParagraphText paragraphText = content as RenderParagraphText;
                if (paragraphText != null && !String.IsNullOrEmpty(paragraphText.Text))
                {
                    isValid = true;
                    break;
                }

            }
            if (!isValid)
                return;


            RangeBase pa = m_range;

            if (m_isTxbxTextEdit && m_groupShape != null)
            {
                C1.Interop.Rect bounds = (node.Fragment != null)
                    ? node.Fragment.Bounds
                    : node.Bounds;
                float width = GetPoints(bounds.Width, 0.0);
                float height = GetPoints(bounds.Height, 0.0);
                StringBuilder sb = new StringBuilder();
                // The shape gets the raw piece texts; page-numbering format strings are not
                // applied on this path.
                foreach (var x in rp.Content)
                {
                    if (x is RenderParagraphValue a)
                    {
                        sb.Append(a.Text);
                    }
                    else if (x is RenderParagraphText b)
                    {
                        sb.Append(b.Text);
                    }
                }

                Shape shape = m_groupShape.AddShape(width, height, sb.ToString());
                shape.Position.Horizontal.Offset = GetPoints(node.Bounds.Left - m_x0, 0.0);
                shape.Position.Vertical.Offset = GetPoints(node.Bounds.Top - m_y0, 0.0);
                shape.Size.Width.Value = width;
                shape.Size.Height.Value = height;
                SetShapeLayout(shape, node.RenderObject.Style);

                if (shape.TextFrame is TextFrame tf)
                {
                    tf.Format.Margin.LeftEdge = GetPoints(node.RenderObject.Style.Padding.Left, 0.0);
                    tf.Format.Margin.TopEdge = GetPoints(node.RenderObject.Style.Padding.Top, 0.0);
                    tf.Format.Margin.RightEdge = GetPoints(node.RenderObject.Style.Padding.Right, 0.0);
                    tf.Format.Margin.BottomEdge = GetPoints(node.RenderObject.Style.Padding.Bottom, 0.0);

                    Paragraph par = tf.GetRange().Paragraphs.First();
                    if (par != null)
                    {
                        SetAlignment(node.RenderObject.Style, par);
                        foreach (Run r in par.GetRange().Runs)
                        {
                            SetFont(r.Font, node.RenderObject.Style);
                        }
                    }
                }

                // restore pa: shape.GetRange() destroyed the ParentCell in range
                m_range = pa;
                return;
            }

            if (m_headerAndFooter != null)
            {
                if ((m_range as Range)?.ParentCell == null)
                {
                    m_range = m_headerAndFooter.Count > 0 ?
                        m_headerAndFooter.Children.Last().GetRange() : m_headerAndFooter.Paragraphs.Add().GetRange();
                }
            }

            Paragraph p = CreateStructureParagraph(node, m_headerAndFooter != null);
            if (m_isTxbxTextEdit && p.Format.TextFlowDirection != TextFlowDirection.LeftToRight)
            {
                m_range.Paragraphs.First().Format.TextFlowDirection = p.Format.TextFlowDirection;
            }

            RangeBase range = p.GetRange();
            Hyperlink hyperlink = AddHyperlink(range, node.RenderObject.Style, node.RenderObject.Hyperlink);
            if (hyperlink != null)
            {
                range = hyperlink.GetRange();
            }


            // Each piece keeps its own style and hyperlink, and a page-numbering format string on
            // a piece replaces that piece's text.
            foreach (RenderParagraphObject x in rp.Content)
            {
                PageNumberingInfo info1 = x.SpecialInfo as PageNumberingInfo;

                if (((x is RenderParagraphValue) || (x is RenderParagraphText)))
                {
                    C1.Document.Export.Style style1;
                    C1Hyperlink hyper;
                    string text = string.Empty;
                    RenderParagraphValue paragraphValue = x as RenderParagraphValue;
                    if (paragraphValue != null)
                    {
                        hyper = paragraphValue.Hyperlink;
                        style1 = paragraphValue.Style;
                        text = paragraphValue.Text;
                    }
                    else
                    {
                        RenderParagraphText paragraphText = (RenderParagraphText)x;
                        hyper = paragraphText.Hyperlink;
                        style1 = paragraphText.Style;
                        text = paragraphText.Text;
                    }

                    if (info1 != null && !string.IsNullOrEmpty(info1.FormatString))
                        text = info1.FormatString;

                    if (!string.IsNullOrEmpty(text))
                    {
                        ContentObject[] objArray = this.AddText(p, text, style1, hyper, 0.0);

                        for (int j = 0; j < objArray.Length; j++)
                        {
                            m_paragraphIndentDisabled = false;
                        }
                    }
                }
            }

            m_range = pa;

        }

        /// <summary>
        /// Emits an empty styled paragraph for an empty cell, unless the cell belongs to a group.
        /// The walk climbs while each node is the only child of its parent, and it stops emitting
        /// as soon as one of those parents is a group. The direct parent is checked again
        /// afterwards.
        /// </summary>
        internal override void CreateStructureEmptyCell(StructureTree.Node node)
        {
            for (StructureTree.Node n = node; n != null && n.Parent != null && RtfStructureFilter.IsSingleChild(n); n = n.Parent)
            {
                if (n.Parent.Kind == StructureTree.NodeKind.Group)
                {
                    return;
                }
            }
            if (node.Parent != null && node.Parent.Kind == StructureTree.NodeKind.Group)
            {
                return;
            }
            if (node != null && node.Style != null)
            {
                CreateStructureCell(m_range, node.Style);
            }
        }

        /// <summary>
        /// Prints RTF content, in the node's fragment when one is present.
        /// </summary>
        internal override void CreateStructureRtf(StructureTree.Node node)
        {
            RenderRtf rtf = node.RenderObject as RenderRtf;

            PrintRtf(rtf.Rtf, rtf.Style, node.Fragment);
        }

        /// <summary>
        /// Writes a structure image. In a header or footer without a fragment it is added inline,
        /// except inside a shape group. Otherwise the fragment is rendered at 96 DPI and added as a
        /// picture in the current cell's last paragraph, or in m_range outside a cell. Ranges that
        /// cannot hold pictures are skipped through the caught InvalidParentContentException.
        /// </summary>
        internal override void CreateStructureImage(StructureTree.Node node)
        {
            try
            {
                RenderImage ri = node.RenderObject as RenderImage;
                if (node.Fragment == null && m_headerAndFooter != null)
                {
                    if (!m_isTxbxTextEdit)
                    {
                        CreatePicture(ri.Image, node.RenderObject.Style);
                    }
                    return;
                }

                II img = GetImage(node.Fragment, new C1.Interop.Point(96.0, 96.0));
                if (img == null) return;

                RectangleF size = GetRectangle(node.Fragment);
                int width = (int)Math.Round((double)(20f * size.Width));
                int height = (int)Math.Round((double)(20f * size.Height));

                Image pic;
                Range r = CellRange as Range;
                // A range with no parent object gets a new paragraph and run for the picture.
                // Otherwise a run is added directly to the range and the encoded bytes are used.
                if (r.ParentObject == null)
                {
                    pic = r.Paragraphs.Add().GetRange().Runs.Add().GetRange().Pictures.Add(
                        GetImageData(img)
                    );
                }
                else
                {
                    var (bytes, encoding) = GetImageBytes(img);
                    pic = r.Runs.Add().GetRange().Pictures.Add(
                        bytes,
                        $"image/{encoding.ToString().ToLower()}",
                        width,
                        height
                    );
                }

                // The width comes from the node bounds, and the height works out to the fragment
                // height, since width divided by width/height is the height. For example, a 200 ×
                // 100 fragment gives an aspect of 2 and a height of 100.
                float aspectRatio = (float)size.Width / (float)size.Height;
                pic.Size.Width.Value = GetPoints(node.Bounds.Width, 0.0);
                pic.Size.Height.Value = (float)size.Width / aspectRatio;

            }
            catch (InvalidParentContentException)
            { }

        }

        /// <summary>
        /// Adds a fragment's rendering as a floating picture anchored to a new run in m_par,
        /// positioned with the current page offsets and sized to the fragment bounds. Unlike
        /// CreateImage, no outline, fill or rotation is applied. A fragment that renders to no
        /// image is skipped.
        /// </summary>
        internal override void CreateStructureFloatImage(StructureTree.Node node)
        {
            II img = GetImage(node.Fragment, new C1.Interop.Point(96.0, 96.0));
            if (img == null) return;

            RectangleF bounds = GetRectangle(node.Fragment);
            int width = (int)Math.Round((double)(20f * bounds.Width));
            int height = (int)Math.Round((double)(20f * bounds.Height));
            var (bytes, encoding) = GetImageBytes(img);
            Image image = m_par.GetRange().Runs.Add().GetRange().Pictures.Add(
                bytes,
                $"image/{encoding.ToString().ToLower()}",
                width,
                height);
            image.WrapFormat.Type = WrapType.None;
            image.Position.AllowOverlap = true;
            image.Position.Horizontal.Offset = m_left + bounds.Left;
            image.Position.Vertical.Offset = m_top + bounds.Top;

            if (node.Fragment is RenderPdfFragment)
            {
                image.Position.Horizontal.RelativeTo = ShapeHorizontalRelativePosition.Page;
                image.Position.Vertical.RelativeTo = ShapeVerticalRelativePosition.Page;
            }

            image.Size.Width.Value = bounds.Width;
            image.Size.Height.Value = bounds.Height;
        }


        /// <summary>
        /// Creates a Word group shape for a structure group and prints the group's children into it
        /// as shapes. Groups with a negative width or height are skipped. The group's top-left in
        /// source units becomes the origin for child offsets while the children print. Origin,
        /// group and range are restored afterwards, and the shape-editing flag is cleared.
        /// </summary>
        internal override void CreateStructureShapeGroup(StructureTree.Node node)
        {
            RangeBase res = m_range;
            C1.Interop.Rect rect = (node.Fragment != null) ? node.Fragment.Bounds : node.Bounds;
            float p1 = GetPoints(rect.Width, 0.0);
            float p2 = GetPoints(rect.Height, 0.0);
            if ((p1 < 0f) || (p2 < 0f))
            {
                return;
            }

            float oldX = m_x0;
            float oldY = m_y0;
            m_x0 = (float)rect.Left;
            m_y0 = (float)rect.Top;

            // In a header or footer outside a table cell, the group goes into the header or footer
            // body. Inside a cell whose only paragraph has no runs, that paragraph is reused;
            // otherwise a new paragraph is added.
            RangeBase range = ((m_headerAndFooter != null)
                    && ((m_range as Range)?.ParentCell == null)) ? m_headerAndFooter as RangeBase : m_range;
            Paragraph ppp = ((range as Range)?.ParentCell != null)
                && (range.Paragraphs.Count == 1)
                && (range.Last as Paragraph is Paragraph last)
                && (last.GetRange().Runs.Count == 0)
                ? last : range.Paragraphs.Add();
            m_par = ppp;
            GroupShape b = m_par.GetRange().Runs.Add().GetRange().GroupShapes.Add(p1, p2);

            GroupShape gs0 = m_groupShape;
            m_groupShape = b;
            m_range = b.GetRange();
            // While this flag is set, values and paragraphs under the group become shapes in
            // m_groupShape instead of flowing paragraphs.
            m_isTxbxTextEdit = true;
            base.PrintStructureChildren(node);
            m_isTxbxTextEdit = false;

            m_groupShape = gs0;
            m_x0 = oldX;
            m_y0 = oldY;
            m_range = res;
        }

        /// <summary>
        /// Copies a structure table into the header or footer body when one is active and the
        /// insertion point is not already inside a table cell. Otherwise it goes into the current
        /// range.
        /// </summary>
        internal override void CreateStructureTable(StructureTree.Node node)
        {
            if (m_headerAndFooter != null)
            {
                if ((m_range as Range)?.ParentCell == null)
                {
                    this.CopyStructureTable((StructureTree.Table)node, m_headerAndFooter);
                    return;
                }
            }
            this.CopyStructureTable((StructureTree.Table)node, m_range);
        }

        /// <summary>
        /// Wraps the base traversal. Header and footer nodes redirect content into the first
        /// section's first-page header or footer body. The range, header/footer body, shape-editing
        /// flag and group shape are restored in the finally block, so each subtree leaves the
        /// insertion state as it found it, including the nested calls made for table cells.
        /// </summary>
        internal override void PrintStructureTree(StructureTree.Node node)
        {
            RangeBase oldRange = m_range;
            Body oldDocHdr = m_headerAndFooter;
            bool oldIsTxbxTextEdit = m_isTxbxTextEdit;
            GroupShape oldGroupShape = m_groupShape;

            // decide whether this is header or footer
            if (node.Kind == StructureTree.NodeKind.Header)
            {
                m_headerAndFooter = m_document.Body.Sections.First
                    .Headers[GrapeCity.Documents.Word.HeaderFooterType.FirstPage]
                    .Body;
            }
            else if (node.Kind == StructureTree.NodeKind.Footer)
            {
                m_headerAndFooter = m_document.Body.Sections.First
                      .Footers[GrapeCity.Documents.Word.HeaderFooterType.FirstPage]
                      .Body;
            }
            try
            {
                base.PrintStructureTree(node);
            }
            finally
            {
                m_range = oldRange;
                m_headerAndFooter = oldDocHdr;
                m_isTxbxTextEdit = oldIsTxbxTextEdit;
                m_groupShape = oldGroupShape;
            }
        }
        #endregion

        #region GsWordFilter property
        /// <summary>
        /// Inside a table cell, returns the range of the cell's last paragraph, adding one to
        /// m_range when the cell has none. Outside a cell, returns m_range unchanged.
        /// </summary>
        RangeBase CellRange
        {
            get
            {
                Range range = m_range as Range;
                if (((range != null) && (range.ParentCell != null)))
                {
                    Paragraph r = null;
                    foreach (ContentObject obj2 in range.ParentCell.Children)
                    {
                        if (obj2 is Paragraph)
                        {
                            r = obj2 as Paragraph;
                        }
                    }
                    if (r == null)
                    {
                        r = m_range.Paragraphs.Add();
                    }
                    return r.GetRange();
                }
                return m_range;
            }
        }
        #endregion

        #region MSSTRUCTURE - helper methods

        /// <summary>
        /// Adds a styled paragraph holding one empty run. The run carries the font, so the empty
        /// cell keeps the style's text size and face.
        /// </summary>
        void CreateStructureCell(RangeBase docch, C1.Document.Export.Style style)
        {
            Paragraph p = docch.Paragraphs.Add();
            SetAlignment(style, p, false);

            Run r = p.GetRange().Runs.Add(String.Empty);
            SetFont(r.Font, style);
        }

        /// <summary>
        /// Creates a table with the structure's column and row counts, sizes rows and columns,
        /// shades and borders every cell from the row style or table style, then fills the cells.
        /// The smallest top offset among the cells' first children moves into the first cell's top
        /// padding. This mutates the structure: children are shifted up and the first row height
        /// shrinks by that amount. The structure must have at least one cell.
        /// </summary>
        void CopyStructureTable(StructureTree.Table c, RangeBase newRange)
        {
            Table docTbl = newRange.Tables.Add(c.ColumnCount, c.RowCount);

            // Example: first children at tops 12, 8 and 15 give minTop 8. Cell (0,0) gets top
            // padding of 8 converted to points, every child moves up 8, and row 0 loses 8 of
            // height.
            double minTop = c.Children[0].Children.Count > 0 ? c.Children[0].Children[0].Bounds.Top : 0.0;

            for (int i = 0; i < c.Children.Count; ++i)
            {
                if (c.Children[i].Children.Count > 0)
                {
                    if (c.Children[i].Children[0].Bounds.Top < minTop)
                        minTop = c.Children[i].Children[0].Bounds.Top;
                }
            }

            if (minTop > 0)
            {
                docTbl.Rows[0].Cells[0].Format.Padding.Top = GetPoints(minTop, 0.0);
                for (int i = 0; i < c.Children.Count; ++i)
                {
                    for (int j = 0; j < c.Children[i].Children.Count; ++j)
                    {
                        RtfStructureFilter.MoveRenderObjectByDelta(c.Children[i].Children[j], 0, -minTop);
                    }
                }
                c.RowHeights[0] -= minTop;
            }


            for (int r = 0; r < c.RowCount; ++r)
            {
                C1.Document.Export.Style rowstyle = c.Style;
                docTbl.Rows[r].Format.Height = GetPoints(c.RowHeights[r], 0.0);
                // A row style, when present, replaces the table style for that row's shading and
                // borders.
                if (c.RowStyles[r] != null) rowstyle = c.RowStyles[r];

                for (int j = 0; j < c.ColumnCount; ++j)
                {
                    CellFormat pc = docTbl.Rows[r].Cells[j].Format;
                    pc.PreferredWidth.Type = PreferredWidthType.Point;
                    pc.PreferredWidth.Value = GetPoints(c.ColumnWidths[j], 0.0);


                    SetShading(pc.Shading, rowstyle);
                    this.SetBorders(pc.Borders, rowstyle);
                }
            }
            this.CopyStructureRow(c, docTbl);

            // When the new table has no parent content, a paragraph with zero spacing is inserted
            // after it.
            if (docTbl.ParentContent == null)
            {
                Paragraph eee = docTbl.GetRange().Paragraphs.Insert(InsertLocation.After);
                eee.Format.Spacing.LineSpacing = 0;
                eee.Format.Spacing.SpaceAfter = 0;
                eee.Format.Spacing.SpaceBefore = 0;
                eee.Format.Spacing.LineSpacingRule = LineSpacingRule.Auto;
            }
        }

        /// <summary>
        /// Fills table cells from the structure. Cells are stored row-major, so with three columns,
        /// row 1 and column 2 is child 5. When row and column are given, a non-separate nested
        /// table is flattened into that single outer cell. The outer row height then grows to at
        /// least a quarter of its own height plus the nested row heights.
        /// </summary>
        void CopyStructureRow(StructureTree.Table c, Table t, int row = -1, int col = -1)
        {
            bool op = (row != -1 && col != -1);
            // Example: an outer row of 40 starts opH at 10. Nested rows of 20 and 30 raise it to
            // 60, so the outer row height becomes 60.
            float opH = op
                ? t.Rows[row].Format.Height / 4f
                : 0f;

            for (int r = 0; r < c.RowCount; ++r)
            {
                if (op)
                {
                    opH += GetPoints(c.RowHeights[r], 0.0);
                }

                for (int j = 0; j < c.ColumnCount; ++j)
                {
                    RangeBase pa = m_range;
                    StructureTree.Cell cell = (StructureTree.Cell)c.Children[r * c.ColumnCount + j];


                    // Spanned cells set only the column span on the Word cell; the row span value
                    // itself is not applied here.
                    if (!op)
                    {
                        if (cell.RowSpan > 1 || cell.ColSpan > 1)
                            t[r, j].Format.GridSpan = (uint)cell.ColSpan;
                    }

                    Range chRng = op
                        ? t[row, col].GetRange()
                        : t[r, j].GetRange();
                    m_range = chRng;

                    for (int k = 0; k < cell.Children.Count; ++k)
                    {
                        StructureTree.Node c1 = cell.Children[k];
                        // Separate nested tables become real nested Word tables inside the cell,
                        // while others are merged into the outer cell by recursion. The cell range
                        // is restored after each child, because printing may move m_range.
                        if (c1 is StructureTree.Table)
                        {
                            if ((c1 as StructureTree.Table).IsSeparate)
                            {
                                CopyStructureTable(c1 as StructureTree.Table, m_range);
                            }
                            else
                            {
                                CopyStructureRow(c1 as StructureTree.Table, t, r, j);
                            }
                            m_range = chRng;
                        }
                        else
                        {
                            m_range = chRng;
                            PrintStructureTree(c1);
                            m_range = chRng;
                        }
                    }
                    m_isTxbxTextEdit = false;
                    m_range = pa;
                }
            }

            if (op)
                t.Rows[row].Format.Height = (Math.Max(opH, t.Rows[row].Format.Height));
        }

        /// <summary>
        /// Applies back colour or brush first, then shape fill colour or brush. The second call
        /// overrides the first whenever it yields a non-empty colour. A background image is set as
        /// the image fill. A null shape is ignored.
        /// </summary>
        static void SetShapeFill(Shape obj, C1.Document.Export.Style style)
        {
            if (obj != null)
            {
                SetFillSettings(obj, style.BackColor, style.Brush);
                SetFillSettings(obj, style.ShapeFillColor, style.ShapeFillBrush);
                if (style.BackgroundImage != null)
                {
                    obj.Title = style.BackgroundImageName;
                    obj.Fill.ImageFill.SetImage(GetImageData(style.BackgroundImage));
                }
            }
        }

        /// <summary>
        /// Falls back to the brush colour when the colour is empty, and sets nothing when both are
        /// empty. For example, alpha 51 gives transparency 65536 × 51 / 255 = 13107.
        /// </summary>
        static void SetFillSettings(Shape obj, Color color, C1Brush brush)
        {
            if (StructureFilter.IsEmpty(color) && (brush != null))
            {
                color = StructureFilter.GetBrushColor(brush);
            }
            if (!StructureFilter.IsEmpty(color))
            {
                obj.Fill.Type = FillType.Solid;
                obj.Fill.SolidFill.RGB = color;
                if (color.A < 0xff)
                {
                    obj.Fill.SolidFill.Transparency = 65536 * color.A / 0xff;
                }
            }
        }

        #endregion

        #region MS Word Shape helper methods

        /// <summary>
        /// Returns images already in the Word library's type as they are. Any other image is
        /// converted to a bitmap, saved as PNG into a memory stream, and loaded back from the start
        /// of that stream.
        /// </summary>
        static GrapeCity.Documents.Drawing.Image GetImageData(II img)
        {
            if (img is GrapeCity.Documents.Drawing.Image gImg)
            {
                return gImg;
            }

            bool disposeNeeded;
            var bmp = img.ToGcBitmap(out disposeNeeded);

            var s = new MemoryStream();
            bmp.SaveAsPng(s);

            s.Flush();
            s.Position = 0;

            return GrapeCity.Documents.Drawing.Image.FromStream(s, false, 0);
        }

        /// <summary>
        /// Returns encoded bytes with their encoding, used to build the MIME type passed to
        /// Pictures.Add; for example, Png gives "image/png". Converted images are always PNG, and
        /// the temporary bitmap is disposed when the conversion created it.
        /// </summary>
        static (byte[], ImageEncoding) GetImageBytes(II img)
        {
            if (img is GrapeCity.Documents.Drawing.Image gcImg)
            {
                return (gcImg.ToStream().ToArray(), gcImg.Encoding);
            }

            bool disposeNeeded;
            var bmp = img.ToGcBitmap(out disposeNeeded);

            using (var s = new MemoryStream())
            {
                bmp.SaveAsPng(s);

                if (disposeNeeded)
                    bmp.Dispose();

                return (s.ToArray(), ImageEncoding.Png);
            }
        }


        /// <summary>
        /// Creates a structure paragraph and, outside shape groups, positions it by its layout
        /// bounds. The left indent is set to the node's left edge plus padding, replacing the
        /// padding SetAlignment had added. The right indent comes from GetRightIndent plus padding,
        /// SpaceBefore is raised to at least the top spacing, and borders are applied. Shading is
        /// skipped inside shape groups.
        /// </summary>
        Paragraph CreateStructureParagraph(StructureTree.Node node, bool useLastOccurrence = false)
        {
            C1.Document.Export.Style style = node.RenderObject.Style;
            Paragraph p = CreateStructureParagraph(style, false, useLastOccurrence);

            if (!m_isTxbxTextEdit)
            {
                Indentation frm = p.Format.Indentation;

                frm.LeftIndent = GetPoints(node.Bounds.Left + style.Padding.Left, 0.0);

                double indent = RtfStructureFilter.GetRightIndent(node);
                frm.RightIndent = GetPoints(indent + style.Padding.Right, 0.0);

                double topPad = RtfStructureFilter.GetTopSpacing(node);
                if (topPad > 0)
                {
                    p.Format.Spacing.SpaceBefore = (float)Math.Max(p.Format.Spacing.SpaceBefore, GetPoints(topPad, 0.0));
                    p.Format.Spacing.SpaceBeforeAuto = false;
                }

                SetBorders(p.Format.Borders, style);
            }

            switch (style.WritingMode)
            {
                case WritingMode.VerticalRightToLeft:
                    p.Format.TextFlowDirection = TextFlowDirection.TopToBottomRightToLeft;
                    break;

                case WritingMode.VerticalLeftToRight:
                    p.Format.TextFlowDirection = TextFlowDirection.TopToBottomLeftToRight;
                    break;
            }

            SetShading(p.Format.Shading, style, m_isTxbxTextEdit);

            return p;
        }

        #endregion
    }

    #endregion
}
