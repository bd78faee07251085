/*
 * Finds and activates open WPF windows, and opens the parent or child records of a single record
 * or of a grid's checked rows through ViewController. Table layout comes from a TableMain resolved
 * once per instance from the DryIoc container. Its TableOrderedList order decides which table wins
 * when several match. The checked-row paths load Base rows from a PrisarixEntities context and
 * collect related ids for each type. They pass those ids to ShowSearchedResult, with a matched
 * table when one is found, or with the bare type when no table matches and at least one id exists.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Prisarix.Utils
{
	public class ViewUtils
	{
		/// <summary>
		/// Resolved when the instance is constructed, so ContainerLocator.Container must already be
		/// set up and able to resolve TableMain before any ViewUtils is created.
		/// </summary>
		private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();

		public bool IsShownWindow(Type winType)
		{
			// Matches the exact runtime type, so a subclass of winType does not count;
			// SingleOrDefault throws InvalidOperationException if two windows of that type are
			// open at once.
			Window window = Application.Current.Windows.OfType<Window>().SingleOrDefault((Window w) => w.GetType() == winType);
			if (window != null)
			{
				// Brings the existing window to the front, so a caller that gets true can skip
				// opening a second copy.
				window.Activate();
				return true;
			}
			return false;
		}

		public void ShowParent(InfoInterface infoAZ)
		{
			// The two calls are independent and each returns without opening anything when its id
			// is missing, so zero, one or two parent views may open.
			ShowParentMany(infoAZ);
			ShowParentOne(infoAZ);
		}

		public ICombinationMain ShowParentMany(InfoInterface infoAZ)
		{
			// Returns null without consulting TableMain when the record has no many-side parent;
			// otherwise it returns whatever ShowComb returns.
			if (!infoAZ.BaseManyId.HasValue)
			{
				return null;
			}
			// The parent table's BaseId, not the record's, goes to ShowComb together with the
			// combination id that TableMain picked.
			var (parentTable, combId) = _tableMain.GetParentTableOnInfoAZ(infoAZ);
			return ViewController.Instance.ShowComb(parentTable.BaseId, combId, (IHistoryMain)null);
		}

		public void ShowParentOne(InfoInterface infoAZ)
		{
			if (infoAZ.BaseOneId.HasValue)
			{
				var (parentInfo, parentInfoType) = EntityUtils.GetParentOneInfo(infoAZ);
				// combId stays 0 until a parent-type table with a matching one-relation is found,
				// while currParentTblId remembers the last parent-type table seen as a fallback.
				int combId = 0;
				int currParentTblId = 0;
				bool breakFlg = false;
				// Walks tables in TableOrderedList order and stops at the first parent-type table
				// whose OneRelationTableList holds infoAZ.Type. For example, with parent-type
				// tables Id 5 (no such relation) then Id 9 (with it), combId becomes 9; if neither
				// had it, the loop ends with currParentTblId 9.
				foreach (Table item in _tableMain.TableOrderedList)
				{
					if (item.InfoType == parentInfoType)
					{
						currParentTblId = item.Id;
						foreach (OneRelationTable oneRelationTable in item.Ex.OneRelationTableList)
						{
							if (oneRelationTable.InfoType == infoAZ.Type)
							{
								combId = item.Id;
								breakFlg = true;
							}
							if (breakFlg)
							{
								break;
							}
						}
					}
					// breakFlg is checked in both loops so that a match in the inner loop also
					// ends the outer one.
					if (breakFlg)
					{
						break;
					}
				}
				// Falls back to the last parent-type table seen; if no table has the parent type
				// at all, combId is still 0 when it is passed to ShowComb.
				if (combId == 0)
				{
					combId = currParentTblId;
				}
				ViewController.Instance.ShowComb(parentInfo.BaseId, combId, (IHistoryMain)null);
			}
		}

		public void ShowChildOnCheck(IInfoGridModel infoGridModel)
		{
			List<int> baseIds = infoGridModel.GetCheckedBaseIds();
			// Nothing is queried or shown when no rows are checked.
			if (baseIds.Count == 0)
			{
				return;
			}
			using PrisarixEntities prisarixEntities = new PrisarixEntities();
			List<Base> list = new List<Base>();
			// Contains on a local list becomes an IN filter in the Entity Framework query; checked
			// ids with no Base row are simply absent from the list.
			list = (from x in prisarixEntities.Bases
					where baseIds.Contains(x.Id)
					select x).ToList();
			// Opens one result view for each many-relation of the grid's table; a relation type
			// not handled in the switch below throws ArgumentOutOfRangeException.
			foreach (RelationTableWithDisplay current in infoGridModel.Table.Ex.ManyRelationTableList)
			{
				ShowResultManyChildOnIds(list, current.InfoType, infoGridModel);
			}
		}

		private void ShowResultManyChildOnIds(List<Base> tgtBases, InfoTypes infoType, IInfoGridModel infoGridModel)
		{
			List<int> infoIds;
			// Flattens each base's related collection of the given type, so two bases with 2 and 3
			// related rows give 5 ids, and a base with none adds nothing.
			switch (infoType)
			{
				case InfoTypes.A:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.As)
							   select x.Id).ToList();
					break;
				case InfoTypes.B:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Bs)
							   select x.Id).ToList();
					break;
				case InfoTypes.C:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Cs)
							   select x.Id).ToList();
					break;
				case InfoTypes.D:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Ds)
							   select x.Id).ToList();
					break;
				case InfoTypes.E:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Es)
							   select x.Id).ToList();
					break;
				case InfoTypes.F:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Fs)
							   select x.Id).ToList();
					break;
				case InfoTypes.G:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Gs)
							   select x.Id).ToList();
					break;
				case InfoTypes.H:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Hs)
							   select x.Id).ToList();
					break;
				case InfoTypes.I:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Is)
							   select x.Id).ToList();
					break;
				case InfoTypes.J:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Js)
							   select x.Id).ToList();
					break;
				case InfoTypes.K:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Ks)
							   select x.Id).ToList();
					break;
				case InfoTypes.L:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Ls)
							   select x.Id).ToList();
					break;
				case InfoTypes.M:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Ms)
							   select x.Id).ToList();
					break;
				case InfoTypes.N:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Ns)
							   select x.Id).ToList();
					break;
				case InfoTypes.O:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Os)
							   select x.Id).ToList();
					break;
				case InfoTypes.P:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Ps)
							   select x.Id).ToList();
					break;
				case InfoTypes.Q:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Qs)
							   select x.Id).ToList();
					break;
				case InfoTypes.R:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Rs)
							   select x.Id).ToList();
					break;
				case InfoTypes.S:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Ss)
							   select x.Id).ToList();
					break;
				case InfoTypes.T:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Ts)
							   select x.Id).ToList();
					break;
				case InfoTypes.U:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Us)
							   select x.Id).ToList();
					break;
				case InfoTypes.V:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Vs)
							   select x.Id).ToList();
					break;
				case InfoTypes.W:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Ws)
							   select x.Id).ToList();
					break;
				case InfoTypes.X:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Xs)
							   select x.Id).ToList();
					break;
				case InfoTypes.Y:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Ys)
							   select x.Id).ToList();
					break;
				case InfoTypes.Z:
					infoIds = (from x in tgtBases.SelectMany((Base x) => x.Zs)
							   select x.Id).ToList();
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(infoType));
			}
			// Takes the first many-relation entry of this type on the grid's table. When found,
			// the view opens even if infoIds is empty, while the type-only branch opens only when
			// there is at least one id.
			Table relationTable = infoGridModel.Table.Ex.ManyRelationTableList.Where((RelationTableWithDisplay x) => x.InfoType == infoType).FirstOrDefault()?.Table;
			if (relationTable != null)
			{
				ViewController.Instance.ShowSearchedResult(infoIds, relationTable, (IInfoGridModel)null, false, false);
			}
			else if (infoIds.Count > 0)
			{
				ViewController.Instance.ShowSearchedResult(infoIds, infoType, (IInfoGridModel)null, false, false);
			}
		}

		public void ShowParentOnCheck(IInfoGridModel infoGridModel)
		{
			// Distinct drops repeated parent ids coming from several checked rows, so each Base is
			// requested once.
			List<int> baseIds = infoGridModel.GetChekBaseManyIds().Distinct().ToList();
			if (baseIds.Count == 0)
			{
				return;
			}
			using PrisarixEntities prisarixEntities = new PrisarixEntities();
			List<Base> list = new List<Base>();
			// As in ShowChildOnCheck, the per-type calls stay inside the using block because they
			// read related entities from these loaded rows.
			list = (from x in prisarixEntities.Bases
					where baseIds.Contains(x.Id)
					select x).ToList();
			// Every type from A to Z is tried in turn. Each call keeps only bases of its own type,
			// so a type that matches no loaded base gives an empty id list and opens a view only
			// if a parent table is found.
			ShowResultManyParentOnIds(list, InfoTypes.A, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.B, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.C, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.D, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.E, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.F, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.G, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.H, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.I, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.J, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.K, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.L, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.M, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.N, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.O, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.P, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.Q, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.R, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.S, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.T, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.U, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.V, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.W, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.X, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.Y, infoGridModel);
			ShowResultManyParentOnIds(list, InfoTypes.Z, infoGridModel);
		}

		private void ShowResultManyParentOnIds(List<Base> tgtBases, InfoTypes infoType, IInfoGridModel infoGridModel)
		{
			List<int> infoIds = new List<int>();
			// Keeps bases whose Type equals infoType and reads the Id of the single related entity
			// on each; a type outside the switch leaves infoIds as the empty list instead of
			// throwing.
			switch (infoType)
			{
				case InfoTypes.A:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.A)
							   select x.A.Id).ToList();
					break;
				case InfoTypes.B:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.B)
							   select x.B.Id).ToList();
					break;
				case InfoTypes.C:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.C)
							   select x.C.Id).ToList();
					break;
				case InfoTypes.D:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.D)
							   select x.D.Id).ToList();
					break;
				case InfoTypes.E:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.E)
							   select x.E.Id).ToList();
					break;
				case InfoTypes.F:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.F)
							   select x.F.Id).ToList();
					break;
				case InfoTypes.G:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.G)
							   select x.G.Id).ToList();
					break;
				case InfoTypes.H:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.H)
							   select x.H.Id).ToList();
					break;
				case InfoTypes.I:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.I)
							   select x.I.Id).ToList();
					break;
				case InfoTypes.J:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.J)
							   select x.J.Id).ToList();
					break;
				case InfoTypes.K:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.K)
							   select x.K.Id).ToList();
					break;
				case InfoTypes.L:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.L)
							   select x.L.Id).ToList();
					break;
				case InfoTypes.M:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.M)
							   select x.M.Id).ToList();
					break;
				case InfoTypes.N:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.N)
							   select x.N.Id).ToList();
					break;
				case InfoTypes.O:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.O)
							   select x.O.Id).ToList();
					break;
				case InfoTypes.P:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.P)
							   select x.P.Id).ToList();
					break;
				case InfoTypes.Q:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.Q)
							   select x.Q.Id).ToList();
					break;
				case InfoTypes.R:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.R)
							   select x.R.Id).ToList();
					break;
				case InfoTypes.S:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.S)
							   select x.S.Id).ToList();
					break;
				case InfoTypes.T:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.T)
							   select x.T.Id).ToList();
					break;
				case InfoTypes.U:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.U)
							   select x.U.Id).ToList();
					break;
				case InfoTypes.V:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.V)
							   select x.V.Id).ToList();
					break;
				case InfoTypes.W:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.W)
							   select x.W.Id).ToList();
					break;
				case InfoTypes.X:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.X)
							   select x.X.Id).ToList();
					break;
				case InfoTypes.Y:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.Y)
							   select x.Y.Id).ToList();
					break;
				case InfoTypes.Z:
					infoIds = (from x in tgtBases.Where((Base x) => x.Type == InfoTypes.Z)
							   select x.Z.Id).ToList();
					break;
			}
			Table table = null;
			bool isFindParent = false;
			// Looks for the first table of infoType, in TableOrderedList order, whose
			// ManyRelationTableList includes the grid's own type, meaning the table that lists the
			// grid's records as its many-side relation.
			foreach (Table item in _tableMain.TableOrderedList)
			{
				if (item.InfoType == infoType)
				{
					foreach (RelationTableWithDisplay manyRelationTable in item.Ex.ManyRelationTableList)
					{
						if (manyRelationTable.InfoType == infoGridModel.Type)
						{
							table = item;
							isFindParent = true;
						}
						if (isFindParent)
						{
							break;
						}
					}
				}
				// isFindParent ends the outer loop as soon as the inner loop matched, so later
				// tables of the same type are never considered.
				if (isFindParent)
				{
					break;
				}
			}
			// Same rule as the child path: with a matched table the view opens even for an empty
			// list, and without one it opens only when ids exist.
			if (table != null)
			{
				ViewController.Instance.ShowSearchedResult(infoIds, table, (IInfoGridModel)null, false, false);
			}
			else if (infoIds.Count > 0)
			{
				ViewController.Instance.ShowSearchedResult(infoIds, infoType, (IInfoGridModel)null, false, false);
			}
		}
		public Window GetWindow(string WindowGuid)
		{
			// Null or empty input returns null without scanning the windows.
			if (!string.IsNullOrEmpty(WindowGuid))
			{
				foreach (Window window in Application.Current.Windows)
				{
					// The comparison uses Tag.ToString(), so a window whose Tag is null never
					// matches, and the first window in Application.Current.Windows order with an
					// equal string is returned.
					if (window.Tag?.ToString() == WindowGuid)
					{
						return window;
					}
				}
			}

			return null;
		}
	}
}
