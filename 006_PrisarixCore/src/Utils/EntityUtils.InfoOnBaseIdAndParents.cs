/*
 * Maps an InfoTypes value to one of 26 same-named properties, A through Z, and reads that property
 * from a different source in each method. GetInfoInterfaceOnBaseId loads a row of context.Bases by
 * Id through Entity Framework Core, eager-loading only the chosen property, and returns it.
 * GetParentInfo and GetParentOneInfo start from an InfoInterface, read the Type stored on its
 * BaseMany or BaseOne object, and hand that type to GetTargetInfoOfPMany or GetTargetInfoOfPOne.
 * Those two return the matching property of that same object. All four switches throw
 * InvalidOperationException for any value other than A through Z.
 */
namespace Prisarix.Core.Utils;

using Microsoft.EntityFrameworkCore;

public static partial class EntityUtils
{
    /// <summary>
    /// <paramref name="infoType" />で指定した<paramref name="context" />でのエンティティを出力
    /// </summary>
    /// <param name="context"></param>
    /// <param name="id"></param>
    /// <param name="infoType"></param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException"></exception>
    public static Prisarix.Core.Entity.InfoInterface GetInfoInterfaceOnBaseId(
        PrisarixEntities context,
        int id,
        InfoTypes infoType)
    {
        // Not given a starting value: every case assigns it and default throws, so the compiler's
        // definite-assignment check reports any added case that forgets to set it.
        Prisarix.Core.Entity.InfoInterface actual;

        switch (infoType)
        {
            case InfoTypes.A:
                // Include makes the query also load A along with the matched row, so reading .A
                // afterwards gives the loaded value. The ?. yields null when no row has this Id,
                // and the result is also null when the row exists but A is empty. Example:
                // infoType A and id 5 return A of the first Bases row with Id 5, or null if there
                // is none.
                actual = context.Bases.Include(x => x.A).FirstOrDefault(x => x.Id == id)?.A;

                break;

            case InfoTypes.B:
                actual = context.Bases.Include(x => x.B).FirstOrDefault(x => x.Id == id)?.B;

                break;

            case InfoTypes.C:
                actual = context.Bases.Include(x => x.C).FirstOrDefault(x => x.Id == id)?.C;

                break;

            case InfoTypes.D:
                actual = context.Bases.Include(x => x.D).FirstOrDefault(x => x.Id == id)?.D;

                break;

            case InfoTypes.E:
                actual = context.Bases.Include(x => x.E).FirstOrDefault(x => x.Id == id)?.E;

                break;

            case InfoTypes.F:
                actual = context.Bases.Include(x => x.F).FirstOrDefault(x => x.Id == id)?.F;

                break;

            case InfoTypes.G:
                actual = context.Bases.Include(x => x.G).FirstOrDefault(x => x.Id == id)?.G;

                break;

            case InfoTypes.H:
                actual = context.Bases.Include(x => x.H).FirstOrDefault(x => x.Id == id)?.H;

                break;

            case InfoTypes.I:
                actual = context.Bases.Include(x => x.I).FirstOrDefault(x => x.Id == id)?.I;

                break;

            case InfoTypes.J:
                actual = context.Bases.Include(x => x.J).FirstOrDefault(x => x.Id == id)?.J;

                break;

            case InfoTypes.K:
                actual = context.Bases.Include(x => x.K).FirstOrDefault(x => x.Id == id)?.K;

                break;

            case InfoTypes.L:
                actual = context.Bases.Include(x => x.L).FirstOrDefault(x => x.Id == id)?.L;

                break;

            case InfoTypes.M:
                actual = context.Bases.Include(x => x.M).FirstOrDefault(x => x.Id == id)?.M;

                break;

            case InfoTypes.N:
                actual = context.Bases.Include(x => x.N).FirstOrDefault(x => x.Id == id)?.N;

                break;

            case InfoTypes.O:
                actual = context.Bases.Include(x => x.O).FirstOrDefault(x => x.Id == id)?.O;

                break;

            case InfoTypes.P:
                actual = context.Bases.Include(x => x.P).FirstOrDefault(x => x.Id == id)?.P;

                break;

            case InfoTypes.Q:
                actual = context.Bases.Include(x => x.Q).FirstOrDefault(x => x.Id == id)?.Q;

                break;

            case InfoTypes.R:
                actual = context.Bases.Include(x => x.R).FirstOrDefault(x => x.Id == id)?.R;

                break;

            case InfoTypes.S:
                actual = context.Bases.Include(x => x.S).FirstOrDefault(x => x.Id == id)?.S;

                break;

            case InfoTypes.T:
                actual = context.Bases.Include(x => x.T).FirstOrDefault(x => x.Id == id)?.T;

                break;

            case InfoTypes.U:
                actual = context.Bases.Include(x => x.U).FirstOrDefault(x => x.Id == id)?.U;

                break;

            case InfoTypes.V:
                actual = context.Bases.Include(x => x.V).FirstOrDefault(x => x.Id == id)?.V;

                break;

            case InfoTypes.W:
                actual = context.Bases.Include(x => x.W).FirstOrDefault(x => x.Id == id)?.W;

                break;

            case InfoTypes.X:
                actual = context.Bases.Include(x => x.X).FirstOrDefault(x => x.Id == id)?.X;

                break;

            case InfoTypes.Y:
                actual = context.Bases.Include(x => x.Y).FirstOrDefault(x => x.Id == id)?.Y;

                break;

            case InfoTypes.Z:
                actual = context.Bases.Include(x => x.Z).FirstOrDefault(x => x.Id == id)?.Z;

                break;

            default:
                // Reached for any InfoTypes value not listed above, such as an integer cast to the
                // enum that matches none of A through Z; no query is sent in that case.
                throw new InvalidOperationException();
        }

        // May be null, and callers must check for it. A missing Base row and an empty property
        // both come back as null and cannot be told apart here.
        return actual;
    }

