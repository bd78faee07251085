/*
 * Deletes the Base rows of records, and optionally the Base rows of other records that point at
 * them through BaseOneId or BaseManyId, by staging removals on an EF Core context that the caller
 * passes in. RemoveOnIds loads the target Bases and gathers their children from every info type
 * that TableMain marks as enabled. It then builds a per-type summary, asks the user through the
 * dialog service, and stages the chosen removals. The two single-record methods stage removals
 * without asking. One searches all 26 tables through BaseOneId/BaseManyId, and the other follows
 * the Base's AOne/BOne/COne and As/Bs/Cs navigations and returns the removed Ids. Nothing here
 * calls SaveChanges, so every deletion reaches the database only when the caller saves the same
 * context.
 */
using DryIoc;
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using static Prisarix.Core.InfoBase;

namespace Prisarix.InfoGrid
{
    using Prisarix.Core;
    using Prisarix.Core.Entity;
    using Prisarix.Core.Setting;
    using Prisarix.Core.Service;
    using Prisarix.InterfaceLibrary;
    using System.Security.Cryptography;

    /// <summary>
    /// Holds the deletion helpers; its only shared state is the TableMain resolved once in the
    /// constructor, and only RemoveOnIds reads it.
    /// </summary>
    public class ContextUtils
    {
        /// <summary>
        /// Supplies the per-type enabled flags and display titles that RemoveOnIds uses to decide
        /// which child tables to search and how to label them in the confirmation message.
        /// </summary>
        private readonly TableMain _tableMain;

        public ContextUtils()
        {
            // Resolved from the application container at construction, so a TableMain registration
            // must exist before any ContextUtils is created.
            _tableMain = ContainerLocator.Container.Resolve<TableMain>();
        }

        /// <summary>
        /// The Base rows of the records of the given type whose Ids are listed.
        /// </summary>
        private static IQueryable<Base> GetBasesManyQuery(List<int> listIds, InfoTypes type, PrisarixEntities context)
        {
            // Each enum member maps to its own table, and the Ids are matched against that table's
            // record Id, not the Base Id. The query is only built here and runs when the caller
            // enumerates it. An empty list matches nothing, and a value outside A to Z throws
            // ArgumentOutOfRangeException.
            return type switch
            {
                InfoTypes.A => context.InfoAs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.B => context.InfoBs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.C => context.InfoCs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.D => context.InfoDs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.E => context.InfoEs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.F => context.InfoFs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.G => context.InfoGs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.H => context.InfoHs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.I => context.InfoIs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.J => context.InfoJs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.K => context.InfoKs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.L => context.InfoLs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.M => context.InfoMs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.N => context.InfoNs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.O => context.InfoOs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.P => context.InfoPs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.Q => context.InfoQs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.R => context.InfoRs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.S => context.InfoSs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.T => context.InfoTs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.U => context.InfoUs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.V => context.InfoVs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.W => context.InfoWs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.X => context.InfoXs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.Y => context.InfoYs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                InfoTypes.Z => context.InfoZs.Where(x => listIds.Contains(x.Id)).Select(x => x.Base),
                _ => throw new ArgumentOutOfRangeException(nameof(type)),
            };
        }

