/*
 * Copies one loosely typed value into one slot of a record's wide, fixed set of numbered custom
 * fields, with an identifier choosing the slot. A single switch maps each identifier to its
 * property. Each group of fields applies its own conversion: text formatting for text slots, and
 * numeric, boolean, date, time-span or integer conversions for the rest. The only state involved
 * is the record passed in, which is changed in place. Nothing is returned. A caller setting
 * several fields makes one call per field, and each call leaves every other field as it was.
 */
using System.Linq.Expressions;
using System;
using System.ComponentModel.DataAnnotations;
using Prisarix.Core.Entity;

namespace Prisarix.Core.Utils
{
    public static partial class EntityUtils
    {

        /// <summary>
        /// Writes value into the generic custom field of info selected by termShortName, converting
        /// it to that field's type. The groups are text (1 to 100), decimal, int, yes/no, date,
        /// time and category (1 to 20 each), plus one period field. The method only assigns the
        /// property and never saves, so persisting the change is left to the caller.
        /// </summary>
        public static void SetContentObjectFromShortName(InfoInterface info, BaseTerm.TermNames termShortName, object value )
        {
            // A null record is ignored rather than reported, so the caller gets no signal that
            // nothing was written.
            if (info == null) return;

            // Each TermNames member maps by hand to one property of InfoInterface, and the number
            // in the name must match on both sides. An identifier with no case here falls out of
            // the switch, leaving info unchanged without raising anything. A new field therefore
            // needs both a new member and a new case, or writes to it are silently dropped.
            switch (termShortName)
            {
                // Text fields take the value's own ToString, so the stored text depends on the
                // runtime type and on the current culture. For example, the decimal 1.5 becomes
                // "1.5" or "1,5" depending on the culture's decimal separator, and 42 becomes
                // "42". Null clears the field, but an empty string is stored as an empty string
                // and does not clear it. This applies to Text1 through Text100.
                case BaseTerm.TermNames.Text1:
                    // ToString is virtual, so the runtime type's own override produces the text. A
                    // string argument is returned as it is, so passing "abc" stores "abc".
                    info.Text1 = value?.ToString();
                    // C# does not let one case fall into the next, so every case ends with break.
                    // No statement follows the switch, so this break also ends the method.
                    break;

                case BaseTerm.TermNames.Text2:
                    // A boxed int 7 stores "7". A bool true stores "True" with a capital T,
                    // because that is how Boolean.ToString formats it.
                    info.Text2 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text3:
                    // A DateTime written to a text slot is formatted by its parameterless
                    // ToString, which uses the current culture's general pattern. The same moment
                    // can therefore be stored as different text on machines with different
                    // cultures.
                    info.Text3 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text4:
                    // An enum value becomes its member name, not its number. A type that does not
                    // override ToString becomes its full type name, because that is what
                    // object.ToString returns.
                    info.Text4 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text5:
                    // The assignment replaces whatever the slot held before; nothing is appended
                    // or merged. If the slot held "a" and "b" is written, the slot holds "b".
                    info.Text5 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text6:
                    // This method neither trims nor shortens the text. A value of "  x " is stored
                    // with its spaces, and a long value is assigned at its full length.
                    info.Text6 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text7:
                    // Only the property named by this identifier is written. Text8 and every other
                    // slot keep their current values, so updating three slots takes three calls.
                    info.Text7 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text8:
                    info.Text8 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text9:
                    info.Text9 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text10:
                    info.Text10 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text11:
                    info.Text11 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text12:
                    info.Text12 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text13:
                    info.Text13 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text14:
                    info.Text14 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text15:
                    info.Text15 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text16:
                    info.Text16 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text17:
                    info.Text17 = value?.ToString();
                    break;
                case BaseTerm.TermNames.Text18:
                    info.Text18 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text19:
                    info.Text19 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text20:
                    info.Text20 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text21:
                    info.Text21 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text22:
                    info.Text22 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text23:
                    info.Text23 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text24:
                    info.Text24 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text25:
                    info.Text25 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text26:
                    info.Text26 = value?.ToString();
                    break;
                case BaseTerm.TermNames.Text27:
                    info.Text27 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text28:
                    info.Text28 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text29:
                    info.Text29 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text30:
                    info.Text30 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text31:
                    info.Text31 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text32:
                    info.Text32 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text33:
                    info.Text33 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text34:
                    info.Text34 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text35:
                    info.Text35 = value?.ToString();
                    break;
                case BaseTerm.TermNames.Text36:
                    info.Text36 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text37:
                    info.Text37 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text38:
                    info.Text38 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text39:
                    info.Text39 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text40:
                    info.Text40 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text41:
                    info.Text41 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text42:
                    info.Text42 = value?.ToString();
                    break;

                // Case order has no effect on which branch runs, because the switch matches the
                // identifier exactly. Listing the cases in numeric order is what makes a skipped
                // number easy to spot when a slot is added.
                case BaseTerm.TermNames.Text43:
                    info.Text43 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text44:
                    info.Text44 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text45:
                    info.Text45 = value?.ToString();
                    break;
                case BaseTerm.TermNames.Text46:
                    info.Text46 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text47:
                    info.Text47 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text48:
                    info.Text48 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text49:
                    info.Text49 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text50:
                    info.Text50 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text51:
                    info.Text51 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text52:
                    info.Text52 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text53:
                    info.Text53 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text54:
                    info.Text54 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text55:
                    info.Text55 = value?.ToString();
                    break;
                case BaseTerm.TermNames.Text56:
                    info.Text56 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text57:
                    info.Text57 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text58:
                    info.Text58 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text59:
                    info.Text59 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text60:
                    info.Text60 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text61:
                    info.Text61 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text62:
                    info.Text62 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text63:
                    info.Text63 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text64:
                    info.Text64 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text65:
                    info.Text65 = value?.ToString();
                    break;
                case BaseTerm.TermNames.Text66:
                    info.Text66 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text67:
                    info.Text67 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text68:
                    info.Text68 = value?.ToString();
                    break;

                // The compiler cannot check that a case label and the property it writes carry the
                // same number. A label for one slot that assigns another slot would compile and
                // store data in the wrong column.
                case BaseTerm.TermNames.Text69:
                    info.Text69= value?.ToString();
                    break;

                case BaseTerm.TermNames.Text70:
                    info.Text70 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text71:
                    info.Text71 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text72:
                    info.Text72 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text73:
                    info.Text73 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text74:
                    info.Text74 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text75:
                    info.Text75 = value?.ToString();
                    break;
                case BaseTerm.TermNames.Text76:
                    info.Text76 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text77:
                    info.Text77 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text78:
                    info.Text78 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text79:
                    info.Text79 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text80:
                    info.Text80 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text81:
                    info.Text81 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text82:
                    info.Text82 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text83:
                    info.Text83 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text84:
                    info.Text84 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text85:
                    info.Text85 = value?.ToString();
                    break;
                case BaseTerm.TermNames.Text86:
                    info.Text86 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text87:
                    info.Text87 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text88:
                    info.Text88 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text89:
                    info.Text89 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text90:
                    info.Text90 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text91:
                    info.Text91 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text92:
                    info.Text92 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text93:
                    info.Text93 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text94:
                    info.Text94 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text95:
                    info.Text95 = value?.ToString();
                    break;
                case BaseTerm.TermNames.Text96:
                    info.Text96 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text97:
                    info.Text97 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text98:
                    info.Text98 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text99:
                    info.Text99 = value?.ToString();
                    break;

                case BaseTerm.TermNames.Text100:
                    // Text100 closes the text group. The groups that follow convert the value to a
                    // typed property instead of formatting it as text.
                    info.Text100 = value?.ToString();
                    break;

                // Only a null value takes the clearing branch and stores null. Every other value,
                // an empty string included, is passed to ToDecimal, so what an empty or
                // non-numeric input yields depends on that conversion. The same pattern of a null
                // check before the conversion runs through Num1 to Num20.
                case BaseTerm.TermNames.Num1:
                    // The parameter is object, so a nullable decimal with no value arrives boxed
                    // as a null reference and takes the clearing branch. default(Decimal?) is
                    // null, not 0m, so the slot becomes empty rather than zero. A caller that
                    // wants zero must pass 0.
                    info.Num1 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num2:
                    // DBNull.Value is a real object, not a null reference. It therefore skips the
                    // clearing branch and is handed to ToDecimal.
                    info.Num2 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num3:
                    // Because the other branch is default(Decimal?), the conditional has the type
                    // decimal?. ToDecimal's result is converted to that type if needed before it
                    // is assigned.
                    info.Num3 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num4:
                    // ToDecimal is reached only when the value is non-null, so the decimal
                    // conversion never receives null here. This differs from the Check group
                    // below.
                    info.Num4 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num5:
                    info.Num5 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num6:
                    info.Num6 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num7:
                    info.Num7 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num8:
                    info.Num8 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num9:
                    info.Num9 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num10:
                    // Nothing here catches an exception thrown by ToDecimal. If it throws, the
                    // exception reaches the caller, this slot is left unassigned, and values
                    // written by earlier calls stay on the record.
                    info.Num10 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num11:
                    info.Num11 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num12:
                    info.Num12 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num13:
                    info.Num13 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num14:
                    info.Num14 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num15:
                    info.Num15 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num16:
                    info.Num16 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num17:
                    info.Num17 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num18:
                    info.Num18 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num19:
                    info.Num19 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                case BaseTerm.TermNames.Num20:
                    info.Num20 = value == null ? default(Decimal?) : value.ToDecimal();
                    break;

                // Whole-number fields follow the same rule as the decimal ones: null clears the
                // field and anything else goes through ToInt. Category ids and Period1 use this
                // same ToInt conversion, so they accept and reject the same inputs as Int1 to
                // Int20.
                case BaseTerm.TermNames.Int1:
                    // A fractional input such as 2.7 reaches an Int slot through ToInt rather than
                    // a C# cast. Whether it is rounded, cut off or rejected is therefore decided
                    // by ToInt alone.
                    info.Int1 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int2:
                    // The Int and Num slots are separate properties. Writing 5 to Int2 leaves Num2
                    // unchanged even though it is the same number.
                    info.Int2 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int3:
                    info.Int3 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int4:
                    info.Int4 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int5:
                    info.Int5 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int6:
                    info.Int6 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int7:
                    info.Int7 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int8:
                    info.Int8 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int9:
                    info.Int9 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int10:
                    // Zero is not null, so 0 goes through ToInt and is stored. An empty Int slot
                    // and a slot holding 0 therefore stay distinct.
                    info.Int10 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int11:
                    info.Int11 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int12:
                    info.Int12 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int13:
                    info.Int13 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int14:
                    info.Int14 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int15:
                    info.Int15 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int16:
                    info.Int16 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int17:
                    info.Int17 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int18:
                    info.Int18 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int19:
                    info.Int19 = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Int20:
                    info.Int20 = value == null ? default(int?) : value.ToInt();
                    break;

                // Unlike the Num, Int, Date, Time, Category and Period cases, this group has no
                // null check, so a null value goes straight into ToBoolean and whatever that
                // returns for null is stored. The same holds for every Check case below.
                case BaseTerm.TermNames.Check1:
                    // ToBoolean is called as an extension method, which is a static call with the
                    // value as its argument. A null value therefore raises no
                    // NullReferenceException at this line; it is simply passed in.
                    info.Check1 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check2:
                    // The result of ToBoolean is assigned directly, with no conditional around it.
                    // Every value, null included, reaches the slot only through that one
                    // conversion.
                    info.Check2 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check3:
                    info.Check3 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check4:
                    info.Check4 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check5:
                    info.Check5 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check6:
                    info.Check6 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check7:
                    info.Check7 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check8:
                    info.Check8 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check9:
                    info.Check9 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check10:
                    // Each Check slot is independent of the Text slots. A bool stored earlier as
                    // "True" in a text slot has no effect here, and a write here does not change
                    // any text slot.
                    info.Check10 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check11:
                    info.Check11 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check12:
                    info.Check12 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check13:
                    info.Check13 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check14:
                    info.Check14 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check15:
                    info.Check15 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check16:
                    info.Check16 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check17:
                    info.Check17 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check18:
                    info.Check18 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check19:
                    info.Check19 = value.ToBoolean();
                    break;

                case BaseTerm.TermNames.Check20:
                    info.Check20 = value.ToBoolean();
                    break;

                // Null stores null and clears the date. Any other value goes through ToDateTime,
                // so how strings are parsed and which DateTimeKind results come from that
                // conversion. This applies to Date1 through Date20.
                case BaseTerm.TermNames.Date1:
                    // This method adds no truncation to midnight and no time-zone shift of its
                    // own. The slot receives exactly what ToDateTime returns, including its time
                    // part.
                    info.Date1 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                case BaseTerm.TermNames.Date2:
                    info.Date2 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                case BaseTerm.TermNames.Date3:
                    info.Date3 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                case BaseTerm.TermNames.Date4:
                    info.Date4 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                case BaseTerm.TermNames.Date5:
                    info.Date5 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                case BaseTerm.TermNames.Date6:
                    info.Date6 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                case BaseTerm.TermNames.Date7:
                    info.Date7 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                case BaseTerm.TermNames.Date8:
                    info.Date8 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                case BaseTerm.TermNames.Date9:
                    info.Date9 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                case BaseTerm.TermNames.Date10:
                    // As with the numeric slots, an exception from ToDateTime is not caught. The
                    // date slot is then left as it was, and the exception reaches the caller.
                    info.Date10 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                case BaseTerm.TermNames.Date11:
                    info.Date11 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;
                case BaseTerm.TermNames.Date12:
                    info.Date12 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                case BaseTerm.TermNames.Date13:
                    info.Date13 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                case BaseTerm.TermNames.Date14:
                    info.Date14 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                case BaseTerm.TermNames.Date15:
                    info.Date15 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                case BaseTerm.TermNames.Date16:
                    info.Date16 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                case BaseTerm.TermNames.Date17:
                    info.Date17 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                case BaseTerm.TermNames.Date18:
                    info.Date18 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                case BaseTerm.TermNames.Date19:
                    info.Date19 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                case BaseTerm.TermNames.Date20:
                    info.Date20 = value == null ? default(DateTime?) : value.ToDateTime();
                    break;

                // A time field holds a TimeSpan, for example 1 hour 30 minutes, not a full date.
                // Null clears it, and any other value goes through ToTimeSpan. This applies to
                // Time1 through Time20.
                case BaseTerm.TermNames.Time1:
                    // This method sets no range limit on the span. A span of 26 hours, or a
                    // negative span, is stored just as ToTimeSpan returns it.
                    info.Time1 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time2:
                    // Date and Time slots are separate properties. A moment split into a calendar
                    // date and a time of day needs one call for the Date slot and one for the Time
                    // slot.
                    info.Time2 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time3:
                    info.Time3 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time4:
                    info.Time4 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time5:
                    info.Time5 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time6:
                    info.Time6 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time7:
                    info.Time7 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time8:
                    info.Time8 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time9:
                    info.Time9 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time10:
                    info.Time10 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time11:
                    info.Time11 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time12:
                    info.Time12 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time13:
                    info.Time13 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time14:
                    info.Time14 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time15:
                    info.Time15 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time16:
                    info.Time16 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time17:
                    info.Time17 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time18:
                    info.Time18 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time19:
                    info.Time19 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                case BaseTerm.TermNames.Time20:
                    info.Time20 = value == null ? default(TimeSpan?) : value.ToTimeSpan();
                    break;

                // Only the foreign-key Id property is set, from an integer conversion of the
                // value. Nothing here checks that a category with that id exists. Null clears the
                // reference. This applies to Category1 through Category20.
                case BaseTerm.TermNames.Category1:
                    // Only a null value clears the reference. A value of 0 is passed to ToInt and
                    // stored as the id 0, not treated as empty.
                    info.Category1Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category2:
                    // The identifier is Category2, but the property written is Category2Id. Every
                    // case in this group follows that Id suffix, and a new category case has to
                    // follow it as well.
                    info.Category2Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category3:
                    info.Category3Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category4:
                    info.Category4Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category5:
                    info.Category5Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category6:
                    info.Category6Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category7:
                    info.Category7Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category8:
                    info.Category8Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category9:
                    info.Category9Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category10:
                    // A string such as "15" and a boxed int 15 both go through the same ToInt
                    // call. Whatever that call yields for each is stored as the key.
                    info.Category10Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category11:
                    info.Category11Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category12:
                    info.Category12Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category13:
                    info.Category13Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category14:
                    info.Category14Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category15:
                    info.Category15Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category16:
                    info.Category16Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category17:
                    info.Category17Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category18:
                    info.Category18Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category19:
                    info.Category19Id = value == null ? default(int?) : value.ToInt();
                    break;

                case BaseTerm.TermNames.Category20:
                    info.Category20Id = value == null ? default(int?) : value.ToInt();
                    break;

                // The period is stored as a nullable int, with the same null-clears rule as the
                // Int fields. Period1 is the only period identifier handled by this switch.
                case BaseTerm.TermNames.Period1:
                    // A period value such as 3 is stored as 3 after ToInt. Nothing here checks it
                    // against any set of allowed periods.
                    info.Period1 = value == null ? default(int?) : value.ToInt();
                    break;

            }

        }


    }
}
