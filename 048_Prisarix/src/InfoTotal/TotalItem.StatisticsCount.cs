/*
 * Counts rows for a chosen term in the partial TotalItem class and returns the count as a decimal
 * string. GetCountOnTermName fetches the rows from SelectorInfoInterfaceList and picks one
 * predicate for the given TermNames value. It filters the rows with Where and turns the Count
 * result into a string. The predicates come in a few shapes: a null test, an int column compared
 * with a J_TAISHOSAKI_EN member, a not-equal-to-empty-string test, a two-column pair test, and a
 * long run of flag columns compared with 1. A term with no case returns an empty string rather
 * than "0", so the result tells an unhandled term apart from a zero count. No state is kept
 * between calls, and each call asks SelectorInfoInterfaceList for the rows again.
 */
using System;
using System.Linq;
using Prisarix.Core;
using Prisarix.Core.Entity;

namespace Prisarix.InfoTotal;

public partial class TotalItem : NotifyBase, IDisposable {
    /// <summary>
    /// The method is private, so only members of TotalItem call it. The result is either the number
    /// of matching rows in plain decimal, such as "0", "7" or "1234" with no separators or padding,
    /// or the empty string when termShortName has no case. Code that parses the result must treat
    /// "" apart from "0", because int.Parse("") throws FormatException.
    /// </summary>
    private string GetCountOnTermName(BaseTerm.TermNames termShortName) {
        // The rows are fetched once per call, before the switch, even when the term falls to
        // default and the rows are never read. Where throws ArgumentNullException on a null
        // source, so this call must return a non-null sequence. An empty sequence is fine and
        // makes every handled case return "0".
        var allData = SelectorInfoInterfaceList();
        // Starts as the empty string so every path has a value to return. Every case below
        // overwrites it, and default writes the same empty string explicitly.
        var retCount = "";
        // One case runs per call and each ends in break, so one predicate is applied and Count
        // enumerates the filtered rows once. The cases don't depend on each other, so their order
        // doesn't matter. A TermNames value may appear only once in a switch, so a new term needs
        // exactly one new case. Count throws OverflowException if more than int.MaxValue rows
        // match.
        switch (termShortName) {
            // Only rows whose SogoKensa is exactly null are counted, and any non-null value is
            // left out. If three of ten rows have a null SogoKensa, the result is "3".
            case BaseTerm.TermNames.NOBLE: retCount = allData.Where(x => x.SogoKensa == null).Count() + ""; break;
            // JidoFuryo is compared with a J_TAISHOSAKI_EN member cast to int. The match therefore
            // rests on that member's numeric value, not its name, and renumbering the enum changes
            // which rows this counts.
            case BaseTerm.TermNames.JIGHJYO: retCount = allData.Where(x => x.JidoFuryo == (int)J_TAISHOSAKI_EN.JIGHJYO_MOSHI_TAISHOGAI).Count() + ""; break;
            // The same test as the JIGHJYO case, applied to JidoFuryoPlus. Each _PLUS term in this
            // switch reads the Plus column with the same enum member as its partner without the
            // suffix.
            case BaseTerm.TermNames.JIGHJYO_PLUS: retCount = allData.Where(x => x.JidoFuryoPlus == (int)J_TAISHOSAKI_EN.JIGHJYO_MOSHI_TAISHOGAI).Count() + ""; break;
            // Counts rows whose LabHead is not equal to "". Since null != "" is true in C#, a row
            // whose LabHead is null is also counted. Only rows holding an empty string are left
            // out.
            case BaseTerm.TermNames.LABHEAD: retCount = allData.Where(x => x.LabHead != "").Count() + ""; break;
            // JIGHJYO2 and JIGHJYO3 read the same JidoFuryo column as JIGHJYO but with other
            // J_TAISHOSAKI_EN members. While those members have distinct values, one row can match
            // at most one of the three terms.
            case BaseTerm.TermNames.JIGHJYO2: retCount = allData.Where(x => x.JidoFuryo == (int)J_TAISHOSAKI_EN.JIGHJYO_TOROKU_TAISHOGAI).Count() + ""; break;
            case BaseTerm.TermNames.JIGHJYO3: retCount = allData.Where(x => x.JidoFuryo == (int)J_TAISHOSAKI_EN.JIGHJYO_SHIMEKIRI_TAISHOGAI).Count() + ""; break;
            // These are the Plus partners of JIGHJYO2 and JIGHJYO3. JidoFuryo and JidoFuryoPlus
            // are read separately, so one row can be counted under both JIGHJYO2 and
            // JIGHJYO2_PLUS.
            case BaseTerm.TermNames.JIGHJYO2_PLUS: retCount = allData.Where(x => x.JidoFuryoPlus == (int)J_TAISHOSAKI_EN.JIGHJYO_TOROKU_TAISHOGAI).Count() + ""; break;
            case BaseTerm.TermNames.JIGHJYO3_PLUS: retCount = allData.Where(x => x.JidoFuryoPlus == (int)J_TAISHOSAKI_EN.JIGHJYO_SHIMEKIRI_TAISHOGAI).Count() + ""; break;
            // Both conditions must hold: SogoJkItaku is anything but 1, and SogoItakuBunseki
            // equals 2. A row with SogoJkItaku 0 and SogoItakuBunseki 2 counts. A row with
            // SogoJkItaku 1 never counts, whatever SogoItakuBunseki holds. If SogoJkItaku is a
            // nullable type, a null also passes the != 1 test.
            case BaseTerm.TermNames.SogoItakuBunseki: retCount = allData.Where(x => x.SogoJkItaku != 1 && x.SogoItakuBunseki == 2).Count() + ""; break;
            // The Naikyo1 and Naikyo2 terms use the same pair pattern: a != 1 test on their Jk
            // column and an == 2 test on their Bunseki column.
            case BaseTerm.TermNames.SogoNaikyo1Bunseki: retCount = allData.Where(x => x.SogoJkNaikyo1 != 1 && x.SogoNaikyo1Bunseki == 2).Count() + ""; break;
            case BaseTerm.TermNames.SogoNaikyo2Bunseki: retCount = allData.Where(x => x.SogoJkNaikyo2 != 1 && x.SogoNaikyo2Bunseki == 2).Count() + ""; break;
            // The Nama pair cases look for 8 in the Bunseki column, where the Sogo and Tsubane
            // pairs look for 2. The != 1 test on the JkItaku column is the same. For example, a
            // row with NamaPersonJkItaku 0 and NamaPersonBunseki 2 is not counted here.
            case BaseTerm.TermNames.NamaPersonBunseki: retCount = allData.Where(x => x.NamaPersonJkItaku != 1 && x.NamaPersonBunseki == 8).Count() + ""; break;
            case BaseTerm.TermNames.NamaNaikyoKieniBunseki: retCount = allData.Where(x => x.NamaNaikyoKieniJkItaku != 1 && x.NamaNaikyoKieniBunseki == 8).Count() + ""; break;
            // Tsubane follows the Sogo form and compares its Bunseki column with 2, not 8.
            case BaseTerm.TermNames.TsubaneBunseki: retCount = allData.Where(x => x.TsubaneJkItaku != 1 && x.TsubaneBunseki == 2).Count() + ""; break;
            // This case and the four Nama...Kekka cases after it use the same test as LabHead: a
            // value not equal to "". Null values are counted and only exact empty strings are left
            // out. With values "x", "", null, "y" the result is "3".
            case BaseTerm.TermNames.NamaNinshinKokuchi: retCount = allData.Where(x => x.NamaNinshinKokuchi != "").Count() + ""; break;
            case BaseTerm.TermNames.NamaNoguchiSawadaKekka: retCount = allData.Where(x => x.NamaNoguchiSawadaKekka != "").Count() + ""; break;
            case BaseTerm.TermNames.NamaPersonKekka: retCount = allData.Where(x => x.NamaPersonKekka != "").Count() + ""; break;
            case BaseTerm.TermNames.NamaNaikyoKieniKekka: retCount = allData.Where(x => x.NamaNaikyoKieniKekka != "").Count() + ""; break;
            case BaseTerm.TermNames.NamaWaxassermanKekka: retCount = allData.Where(x => x.NamaWaxassermanKekka != "").Count() + ""; break;
            // Each SogoItakuP term counts rows whose flag with the same number equals 1, and any
            // other value is not counted. For five rows with SogoItakuP16 values 1, 0, 1, 2, 1 the
            // result is "3". The enum member and the property in a case carry the same number.
            // When a term is added by copying a line, both numbers must be changed together, or
            // the count silently comes from the wrong column.
            case BaseTerm.TermNames.SogoItakuP16: retCount = allData.Where(x => x.SogoItakuP16 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP17: retCount = allData.Where(x => x.SogoItakuP17 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP18: retCount = allData.Where(x => x.SogoItakuP18 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP19: retCount = allData.Where(x => x.SogoItakuP19 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP20: retCount = allData.Where(x => x.SogoItakuP20 == 1).Count() + ""; break;
            // The numbers jump from P20 to P22 here, and later from P34 to P36 and from P42 to
            // P44. No case handles 21, 35 or 43, so a term with one of those numbers, if TermNames
            // defines it, reaches default and yields "" instead of a count.
            case BaseTerm.TermNames.SogoItakuP22: retCount = allData.Where(x => x.SogoItakuP22 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP23: retCount = allData.Where(x => x.SogoItakuP23 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP24: retCount = allData.Where(x => x.SogoItakuP24 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP25: retCount = allData.Where(x => x.SogoItakuP25 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP26: retCount = allData.Where(x => x.SogoItakuP26 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP27: retCount = allData.Where(x => x.SogoItakuP27 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP28: retCount = allData.Where(x => x.SogoItakuP28 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP29: retCount = allData.Where(x => x.SogoItakuP29 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP30: retCount = allData.Where(x => x.SogoItakuP30 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP31: retCount = allData.Where(x => x.SogoItakuP31 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP32: retCount = allData.Where(x => x.SogoItakuP32 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP33: retCount = allData.Where(x => x.SogoItakuP33 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP34: retCount = allData.Where(x => x.SogoItakuP34 == 1).Count() + ""; break;
            // The numbers resume at P36 after P34, and the test is unchanged: flag equal to 1.
            case BaseTerm.TermNames.SogoItakuP36: retCount = allData.Where(x => x.SogoItakuP36 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP37: retCount = allData.Where(x => x.SogoItakuP37 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP38: retCount = allData.Where(x => x.SogoItakuP38 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP39: retCount = allData.Where(x => x.SogoItakuP39 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP40: retCount = allData.Where(x => x.SogoItakuP40 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP41: retCount = allData.Where(x => x.SogoItakuP41 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP42: retCount = allData.Where(x => x.SogoItakuP42 == 1).Count() + ""; break;
            // The numbers resume at P44 after P42. From this line onward the cases run without
            // gaps up to P159.
            case BaseTerm.TermNames.SogoItakuP44: retCount = allData.Where(x => x.SogoItakuP44 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP45: retCount = allData.Where(x => x.SogoItakuP45 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP46: retCount = allData.Where(x => x.SogoItakuP46 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP47: retCount = allData.Where(x => x.SogoItakuP47 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP48: retCount = allData.Where(x => x.SogoItakuP48 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP49: retCount = allData.Where(x => x.SogoItakuP49 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP50: retCount = allData.Where(x => x.SogoItakuP50 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP51: retCount = allData.Where(x => x.SogoItakuP51 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP52: retCount = allData.Where(x => x.SogoItakuP52 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP53: retCount = allData.Where(x => x.SogoItakuP53 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP54: retCount = allData.Where(x => x.SogoItakuP54 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP55: retCount = allData.Where(x => x.SogoItakuP55 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP56: retCount = allData.Where(x => x.SogoItakuP56 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP57: retCount = allData.Where(x => x.SogoItakuP57 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP58: retCount = allData.Where(x => x.SogoItakuP58 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP59: retCount = allData.Where(x => x.SogoItakuP59 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP60: retCount = allData.Where(x => x.SogoItakuP60 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP61: retCount = allData.Where(x => x.SogoItakuP61 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP62: retCount = allData.Where(x => x.SogoItakuP62 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP63: retCount = allData.Where(x => x.SogoItakuP63 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP64: retCount = allData.Where(x => x.SogoItakuP64 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP65: retCount = allData.Where(x => x.SogoItakuP65 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP66: retCount = allData.Where(x => x.SogoItakuP66 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP67: retCount = allData.Where(x => x.SogoItakuP67 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP68: retCount = allData.Where(x => x.SogoItakuP68 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP69: retCount = allData.Where(x => x.SogoItakuP69 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP70: retCount = allData.Where(x => x.SogoItakuP70 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP71: retCount = allData.Where(x => x.SogoItakuP71 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP72: retCount = allData.Where(x => x.SogoItakuP72 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP73: retCount = allData.Where(x => x.SogoItakuP73 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP74: retCount = allData.Where(x => x.SogoItakuP74 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP75: retCount = allData.Where(x => x.SogoItakuP75 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP76: retCount = allData.Where(x => x.SogoItakuP76 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP77: retCount = allData.Where(x => x.SogoItakuP77 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP78: retCount = allData.Where(x => x.SogoItakuP78 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP79: retCount = allData.Where(x => x.SogoItakuP79 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP80: retCount = allData.Where(x => x.SogoItakuP80 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP81: retCount = allData.Where(x => x.SogoItakuP81 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP82: retCount = allData.Where(x => x.SogoItakuP82 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP83: retCount = allData.Where(x => x.SogoItakuP83 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP84: retCount = allData.Where(x => x.SogoItakuP84 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP85: retCount = allData.Where(x => x.SogoItakuP85 == 1).Count() + ""; break;
            // Each call filters the full row set for a single term. Asking for counts of many
            // terms means one full pass over the rows per term, so the work grows with the number
            // of rows times the number of terms requested.
            case BaseTerm.TermNames.SogoItakuP86: retCount = allData.Where(x => x.SogoItakuP86 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP87: retCount = allData.Where(x => x.SogoItakuP87 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP88: retCount = allData.Where(x => x.SogoItakuP88 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP89: retCount = allData.Where(x => x.SogoItakuP89 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP90: retCount = allData.Where(x => x.SogoItakuP90 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP91: retCount = allData.Where(x => x.SogoItakuP91 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP92: retCount = allData.Where(x => x.SogoItakuP92 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP93: retCount = allData.Where(x => x.SogoItakuP93 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP94: retCount = allData.Where(x => x.SogoItakuP94 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP95: retCount = allData.Where(x => x.SogoItakuP95 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP96: retCount = allData.Where(x => x.SogoItakuP96 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP97: retCount = allData.Where(x => x.SogoItakuP97 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP98: retCount = allData.Where(x => x.SogoItakuP98 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP99: retCount = allData.Where(x => x.SogoItakuP99 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP100: retCount = allData.Where(x => x.SogoItakuP100 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP101: retCount = allData.Where(x => x.SogoItakuP101 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP102: retCount = allData.Where(x => x.SogoItakuP102 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP103: retCount = allData.Where(x => x.SogoItakuP103 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP104: retCount = allData.Where(x => x.SogoItakuP104 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP105: retCount = allData.Where(x => x.SogoItakuP105 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP106: retCount = allData.Where(x => x.SogoItakuP106 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP107: retCount = allData.Where(x => x.SogoItakuP107 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP108: retCount = allData.Where(x => x.SogoItakuP108 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP109: retCount = allData.Where(x => x.SogoItakuP109 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP110: retCount = allData.Where(x => x.SogoItakuP110 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP111: retCount = allData.Where(x => x.SogoItakuP111 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP112: retCount = allData.Where(x => x.SogoItakuP112 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP113: retCount = allData.Where(x => x.SogoItakuP113 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP114: retCount = allData.Where(x => x.SogoItakuP114 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP115: retCount = allData.Where(x => x.SogoItakuP115 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP116: retCount = allData.Where(x => x.SogoItakuP116 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP117: retCount = allData.Where(x => x.SogoItakuP117 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP118: retCount = allData.Where(x => x.SogoItakuP118 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP119: retCount = allData.Where(x => x.SogoItakuP119 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP120: retCount = allData.Where(x => x.SogoItakuP120 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP121: retCount = allData.Where(x => x.SogoItakuP121 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP122: retCount = allData.Where(x => x.SogoItakuP122 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP123: retCount = allData.Where(x => x.SogoItakuP123 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP124: retCount = allData.Where(x => x.SogoItakuP124 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP125: retCount = allData.Where(x => x.SogoItakuP125 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP126: retCount = allData.Where(x => x.SogoItakuP126 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP127: retCount = allData.Where(x => x.SogoItakuP127 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP128: retCount = allData.Where(x => x.SogoItakuP128 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP129: retCount = allData.Where(x => x.SogoItakuP129 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP130: retCount = allData.Where(x => x.SogoItakuP130 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP131: retCount = allData.Where(x => x.SogoItakuP131 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP132: retCount = allData.Where(x => x.SogoItakuP132 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP133: retCount = allData.Where(x => x.SogoItakuP133 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP134: retCount = allData.Where(x => x.SogoItakuP134 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP135: retCount = allData.Where(x => x.SogoItakuP135 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP136: retCount = allData.Where(x => x.SogoItakuP136 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP137: retCount = allData.Where(x => x.SogoItakuP137 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP138: retCount = allData.Where(x => x.SogoItakuP138 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP139: retCount = allData.Where(x => x.SogoItakuP139 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP140: retCount = allData.Where(x => x.SogoItakuP140 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP141: retCount = allData.Where(x => x.SogoItakuP141 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP142: retCount = allData.Where(x => x.SogoItakuP142 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP143: retCount = allData.Where(x => x.SogoItakuP143 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP144: retCount = allData.Where(x => x.SogoItakuP144 == 1).Count() + ""; break;
            // These cases never look at SogoJkItaku or any other column. A flag of 1 counts even
            // on rows that the pair cases above would leave out.
            case BaseTerm.TermNames.SogoItakuP145: retCount = allData.Where(x => x.SogoItakuP145 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP146: retCount = allData.Where(x => x.SogoItakuP146 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP147: retCount = allData.Where(x => x.SogoItakuP147 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP148: retCount = allData.Where(x => x.SogoItakuP148 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP149: retCount = allData.Where(x => x.SogoItakuP149 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP150: retCount = allData.Where(x => x.SogoItakuP150 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP151: retCount = allData.Where(x => x.SogoItakuP151 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP152: retCount = allData.Where(x => x.SogoItakuP152 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP153: retCount = allData.Where(x => x.SogoItakuP153 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP154: retCount = allData.Where(x => x.SogoItakuP154 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP155: retCount = allData.Where(x => x.SogoItakuP155 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP156: retCount = allData.Where(x => x.SogoItakuP156 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP157: retCount = allData.Where(x => x.SogoItakuP157 == 1).Count() + ""; break;
            case BaseTerm.TermNames.SogoItakuP158: retCount = allData.Where(x => x.SogoItakuP158 == 1).Count() + ""; break;
            // P159 is the highest flag number handled. A higher-numbered term needs its own case
            // to produce a count.
            case BaseTerm.TermNames.SogoItakuP159: retCount = allData.Where(x => x.SogoItakuP159 == 1).Count() + ""; break;
            // Any TermNames value without a case, including the skipped flag numbers and any term
            // added to the enum without a line here, returns "" rather than "0". This is the only
            // path that returns without counting rows.
            default: retCount = ""; break;
        }
        // Returns the string set by whichever case ran. Nothing is cached, so a later call counts
        // again from the rows SelectorInfoInterfaceList returns at that time.
        return retCount;
    }
}
