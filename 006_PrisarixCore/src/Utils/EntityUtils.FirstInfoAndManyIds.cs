/*
 * Both methods map an InfoTypes value to one of the letter-named members, A to Z, by using a
 * switch expression that lists every case. The first method reads a set on a PrisarixEntities
 * context and returns one InfoInterface record of that type. The second reads one letter
 * collection on the Base of an existing InfoInterface and collects its Id values. Neither method
 * calls the other, and they share no state; each call stands alone. Both return null for any
 * InfoTypes value outside A to Z.
 */
using Prisarix.Core.Entity;
using System.Collections.Generic;
using System.Linq;

namespace Prisarix.Core.Utils;

public static partial class EntityUtils
{
    /// <summary>
    /// Returns FirstOrDefault of the matching set, so the result is null when that set is empty. No
    /// ordering is applied, so which record comes first is whatever order the set yields. For
    /// example, InfoTypes.D with an empty InfoDs returns null, just as an unlisted enum value does.
    /// </summary>
    public static InfoInterface GetFirstInfoOnInfoType(PrisarixEntities context, InfoTypes infoType)
        => infoType switch
        {
            InfoTypes.A => context.InfoAs.FirstOrDefault(),
            InfoTypes.B => context.InfoBs.FirstOrDefault(),
            InfoTypes.C => context.InfoCs.FirstOrDefault(),
            InfoTypes.D => context.InfoDs.FirstOrDefault(),
            InfoTypes.E => context.InfoEs.FirstOrDefault(),
            InfoTypes.F => context.InfoFs.FirstOrDefault(),
            InfoTypes.G => context.InfoGs.FirstOrDefault(),
            InfoTypes.H => context.InfoHs.FirstOrDefault(),
            InfoTypes.I => context.InfoIs.FirstOrDefault(),
            InfoTypes.J => context.InfoJs.FirstOrDefault(),
            InfoTypes.K => context.InfoKs.FirstOrDefault(),
            InfoTypes.L => context.InfoLs.FirstOrDefault(),
            InfoTypes.M => context.InfoMs.FirstOrDefault(),
            InfoTypes.N => context.InfoNs.FirstOrDefault(),
            InfoTypes.O => context.InfoOs.FirstOrDefault(),
            InfoTypes.P => context.InfoPs.FirstOrDefault(),
            InfoTypes.Q => context.InfoQs.FirstOrDefault(),
            InfoTypes.R => context.InfoRs.FirstOrDefault(),
            InfoTypes.S => context.InfoSs.FirstOrDefault(),
            InfoTypes.T => context.InfoTs.FirstOrDefault(),
            InfoTypes.U => context.InfoUs.FirstOrDefault(),
            InfoTypes.V => context.InfoVs.FirstOrDefault(),
            InfoTypes.W => context.InfoWs.FirstOrDefault(),
            InfoTypes.X => context.InfoXs.FirstOrDefault(),
            InfoTypes.Y => context.InfoYs.FirstOrDefault(),
            InfoTypes.Z => context.InfoZs.FirstOrDefault(),
            _ => null,
        };

    /// <summary>
    /// The null-conditional chain returns null when Base or the chosen collection is null, and an
    /// empty list when the collection exists but holds no items. InfoAZ itself is not checked, so
    /// passing null throws a NullReferenceException. Ids keep the collection's order and any
    /// duplicates; for InfoTypes.C with Cs holding Ids 4 and 9, the result is [4, 9].
    /// </summary>
    public static List<int>? GetManyRelatedInfoAllIds(InfoInterface InfoAZ, InfoTypes infoType)
        => infoType switch
        {
            InfoTypes.A => InfoAZ.Base?.As?.Select(x => x.Id).ToList(),
            InfoTypes.B => InfoAZ.Base?.Bs?.Select(x => x.Id).ToList(),
            InfoTypes.C => InfoAZ.Base?.Cs?.Select(x => x.Id).ToList(),
            InfoTypes.D => InfoAZ.Base?.Ds?.Select(x => x.Id).ToList(),
            InfoTypes.E => InfoAZ.Base?.Es?.Select(x => x.Id).ToList(),
            InfoTypes.F => InfoAZ.Base?.Fs?.Select(x => x.Id).ToList(),
            InfoTypes.G => InfoAZ.Base?.Gs?.Select(x => x.Id).ToList(),
            InfoTypes.H => InfoAZ.Base?.Hs?.Select(x => x.Id).ToList(),
            InfoTypes.I => InfoAZ.Base?.Is?.Select(x => x.Id).ToList(),
            InfoTypes.J => InfoAZ.Base?.Js?.Select(x => x.Id).ToList(),
            InfoTypes.K => InfoAZ.Base?.Ks?.Select(x => x.Id).ToList(),
            InfoTypes.L => InfoAZ.Base?.Ls?.Select(x => x.Id).ToList(),
            InfoTypes.M => InfoAZ.Base?.Ms?.Select(x => x.Id).ToList(),
            InfoTypes.N => InfoAZ.Base?.Ns?.Select(x => x.Id).ToList(),
            InfoTypes.O => InfoAZ.Base?.Os?.Select(x => x.Id).ToList(),
            InfoTypes.P => InfoAZ.Base?.Ps?.Select(x => x.Id).ToList(),
            InfoTypes.Q => InfoAZ.Base?.Qs?.Select(x => x.Id).ToList(),
            InfoTypes.R => InfoAZ.Base?.Rs?.Select(x => x.Id).ToList(),
            InfoTypes.S => InfoAZ.Base?.Ss?.Select(x => x.Id).ToList(),
            InfoTypes.T => InfoAZ.Base?.Ts?.Select(x => x.Id).ToList(),
            InfoTypes.U => InfoAZ.Base?.Us?.Select(x => x.Id).ToList(),
            InfoTypes.V => InfoAZ.Base?.Vs?.Select(x => x.Id).ToList(),
            InfoTypes.W => InfoAZ.Base?.Ws?.Select(x => x.Id).ToList(),
            InfoTypes.X => InfoAZ.Base?.Xs?.Select(x => x.Id).ToList(),
            InfoTypes.Y => InfoAZ.Base?.Ys?.Select(x => x.Id).ToList(),
            InfoTypes.Z => InfoAZ.Base?.Zs?.Select(x => x.Id).ToList(),
            _ => null,
        };
}
