/*
 * Converts page setup between the document library's page settings and
 * System.Drawing.Printing.PageSettings. The library side holds Unit values with a C1PaperSize,
 * while PageSettings keeps sizes and margins in hundredths of an inch. AssignFrom copies a
 * PageSettings in, ToPageSettings builds one back out by matching the layout against a printer's
 * paper list through FindRealPaperSize, and IsLayoutEqual compares the two with a one-hundredth
 * tolerance. The static overloads work on any base settings object, and the instance ones read and
 * write this object's m_ fields directly.
 */
using System;
using System.Drawing.Printing;
using C1.Document;
using C1.Interop;
using Margin = System.Drawing.Printing.Margins;
using Size = C1.Interop.Size;

namespace C1.WPF.Document
{
    public class C1PageSettings : C1.Document.C1PageSettings
    {
        public C1PageSettings()
        {
        }

        /// <summary>
        /// Copies the layout, paper source and printer resolution from a System.Drawing page setup.
        /// </summary>
        public C1PageSettings(PageSettings ps)
        {
            AssignFrom(ps);
        }

        /// <summary>
        /// Copies through the base-class AssignFrom, not the PageSettings overload.
        /// </summary>
        public C1PageSettings(C1.Document.C1PageSettings ps)
        {
            base.AssignFrom(ps);
        }