        /// <summary>
        /// Idsで削除。削除した場合にtrue
        /// </summary>
        public bool RemoveOnIds(List<int> listIds, InfoTypes type, PrisarixEntities context, IDialogService dialogService, string infoTitle = "")
        {
            // ToList runs the query once and yields tracked Base entities, which are the ones
            // removed at the end. Ids with no matching record simply drop out, so this list can be
            // shorter than listIds.
            var removeTarget = GetBasesManyQuery(listIds, type, context).ToList();
            // Children are matched by the Ids of these Base rows, because BaseOneId and BaseManyId
            // are compared against Base Ids rather than against the record Ids in listIds.
            var removeBasesIds = removeTarget.Select(x => x.Id).ToList();

            // One slot per type in enum order: removeTarget2 holds type A, and so on up to
            // removeTarget27 for type Z. A slot stays null when its type is disabled, and that
            // null is how the counting and removal steps below skip the type.
            IEnumerable<Base> removeTarget2 = null;
            IEnumerable<Base> removeTarget3 = null;
            IEnumerable<Base> removeTarget4 = null;
            IEnumerable<Base> removeTarget5 = null;
            IEnumerable<Base> removeTarget6 = null;
            IEnumerable<Base> removeTarget7 = null;
            IEnumerable<Base> removeTarget8 = null;
            IEnumerable<Base> removeTarget9 = null;
            IEnumerable<Base> removeTarget10 = null;
            IEnumerable<Base> removeTarget11 = null;
            IEnumerable<Base> removeTarget12 = null;
            IEnumerable<Base> removeTarget13 = null;
            IEnumerable<Base> removeTarget14 = null;
            IEnumerable<Base> removeTarget15 = null;
            IEnumerable<Base> removeTarget16 = null;
            IEnumerable<Base> removeTarget17 = null;
            IEnumerable<Base> removeTarget18 = null;
            IEnumerable<Base> removeTarget19 = null;
            IEnumerable<Base> removeTarget20 = null;
            IEnumerable<Base> removeTarget21 = null;
            IEnumerable<Base> removeTarget22 = null;
            IEnumerable<Base> removeTarget23 = null;
            IEnumerable<Base> removeTarget24 = null;
            IEnumerable<Base> removeTarget25 = null;
            IEnumerable<Base> removeTarget26 = null;
            IEnumerable<Base> removeTarget27 = null;

            // A disabled type is never searched, so its children are not counted, not listed in
            // the message and never removed, even when such rows reference the targets.
            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.A])
            {
                // Because && binds tighter than ||, a row matches when either non-null link is
                // among removeBasesIds. For example, with Ids [7, 8], a row with BaseOneId null
                // and BaseManyId 8 matches, while BaseOneId 9 with BaseManyId null does not.
                // Include loads Base in the same query, and ToList runs it once, so the later Any,
                // Count and RemoveRange calls walk the in-memory list without querying again.
                removeTarget2 = context.InfoAs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.B])
            {
                removeTarget3 = context.InfoBs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.C])
            {
                removeTarget4 = context.InfoCs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.D])
            {
                removeTarget5 = context.InfoDs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.E])
            {
                removeTarget6 = context.InfoEs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.F])
            {
                removeTarget7 = context.InfoFs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.G])
            {
                removeTarget8 = context.InfoGs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.H])
            {
                removeTarget9 = context.InfoHs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.I])
            {
                removeTarget10 = context.InfoIs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.J])
            {
                removeTarget11 = context.InfoJs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.K])
            {
                removeTarget12 = context.InfoKs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.L])
            {
                removeTarget13 = context.InfoLs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.M])
            {
                removeTarget14 = context.InfoMs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.N])
            {
                removeTarget15 = context.InfoNs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.O])
            {
                removeTarget16 = context.InfoOs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.P])
            {
                removeTarget17 = context.InfoPs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.Q])
            {
                removeTarget18 = context.InfoQs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.R])
            {
                removeTarget19 = context.InfoRs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.S])
            {
                removeTarget20 = context.InfoSs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.T])
            {
                removeTarget21 = context.InfoTs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.U])
            {
                removeTarget22 = context.InfoUs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.V])
            {
                removeTarget23 = context.InfoVs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.W])
            {
                removeTarget24 = context.InfoWs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.X])
            {
                removeTarget25 = context.InfoXs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.Y])
            {
                removeTarget26 = context.InfoYs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            if (_tableMain.IsEnabledInfoTypeDict[InfoTypes.Z])
            {
                removeTarget27 = context.InfoZs.Where(x => x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId) || x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId)).Include(x => x.Base).ToList().Select(x => x.Base);
            }

            // Sum of child rows over all enabled types; zero selects the simple OK/Cancel
            // confirmation, anything else the three-way question.
            int childInfoCount = 0;

            // Accumulates one summary line per type that has children, in the order F is called
            // below.
            StringBuilder sb = new StringBuilder();

            // The local function captures childInfoCount and sb. It ignores null slots from
            // disabled types as well as empty ones, so only types with at least one child add to
            // the total or the text.
            void F(IEnumerable<Prisarix.Core.Entity.Base> removeTarget, InfoTypes infoType)
            {
                if (removeTarget != null && removeTarget.Any())
                {
                    childInfoCount += removeTarget.Count();
                    // The title is looked up by the enum's integer value, so InfoTypeTitleList
                    // must be ordered to match the enum. For example, three children of type C add
                    // 3 to the total and the line "<title of C> : 3件" followed by CRLF.
                    sb.Append($"{_tableMain.InfoTypeTitleList[(int)infoType].Title} : {removeTarget.Count()}件\r\n");
                }
            }

            // The calls go from A to Z, so the summary lists types in enum order, and each slot is
            // paired with the type whose table filled it.
            F(removeTarget2, InfoTypes.A);
            F(removeTarget3, InfoTypes.B);
            F(removeTarget4, InfoTypes.C);
            F(removeTarget5, InfoTypes.D);
            F(removeTarget6, InfoTypes.E);
            F(removeTarget7, InfoTypes.F);
            F(removeTarget8, InfoTypes.G);
            F(removeTarget9, InfoTypes.H);
            F(removeTarget10, InfoTypes.I);
            F(removeTarget11, InfoTypes.J);
            F(removeTarget12, InfoTypes.K);
            F(removeTarget13, InfoTypes.L);
            F(removeTarget14, InfoTypes.M);
            F(removeTarget15, InfoTypes.N);
            F(removeTarget16, InfoTypes.O);
            F(removeTarget17, InfoTypes.P);
            F(removeTarget18, InfoTypes.Q);
            F(removeTarget19, InfoTypes.R);
            F(removeTarget20, InfoTypes.S);
            F(removeTarget21, InfoTypes.T);
            F(removeTarget22, InfoTypes.U);
            F(removeTarget23, InfoTypes.V);
            F(removeTarget24, InfoTypes.W);
            F(removeTarget25, InfoTypes.X);
            F(removeTarget26, InfoTypes.Y);
            F(removeTarget27, InfoTypes.Z);

            // Label for the records being deleted, reused in both confirmation messages.
            string target;

            if (string.IsNullOrEmpty(infoTitle))
            {
                // Uses listIds.Count, the number requested, not the number actually found; for
                // example, three Ids give "3件の記録 ", keeping the trailing space.
                target = $"{listIds.Count}件の記録 ";
            }
            else
            {
                // A non-empty title names the single record in Japanese corner brackets instead of
                // giving a count.
                target = $"「{infoTitle}」の記録";
            }

            // With no children to report, the user only confirms deleting the requested records
            // themselves.
            if (childInfoCount == 0)
            {
                // 子の記録なしで削除
                Mouse.OverrideCursor = null;
                // The override cursor is cleared just before, so the dialog shows the normal
                // pointer. Any result other than OK, including Cancel, returns false with nothing
                // staged.
                if (dialogService.ShowQuestionOKCancelDialogOnWindow($"{target}を削除しますか？") != MessageBoxResult.OK)
                {
                    return false;
                }
            }
            else
            {
                // 子の記録ありで削除
                Mouse.OverrideCursor = null;
                // The message shows the total, the per-type lines from sb and a question. The code
                // below treats Yes as removing the children too, Cancel as aborting, and any other
                // result as removing only the requested records.
                MessageBoxResult result = dialogService.ShowQuestionYesNoCancelCustomCaptionDialogOnWindow(
                    $"この{target}に、子の記録が{childInfoCount}件あります。\r\n" +
                    $"{sb.ToString()}\r\n" +
                    $"子の記録も同時に削除しますか？",
                    "子の記録も削除", "この記録だけ削除", "キャンセル");

                // Cancel returns before any RemoveRange call, so the context is left untouched.
                if (result == MessageBoxResult.Cancel)
                {
                    return false;
                }
                else if (result == MessageBoxResult.Yes)
                {
                    // On Yes, the wait cursor is shown while child Bases are staged; null slots
                    // belong to disabled types and are skipped.
                    Mouse.OverrideCursor = Cursors.Wait;

                    // 子データも削除
                    if(removeTarget2 != null) context.Bases.RemoveRange(removeTarget2);
                    if (removeTarget3 != null) context.Bases.RemoveRange(removeTarget3);
                    if (removeTarget4 != null) context.Bases.RemoveRange(removeTarget4);
                    if (removeTarget5 != null) context.Bases.RemoveRange(removeTarget5);
                    if (removeTarget6 != null) context.Bases.RemoveRange(removeTarget6);
                    if (removeTarget7 != null) context.Bases.RemoveRange(removeTarget7);
                    if (removeTarget8 != null) context.Bases.RemoveRange(removeTarget8);
                    if (removeTarget9 != null) context.Bases.RemoveRange(removeTarget9);
                    if (removeTarget10 != null) context.Bases.RemoveRange(removeTarget10);
                    if (removeTarget11 != null) context.Bases.RemoveRange(removeTarget11);
                    if (removeTarget12 != null) context.Bases.RemoveRange(removeTarget12);
                    if (removeTarget13 != null) context.Bases.RemoveRange(removeTarget13);
                    if (removeTarget14 != null) context.Bases.RemoveRange(removeTarget14);
                    if (removeTarget15 != null) context.Bases.RemoveRange(removeTarget15);
                    if (removeTarget16 != null) context.Bases.RemoveRange(removeTarget16);
                    if (removeTarget17 != null) context.Bases.RemoveRange(removeTarget17);
                    if (removeTarget18 != null) context.Bases.RemoveRange(removeTarget18);
                    if (removeTarget19 != null) context.Bases.RemoveRange(removeTarget19);
                    if (removeTarget20 != null) context.Bases.RemoveRange(removeTarget20);
                    if (removeTarget21 != null) context.Bases.RemoveRange(removeTarget21);
                    if (removeTarget22 != null) context.Bases.RemoveRange(removeTarget22);
                    if (removeTarget23 != null) context.Bases.RemoveRange(removeTarget23);
                    if (removeTarget24 != null) context.Bases.RemoveRange(removeTarget24);
                    if (removeTarget25 != null) context.Bases.RemoveRange(removeTarget25);
                    if (removeTarget26 != null) context.Bases.RemoveRange(removeTarget26);
                    if (removeTarget27 != null) context.Bases.RemoveRange(removeTarget27);
                }
            }

            // Reached after OK with no children, or after any result but Cancel in the three-way
            // question. In every case the requested Bases are staged here, and the wait cursor is
            // left set on return, so restoring it falls to the caller.
            Mouse.OverrideCursor = Cursors.Wait;
            // RemoveRange marks the tracked entities as Deleted in the change tracker; nothing is
            // written until the caller calls SaveChanges on this context.
            context.Bases.RemoveRange(removeTarget);

            // True means removals were staged, not that they were saved.
            return true;
        }

        /// <summary>
        /// Static and independent of TableMain, so it ignores the enabled flags, searches all 26
        /// tables and asks no question. It stages the record's own Base and every Base whose row
        /// links to it.
        /// </summary>
        public static void GetBaseIdsFromOneInfoA_AndThenRemove(PrisarixEntities context, InfoInterface info)
        {
            var infoType = info.Type;
            // Children are matched against this Base Id, not against the record's own Id.
            int baseId = info.Base.Id;

            // Loads the record's Base as a tracked entity so it can be staged for removal below.
            var removeTarget = context.Bases.Where(x => x.Id == baseId).FirstOrDefault();

            // These are unexecuted queries; each one runs when RemoveRange enumerates it, giving
            // one database round trip per table. Comparing a null BaseOneId or BaseManyId to
            // baseId never matches, so no null check is needed here.
            IQueryable<Base> removeTarget2 = context.InfoAs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget3 = context.InfoBs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget4 = context.InfoCs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget5 = context.InfoDs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget6 = context.InfoEs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget7 = context.InfoFs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget8 = context.InfoGs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget9 = context.InfoHs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget10 = context.InfoIs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget11 = context.InfoJs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget12 = context.InfoKs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget13 = context.InfoLs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget14 = context.InfoMs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget15 = context.InfoNs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget16 = context.InfoOs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget17 = context.InfoPs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget18 = context.InfoQs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget19 = context.InfoRs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget20 = context.InfoSs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget21 = context.InfoTs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget22 = context.InfoUs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget23 = context.InfoVs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget24 = context.InfoWs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget25 = context.InfoXs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget26 = context.InfoYs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);
            IQueryable<Base> removeTarget27 = context.InfoZs.Where(x => x.BaseOneId == baseId || x.BaseManyId == baseId).Select(x => x.Base);

            // The record's own Base is staged first, then the children table by table. All of it
            // stays pending in the context until the caller saves.
            context.Bases.RemoveRange(new Base[] { removeTarget });
            context.Bases.RemoveRange(removeTarget2);
            context.Bases.RemoveRange(removeTarget3);
            context.Bases.RemoveRange(removeTarget4);
            context.Bases.RemoveRange(removeTarget5);
            context.Bases.RemoveRange(removeTarget6);
            context.Bases.RemoveRange(removeTarget7);
            context.Bases.RemoveRange(removeTarget8);
            context.Bases.RemoveRange(removeTarget9);
            context.Bases.RemoveRange(removeTarget10);
            context.Bases.RemoveRange(removeTarget11);
            context.Bases.RemoveRange(removeTarget12);
            context.Bases.RemoveRange(removeTarget13);
            context.Bases.RemoveRange(removeTarget14);
            context.Bases.RemoveRange(removeTarget15);
            context.Bases.RemoveRange(removeTarget16);
            context.Bases.RemoveRange(removeTarget17);
            context.Bases.RemoveRange(removeTarget18);
            context.Bases.RemoveRange(removeTarget19);
            context.Bases.RemoveRange(removeTarget20);
            context.Bases.RemoveRange(removeTarget21);
            context.Bases.RemoveRange(removeTarget22);
            context.Bases.RemoveRange(removeTarget23);
            context.Bases.RemoveRange(removeTarget24);
            context.Bases.RemoveRange(removeTarget25);
            context.Bases.RemoveRange(removeTarget26);
            context.Bases.RemoveRange(removeTarget27);
        }

        /// <summary>
        /// Follows only the Base's own navigations for types A, B and C instead of searching
        /// tables. It stages each Base found and returns their Ids, without asking the user and
        /// without saving.
        /// </summary>
        public List<int> GetBaseIdsFromOneInfoA_AndThenRemove_DELETE(PrisarixEntities context, InfoInterface info)
        {
            var infoType = info.Type;
            int baseId = info.Base.Id;
            // Collects Base Ids in the same order they are staged, which is also the order of the
            // returned list.
            var removeIds = new List<int>();

            var removeTarget = context.Bases.Where(x => x.Id == baseId).FirstOrDefault();
            // The record's own Base Id is always the first entry in the returned list.
            removeIds.Add(removeTarget.Id);

            // Each of these three is a separate query projecting through a single-valued
            // navigation. It yields null when the Base has no linked record of that type, and the
            // null checks below rely on that.
            var rb1 = context.Bases.Where(x => x.Id == baseId).Include(x => x.AOne).Select(x => x.AOne.Base).FirstOrDefault();
            var rb2 = context.Bases.Where(x => x.Id == baseId).Include(x => x.BOne).Select(x => x.BOne.Base).FirstOrDefault();
            var rb3 = context.Bases.Where(x => x.Id == baseId).Include(x => x.COne).Select(x => x.COne.Base).FirstOrDefault();

            // SelectMany flattens the Base's As collection into the Bases of those records, and
            // ToList runs the query now; a Base with no linked A records gives an empty list.
            List<Base> rbm = context.Bases.Where(x => x.Id == baseId).Include(x => x.AOne).Include(x => x.BOne).Include(x => x.COne).Include(x => x.As).Include(x => x.Bs).Include(x => x.Cs)
                .SelectMany(x => x.As).Select(x => x.Base).ToList();

            // Same as the query above but over the Bs collection, giving the Bases of linked B
            // records.
            List<Base> rbm2 = context.Bases.Where(x => x.Id == baseId).Include(x => x.AOne).Include(x => x.BOne).Include(x => x.COne).Include(x => x.As).Include(x => x.Bs).Include(x => x.Cs)
                .SelectMany(x => x.Bs).Select(x => x.Base).ToList(); 
            
            // Same again over the Cs collection, giving the Bases of linked C records.
            List<Base> rbm3 = context.Bases.Where(x => x.Id == baseId).Include(x => x.AOne).Include(x => x.BOne).Include(x => x.COne).Include(x => x.As).Include(x => x.Bs).Include(x => x.Cs)
                .SelectMany(x => x.Cs).Select(x => x.Base).ToList();

            context.Bases.RemoveRange(new Base[] { removeTarget }); // どの場合でも1件ある

            // Single-valued links are staged and recorded only when the query found one, so absent
            // links add nothing to the result.
            if (rb1 != null)
            {
                removeIds.Add(rb1.Id);
                context.Bases.RemoveRange(new Base[] { rb1 });
            }
            
            if (rb2 != null)
            {
                removeIds.Add(rb2.Id);
                context.Bases.RemoveRange(new Base[] { rb2 });
            }
            
            if (rb3 != null)
            {
                removeIds.Add(rb3.Id);
                context.Bases.RemoveRange(new Base[] { rb3 });
            }

            // The collection results are staged and their Ids appended without de-duplication, so
            // an Id reached through two navigations appears twice in the result.
            context.Bases.RemoveRange(rbm);
            removeIds.AddRange(rbm.Select(x => x.Id).ToList());
            context.Bases.RemoveRange(rbm2);
            removeIds.AddRange(rbm2.Select(x => x.Id).ToList());
            context.Bases.RemoveRange(rbm3);
            removeIds.AddRange(rbm3.Select(x => x.Id).ToList());

            // For example, Base 10 with AOne Base 20, no BOne or COne, As Bases 31 and 32, no Bs
            // and Cs Base 40 returns [10, 20, 31, 32, 40].
            return removeIds;
        }
    }
}
