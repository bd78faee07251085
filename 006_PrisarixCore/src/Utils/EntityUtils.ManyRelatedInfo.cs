/*
 * Picks one of the lettered collections on an entity's Base by the InfoTypes value asked for, and
 * returns its items as a list of InfoInterface. Callers can then handle any of these collections
 * in the same way.
 */
using Prisarix.Core.Entity;
using System.Collections.Generic;
using System.Linq;

namespace Prisarix.Core.Utils
{
    public static partial class EntityUtils
    {
        /// <summary>
        /// Each arm reads the plural property whose letter matches the enum member, so InfoTypes.C
        /// reads Base.Cs. If Cs holds three items, the result is a new three-item list. Changing
        /// that list does not change Cs. The result is null when Base is null or when the value
        /// matches no arm. A null InfoAZ throws before the switch is evaluated.
        /// </summary>
        public static List<InfoInterface> GetManyRelatedInfoAll(InfoInterface InfoAZ, InfoTypes infoType) => infoType switch
        {
            InfoTypes.A => InfoAZ.Base?.As.Cast<InfoInterface>().ToList(),
            InfoTypes.B => InfoAZ.Base?.Bs.Cast<InfoInterface>().ToList(),
            InfoTypes.C => InfoAZ.Base?.Cs.Cast<InfoInterface>().ToList(),
            InfoTypes.D => InfoAZ.Base?.Ds.Cast<InfoInterface>().ToList(),
            InfoTypes.E => InfoAZ.Base?.Es.Cast<InfoInterface>().ToList(),
            InfoTypes.F => InfoAZ.Base?.Fs.Cast<InfoInterface>().ToList(),
            InfoTypes.G => InfoAZ.Base?.Gs.Cast<InfoInterface>().ToList(),
            InfoTypes.H => InfoAZ.Base?.Hs.Cast<InfoInterface>().ToList(),
            InfoTypes.I => InfoAZ.Base?.Is.Cast<InfoInterface>().ToList(),
            InfoTypes.J => InfoAZ.Base?.Js.Cast<InfoInterface>().ToList(),
            InfoTypes.K => InfoAZ.Base?.Ks.Cast<InfoInterface>().ToList(),
            InfoTypes.L => InfoAZ.Base?.Ls.Cast<InfoInterface>().ToList(),
            InfoTypes.M => InfoAZ.Base?.Ms.Cast<InfoInterface>().ToList(),
            InfoTypes.N => InfoAZ.Base?.Ns.Cast<InfoInterface>().ToList(),
            InfoTypes.O => InfoAZ.Base?.Os.Cast<InfoInterface>().ToList(),
            InfoTypes.P => InfoAZ.Base?.Ps.Cast<InfoInterface>().ToList(),
            InfoTypes.Q => InfoAZ.Base?.Qs.Cast<InfoInterface>().ToList(),
            InfoTypes.R => InfoAZ.Base?.Rs.Cast<InfoInterface>().ToList(),
            InfoTypes.S => InfoAZ.Base?.Ss.Cast<InfoInterface>().ToList(),
            InfoTypes.T => InfoAZ.Base?.Ts.Cast<InfoInterface>().ToList(),
            InfoTypes.U => InfoAZ.Base?.Us.Cast<InfoInterface>().ToList(),
            InfoTypes.V => InfoAZ.Base?.Vs.Cast<InfoInterface>().ToList(),
            InfoTypes.W => InfoAZ.Base?.Ws.Cast<InfoInterface>().ToList(),
            InfoTypes.X => InfoAZ.Base?.Xs.Cast<InfoInterface>().ToList(),
            InfoTypes.Y => InfoAZ.Base?.Ys.Cast<InfoInterface>().ToList(),
            InfoTypes.Z => InfoAZ.Base?.Zs.Cast<InfoInterface>().ToList(),
            _ => null
        };
    }
}