        /// <summary>
        /// Returns the printer paper that matches the settings, or null. A standard size is first
        /// converted to a PaperKind; if that conversion fails the method returns null without
        /// trying dimensions, and if the kind is not in the list it falls through to the size
        /// search. Sizes are compared in hundredths of an inch, first as given and then with sides
        /// swapped. A swapped match flips landscape for standard sizes only, while Custom keeps the
        /// caller's flag.
        /// </summary>
        private static PaperSize FindRealPaperSize(PrinterSettings.PaperSizeCollection paperSizes, C1.Document.C1PageSettings pageSettings, ref bool landscape)
        {
            if (pageSettings.PaperSize != C1PaperSize.Custom)
            {
                PaperKind kind;
                if (!C1PaperSizeConverter.TryFromC1PaperSize(pageSettings.PaperSize, out kind))
                {
                    return null;
                }
                foreach (PaperSize paperSize in paperSizes)
                {
                    if (paperSize.Kind == kind)
                    {
                        return paperSize;
                    }
                }
            }
            Size sizeTo1 = new Size(
                pageSettings.Width.Convert(UnitTypeEnum.HundredthsOfInch),
                pageSettings.Height.Convert(UnitTypeEnum.HundredthsOfInch));
            foreach (PaperSize paperSize in paperSizes)
            {
                Size psSize = new Size(paperSize.Width, paperSize.Height);

                if (Utils.SamePaperSizes(sizeTo1, psSize))
                {
                    return paperSize;
                }

                if (Utils.SamePaperSizes(
                    sizeTo1, new Size(paperSize.Height, paperSize.Width)))
                {
                    if (pageSettings.PaperSize != C1PaperSize.Custom)
                    {
                        landscape = !landscape;
                    }
                    return paperSize;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the same search as the static overload, reading this instance's paper size, width
        /// and height fields.
        /// </summary>
        private PaperSize FindRealPaperSize(PrinterSettings.PaperSizeCollection paperSizes, ref bool landscape)
        {
            if (m_paperSize != C1PaperSize.Custom)
            {
                PaperKind kind;
                if (!C1PaperSizeConverter.TryFromC1PaperSize(m_paperSize, out kind))
                {
                    return null;
                }
                foreach (PaperSize paperSize in paperSizes)
                {
                    if (paperSize.Kind == kind)
                    {
                        return paperSize;
                    }
                }
            }
            Size sizeTo1 = new Size(
                m_width.Convert(UnitTypeEnum.HundredthsOfInch),
                m_height.Convert(UnitTypeEnum.HundredthsOfInch));
            foreach (PaperSize paperSize in paperSizes)
            {
                Size psSize = new Size(paperSize.Width, paperSize.Height);
                if (Utils.SamePaperSizes(sizeTo1, psSize))
                {
                    return paperSize;
                }
                if (Utils.SamePaperSizes(sizeTo1, new Size(paperSize.Height, paperSize.Width)))
                {
                    if (m_paperSize != C1PaperSize.Custom)
                    {
                        landscape = !landscape;
                    }
                    return paperSize;
                }
            }
            return null;
        }

        public bool IsLayoutEqual(PageSettings pageSettings)
        {
            PaperSize paperSize = pageSettings.PaperSize;
            Margin margins = pageSettings.Margins;

            int pw, ph;
            // PaperSize reports the sheet's own sides while the settings hold the oriented width
            // and height, so landscape swaps the paper sides before comparing.
            if (pageSettings.Landscape)
            {
                ph = paperSize.Width;
                pw = paperSize.Height;
            }
            else
            {
                pw = paperSize.Width;
                ph = paperSize.Height;
            }

            // Each of the six values is rounded to whole hundredths of an inch and may differ by
            // at most one: a width of 8.5 in (850) matches paper 849 to 851 but not 852.
            if (Math.Abs((int)Math.Round(m_width.Convert(UnitTypeEnum.HundredthsOfInch)) - pw) > 1)
            {
                return false;
            }
            if (Math.Abs((int)Math.Round(m_height.Convert(UnitTypeEnum.HundredthsOfInch)) - ph) > 1)
            {
                return false;
            }
            if (Math.Abs((int)Math.Round(m_leftMargin.Convert(UnitTypeEnum.HundredthsOfInch)) - margins.Left) > 1)
            {
                return false;
            }
            if (Math.Abs((int)Math.Round(m_topMargin.Convert(UnitTypeEnum.HundredthsOfInch)) - margins.Top) > 1)
            {
                return false;
            }
            if (Math.Abs((int)Math.Round(m_rightMargin.Convert(UnitTypeEnum.HundredthsOfInch)) - margins.Right) > 1)
            {
                return false;
            }
            if (Math.Abs((int)Math.Round(m_bottomMargin.Convert(UnitTypeEnum.HundredthsOfInch)) - margins.Bottom) > 1)
            {
                return false;
            }
            return true;
        }

        public static void AssignFrom(C1.Document.C1PageSettings dest, PageSettings source)
        {
            // PaperSource and PrinterResolution exist only on this subclass, so they are copied
            // only when dest is one; a plain base object receives just the layout.
            C1PageSettings pageSettings = dest as C1PageSettings;
            if (pageSettings != null)
            {
                pageSettings.PaperSource = source.PaperSource;
                pageSettings.PrinterResolution = source.PrinterResolution;
            }

            PaperSize ps = source.PaperSize;
            Margin margins = source.Margins;
            bool landscape = source.Landscape;
            dest.Landscape = landscape;
            // Custom paper, or a kind with no entry in the converter's table, is stored as Custom
            // with explicit dimensions and margins in hundredths of an inch. In landscape the
            // paper's sides are assigned swapped, so Width and Height describe the oriented page.
            if (ps.Kind == PaperKind.Custom ||
                C1PaperSizeConverter.PaperByPaperSize(ps.Kind) == null)
            {
                dest.PaperSize = C1PaperSize.Custom;
                dest.LeftMargin = new Unit(margins.Left, UnitTypeEnum.HundredthsOfInch);
                dest.TopMargin = new Unit(margins.Top, UnitTypeEnum.HundredthsOfInch);
                dest.RightMargin = new Unit(margins.Right, UnitTypeEnum.HundredthsOfInch);
                dest.BottomMargin = new Unit(margins.Bottom, UnitTypeEnum.HundredthsOfInch);
                if (landscape)
                {
                    dest.Height = new Unit(ps.Width, UnitTypeEnum.HundredthsOfInch);
                    dest.Width = new Unit(ps.Height, UnitTypeEnum.HundredthsOfInch);
                }
                else
                {
                    dest.Width = new Unit(ps.Width, UnitTypeEnum.HundredthsOfInch);
                    dest.Height = new Unit(ps.Height, UnitTypeEnum.HundredthsOfInch);
                }
            }
            else
            {
                // A known kind is stored by a direct enum cast, which relies on the two enums
                // sharing numeric values, and only the kind and margins are written. Margins are
                // converted into the unit dest.Width already uses, so 100 hundredths become 1 when
                // that unit is inches.
                dest.PaperSize = (C1PaperSize)ps.Kind;
                UnitTypeEnum ute = dest.Width.Units;
                dest.LeftMargin = new Unit(
                    Unit.Convert(margins.Left, UnitTypeEnum.HundredthsOfInch, ute), ute);
                dest.TopMargin = new Unit(
                    Unit.Convert(margins.Top, UnitTypeEnum.HundredthsOfInch, ute), ute);
                dest.RightMargin = new Unit(
                    Unit.Convert(margins.Right, UnitTypeEnum.HundredthsOfInch, ute), ute);
                dest.BottomMargin = new Unit(
                    Unit.Convert(margins.Bottom, UnitTypeEnum.HundredthsOfInch, ute), ute);
            }
        }

        public void AssignFrom(PageSettings source)
        {
            PaperSource = source.PaperSource;
            PrinterResolution = source.PrinterResolution;

            PaperSize ps = source.PaperSize;
            Margin margins = source.Margins;
            bool landscape = source.Landscape;
            // In the custom branch the margins go straight into the fields, while Width and Height
            // go through their property setters.
            m_landscape = landscape;
            if (ps.Kind == PaperKind.Custom ||
                C1PaperSizeConverter.PaperByPaperSize(ps.Kind) == null)
            {
                m_paperSize = C1PaperSize.Custom;
                m_leftMargin = new Unit(margins.Left, UnitTypeEnum.HundredthsOfInch);
                m_topMargin = new Unit(margins.Top, UnitTypeEnum.HundredthsOfInch);
                m_rightMargin = new Unit(margins.Right, UnitTypeEnum.HundredthsOfInch);
                m_bottomMargin = new Unit(margins.Bottom, UnitTypeEnum.HundredthsOfInch);
                if (landscape)
                {
                    Height = new Unit(ps.Width, UnitTypeEnum.HundredthsOfInch);
                    Width = new Unit(ps.Height, UnitTypeEnum.HundredthsOfInch);
                }
                else
                {
                    Width = new Unit(ps.Width, UnitTypeEnum.HundredthsOfInch);
                    Height = new Unit(ps.Height, UnitTypeEnum.HundredthsOfInch);
                }
            }
            else
            {
                // The field is reset to Custom before the PaperSize setter runs, so the setter
                // always starts from Custom. The margins are written afterwards through their
                // properties, converted into the unit Width has after the paper change.
                m_paperSize = C1PaperSize.Custom;
                PaperSize = (C1PaperSize)ps.Kind;
                UnitTypeEnum ute = Width.Units;
                LeftMargin = new Unit(
                    Unit.Convert(margins.Left, UnitTypeEnum.HundredthsOfInch, ute), ute);
                TopMargin = new Unit(
                    Unit.Convert(margins.Top, UnitTypeEnum.HundredthsOfInch, ute), ute);
                RightMargin = new Unit(
                    Unit.Convert(margins.Right, UnitTypeEnum.HundredthsOfInch, ute), ute);
                BottomMargin = new Unit(
                    Unit.Convert(margins.Bottom, UnitTypeEnum.HundredthsOfInch, ute), ute);
            }
        }

        public static PageSettings ToPageSettings(C1.Document.C1PageSettings pageSettings)
        {
            // A null settings object yields null.
            if (pageSettings == null)
            {
                return null;
            }
            // new PageSettings() binds to the default printer, whose paper list is searched below.
            // Margins are rounded to whole hundredths of an inch.
            PageSettings result = new PageSettings
            {
                Margins =
                {
                    Left = (int)Math.Round(pageSettings.LeftMargin.Convert(UnitTypeEnum.HundredthsOfInch)),
                    Top = (int)Math.Round(pageSettings.TopMargin.Convert(UnitTypeEnum.HundredthsOfInch)),
                    Right = (int)Math.Round(pageSettings.RightMargin.Convert(UnitTypeEnum.HundredthsOfInch)),
                    Bottom = (int)Math.Round(pageSettings.BottomMargin.Convert(UnitTypeEnum.HundredthsOfInch))
                }
            };
            bool landscape = pageSettings.Landscape;
            PaperSize ps = FindRealPaperSize(result.PrinterSettings.PaperSizes, pageSettings, ref landscape);
            // When a printer paper matches, its PaperSize and the possibly flipped landscape flag
            // are used. Otherwise an unnamed custom PaperSize is built with the sheet's portrait
            // sides: a landscape 1100 x 850 page becomes PaperSize(850, 1100) with Landscape true.
            if (ps != null)
            {
                result.Landscape = landscape;
                result.PaperSize = ps;
            }
            else
            {
                result.Landscape = pageSettings.Landscape;
                int pw = (int)Math.Round(pageSettings.Width.Convert(UnitTypeEnum.HundredthsOfInch));
                int ph = (int)Math.Round(pageSettings.Height.Convert(UnitTypeEnum.HundredthsOfInch));
                if (pageSettings.Landscape)
                {
                    result.PaperSize = new PaperSize(string.Empty, ph, pw);
                }
                else
                {
                    result.PaperSize = new PaperSize(string.Empty, pw, ph);
                }
            }

            return result;
        }

        public PageSettings ToPageSettings(PrinterSettings printerSettings)
        {
            // A null printerSettings falls back to the default printer; otherwise the paper list
            // searched is the given printer's.
            PageSettings result = printerSettings == null ? new PageSettings() : new PageSettings(printerSettings);
            result.PaperSource = PaperSource;
            result.PrinterResolution = PrinterResolution;
            result.Margins.Left = (int)Math.Round(m_leftMargin.Convert(UnitTypeEnum.HundredthsOfInch));
            result.Margins.Top = (int)Math.Round(m_topMargin.Convert(UnitTypeEnum.HundredthsOfInch));
            result.Margins.Right = (int)Math.Round(m_rightMargin.Convert(UnitTypeEnum.HundredthsOfInch));
            result.Margins.Bottom = (int)Math.Round(m_bottomMargin.Convert(UnitTypeEnum.HundredthsOfInch));
            bool landscape = m_landscape;
            PaperSize ps = FindRealPaperSize(
                result.PrinterSettings.PaperSizes, ref landscape);
            // The outcome matches the static overload: a printer paper when one matches, else an
            // unnamed custom size built from the fields, with sides put back in portrait order
            // when m_landscape is set.
            if (ps != null)
            {
                result.Landscape = landscape;
                result.PaperSize = ps;
            }
            else
            {
                result.Landscape = m_landscape;
                int pw = (int)Math.Round(m_width.Convert(UnitTypeEnum.HundredthsOfInch));
                int ph = (int)Math.Round(m_height.Convert(UnitTypeEnum.HundredthsOfInch));
                if (m_landscape)
                {
                    result.PaperSize = new PaperSize(string.Empty, ph, pw);
                }
                else
                {
                    result.PaperSize = new PaperSize(string.Empty, pw, ph);
                }
            }
            return result;
        }

        /// <summary>
        /// These printer-specific values have no counterpart in the base settings.
        /// AssignFrom(PageSettings) fills them, and ToPageSettings(PrinterSettings) copies them
        /// into its result.
        /// </summary>
        public PaperSource PaperSource
        {
            get;
            set;
        }
        public PrinterResolution PrinterResolution
        {
            get;
            set;
        }

        /// <summary>
        /// Lets a PageSettings be used where this type is expected by building a new instance
        /// through the copying constructor.
        /// </summary>
        public static implicit operator C1PageSettings(PageSettings ps)
        {
            return new C1PageSettings(ps);
        }
    }
}
