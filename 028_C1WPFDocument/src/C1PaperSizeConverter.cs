using C1.Document;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Reflection;

namespace C1.WPF.Document
{
    /// <summary>
    /// Converts between <see cref="PaperKind"/> and <see cref="C1PaperSize"/> values.
    /// </summary>
    [Obfuscation(Feature = "default", Exclude = true, ApplyToMembers = true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class C1PaperSizeConverter : C1.Document.C1PaperSizeConverter
    {
        /// <summary>
        /// Specifies a custom paper size.
        /// </summary>
        public const PaperKind CustomPaperSize = PaperKind.Custom;

        /// <summary>
        /// Gets a value indicating whether there is a <see cref="C1PaperSize"/> value
        /// equivalent to a given <see cref="PaperKind"/> value.
        /// </summary>
        /// <param name="ps">The PaperKind to convert from.</param>
        /// <param name="cps">The corresponding C1PaperSize value.</param>
        /// <returns>True if successful, false otherwise.</returns>
        public static bool TryToC1PaperSize(PaperKind ps, out C1PaperSize cps)
        {
            // Every PaperKind is accepted by a plain cast, so the numbering of both enums must
            // stay aligned.
            cps = (C1PaperSize)ps;
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether there is a <see cref="PaperKind"/> value
        /// equivalent to a given <see cref="C1PaperSize"/> value.
        /// </summary>
        /// <param name="cps">The C1PaperSize to convert from.</param>
        /// <param name="ps">The corresponding PaperKind value.</param>
        /// <returns>True if successful, false otherwise.</returns>
        public static bool TryFromC1PaperSize(C1PaperSize cps, out PaperKind ps)
        {
            // Values up to the last PaperKind member map directly. Larger C1PaperSize values have
            // no PaperKind and give Custom with false.
            if ((int)cps <= (int)PaperKind.PrcEnvelopeNumber10Rotated)
            {
                ps = (PaperKind)cps;
                return true;
            }
            else
            {
                ps = CustomPaperSize;
                return false;
            }
        }

        /// <summary>
        /// Obtains the Paper structure embedded in an element of this class based
        /// on a given PaperKind.
        /// </summary>
        /// <param name="ps">The type of paper we are asking about.</param>
        /// <returns>A Paper structure containing information on the paper requested
        /// </returns>
        public static C1.Document.C1PaperSizeConverter.Paper PaperByPaperSize(PaperKind ps)
        {
            C1PaperSize cps;
            // Returns null for Custom, which has no fixed dimensions. Any other kind must have an
            // entry in PaperSizes.
            if (!TryToC1PaperSize(ps, out cps) || cps == C1PaperSize.Custom)
            {
                return null;
            }
            return PaperSizes[cps];
        }
    }
}
