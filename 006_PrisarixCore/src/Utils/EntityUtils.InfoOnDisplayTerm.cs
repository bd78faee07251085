/*
 * Works out which related info entity a display term should be read from, starting from a given
 * info entity, and loads info entities of one letter type by their base ids.
 * GetInfoInterfaceOnDisplayTerm first picks a branch by the term's RelationType. For most relation
 * kinds it then picks one of the per-letter members on infoAZ.Base by the term's InfoType, using
 * RelationIndex to choose an element where the member is indexed. The two parent relations instead
 * call GetParentOneInfo or GetParentInfo and keep the first item of the returned tuple.
 * GetInfoInterfaces filters the context's set for one letter type by a list of base ids. The two
 * methods share no state and can be called in any order.
 */
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using System.Collections.Generic;
using System.Linq;

namespace Prisarix.Core.Utils
{
    /// <summary>
    /// 实体工具类
    /// </summary>
    public static partial class EntityUtils
    {
        /// <summary>
        /// Returns the entity that the display term refers to, relative to infoAZ. Normal returns
        /// infoAZ itself and ignores InfoType and RelationIndex. One reads a single related member
        /// of infoAZ.Base, such as AOne for type A. Many, ManyMany and ParentManyMany index into
        /// the matching collection, so a Many term with InfoType C and RelationIndex 2 yields
        /// infoAZ.Base.ManyCs[2]. ParentOne and ParentMany ignore InfoType and go through the
        /// parent helpers. The result is null for a RelationType outside the listed cases. It is
        /// also null for an InfoType outside A to Z in any branch that switches on InfoType. A
        /// missing parent id also gives null.
        /// </summary>
        public static InfoInterface GetInfoInterfaceOnDisplayTerm(InfoInterface infoAZ, DisplayTerm displayTerm)
        {
            // Read once up front but only used by the Many, ManyMany and ParentManyMany branches;
            // the other branches never touch it. An index past the end of the chosen collection is
            // handled by that collection's indexer, not checked here.
            var index = displayTerm.RelationIndex;
            // The relation kind decides both which members of infoAZ.Base are eligible and whether
            // RelationIndex matters, so it is switched on first and InfoType second.
            var relationType = displayTerm.RelationType;

            // Every branch except Normal and the two single-parent ones dereferences infoAZ.Base.
            // In those branches only the letter member named by InfoType is evaluated, so a term
            // of type K reads KOne, ManyKs, ManyManyKs or PManyManyKs and nothing else. For
            // ParentOne the HasValue check on BaseOneId runs before GetParentOneInfo, so the
            // helper is only called when that id is set, and null is returned otherwise.
            // ParentMany does the same with BaseManyId and GetParentInfo. Only Item1 of each
            // helper's tuple is used; any further tuple items are discarded here.
            return relationType switch
            {
                RelationTypes.Normal => infoAZ,

                RelationTypes.One => displayTerm.InfoType switch
                {
                    InfoTypes.A => infoAZ.Base.AOne,
                    InfoTypes.B => infoAZ.Base.BOne,
                    InfoTypes.C => infoAZ.Base.COne,
                    InfoTypes.D => infoAZ.Base.DOne,
                    InfoTypes.E => infoAZ.Base.EOne,
                    InfoTypes.F => infoAZ.Base.FOne,
                    InfoTypes.G => infoAZ.Base.GOne,
                    InfoTypes.H => infoAZ.Base.HOne,
                    InfoTypes.I => infoAZ.Base.IOne,
                    InfoTypes.J => infoAZ.Base.JOne,
                    InfoTypes.K => infoAZ.Base.KOne,
                    InfoTypes.L => infoAZ.Base.LOne,
                    InfoTypes.M => infoAZ.Base.MOne,
                    InfoTypes.N => infoAZ.Base.NOne,
                    InfoTypes.O => infoAZ.Base.OOne,
                    InfoTypes.P => infoAZ.Base.POne,
                    InfoTypes.Q => infoAZ.Base.QOne,
                    InfoTypes.R => infoAZ.Base.ROne,
                    InfoTypes.S => infoAZ.Base.SOne,
                    InfoTypes.T => infoAZ.Base.TOne,
                    InfoTypes.U => infoAZ.Base.UOne,
                    InfoTypes.V => infoAZ.Base.VOne,
                    InfoTypes.W => infoAZ.Base.WOne,
                    InfoTypes.X => infoAZ.Base.XOne,
                    InfoTypes.Y => infoAZ.Base.YOne,
                    InfoTypes.Z => infoAZ.Base.ZOne,
                    _ => null
                },

                RelationTypes.Many => displayTerm.InfoType switch
                {
                    InfoTypes.A => infoAZ.Base.ManyAs[index],
                    InfoTypes.B => infoAZ.Base.ManyBs[index],
                    InfoTypes.C => infoAZ.Base.ManyCs[index],
                    InfoTypes.D => infoAZ.Base.ManyDs[index],
                    InfoTypes.E => infoAZ.Base.ManyEs[index],
                    InfoTypes.F => infoAZ.Base.ManyFs[index],
                    InfoTypes.G => infoAZ.Base.ManyGs[index],
                    InfoTypes.H => infoAZ.Base.ManyHs[index],
                    InfoTypes.I => infoAZ.Base.ManyIs[index],
                    InfoTypes.J => infoAZ.Base.ManyJs[index],
                    InfoTypes.K => infoAZ.Base.ManyKs[index],
                    InfoTypes.L => infoAZ.Base.ManyLs[index],
                    InfoTypes.M => infoAZ.Base.ManyMs[index],
                    InfoTypes.N => infoAZ.Base.ManyNs[index],
                    InfoTypes.O => infoAZ.Base.ManyOs[index],
                    InfoTypes.P => infoAZ.Base.ManyPs[index],
                    InfoTypes.Q => infoAZ.Base.ManyQs[index],
                    InfoTypes.R => infoAZ.Base.ManyRs[index],
                    InfoTypes.S => infoAZ.Base.ManySs[index],
                    InfoTypes.T => infoAZ.Base.ManyTs[index],
                    InfoTypes.U => infoAZ.Base.ManyUs[index],
                    InfoTypes.V => infoAZ.Base.ManyVs[index],
                    InfoTypes.W => infoAZ.Base.ManyWs[index],
                    InfoTypes.X => infoAZ.Base.ManyXs[index],
                    InfoTypes.Y => infoAZ.Base.ManyYs[index],
                    InfoTypes.Z => infoAZ.Base.ManyZs[index],
                    _ => null
                },

                RelationTypes.ManyMany => displayTerm.InfoType switch
                {
                    InfoTypes.A => infoAZ.Base.ManyManyAs[index],
                    InfoTypes.B => infoAZ.Base.ManyManyBs[index],
                    InfoTypes.C => infoAZ.Base.ManyManyCs[index],
                    InfoTypes.D => infoAZ.Base.ManyManyDs[index],
                    InfoTypes.E => infoAZ.Base.ManyManyEs[index],
                    InfoTypes.F => infoAZ.Base.ManyManyFs[index],
                    InfoTypes.G => infoAZ.Base.ManyManyGs[index],
                    InfoTypes.H => infoAZ.Base.ManyManyHs[index],
                    InfoTypes.I => infoAZ.Base.ManyManyIs[index],
                    InfoTypes.J => infoAZ.Base.ManyManyJs[index],
                    InfoTypes.K => infoAZ.Base.ManyManyKs[index],
                    InfoTypes.L => infoAZ.Base.ManyManyLs[index],
                    InfoTypes.M => infoAZ.Base.ManyManyMs[index],
                    InfoTypes.N => infoAZ.Base.ManyManyNs[index],
                    InfoTypes.O => infoAZ.Base.ManyManyOs[index],
                    InfoTypes.P => infoAZ.Base.ManyManyPs[index],
                    InfoTypes.Q => infoAZ.Base.ManyManyQs[index],
                    InfoTypes.R => infoAZ.Base.ManyManyRs[index],
                    InfoTypes.S => infoAZ.Base.ManyManySs[index],
                    InfoTypes.T => infoAZ.Base.ManyManyTs[index],
                    InfoTypes.U => infoAZ.Base.ManyManyUs[index],
                    InfoTypes.V => infoAZ.Base.ManyManyVs[index],
                    InfoTypes.W => infoAZ.Base.ManyManyWs[index],
                    InfoTypes.X => infoAZ.Base.ManyManyXs[index],
                    InfoTypes.Y => infoAZ.Base.ManyManyYs[index],
                    InfoTypes.Z => infoAZ.Base.ManyManyZs[index],
                    _ => null
                },

                RelationTypes.ParentOne => !infoAZ.BaseOneId.HasValue ? null : GetParentOneInfo(infoAZ).Item1,

                RelationTypes.ParentMany => !infoAZ.BaseManyId.HasValue ? null : GetParentInfo(infoAZ).Item1,

                RelationTypes.ParentManyMany => displayTerm.InfoType switch
                {
                    InfoTypes.A => infoAZ.Base.PManyManyAs[index],
                    InfoTypes.B => infoAZ.Base.PManyManyBs[index],
                    InfoTypes.C => infoAZ.Base.PManyManyCs[index],
                    InfoTypes.D => infoAZ.Base.PManyManyDs[index],
                    InfoTypes.E => infoAZ.Base.PManyManyEs[index],
                    InfoTypes.F => infoAZ.Base.PManyManyFs[index],
                    InfoTypes.G => infoAZ.Base.PManyManyGs[index],
                    InfoTypes.H => infoAZ.Base.PManyManyHs[index],
                    InfoTypes.I => infoAZ.Base.PManyManyIs[index],
                    InfoTypes.J => infoAZ.Base.PManyManyJs[index],
                    InfoTypes.K => infoAZ.Base.PManyManyKs[index],
                    InfoTypes.L => infoAZ.Base.PManyManyLs[index],
                    InfoTypes.M => infoAZ.Base.PManyManyMs[index],
                    InfoTypes.N => infoAZ.Base.PManyManyNs[index],
                    InfoTypes.O => infoAZ.Base.PManyManyOs[index],
                    InfoTypes.P => infoAZ.Base.PManyManyPs[index],
                    InfoTypes.Q => infoAZ.Base.PManyManyQs[index],
                    InfoTypes.R => infoAZ.Base.PManyManyRs[index],
                    InfoTypes.S => infoAZ.Base.PManyManySs[index],
                    InfoTypes.T => infoAZ.Base.PManyManyTs[index],
                    InfoTypes.U => infoAZ.Base.PManyManyUs[index],
                    InfoTypes.V => infoAZ.Base.PManyManyVs[index],
                    InfoTypes.W => infoAZ.Base.PManyManyWs[index],
                    InfoTypes.X => infoAZ.Base.PManyManyXs[index],
                    InfoTypes.Y => infoAZ.Base.PManyManyYs[index],
                    InfoTypes.Z => infoAZ.Base.PManyManyZs[index],
                    _ => null
                },
                _ => null
            };
        }

