/*
 * Reads one field of an InfoInterface record, chosen by a TermNames value, so that callers holding
 * a term identifier instead of a property name can get the stored content. The general method
 * returns any supported field as object and reports category terms by their Id property. Three
 * typed methods cover subsets: the Num terms as decimal?, the Int terms plus Period1 and the three
 * Base ids as int?, and the Check terms as bool. Each method checks info for null first and then
 * runs one switch expression with one arm per term, so no state is shared and calls need no
 * particular order. A term without an arm falls to the discard and yields null, or false in the
 * check method.
 */
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;

namespace Prisarix.Core.Utils;

public static partial class EntityUtils
{
    // カテゴリーのIDもあわせて取る
    public static object? GetContentObjectFromShortNameWithCategoryId(
        InfoInterface? info,
        TermNames termShortName)
    {
        // Every arm of the switch below dereferences info, so this guard must come first; without
        // it a null record would throw a NullReferenceException instead of giving null.
        if (info == null)
        {
            // A null result from this method is ambiguous to callers: it may mean no record, a
            // term with no arm below, or a property whose stored value is itself null if its type
            // allows null.
            return null;
        }

        // Each arm's value is converted to object, so value-type fields come back boxed and
        // callers must cast or pattern-match according to the term family. For example, Num2 gives
        // a boxed info.Num2, and Category3 gives info.Category3Id rather than any category object.
        // The arms are distinct constant patterns, so their order does not matter, and a repeated
        // arm would not compile. A TermNames member with no arm here, including one added to the
        // enum, silently returns null rather than throwing, so a new field needs its own arm.
        return termShortName switch
        {
            TermNames.Text1 => info.Text1,
            TermNames.Text2 => info.Text2,
            TermNames.Text3 => info.Text3,
            TermNames.Text4 => info.Text4,
            TermNames.Text5 => info.Text5,
            TermNames.Text6 => info.Text6,
            TermNames.Text7 => info.Text7,
            TermNames.Text8 => info.Text8,
            TermNames.Text9 => info.Text9,
            TermNames.Text10 => info.Text10,
            TermNames.Text11 => info.Text11,
            TermNames.Text12 => info.Text12,
            TermNames.Text13 => info.Text13,
            TermNames.Text14 => info.Text14,
            TermNames.Text15 => info.Text15,
            TermNames.Text16 => info.Text16,
            TermNames.Text17 => info.Text17,
            TermNames.Text18 => info.Text18,
            TermNames.Text19 => info.Text19,
            TermNames.Text20 => info.Text20,
            TermNames.Text21 => info.Text21,
            TermNames.Text22 => info.Text22,
            TermNames.Text23 => info.Text23,
            TermNames.Text24 => info.Text24,
            TermNames.Text25 => info.Text25,
            TermNames.Text26 => info.Text26,
            TermNames.Text27 => info.Text27,
            TermNames.Text28 => info.Text28,
            TermNames.Text29 => info.Text29,
            TermNames.Text30 => info.Text30,
            TermNames.Text31 => info.Text31,
            TermNames.Text32 => info.Text32,
            TermNames.Text33 => info.Text33,
            TermNames.Text34 => info.Text34,
            TermNames.Text35 => info.Text35,
            TermNames.Text36 => info.Text36,
            TermNames.Text37 => info.Text37,
            TermNames.Text38 => info.Text38,
            TermNames.Text39 => info.Text39,
            TermNames.Text40 => info.Text40,
            TermNames.Text41 => info.Text41,
            TermNames.Text42 => info.Text42,
            TermNames.Text43 => info.Text43,
            TermNames.Text44 => info.Text44,
            TermNames.Text45 => info.Text45,
            TermNames.Text46 => info.Text46,
            TermNames.Text47 => info.Text47,
            TermNames.Text48 => info.Text48,
            TermNames.Text49 => info.Text49,
            TermNames.Text50 => info.Text50,
            TermNames.Text51 => info.Text51,
            TermNames.Text52 => info.Text52,
            TermNames.Text53 => info.Text53,
            TermNames.Text54 => info.Text54,
            TermNames.Text55 => info.Text55,
            TermNames.Text56 => info.Text56,
            TermNames.Text57 => info.Text57,
            TermNames.Text58 => info.Text58,
            TermNames.Text59 => info.Text59,
            TermNames.Text60 => info.Text60,
            TermNames.Text61 => info.Text61,
            TermNames.Text62 => info.Text62,
            TermNames.Text63 => info.Text63,
            TermNames.Text64 => info.Text64,
            TermNames.Text65 => info.Text65,
            TermNames.Text66 => info.Text66,
            TermNames.Text67 => info.Text67,
            TermNames.Text68 => info.Text68,
            TermNames.Text69 => info.Text69,
            TermNames.Text70 => info.Text70,
            TermNames.Text71 => info.Text71,
            TermNames.Text72 => info.Text72,
            TermNames.Text73 => info.Text73,
            TermNames.Text74 => info.Text74,
            TermNames.Text75 => info.Text75,
            TermNames.Text76 => info.Text76,
            TermNames.Text77 => info.Text77,
            TermNames.Text78 => info.Text78,
            TermNames.Text79 => info.Text79,
            TermNames.Text80 => info.Text80,
            TermNames.Text81 => info.Text81,
            TermNames.Text82 => info.Text82,
            TermNames.Text83 => info.Text83,
            TermNames.Text84 => info.Text84,
            TermNames.Text85 => info.Text85,
            TermNames.Text86 => info.Text86,
            TermNames.Text87 => info.Text87,
            TermNames.Text88 => info.Text88,
            TermNames.Text89 => info.Text89,
            TermNames.Text90 => info.Text90,
            TermNames.Text91 => info.Text91,
            TermNames.Text92 => info.Text92,
            TermNames.Text93 => info.Text93,
            TermNames.Text94 => info.Text94,
            TermNames.Text95 => info.Text95,
            TermNames.Text96 => info.Text96,
            TermNames.Text97 => info.Text97,
            TermNames.Text98 => info.Text98,
            TermNames.Text99 => info.Text99,
            TermNames.Text100 => info.Text100,
            TermNames.Num1 => info.Num1,
            TermNames.Num2 => info.Num2,
            TermNames.Num3 => info.Num3,
            TermNames.Num4 => info.Num4,
            TermNames.Num5 => info.Num5,
            TermNames.Num6 => info.Num6,
            TermNames.Num7 => info.Num7,
            TermNames.Num8 => info.Num8,
            TermNames.Num9 => info.Num9,
            TermNames.Num10 => info.Num10,
            TermNames.Num11 => info.Num11,
            TermNames.Num12 => info.Num12,
            TermNames.Num13 => info.Num13,
            TermNames.Num14 => info.Num14,
            TermNames.Num15 => info.Num15,
            TermNames.Num16 => info.Num16,
            TermNames.Num17 => info.Num17,
            TermNames.Num18 => info.Num18,
            TermNames.Num19 => info.Num19,
            TermNames.Num20 => info.Num20,
            TermNames.Int1 => info.Int1,
            TermNames.Int2 => info.Int2,
            TermNames.Int3 => info.Int3,
            TermNames.Int4 => info.Int4,
            TermNames.Int5 => info.Int5,
            TermNames.Int6 => info.Int6,
            TermNames.Int7 => info.Int7,
            TermNames.Int8 => info.Int8,
            TermNames.Int9 => info.Int9,
            TermNames.Int10 => info.Int10,
            TermNames.Int11 => info.Int11,
            TermNames.Int12 => info.Int12,
            TermNames.Int13 => info.Int13,
            TermNames.Int14 => info.Int14,
            TermNames.Int15 => info.Int15,
            TermNames.Int16 => info.Int16,
            TermNames.Int17 => info.Int17,
            TermNames.Int18 => info.Int18,
            TermNames.Int19 => info.Int19,
            TermNames.Int20 => info.Int20,
            TermNames.Check1 => info.Check1,
            TermNames.Check2 => info.Check2,
            TermNames.Check3 => info.Check3,
            TermNames.Check4 => info.Check4,
            TermNames.Check5 => info.Check5,
            TermNames.Check6 => info.Check6,
            TermNames.Check7 => info.Check7,
            TermNames.Check8 => info.Check8,
            TermNames.Check9 => info.Check9,
            TermNames.Check10 => info.Check10,
            TermNames.Check11 => info.Check11,
            TermNames.Check12 => info.Check12,
            TermNames.Check13 => info.Check13,
            TermNames.Check14 => info.Check14,
            TermNames.Check15 => info.Check15,
            TermNames.Check16 => info.Check16,
            TermNames.Check17 => info.Check17,
            TermNames.Check18 => info.Check18,
            TermNames.Check19 => info.Check19,
            TermNames.Check20 => info.Check20,
            TermNames.Date1 => info.Date1,
            TermNames.Date2 => info.Date2,
            TermNames.Date3 => info.Date3,
            TermNames.Date4 => info.Date4,
            TermNames.Date5 => info.Date5,
            TermNames.Date6 => info.Date6,
            TermNames.Date7 => info.Date7,
            TermNames.Date8 => info.Date8,
            TermNames.Date9 => info.Date9,
            TermNames.Date10 => info.Date10,
            TermNames.Date11 => info.Date11,
            TermNames.Date12 => info.Date12,
            TermNames.Date13 => info.Date13,
            TermNames.Date14 => info.Date14,
            TermNames.Date15 => info.Date15,
            TermNames.Date16 => info.Date16,
            TermNames.Date17 => info.Date17,
            TermNames.Date18 => info.Date18,
            TermNames.Date19 => info.Date19,
            TermNames.Date20 => info.Date20,
            TermNames.Time1 => info.Time1,
            TermNames.Time2 => info.Time2,
            TermNames.Time3 => info.Time3,
            TermNames.Time4 => info.Time4,
            TermNames.Time5 => info.Time5,
            TermNames.Time6 => info.Time6,
            TermNames.Time7 => info.Time7,
            TermNames.Time8 => info.Time8,
            TermNames.Time9 => info.Time9,
            TermNames.Time10 => info.Time10,
            TermNames.Time11 => info.Time11,
            TermNames.Time12 => info.Time12,
            TermNames.Time13 => info.Time13,
            TermNames.Time14 => info.Time14,
            TermNames.Time15 => info.Time15,
            TermNames.Time16 => info.Time16,
            TermNames.Time17 => info.Time17,
            TermNames.Time18 => info.Time18,
            TermNames.Time19 => info.Time19,
            TermNames.Time20 => info.Time20,
            TermNames.Category1 => info.Category1Id,
            TermNames.Category2 => info.Category2Id,
            TermNames.Category3 => info.Category3Id,
            TermNames.Category4 => info.Category4Id,
            TermNames.Category5 => info.Category5Id,
            TermNames.Category6 => info.Category6Id,
            TermNames.Category7 => info.Category7Id,
            TermNames.Category8 => info.Category8Id,
            TermNames.Category9 => info.Category9Id,
            TermNames.Category10 => info.Category10Id,
            TermNames.Category11 => info.Category11Id,
            TermNames.Category12 => info.Category12Id,
            TermNames.Category13 => info.Category13Id,
            TermNames.Category14 => info.Category14Id,
            TermNames.Category15 => info.Category15Id,
            TermNames.Category16 => info.Category16Id,
            TermNames.Category17 => info.Category17Id,
            TermNames.Category18 => info.Category18Id,
            TermNames.Category19 => info.Category19Id,
            TermNames.Category20 => info.Category20Id,
            TermNames.Period1 => info.Period1,
            TermNames.BaseId => info.BaseId,
            TermNames.BaseManyId => info.BaseManyId,
            TermNames.BaseOneId => info.BaseOneId,
            TermNames.CreatedAt => info.CreatedAt,
            TermNames.CreatedBy => info.CreatedBy,
            TermNames.UpdatedAt => info.UpdatedAt,
            TermNames.UpdatedBy => info.UpdatedBy,
            _ => null
        };
    }