    /// <summary>
    /// 一対多の一方を出力
    /// </summary>
    /// <param name="infoAZ"></param>
    /// <returns></returns>
    public static (
        Prisarix.Core.Entity.InfoInterface targetInfo,
        InfoTypes infoType)
        GetParentInfo(
            Prisarix.Core.Entity.InfoInterface infoAZ)
    {
        // infoAZ and its BaseMany must be non-null, or this line throws NullReferenceException.
        // The Type stored on BaseMany decides which property of that same BaseMany object is
        // returned.
        var infoType = infoAZ.BaseMany.Type;

        // The type is returned alongside the result, so callers know which of the 26 properties
        // the InfoInterface came from without reading BaseMany.Type again. If Type is outside A
        // through Z, the call throws InvalidOperationException before the tuple is built.
        return (GetTargetInfoOfPMany(infoType, infoAZ), infoType);
    }

    /// <summary>
    /// 一対多の多側エンティティから、指定した型の親エンティティを取得する
    /// </summary>
    /// <param name="infoType">取得する親エンティティの型情報</param>
    /// <param name="infoAZ">対象エンティティ</param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException"></exception>
    public static Prisarix.Core.Entity.InfoInterface GetTargetInfoOfPMany(
        InfoTypes infoType,
        Prisarix.Core.Entity.InfoInterface infoAZ)
    {
        Prisarix.Core.Entity.InfoInterface target;
        // Unlike GetInfoInterfaceOnBaseId, this switch reads straight from the infoAZ.BaseMany
        // object and calls no query method, so the result is whatever that property holds when
        // read, possibly null. When called directly, infoType need not match BaseMany.Type, so a
        // caller can read any of the properties.
        switch (infoType)
        {
            case InfoTypes.A:
                // Example: when GetParentInfo calls this with BaseMany.Type equal to InfoTypes.A,
                // the result is BaseMany.A. Every later case keeps the same letter-to-property
                // pairing.
                target = infoAZ.BaseMany.A;

                break;

            case InfoTypes.B:
                target = infoAZ.BaseMany.B;

                break;

            case InfoTypes.C:
                target = infoAZ.BaseMany.C;

                break;

            case InfoTypes.D:
                target = infoAZ.BaseMany.D;

                break;

            case InfoTypes.E:
                target = infoAZ.BaseMany.E;

                break;

            case InfoTypes.F:
                target = infoAZ.BaseMany.F;

                break;

            case InfoTypes.G:
                target = infoAZ.BaseMany.G;

                break;

            case InfoTypes.H:
                target = infoAZ.BaseMany.H;

                break;

            case InfoTypes.I:
                target = infoAZ.BaseMany.I;

                break;

            case InfoTypes.J:
                target = infoAZ.BaseMany.J;

                break;

            case InfoTypes.K:
                target = infoAZ.BaseMany.K;

                break;

            case InfoTypes.L:
                target = infoAZ.BaseMany.L;

                break;

            case InfoTypes.M:
                target = infoAZ.BaseMany.M;

                break;

            case InfoTypes.N:
                target = infoAZ.BaseMany.N;

                break;

            case InfoTypes.O:
                target = infoAZ.BaseMany.O;

                break;

            case InfoTypes.P:
                target = infoAZ.BaseMany.P;

                break;

            case InfoTypes.Q:
                target = infoAZ.BaseMany.Q;

                break;

            case InfoTypes.R:
                target = infoAZ.BaseMany.R;

                break;

            case InfoTypes.S:
                target = infoAZ.BaseMany.S;

                break;

            case InfoTypes.T:
                target = infoAZ.BaseMany.T;

                break;

            case InfoTypes.U:
                target = infoAZ.BaseMany.U;

                break;

            case InfoTypes.V:
                target = infoAZ.BaseMany.V;

                break;

            case InfoTypes.W:
                target = infoAZ.BaseMany.W;

                break;

            case InfoTypes.X:
                target = infoAZ.BaseMany.X;

                break;

            case InfoTypes.Y:
                target = infoAZ.BaseMany.Y;

                break;

            case InfoTypes.Z:
                target = infoAZ.BaseMany.Z;

                break;

            default:
                // Thrown for values other than A through Z, matching the other switches, so an
                // unknown type fails the same way in every method.
                throw new InvalidOperationException();
        }

        return target;
    }