        /// <summary>
        /// 获取指定ID集合的相应信息特征的实体集合
        /// </summary>
        /// <param name="context">实体上下文</param>
        /// <param name="infoType">信息特征</param>
        /// <param name="baseIds">ID集合</param>
        public static List<InfoInterface> GetInfoInterfaces(PrisarixEntities context, InfoTypes infoType, List<int> baseIds)
        {
            // Each branch filters the context set of the requested letter type to rows whose
            // BaseId appears in baseIds. The rows are then cast to InfoInterface and collected
            // with ToList, so the caller gets a list rather than a deferred query. An empty
            // baseIds list gives an empty list, because Contains is false for every row. Repeated
            // ids do not repeat rows, since the test is made once per row. The result keeps the
            // order of the underlying set, not the order of baseIds, so callers that need to match
            // entities to ids should look at BaseId on each entity instead of relying on position.
            // For example, baseIds [7, 3] with type B returns the InfoBs rows whose BaseId is 3 or
            // 7, in set order. An InfoType outside A to Z returns null, not an empty list, so
            // callers have to handle the two results separately.
            return infoType switch
            {
                InfoTypes.A => context.InfoAs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.B => context.InfoBs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.C => context.InfoCs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.D => context.InfoDs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.E => context.InfoEs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.F => context.InfoFs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.G => context.InfoGs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.H => context.InfoHs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.I => context.InfoIs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.J => context.InfoJs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.K => context.InfoKs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.L => context.InfoLs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.M => context.InfoMs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.N => context.InfoNs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.O => context.InfoOs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.P => context.InfoPs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.Q => context.InfoQs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.R => context.InfoRs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.S => context.InfoSs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.T => context.InfoTs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.U => context.InfoUs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.V => context.InfoVs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.W => context.InfoWs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.X => context.InfoXs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.Y => context.InfoYs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                InfoTypes.Z => context.InfoZs.Where(x => baseIds.Contains(x.BaseId)).Cast<InfoInterface>().ToList(),
                _ => null,
            };
        }
    }
}