    /// <summary>
    /// Typed lookup that answers only for Num1 to Num20. For example, Num7 returns info.Num7 as
    /// decimal?, while Int7 or Text7 return null even though the general method above would return
    /// values for them. Every NumN property must convert implicitly to decimal? for this to
    /// compile.
    /// </summary>
    public static decimal? GetNumFromTermName(
        InfoInterface? info,
        TermNames termName)
    {
        // The same guard as in the general method: a null record and a term outside the Num family
        // both come back as null.
        if (info == null)
        {
            return null;
        }
        // Because the target type is decimal?, the discard's null is a valid arm. A term added to
        // the Num family needs an arm here as well as above, or it reads as null in this method.
        return termName switch
        {
            TermNames.Num1 => info.Num1,
            TermNames.Num2 => info.Num2,
            TermNames.Num3 => info.Num3,
            TermNames.Num4 => info.Num4,
            TermNames.Num5 => info.Num5,
            TermNames.Num6 => info.Num6,
            TermNames.Num7 => info.Num7,
            TermNames.Num8 => info.Num8,
            TermNames.Num9 => info.Num9,
            TermNames.Num10 => info.Num10,
            TermNames.Num11 => info.Num11,
            TermNames.Num12 => info.Num12,
            TermNames.Num13 => info.Num13,
            TermNames.Num14 => info.Num14,
            TermNames.Num15 => info.Num15,
            TermNames.Num16 => info.Num16,
            TermNames.Num17 => info.Num17,
            TermNames.Num18 => info.Num18,
            TermNames.Num19 => info.Num19,
            TermNames.Num20 => info.Num20,
            _ => null,
        };
    }