    /// <summary>
    /// Same steps as GetParentInfo, but reads through BaseOne instead of BaseMany. The two are
    /// separate objects, each with its own Type, and only BaseOne is read here.
    /// </summary>
    public static (
        Prisarix.Core.Entity.InfoInterface targetInfo,
        InfoTypes infoType)
        GetParentOneInfo(
            Prisarix.Core.Entity.InfoInterface infoAZ)
    {
        // BaseOne must be non-null, or this Type read throws NullReferenceException.
        var infoType = infoAZ.BaseOne.Type;

        // The returned type is BaseOne.Type, so the pair names the property that was read.
        return (GetTargetInfoOfPOne(infoType, infoAZ), infoType);
    }

    /// <inheritdoc cref="GetTargetInfoOfPMany" />
    public static Prisarix.Core.Entity.InfoInterface GetTargetInfoOfPOne(
        InfoTypes infoType,
        Prisarix.Core.Entity.InfoInterface infoAZ)
    {
        Prisarix.Core.Entity.InfoInterface target;
        // Mirrors the BaseMany switch case for case, but reads from infoAZ.BaseOne. An added
        // InfoTypes member needs a case here, in GetTargetInfoOfPMany and in
        // GetInfoInterfaceOnBaseId, or it reaches default and throws.
        switch (infoType)
        {
            case InfoTypes.A:
                // Example: InfoTypes.A returns BaseOne.A, whatever BaseMany.A holds, because only
                // BaseOne is consulted in this method.
                target = infoAZ.BaseOne.A;

                break;

            case InfoTypes.B:
                target = infoAZ.BaseOne.B;

                break;

            case InfoTypes.C:
                target = infoAZ.BaseOne.C;

                break;

            case InfoTypes.D:
                target = infoAZ.BaseOne.D;

                break;

            case InfoTypes.E:
                target = infoAZ.BaseOne.E;

                break;

            case InfoTypes.F:
                target = infoAZ.BaseOne.F;

                break;

            case InfoTypes.G:
                target = infoAZ.BaseOne.G;

                break;

            case InfoTypes.H:
                target = infoAZ.BaseOne.H;

                break;

            case InfoTypes.I:
                target = infoAZ.BaseOne.I;

                break;

            case InfoTypes.J:
                target = infoAZ.BaseOne.J;

                break;

            case InfoTypes.K:
                target = infoAZ.BaseOne.K;

                break;

            case InfoTypes.L:
                target = infoAZ.BaseOne.L;

                break;

            case InfoTypes.M:
                target = infoAZ.BaseOne.M;

                break;

            case InfoTypes.N:
                target = infoAZ.BaseOne.N;

                break;

            case InfoTypes.O:
                target = infoAZ.BaseOne.O;

                break;

            case InfoTypes.P:
                target = infoAZ.BaseOne.P;

                break;

            case InfoTypes.Q:
                target = infoAZ.BaseOne.Q;

                break;

            case InfoTypes.R:
                target = infoAZ.BaseOne.R;

                break;

            case InfoTypes.S:
                target = infoAZ.BaseOne.S;

                break;

            case InfoTypes.T:
                target = infoAZ.BaseOne.T;

                break;

            case InfoTypes.U:
                target = infoAZ.BaseOne.U;

                break;

            case InfoTypes.V:
                target = infoAZ.BaseOne.V;

                break;

            case InfoTypes.W:
                target = infoAZ.BaseOne.W;

                break;

            case InfoTypes.X:
                target = infoAZ.BaseOne.X;

                break;

            case InfoTypes.Y:
                target = infoAZ.BaseOne.Y;

                break;

            case InfoTypes.Z:
                target = infoAZ.BaseOne.Z;

                break;

            default:
                // Same failure as the other switches for a type outside A through Z.
                throw new InvalidOperationException();
        }

        // Null when the chosen BaseOne property is empty. GetParentOneInfo passes that null
        // through in its tuple, next to the type that was used.
        return target;
    }
}
