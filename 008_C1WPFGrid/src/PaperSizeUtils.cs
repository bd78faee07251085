/*
 * Maps a System.Drawing.Printing PaperKind to the GrapeCity Excel PaperSize used for page setup.
 * The alias below makes PaperSize name the Excel enum rather than the System.Drawing.Printing
 * PaperSize class. One switch turns Custom into PaperSize.Custom by name and converts the long
 * list of known kinds by casting. Any other value also becomes PaperSize.Custom, so the method
 * returns a value for every input and never throws for an unknown kind.
 */
using System.Drawing.Printing;
using GrapeCity.Documents.Excel;
using PaperSize = GrapeCity.Documents.Excel.PaperSize;

namespace C1.WPF.Grid
{
    internal static class PaperSizeUtils
    {
        /// <summary>
        /// Listed kinds keep their underlying integer, e.g. PaperKind.Letter becomes whichever
        /// PaperSize member shares Letter's numeric value. The mapping is therefore only as correct
        /// as the numbering the two enums share for these kinds.
        /// </summary>
        public static PaperSize PaperKindDotNetToXL(PaperKind kind)
        {
            switch (kind)
            {
                // Custom is returned by name rather than cast, so its result does not depend on
                // the two enums giving it the same number.
                case PaperKind.Custom:
                    return PaperSize.Custom;
                // Every kind listed in this group reaches the cast below. Adding a kind here
                // assumes its numeric value names the same paper in PaperSize. Removing one sends
                // it to Custom instead.
                case PaperKind.Letter:
                case PaperKind.LetterSmall:
                case PaperKind.Tabloid:
                case PaperKind.Ledger:
                case PaperKind.Legal:
                case PaperKind.Statement:
                case PaperKind.Executive:
                case PaperKind.A3:
                case PaperKind.A4:
                case PaperKind.A4Small:
                case PaperKind.A5:
                case PaperKind.B4:
                case PaperKind.B5:
                case PaperKind.Folio:
                case PaperKind.Quarto:
                case PaperKind.Standard10x14:
                case PaperKind.Standard11x17:
                case PaperKind.Note:
                case PaperKind.Number9Envelope:
                case PaperKind.Number10Envelope:
                case PaperKind.Number11Envelope:
                case PaperKind.Number12Envelope:
                case PaperKind.Number14Envelope:
                case PaperKind.CSheet:
                case PaperKind.DSheet:
                case PaperKind.ESheet:
                case PaperKind.DLEnvelope:
                case PaperKind.C5Envelope:
                case PaperKind.C3Envelope:
                case PaperKind.C4Envelope:
                case PaperKind.C6Envelope:
                case PaperKind.C65Envelope:
                case PaperKind.B4Envelope:
                case PaperKind.B5Envelope:
                case PaperKind.B6Envelope:
                case PaperKind.ItalyEnvelope:
                case PaperKind.MonarchEnvelope:
                case PaperKind.PersonalEnvelope:
                case PaperKind.USStandardFanfold:
                case PaperKind.GermanStandardFanfold:
                case PaperKind.GermanLegalFanfold:
                case PaperKind.IsoB4:
                case PaperKind.JapanesePostcard:
                case PaperKind.Standard9x11:
                case PaperKind.Standard10x11:
                case PaperKind.Standard15x11:
                case PaperKind.InviteEnvelope:
                case PaperKind.LetterExtra:
                case PaperKind.LegalExtra:
                case PaperKind.TabloidExtra:
                case PaperKind.A4Extra:
                // Transverse and rotated variants are cast as well, so each keeps its own
                // PaperSize value instead of being folded into the upright size of the same sheet.
                case PaperKind.LetterTransverse:
                case PaperKind.A4Transverse:
                case PaperKind.LetterExtraTransverse:
                case PaperKind.APlus:
                case PaperKind.BPlus:
                case PaperKind.LetterPlus:
                case PaperKind.A4Plus:
                case PaperKind.A5Transverse:
                case PaperKind.B5Transverse:
                case PaperKind.A3Extra:
                case PaperKind.A5Extra:
                case PaperKind.B5Extra:
                case PaperKind.A2:
                case PaperKind.A3Transverse:
                case PaperKind.A3ExtraTransverse:
                case PaperKind.JapaneseDoublePostcard:
                case PaperKind.A6:
                // Japanese envelope and postcard sizes are listed together with their rotated
                // forms, and each one is cast by its own number.
                case PaperKind.JapaneseEnvelopeKakuNumber2:
                case PaperKind.JapaneseEnvelopeKakuNumber3:
                case PaperKind.JapaneseEnvelopeChouNumber3:
                case PaperKind.JapaneseEnvelopeChouNumber4:
                case PaperKind.LetterRotated:
                case PaperKind.A3Rotated:
                case PaperKind.A4Rotated:
                case PaperKind.A5Rotated:
                case PaperKind.B4JisRotated:
                case PaperKind.B5JisRotated:
                case PaperKind.JapanesePostcardRotated:
                case PaperKind.JapaneseDoublePostcardRotated:
                case PaperKind.A6Rotated:
                case PaperKind.JapaneseEnvelopeKakuNumber2Rotated:
                case PaperKind.JapaneseEnvelopeKakuNumber3Rotated:
                case PaperKind.JapaneseEnvelopeChouNumber3Rotated:
                case PaperKind.JapaneseEnvelopeChouNumber4Rotated:
                case PaperKind.B6Jis:
                case PaperKind.B6JisRotated:
                case PaperKind.Standard12x11:
                case PaperKind.JapaneseEnvelopeYouNumber4:
                case PaperKind.JapaneseEnvelopeYouNumber4Rotated:
                // The Prc sizes and envelopes, plain and rotated, complete the set of kinds that
                // are cast directly.
                case PaperKind.Prc16K:
                case PaperKind.Prc32K:
                case PaperKind.Prc32KBig:
                case PaperKind.PrcEnvelopeNumber1:
                case PaperKind.PrcEnvelopeNumber2:
                case PaperKind.PrcEnvelopeNumber3:
                case PaperKind.PrcEnvelopeNumber4:
                case PaperKind.PrcEnvelopeNumber5:
                case PaperKind.PrcEnvelopeNumber6:
                case PaperKind.PrcEnvelopeNumber7:
                case PaperKind.PrcEnvelopeNumber8:
                case PaperKind.PrcEnvelopeNumber9:
                case PaperKind.PrcEnvelopeNumber10:
                case PaperKind.Prc16KRotated:
                case PaperKind.Prc32KRotated:
                case PaperKind.Prc32KBigRotated:
                case PaperKind.PrcEnvelopeNumber1Rotated:
                case PaperKind.PrcEnvelopeNumber2Rotated:
                case PaperKind.PrcEnvelopeNumber3Rotated:
                case PaperKind.PrcEnvelopeNumber4Rotated:
                case PaperKind.PrcEnvelopeNumber5Rotated:
                case PaperKind.PrcEnvelopeNumber6Rotated:
                case PaperKind.PrcEnvelopeNumber7Rotated:
                case PaperKind.PrcEnvelopeNumber8Rotated:
                case PaperKind.PrcEnvelopeNumber9Rotated:
                case PaperKind.PrcEnvelopeNumber10Rotated:
                    // An enum cast converts the integer without checking that PaperSize defines a
                    // member with that value. A listed kind with no counterpart would therefore
                    // yield an unnamed PaperSize value rather than an error.
                    return (PaperSize)kind;
                // Kinds not listed above, and integers cast to PaperKind outside its defined
                // members, fall back to Custom instead of being cast.
                default:
                    return PaperSize.Custom;
            }
        }
    }
}