    /// <summary>
    /// Typed lookup for Int1 to Int20, plus Period1, BaseId, BaseManyId and BaseOneId, so each of
    /// those properties must convert implicitly to int?. CreatedBy, UpdatedBy and the Num terms are
    /// not covered. For example, BaseOneId returns info.BaseOneId, while Num1 returns null.
    /// </summary>
    public static int? GetIntFromTermName(
        InfoInterface? info,
        TermNames termName)
    {
        // Every arm reads from info, so the null check has to precede the switch.
        if (info == null)
        {
            // A null here looks the same to callers as a term outside the handled set, or as an
            // unset value if the property is nullable.
            return null;
        }
        // Period1 and the Base id terms are grouped with the Int terms because they share the int?
        // result type. A caller that needs them as objects can use the general method instead,
        // which also covers them.
        return termName switch
        {
            TermNames.Int1 => info.Int1,
            TermNames.Int2 => info.Int2,
            TermNames.Int3 => info.Int3,
            TermNames.Int4 => info.Int4,
            TermNames.Int5 => info.Int5,
            TermNames.Int6 => info.Int6,
            TermNames.Int7 => info.Int7,
            TermNames.Int8 => info.Int8,
            TermNames.Int9 => info.Int9,
            TermNames.Int10 => info.Int10,
            TermNames.Int11 => info.Int11,
            TermNames.Int12 => info.Int12,
            TermNames.Int13 => info.Int13,
            TermNames.Int14 => info.Int14,
            TermNames.Int15 => info.Int15,
            TermNames.Int16 => info.Int16,
            TermNames.Int17 => info.Int17,
            TermNames.Int18 => info.Int18,
            TermNames.Int19 => info.Int19,
            TermNames.Int20 => info.Int20,
            TermNames.Period1 => info.Period1,
            TermNames.BaseId => info.BaseId,
            TermNames.BaseManyId => info.BaseManyId,
            TermNames.BaseOneId => info.BaseOneId,
            _ => null,
        };
    }

    /// <summary>
    /// Boolean lookup for Check1 to Check20. The return type is plain bool and no arm is cast, so
    /// each CheckN property must itself be bool, since a bool? arm would not convert.
    /// </summary>
    public static bool GetCheckFromTermName(
        InfoInterface? info,
        TermNames termName)
    {
        // Unlike the other lookups, there is no null result to signal a missing record, so false
        // stands in for it.
        if (info == null)
        {
            // Callers cannot tell this false from a stored unchecked value or from a term that is
            // not a Check term.
            return false;
        }
        // Any term outside Check1 to Check20 reaches the discard and returns false. For example,
        // Text1 or Int1 give false rather than an error, so passing the wrong term family fails
        // silently.
        return termName switch
        {
            TermNames.Check1 => info.Check1,
            TermNames.Check2 => info.Check2,
            TermNames.Check3 => info.Check3,
            TermNames.Check4 => info.Check4,
            TermNames.Check5 => info.Check5,
            TermNames.Check6 => info.Check6,
            TermNames.Check7 => info.Check7,
            TermNames.Check8 => info.Check8,
            TermNames.Check9 => info.Check9,
            TermNames.Check10 => info.Check10,
            TermNames.Check11 => info.Check11,
            TermNames.Check12 => info.Check12,
            TermNames.Check13 => info.Check13,
            TermNames.Check14 => info.Check14,
            TermNames.Check15 => info.Check15,
            TermNames.Check16 => info.Check16,
            TermNames.Check17 => info.Check17,
            TermNames.Check18 => info.Check18,
            TermNames.Check19 => info.Check19,
            TermNames.Check20 => info.Check20,
            _ => false,
        };
    }
}
