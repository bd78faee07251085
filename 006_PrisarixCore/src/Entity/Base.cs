/*
 * Keeps one record with three mapped columns, many navigation references and collections, and 78
 * computed views that turn those collections into position-indexed ManyDict objects. Each view is
 * built the first time it is read: it takes a source list (a collection such as As, or the Rights
 * or Lefts collections of other Base records, from which one reference is projected), sorts it in
 * memory with a dynamic LINQ ordering string from OrderProperty, and stores item i under index i.
 * The result is cached in a private field and served as is until something assigns the property.
 * OrderProperty is reached through Table, so Table must be set before a view is first read if a
 * configured ordering is to apply.
 */
using System;
using System.Linq.Dynamic.Core;
using DryIoc;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;

namespace Prisarix.Core.Entity;

#pragma warning restore CS1591

/// <summary>
/// Every public collection and view below is declared virtual, so subclasses and Entity Framework
/// proxies can override them; the view getters read the overridden collections when they are
/// called.
/// </summary>
public class Base : NotifyBase
{
	/// <summary>
	/// Primary value stored in the column named "id"; nothing in this class assigns it.
	/// </summary>
	[Column("id")]
	public int Id { get; set; }

	/// <summary>
	/// Stored in the column named "date"; nothing in this class reads or sets it.
	/// </summary>
	[Column("date")]
	public DateTime Date { get; set; }

	/// <summary>
	/// Stored in the column named "type". Nothing here checks that it agrees with which of the
	/// references or collections below hold data.
	/// </summary>
	[Column("type")]
	public InfoTypes Type { get; set; }

	/// <summary>
	/// A through Z are 26 single-valued references, one per Info type. The ManyManyAs to ManyManyZs
	/// views read these letters on the records in Rights, and the PManyMany views read them on the
	/// records in Lefts. They do not read them on this record.
	/// </summary>
	public virtual InfoA A { get; set; }

	public virtual InfoB B { get; set; }

	/// <summary>
	/// Like A, this reference is read on Rights and Lefts members when ManyManyCs and PManyManyCs
	/// build their lists.
	/// </summary>
	public virtual InfoC C { get; set; }

	public virtual InfoD D { get; set; }

	public virtual InfoE E { get; set; }

	public virtual InfoF F { get; set; }

	public virtual InfoG G { get; set; }

	public virtual InfoH H { get; set; }

	public virtual InfoI I { get; set; }

	public virtual InfoJ J { get; set; }

	public virtual InfoK K { get; set; }

	public virtual InfoL L { get; set; }

	public virtual InfoM M { get; set; }

	/// <summary>
	/// N is filtered on and projected from the Rights and Lefts members by ManyManyNs and
	/// PManyManyNs. A null N on a member only drops that member from those views.
	/// </summary>
	public virtual InfoN N { get; set; }

	public virtual InfoO O { get; set; }

	public virtual InfoP P { get; set; }

	public virtual InfoQ Q { get; set; }

	public virtual InfoR R { get; set; }

	public virtual InfoS S { get; set; }

	public virtual InfoT T { get; set; }

	public virtual InfoU U { get; set; }

	public virtual InfoV V { get; set; }

	public virtual InfoW W { get; set; }

	public virtual InfoX X { get; set; }

	public virtual InfoY Y { get; set; }

	/// <summary>
	/// Z closes the set of 26 single references. Adding a letter means adding the reference, the
	/// list, the One reference, three view properties, three cache fields and the matching ordering
	/// strings together.
	/// </summary>
	public virtual InfoZ Z { get; set; }

	/// <summary>
	/// As to Zs are the source lists for ManyAs to ManyZs. Each view copies its list once, so
	/// changes made to a list after the view was first read do not show up in that view.
	/// </summary>
	public virtual List<InfoA> As { get; set; }

	public virtual List<InfoB> Bs { get; set; }

	public virtual List<InfoC> Cs { get; set; }

	public virtual List<InfoD> Ds { get; set; }

	/// <summary>
	/// Source for ManyEs. A null Es gives an empty view, not an exception.
	/// </summary>
	public virtual List<InfoE> Es { get; set; }

	public virtual List<InfoF> Fs { get; set; }

	public virtual List<InfoG> Gs { get; set; }

	public virtual List<InfoH> Hs { get; set; }

	public virtual List<InfoI> Is { get; set; }

	public virtual List<InfoJ> Js { get; set; }

	public virtual List<InfoK> Ks { get; set; }

	public virtual List<InfoL> Ls { get; set; }

	public virtual List<InfoM> Ms { get; set; }

	/// <summary>
	/// Source for ManyNs, which keeps its entries in the order set by OrderProperty.ManyNsString
	/// rather than in list order.
	/// </summary>
	public virtual List<InfoN> Ns { get; set; }

	public virtual List<InfoO> Os { get; set; }

	public virtual List<InfoP> Ps { get; set; }

	public virtual List<InfoQ> Qs { get; set; }

	public virtual List<InfoR> Rs { get; set; }

	public virtual List<InfoS> Ss { get; set; }

	public virtual List<InfoT> Ts { get; set; }

	public virtual List<InfoU> Us { get; set; }

	public virtual List<InfoV> Vs { get; set; }

	public virtual List<InfoW> Ws { get; set; }

	public virtual List<InfoX> Xs { get; set; }

	public virtual List<InfoY> Ys { get; set; }

	/// <summary>
	/// Source for ManyZs, the last of the 26 one-to-many views.
	/// </summary>
	public virtual List<InfoZ> Zs { get; set; }

	/// <summary>
	/// AOne to ZOne are second single references with the same types as A to Z. They are kept
	/// separate from A to Z, and none of the views in this class reads them.
	/// </summary>
	public virtual InfoA AOne { get; set; }

	public virtual InfoB BOne { get; set; }

	public virtual InfoC COne { get; set; }

	public virtual InfoD DOne { get; set; }

	public virtual InfoE EOne { get; set; }

	public virtual InfoF FOne { get; set; }

	public virtual InfoG GOne { get; set; }

	public virtual InfoH HOne { get; set; }

	public virtual InfoI IOne { get; set; }

	public virtual InfoJ JOne { get; set; }

	public virtual InfoK KOne { get; set; }

	public virtual InfoL LOne { get; set; }

	public virtual InfoM MOne { get; set; }

	/// <summary>
	/// NOne is typed like N but is a separate reference. Setting it does not change N or any view.
	/// </summary>
	public virtual InfoN NOne { get; set; }

	public virtual InfoO OOne { get; set; }

	public virtual InfoP POne { get; set; }

	public virtual InfoQ QOne { get; set; }

	public virtual InfoR ROne { get; set; }

	public virtual InfoS SOne { get; set; }

	public virtual InfoT TOne { get; set; }

	public virtual InfoU UOne { get; set; }

	public virtual InfoV VOne { get; set; }

	public virtual InfoW WOne { get; set; }

	public virtual InfoX XOne { get; set; }

	public virtual InfoY YOne { get; set; }

	/// <summary>
	/// ZOne is the last of the 26 second references. Like the others, it is not used in any view
	/// computation here.
	/// </summary>
	public virtual InfoZ ZOne { get; set; }

	/// <summary>
	/// NotMapped keeps this computed view out of the database mapping, so it is rebuilt in memory
	/// for each loaded instance rather than stored.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyAs
	{
		// The getter builds the view only once. Later reads return the same cached object, even if
		// As or the ordering string has changed since.
		get
		{
			// The null cache field is the only signal that a rebuild is needed. Assigning null
			// through the setter forces the next read to rebuild from the current As.
			if (manyAs == null)
			{
				manyAs = new ManyDict();

				// When As is null the new ManyDict is still cached and returned empty. A later
				// non-null As is not picked up unless the cache is cleared first.
				if (As != null)
				{
					// AsQueryable over an in-memory list lets the Dynamic LINQ OrderBy parse the
					// ordering text at run time, and the sort runs over the items already in As. A
					// null ordering string is replaced by an empty one before it is passed on.
					var sortedAs = As.AsQueryable()
						.OrderBy(OrderProperty.ManyAsString ?? "").ToList();

					// Each sorted item is stored under its position. With three items sorted as x,
					// y, z, index 0 holds x, index 1 holds y and index 2 holds z.
					for (var i = 0; i < sortedAs.Count; i++)
					{
						// Positions run from 0 up to Count minus one with no gaps, so callers can
						// walk the view by index in sorted order.
						manyAs[i] = sortedAs[i];
					}
				}
			}
			return manyAs;
		}
		// The setter stores the given object as the cache unchanged. Any ManyDict assigned here is
		// returned by later reads instead of a view built from As.
		set => manyAs = value;
	}

	/// <summary>
	/// Works like ManyAs but reads Bs and sorts by OrderProperty.ManyBsString.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyBs
	{
		get
		{
			if (manyBs == null)
			{
				manyBs = new ManyDict();

				if (Bs != null)
				{
					var sortedBs = Bs.AsQueryable()
						.OrderBy(OrderProperty.ManyBsString ?? "").ToList();

					for (var i = 0; i < sortedBs.Count; i++)
					{
						manyBs[i] = sortedBs[i];
					}
				}
			}
			return manyBs;
		}
		set => manyBs = value;
	}

	/// <summary>
	/// Builds an index-ordered copy of Cs on first read and caches it in manyCs.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyCs
	{
		get
		{
			if (manyCs == null)
			{
				manyCs = new ManyDict();

				if (Cs != null)
				{
					var sortedCs = Cs.AsQueryable()
						.OrderBy(OrderProperty.ManyCsString ?? "").ToList();

					for (var i = 0; i < sortedCs.Count; i++)
					{
						// With an empty Cs the loop does not run and the view stays empty, but it
						// is cached all the same.
						manyCs[i] = sortedCs[i];
					}
				}
			}
			return manyCs;
		}
		set => manyCs = value;
	}

	/// <summary>
	/// Built from Ds with the ManyDsString ordering. A null Ds leaves the view empty.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyDs
	{
		get
		{
			if (manyDs == null)
			{
				manyDs = new ManyDict();

				if (Ds != null)
				{
					var sortedDs = Ds.AsQueryable()
						.OrderBy(OrderProperty.ManyDsString ?? "").ToList();

					for (var i = 0; i < sortedDs.Count; i++)
					{
						manyDs[i] = sortedDs[i];
					}
				}
			}
			return manyDs;
		}
		set => manyDs = value;
	}

	/// <summary>
	/// Indexes Es by sorted position. Reads after the first one never touch Es again until the
	/// cache is reset.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyEs
	{
		get
		{
			if (manyEs == null)
			{
				manyEs = new ManyDict();

				if (Es != null)
				{
					var sortedEs = Es.AsQueryable()
						.OrderBy(OrderProperty.ManyEsString ?? "").ToList();

					for (var i = 0; i < sortedEs.Count; i++)
					{
						manyEs[i] = sortedEs[i];
					}
				}
			}
			return manyEs;
		}
		set => manyEs = value;
	}

	/// <summary>
	/// Built from Fs on first read. Assigning a new Fs list later does not refresh this view.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyFs
	{
		get
		{
			if (manyFs == null)
			{
				manyFs = new ManyDict();

				if (Fs != null)
				{
					var sortedFs = Fs.AsQueryable()
						.OrderBy(OrderProperty.ManyFsString ?? "").ToList();

					for (var i = 0; i < sortedFs.Count; i++)
					{
						manyFs[i] = sortedFs[i];
					}
				}
			}
			return manyFs;
		}
		set => manyFs = value;
	}

	/// <summary>
	/// Indexes Gs by its sorted order. If Gs holds duplicates, each copy gets its own position.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyGs
	{
		get
		{
			if (manyGs == null)
			{
				manyGs = new ManyDict();

				if (Gs != null)
				{
					var sortedGs = Gs.AsQueryable()
						.OrderBy(OrderProperty.ManyGsString ?? "").ToList();

					for (var i = 0; i < sortedGs.Count; i++)
					{
						manyGs[i] = sortedGs[i];
					}
				}
			}
			return manyGs;
		}
		set => manyGs = value;
	}

	/// <summary>
	/// Works like ManyAs over Hs, using ManyHsString as the ordering text.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyHs
	{
		get
		{
			if (manyHs == null)
			{
				manyHs = new ManyDict();

				if (Hs != null)
				{
					var sortedHs = Hs.AsQueryable()
						.OrderBy(OrderProperty.ManyHsString ?? "").ToList();

					for (var i = 0; i < sortedHs.Count; i++)
					{
						manyHs[i] = sortedHs[i];
					}
				}
			}
			return manyHs;
		}
		set => manyHs = value;
	}

	/// <summary>
	/// Built from Is with the ManyIsString ordering, and cached in manyIs until the setter replaces
	/// it.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyIs
	{
		get
		{
			if (manyIs == null)
			{
				manyIs = new ManyDict();

				if (Is != null)
				{
					var sortedIs = Is.AsQueryable()
						.OrderBy(OrderProperty.ManyIsString ?? "").ToList();

					for (var i = 0; i < sortedIs.Count; i++)
					{
						manyIs[i] = sortedIs[i];
					}
				}
			}
			return manyIs;
		}
		set => manyIs = value;
	}

	/// <summary>
	/// Produces positions 0 to Count minus one over Js once sorted. For a two-item Js, the view has
	/// entries 0 and 1.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyJs
	{
		get
		{
			if (manyJs == null)
			{
				manyJs = new ManyDict();

				if (Js != null)
				{
					var sortedJs = Js.AsQueryable()
						.OrderBy(OrderProperty.ManyJsString ?? "").ToList();

					for (var i = 0; i < sortedJs.Count; i++)
					{
						manyJs[i] = sortedJs[i];
					}
				}
			}
			return manyJs;
		}
		set => manyJs = value;
	}

	/// <summary>
	/// Copies Ks into position order on first read. Set the property to null to rebuild it after Ks
	/// changes.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyKs
	{
		get
		{
			if (manyKs == null)
			{
				manyKs = new ManyDict();

				if (Ks != null)
				{
					var sortedKs = Ks.AsQueryable()
						.OrderBy(OrderProperty.ManyKsString ?? "").ToList();

					for (var i = 0; i < sortedKs.Count; i++)
					{
						manyKs[i] = sortedKs[i];
					}
				}
			}
			return manyKs;
		}
		set => manyKs = value;
	}

	/// <summary>
	/// Sorts Ls with the ManyLsString ordering and stores each item under its sorted index.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyLs
	{
		get
		{
			if (manyLs == null)
			{
				manyLs = new ManyDict();

				if (Ls != null)
				{
					var sortedLs = Ls.AsQueryable()
						.OrderBy(OrderProperty.ManyLsString ?? "").ToList();

					for (var i = 0; i < sortedLs.Count; i++)
					{
						manyLs[i] = sortedLs[i];
					}
				}
			}
			return manyLs;
		}
		set => manyLs = value;
	}

	/// <summary>
	/// Built lazily from Ms. When Ms is null the cached view stays empty.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyMs
	{
		get
		{
			if (manyMs == null)
			{
				manyMs = new ManyDict();

				if (Ms != null)
				{
					var sortedMs = Ms.AsQueryable()
						.OrderBy(OrderProperty.ManyMsString ?? "").ToList();

					for (var i = 0; i < sortedMs.Count; i++)
					{
						manyMs[i] = sortedMs[i];
					}
				}
			}
			return manyMs;
		}
		set => manyMs = value;
	}

	/// <summary>
	/// Built once from Ns and cached in manyNs, which the setter can overwrite directly.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyNs
	{
		get
		{
			if (manyNs == null)
			{
				manyNs = new ManyDict();

				if (Ns != null)
				{
					var sortedNs = Ns.AsQueryable()
						.OrderBy(OrderProperty.ManyNsString ?? "").ToList();

					for (var i = 0; i < sortedNs.Count; i++)
					{
						manyNs[i] = sortedNs[i];
					}
				}
			}
			return manyNs;
		}
		set => manyNs = value;
	}

	/// <summary>
	/// Sorts Os at first read. The ordering comes from Table.Ex when both are set, and from a new
	/// OrderPropertySet otherwise.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyOs
	{
		get
		{
			if (manyOs == null)
			{
				manyOs = new ManyDict();

				if (Os != null)
				{
					var sortedOs = Os.AsQueryable()
						.OrderBy(OrderProperty.ManyOsString ?? "").ToList();

					for (var i = 0; i < sortedOs.Count; i++)
					{
						manyOs[i] = sortedOs[i];
					}
				}
			}
			return manyOs;
		}
		set => manyOs = value;
	}

	/// <summary>
	/// Indexes Ps by sorted position, using the ManyPsString ordering text.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyPs
	{
		get
		{
			if (manyPs == null)
			{
				manyPs = new ManyDict();

				if (Ps != null)
				{
					var sortedPs = Ps.AsQueryable()
						.OrderBy(OrderProperty.ManyPsString ?? "").ToList();

					for (var i = 0; i < sortedPs.Count; i++)
					{
						manyPs[i] = sortedPs[i];
					}
				}
			}
			return manyPs;
		}
		set => manyPs = value;
	}

	/// <summary>
	/// Built from Qs on first read, following the pattern shown in ManyAs.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyQs
	{
		get
		{
			if (manyQs == null)
			{
				manyQs = new ManyDict();

				if (Qs != null)
				{
					var sortedQs = Qs.AsQueryable()
						.OrderBy(OrderProperty.ManyQsString ?? "").ToList();

					for (var i = 0; i < sortedQs.Count; i++)
					{
						manyQs[i] = sortedQs[i];
					}
				}
			}
			return manyQs;
		}
		set => manyQs = value;
	}

	/// <summary>
	/// Sorts Rs with ManyRsString and caches the indexed result in manyRs.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyRs
	{
		get
		{
			if (manyRs == null)
			{
				manyRs = new ManyDict();

				if (Rs != null)
				{
					var sortedRs = Rs.AsQueryable()
						.OrderBy(OrderProperty.ManyRsString ?? "").ToList();

					for (var i = 0; i < sortedRs.Count; i++)
					{
						manyRs[i] = sortedRs[i];
					}
				}
			}
			return manyRs;
		}
		set => manyRs = value;
	}

	/// <summary>
	/// Built from Ss. As with every view here, a failure in the dynamic ordering surfaces on the
	/// first read and leaves the cache field already holding an empty view.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManySs
	{
		get
		{
			if (manySs == null)
			{
				manySs = new ManyDict();

				if (Ss != null)
				{
					var sortedSs = Ss.AsQueryable()
						.OrderBy(OrderProperty.ManySsString ?? "").ToList();

					for (var i = 0; i < sortedSs.Count; i++)
					{
						manySs[i] = sortedSs[i];
					}
				}
			}
			return manySs;
		}
		set => manySs = value;
	}

	/// <summary>
	/// Sorts Ts on first read. Items keep their sorted positions until the cache is cleared.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyTs
	{
		get
		{
			if (manyTs == null)
			{
				manyTs = new ManyDict();

				if (Ts != null)
				{
					var sortedTs = Ts.AsQueryable()
						.OrderBy(OrderProperty.ManyTsString ?? "").ToList();

					for (var i = 0; i < sortedTs.Count; i++)
					{
						manyTs[i] = sortedTs[i];
					}
				}
			}
			return manyTs;
		}
		set => manyTs = value;
	}

	/// <summary>
	/// Built lazily from Us with the ManyUsString ordering.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyUs
	{
		get
		{
			if (manyUs == null)
			{
				manyUs = new ManyDict();

				if (Us != null)
				{
					var sortedUs = Us.AsQueryable()
						.OrderBy(OrderProperty.ManyUsString ?? "").ToList();

					for (var i = 0; i < sortedUs.Count; i++)
					{
						manyUs[i] = sortedUs[i];
					}
				}
			}
			return manyUs;
		}
		set => manyUs = value;
	}

	/// <summary>
	/// Indexes Vs in sorted order. A null Vs yields a cached empty view.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyVs
	{
		get
		{
			if (manyVs == null)
			{
				manyVs = new ManyDict();

				if (Vs != null)
				{
					var sortedVs = Vs.AsQueryable()
						.OrderBy(OrderProperty.ManyVsString ?? "").ToList();

					for (var i = 0; i < sortedVs.Count; i++)
					{
						manyVs[i] = sortedVs[i];
					}
				}
			}
			return manyVs;
		}
		set => manyVs = value;
	}

	/// <summary>
	/// Built from Ws on first read and held in manyWs from then on.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyWs
	{
		get
		{
			if (manyWs == null)
			{
				manyWs = new ManyDict();

				if (Ws != null)
				{
					var sortedWs = Ws.AsQueryable()
						.OrderBy(OrderProperty.ManyWsString ?? "").ToList();

					for (var i = 0; i < sortedWs.Count; i++)
					{
						manyWs[i] = sortedWs[i];
					}
				}
			}
			return manyWs;
		}
		set => manyWs = value;
	}

	/// <summary>
	/// Sorts Xs using ManyXsString and stores the items at positions starting from 0.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyXs
	{
		get
		{
			if (manyXs == null)
			{
				manyXs = new ManyDict();

				if (Xs != null)
				{
					var sortedXs = Xs.AsQueryable()
						.OrderBy(OrderProperty.ManyXsString ?? "").ToList();

					for (var i = 0; i < sortedXs.Count; i++)
					{
						manyXs[i] = sortedXs[i];
					}
				}
			}
			return manyXs;
		}
		set => manyXs = value;
	}

	/// <summary>
	/// Built once from Ys. Reassign null to make the next read resort Ys.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyYs
	{
		get
		{
			if (manyYs == null)
			{
				manyYs = new ManyDict();

				if (Ys != null)
				{
					var sortedYs = Ys.AsQueryable()
						.OrderBy(OrderProperty.ManyYsString ?? "").ToList();

					for (var i = 0; i < sortedYs.Count; i++)
					{
						manyYs[i] = sortedYs[i];
					}
				}
			}
			return manyYs;
		}
		set => manyYs = value;
	}

	/// <summary>
	/// Last one-to-many view, built from Zs with the ManyZsString ordering.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyZs
	{
		get
		{
			if (manyZs == null)
			{
				manyZs = new ManyDict();

				if (Zs != null)
				{
					var sortedZs = Zs.AsQueryable()
						.OrderBy(OrderProperty.ManyZsString ?? "").ToList();

					for (var i = 0; i < sortedZs.Count; i++)
					{
						manyZs[i] = sortedZs[i];
					}
				}
			}
			return manyZs;
		}
		set => manyZs = value;
	}

	/// <summary>
	/// Collects the A reference of each record in Rights, skipping records whose A is null, then
	/// sorts and indexes the result like the one-to-many views.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyAs
	{
		get
		{
			if (manymanyAs == null)
			{
				manymanyAs = new ManyDict();

				// Only Rights is checked for null here. A null Rights leaves the view empty, while
				// each member's A is filtered out by the Where below.
				if (Rights != null)
				{
					// No duplicates are removed. If two records in Rights share the same A, that A
					// appears twice. Example: Rights holds four records, two with A set, so
					// entries 0 and 1 are filled.
					var sortedManyManyAs = Rights.Where(x => x.A != null)
						.Select(x => x.A).AsQueryable()
						.OrderBy(OrderProperty.ManyManyAsString ?? "").ToList();

					// The count here is the number of Rights members with a non-null A, not the
					// size of Rights.
					for (var i = 0; i < sortedManyManyAs.Count; i++)
					{
						manymanyAs[i] = sortedManyManyAs[i];
					}
				}
			}
			return manymanyAs;
		}
		set => manymanyAs = value;
	}

	/// <summary>
	/// Gathers the non-null B references of the Rights records, sorted by ManyManyBsString.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyBs
	{
		get
		{
			if (manymanyBs == null)
			{
				manymanyBs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyBs = Rights.Where(x => x.B != null)
						.Select(x => x.B).AsQueryable()
						.OrderBy(OrderProperty.ManyManyBsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyBs.Count; i++)
					{
						manymanyBs[i] = sortedManyManyBs[i];
					}
				}
			}
			return manymanyBs;
		}
		set => manymanyBs = value;
	}

	/// <summary>
	/// Gathers the C references from Rights, dropping records where C is null.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyCs
	{
		get
		{
			if (manymanyCs == null)
			{
				manymanyCs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyCs = Rights.Where(x => x.C != null)
						.Select(x => x.C).AsQueryable()
						.OrderBy(OrderProperty.ManyManyCsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyCs.Count; i++)
					{
						manymanyCs[i] = sortedManyManyCs[i];
					}
				}
			}
			return manymanyCs;
		}
		set => manymanyCs = value;
	}

	/// <summary>
	/// Built from the D references of the Rights records, in the order given by ManyManyDsString.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyDs
	{
		get
		{
			if (manymanyDs == null)
			{
				manymanyDs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyDs = Rights.Where(x => x.D != null)
						.Select(x => x.D).AsQueryable()
						.OrderBy(OrderProperty.ManyManyDsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyDs.Count; i++)
					{
						manymanyDs[i] = sortedManyManyDs[i];
					}
				}
			}
			return manymanyDs;
		}
		set => manymanyDs = value;
	}

	/// <summary>
	/// Projects E from each Rights record that has one, then sorts and indexes the results.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyEs
	{
		get
		{
			if (manymanyEs == null)
			{
				manymanyEs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyEs = Rights.Where(x => x.E != null)
						.Select(x => x.E).AsQueryable()
						.OrderBy(OrderProperty.ManyManyEsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyEs.Count; i++)
					{
						manymanyEs[i] = sortedManyManyEs[i];
					}
				}
			}
			return manymanyEs;
		}
		set => manymanyEs = value;
	}

	/// <summary>
	/// Collects F from Rights. The filter runs before the sort, so the ordering string only sees
	/// non-null items.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyFs
	{
		get
		{
			if (manymanyFs == null)
			{
				manymanyFs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyFs = Rights.Where(x => x.F != null)
						.Select(x => x.F).AsQueryable()
						.OrderBy(OrderProperty.ManyManyFsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyFs.Count; i++)
					{
						manymanyFs[i] = sortedManyManyFs[i];
					}
				}
			}
			return manymanyFs;
		}
		set => manymanyFs = value;
	}

	/// <summary>
	/// Built from the G references of the Rights records on first read, then cached in manymanyGs.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyGs
	{
		get
		{
			if (manymanyGs == null)
			{
				manymanyGs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyGs = Rights.Where(x => x.G != null)
						.Select(x => x.G).AsQueryable()
						.OrderBy(OrderProperty.ManyManyGsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyGs.Count; i++)
					{
						manymanyGs[i] = sortedManyManyGs[i];
					}
				}
			}
			return manymanyGs;
		}
		set => manymanyGs = value;
	}

	/// <summary>
	/// Projects H out of Rights. Changes to Rights after the first read do not reach this view.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyHs
	{
		get
		{
			if (manymanyHs == null)
			{
				manymanyHs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyHs = Rights.Where(x => x.H != null)
						.Select(x => x.H).AsQueryable()
						.OrderBy(OrderProperty.ManyManyHsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyHs.Count; i++)
					{
						manymanyHs[i] = sortedManyManyHs[i];
					}
				}
			}
			return manymanyHs;
		}
		set => manymanyHs = value;
	}

	[NotMapped]
	public virtual ManyDict ManyManyIs
	{
		get
		{
			if (manymanyIs == null)
			{
				manymanyIs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyIs = Rights.Where(x => x.I != null)
						.Select(x => x.I).AsQueryable()
						.OrderBy(OrderProperty.ManyManyIsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyIs.Count; i++)
					{
						manymanyIs[i] = sortedManyManyIs[i];
					}
				}
			}
			return manymanyIs;
		}
		set => manymanyIs = value;
	}

	/// <summary>
	/// Built from the J references in Rights. The same J held by several records is listed once per
	/// record.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyJs
	{
		get
		{
			if (manymanyJs == null)
			{
				manymanyJs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyJs = Rights.Where(x => x.J != null)
						.Select(x => x.J).AsQueryable()
						.OrderBy(OrderProperty.ManyManyJsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyJs.Count; i++)
					{
						manymanyJs[i] = sortedManyManyJs[i];
					}
				}
			}
			return manymanyJs;
		}
		set => manymanyJs = value;
	}

	/// <summary>
	/// Projects K from Rights and stores the sorted items at positions from 0.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyKs
	{
		get
		{
			if (manymanyKs == null)
			{
				manymanyKs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyKs = Rights.Where(x => x.K != null)
						.Select(x => x.K).AsQueryable()
						.OrderBy(OrderProperty.ManyManyKsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyKs.Count; i++)
					{
						manymanyKs[i] = sortedManyManyKs[i];
					}
				}
			}
			return manymanyKs;
		}
		set => manymanyKs = value;
	}

	/// <summary>
	/// Collects L from the Rights records, skipping those without one.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyLs
	{
		get
		{
			if (manymanyLs == null)
			{
				manymanyLs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyLs = Rights.Where(x => x.L != null)
						.Select(x => x.L).AsQueryable()
						.OrderBy(OrderProperty.ManyManyLsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyLs.Count; i++)
					{
						manymanyLs[i] = sortedManyManyLs[i];
					}
				}
			}
			return manymanyLs;
		}
		set => manymanyLs = value;
	}

	/// <summary>
	/// Built lazily from the M references of the Rights records.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyMs
	{
		get
		{
			if (manymanyMs == null)
			{
				manymanyMs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyMs = Rights.Where(x => x.M != null)
						.Select(x => x.M).AsQueryable()
						.OrderBy(OrderProperty.ManyManyMsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyMs.Count; i++)
					{
						manymanyMs[i] = sortedManyManyMs[i];
					}
				}
			}
			return manymanyMs;
		}
		set => manymanyMs = value;
	}

	/// <summary>
	/// Projects N from Rights, sorted with ManyManyNsString and cached in manymanyNs.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyNs
	{
		get
		{
			if (manymanyNs == null)
			{
				manymanyNs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyNs = Rights.Where(x => x.N != null)
						.Select(x => x.N).AsQueryable()
						.OrderBy(OrderProperty.ManyManyNsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyNs.Count; i++)
					{
						manymanyNs[i] = sortedManyManyNs[i];
					}
				}
			}
			return manymanyNs;
		}
		set => manymanyNs = value;
	}

	/// <summary>
	/// Collects O from the Rights records. A null Rights yields an empty cached view.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyOs
	{
		get
		{
			if (manymanyOs == null)
			{
				manymanyOs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyOs = Rights.Where(x => x.O != null)
						.Select(x => x.O).AsQueryable()
						.OrderBy(OrderProperty.ManyManyOsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyOs.Count; i++)
					{
						manymanyOs[i] = sortedManyManyOs[i];
					}
				}
			}
			return manymanyOs;
		}
		set => manymanyOs = value;
	}

	/// <summary>
	/// Built from the P references of the Rights records on first read.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyPs
	{
		get
		{
			if (manymanyPs == null)
			{
				manymanyPs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyPs = Rights.Where(x => x.P != null)
						.Select(x => x.P).AsQueryable()
						.OrderBy(OrderProperty.ManyManyPsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyPs.Count; i++)
					{
						manymanyPs[i] = sortedManyManyPs[i];
					}
				}
			}
			return manymanyPs;
		}
		set => manymanyPs = value;
	}

	/// <summary>
	/// Projects Q from Rights and indexes the sorted results.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyQs
	{
		get
		{
			if (manymanyQs == null)
			{
				manymanyQs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyQs = Rights.Where(x => x.Q != null)
						.Select(x => x.Q).AsQueryable()
						.OrderBy(OrderProperty.ManyManyQsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyQs.Count; i++)
					{
						manymanyQs[i] = sortedManyManyQs[i];
					}
				}
			}
			return manymanyQs;
		}
		set => manymanyQs = value;
	}

	/// <summary>
	/// Collects R from the Rights records, ordered by ManyManyRsString.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyRs
	{
		get
		{
			if (manymanyRs == null)
			{
				manymanyRs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyRs = Rights.Where(x => x.R != null)
						.Select(x => x.R).AsQueryable()
						.OrderBy(OrderProperty.ManyManyRsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyRs.Count; i++)
					{
						manymanyRs[i] = sortedManyManyRs[i];
					}
				}
			}
			return manymanyRs;
		}
		set => manymanyRs = value;
	}

	/// <summary>
	/// Built from the S references in Rights, dropping null ones before sorting.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManySs
	{
		get
		{
			if (manymanySs == null)
			{
				manymanySs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManySs = Rights.Where(x => x.S != null)
						.Select(x => x.S).AsQueryable()
						.OrderBy(OrderProperty.ManyManySsString ?? "").ToList();

					for (var i = 0; i < sortedManyManySs.Count; i++)
					{
						manymanySs[i] = sortedManyManySs[i];
					}
				}
			}
			return manymanySs;
		}
		set => manymanySs = value;
	}

	/// <summary>
	/// Projects T from Rights. Reset the property to null to rebuild it.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyTs
	{
		get
		{
			if (manymanyTs == null)
			{
				manymanyTs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyTs = Rights.Where(x => x.T != null)
						.Select(x => x.T).AsQueryable()
						.OrderBy(OrderProperty.ManyManyTsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyTs.Count; i++)
					{
						manymanyTs[i] = sortedManyManyTs[i];
					}
				}
			}
			return manymanyTs;
		}
		set => manymanyTs = value;
	}

	/// <summary>
	/// Collects the U references of the Rights records, sorted and indexed from 0.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyUs
	{
		get
		{
			if (manymanyUs == null)
			{
				manymanyUs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyUs = Rights.Where(x => x.U != null)
						.Select(x => x.U).AsQueryable()
						.OrderBy(OrderProperty.ManyManyUsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyUs.Count; i++)
					{
						manymanyUs[i] = sortedManyManyUs[i];
					}
				}
			}
			return manymanyUs;
		}
		set => manymanyUs = value;
	}

	/// <summary>
	/// Built from the V references of the Rights records, cached after the first read.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyVs
	{
		get
		{
			if (manymanyVs == null)
			{
				manymanyVs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyVs = Rights.Where(x => x.V != null)
						.Select(x => x.V).AsQueryable()
						.OrderBy(OrderProperty.ManyManyVsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyVs.Count; i++)
					{
						manymanyVs[i] = sortedManyManyVs[i];
					}
				}
			}
			return manymanyVs;
		}
		set => manymanyVs = value;
	}

	/// <summary>
	/// Projects W from Rights using ManyManyWsString as the ordering.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyWs
	{
		get
		{
			if (manymanyWs == null)
			{
				manymanyWs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyWs = Rights.Where(x => x.W != null)
						.Select(x => x.W).AsQueryable()
						.OrderBy(OrderProperty.ManyManyWsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyWs.Count; i++)
					{
						manymanyWs[i] = sortedManyManyWs[i];
					}
				}
			}
			return manymanyWs;
		}
		set => manymanyWs = value;
	}

	/// <summary>
	/// Collects X from the Rights records that have one.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyXs
	{
		get
		{
			if (manymanyXs == null)
			{
				manymanyXs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyXs = Rights.Where(x => x.X != null)
						.Select(x => x.X).AsQueryable()
						.OrderBy(OrderProperty.ManyManyXsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyXs.Count; i++)
					{
						manymanyXs[i] = sortedManyManyXs[i];
					}
				}
			}
			return manymanyXs;
		}
		set => manymanyXs = value;
	}

	/// <summary>
	/// Built from the Y references of the Rights records, ordered and stored by position.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyYs
	{
		get
		{
			if (manymanyYs == null)
			{
				manymanyYs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyYs = Rights.Where(x => x.Y != null)
						.Select(x => x.Y).AsQueryable()
						.OrderBy(OrderProperty.ManyManyYsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyYs.Count; i++)
					{
						manymanyYs[i] = sortedManyManyYs[i];
					}
				}
			}
			return manymanyYs;
		}
		set => manymanyYs = value;
	}

	/// <summary>
	/// Last Rights-based view, gathering the non-null Z references.
	/// </summary>
	[NotMapped]
	public virtual ManyDict ManyManyZs
	{
		get
		{
			if (manymanyZs == null)
			{
				manymanyZs = new ManyDict();

				if (Rights != null)
				{
					var sortedManyManyZs = Rights.Where(x => x.Z != null)
						.Select(x => x.Z).AsQueryable()
						.OrderBy(OrderProperty.ManyManyZsString ?? "").ToList();

					for (var i = 0; i < sortedManyManyZs.Count; i++)
					{
						manymanyZs[i] = sortedManyManyZs[i];
					}
				}
			}
			return manymanyZs;
		}
		set => manymanyZs = value;
	}

	/// <summary>
	/// Mirrors ManyManyAs but reads Lefts instead of Rights and takes its ordering from
	/// PManyManyAsString.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyAs
	{
		get
		{
			if (pManyManyAs == null)
			{
				pManyManyAs = new ManyDict();

				// Only a null Lefts is guarded against. Members whose A is null are filtered out
				// below.
				if (Lefts != null)
				{
					// Example: if Lefts has three records and only the first and third carry an A,
					// index 0 and index 1 hold those two A values in the order set by
					// PManyManyAsString.
					var sortedPManyManyAs = Lefts.Where(x => x.A != null)
						.Select(x => x.A).AsQueryable()
						.OrderBy(OrderProperty.PManyManyAsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyAs.Count; i++)
					{
						pManyManyAs[i] = sortedPManyManyAs[i];
					}
				}
			}
			return pManyManyAs;
		}
		set => pManyManyAs = value;
	}

	/// <summary>
	/// Gathers the non-null B references of the Lefts records.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyBs
	{
		get
		{
			if (pManyManyBs == null)
			{
				pManyManyBs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyBs = Lefts.Where(x => x.B != null)
						.Select(x => x.B).AsQueryable()
						.OrderBy(OrderProperty.PManyManyBsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyBs.Count; i++)
					{
						pManyManyBs[i] = sortedPManyManyBs[i];
					}
				}
			}
			return pManyManyBs;
		}
		set => pManyManyBs = value;
	}

	/// <summary>
	/// Collects C from Lefts, sorted with PManyManyCsString.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyCs
	{
		get
		{
			if (pManyManyCs == null)
			{
				pManyManyCs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyCs = Lefts.Where(x => x.C != null)
						.Select(x => x.C).AsQueryable()
						.OrderBy(OrderProperty.PManyManyCsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyCs.Count; i++)
					{
						pManyManyCs[i] = sortedPManyManyCs[i];
					}
				}
			}
			return pManyManyCs;
		}
		set => pManyManyCs = value;
	}

	/// <summary>
	/// Built from the D references in Lefts on first read.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyDs
	{
		get
		{
			if (pManyManyDs == null)
			{
				pManyManyDs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyDs = Lefts.Where(x => x.D != null)
						.Select(x => x.D).AsQueryable()
						.OrderBy(OrderProperty.PManyManyDsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyDs.Count; i++)
					{
						pManyManyDs[i] = sortedPManyManyDs[i];
					}
				}
			}
			return pManyManyDs;
		}
		set => pManyManyDs = value;
	}

	/// <summary>
	/// Projects E from the Lefts records and caches the sorted result.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyEs
	{
		get
		{
			if (pManyManyEs == null)
			{
				pManyManyEs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyEs = Lefts.Where(x => x.E != null)
						.Select(x => x.E).AsQueryable()
						.OrderBy(OrderProperty.PManyManyEsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyEs.Count; i++)
					{
						pManyManyEs[i] = sortedPManyManyEs[i];
					}
				}
			}
			return pManyManyEs;
		}
		set => pManyManyEs = value;
	}

	/// <summary>
	/// Collects F from Lefts. Repeated references are kept, one entry per record.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyFs
	{
		get
		{
			if (pManyManyFs == null)
			{
				pManyManyFs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyFs = Lefts.Where(x => x.F != null)
						.Select(x => x.F).AsQueryable()
						.OrderBy(OrderProperty.PManyManyFsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyFs.Count; i++)
					{
						pManyManyFs[i] = sortedPManyManyFs[i];
					}
				}
			}
			return pManyManyFs;
		}
		set => pManyManyFs = value;
	}

	/// <summary>
	/// Built from the G references of the Lefts records.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyGs
	{
		get
		{
			if (pManyManyGs == null)
			{
				pManyManyGs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyGs = Lefts.Where(x => x.G != null)
						.Select(x => x.G).AsQueryable()
						.OrderBy(OrderProperty.PManyManyGsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyGs.Count; i++)
					{
						pManyManyGs[i] = sortedPManyManyGs[i];
					}
				}
			}
			return pManyManyGs;
		}
		set => pManyManyGs = value;
	}

	/// <summary>
	/// Projects H from Lefts, ordered by PManyManyHsString.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyHs
	{
		get
		{
			if (pManyManyHs == null)
			{
				pManyManyHs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyHs = Lefts.Where(x => x.H != null)
						.Select(x => x.H).AsQueryable()
						.OrderBy(OrderProperty.PManyManyHsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyHs.Count; i++)
					{
						pManyManyHs[i] = sortedPManyManyHs[i];
					}
				}
			}
			return pManyManyHs;
		}
		set => pManyManyHs = value;
	}

	[NotMapped]
	public virtual ManyDict PManyManyIs
	{
		get
		{
			if (pManyManyIs == null)
			{
				pManyManyIs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyIs = Lefts.Where(x => x.I != null)
						.Select(x => x.I).AsQueryable()
						.OrderBy(OrderProperty.PManyManyIsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyIs.Count; i++)
					{
						pManyManyIs[i] = sortedPManyManyIs[i];
					}
				}
			}
			return pManyManyIs;
		}
		set => pManyManyIs = value;
	}

	/// <summary>
	/// Built from J in Lefts. Changes to Lefts after the first read are not reflected.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyJs
	{
		get
		{
			if (pManyManyJs == null)
			{
				pManyManyJs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyJs = Lefts.Where(x => x.J != null)
						.Select(x => x.J).AsQueryable()
						.OrderBy(OrderProperty.PManyManyJsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyJs.Count; i++)
					{
						pManyManyJs[i] = sortedPManyManyJs[i];
					}
				}
			}
			return pManyManyJs;
		}
		set => pManyManyJs = value;
	}

	/// <summary>
	/// Projects K from Lefts and stores the items at positions from 0.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyKs
	{
		get
		{
			if (pManyManyKs == null)
			{
				pManyManyKs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyKs = Lefts.Where(x => x.K != null)
						.Select(x => x.K).AsQueryable()
						.OrderBy(OrderProperty.PManyManyKsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyKs.Count; i++)
					{
						pManyManyKs[i] = sortedPManyManyKs[i];
					}
				}
			}
			return pManyManyKs;
		}
		set => pManyManyKs = value;
	}

	/// <summary>
	/// Collects L from Lefts with the PManyManyLsString ordering.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyLs
	{
		get
		{
			if (pManyManyLs == null)
			{
				pManyManyLs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyLs = Lefts.Where(x => x.L != null)
						.Select(x => x.L).AsQueryable()
						.OrderBy(OrderProperty.PManyManyLsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyLs.Count; i++)
					{
						pManyManyLs[i] = sortedPManyManyLs[i];
					}
				}
			}
			return pManyManyLs;
		}
		set => pManyManyLs = value;
	}

	/// <summary>
	/// Built lazily from the M references of the Lefts records.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyMs
	{
		get
		{
			if (pManyManyMs == null)
			{
				pManyManyMs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyMs = Lefts.Where(x => x.M != null)
						.Select(x => x.M).AsQueryable()
						.OrderBy(OrderProperty.PManyManyMsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyMs.Count; i++)
					{
						pManyManyMs[i] = sortedPManyManyMs[i];
					}
				}
			}
			return pManyManyMs;
		}
		set => pManyManyMs = value;
	}

	/// <summary>
	/// Projects N from Lefts and caches the result in pManyManyNs.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyNs
	{
		get
		{
			if (pManyManyNs == null)
			{
				pManyManyNs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyNs = Lefts.Where(x => x.N != null)
						.Select(x => x.N).AsQueryable()
						.OrderBy(OrderProperty.PManyManyNsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyNs.Count; i++)
					{
						pManyManyNs[i] = sortedPManyManyNs[i];
					}
				}
			}
			return pManyManyNs;
		}
		set => pManyManyNs = value;
	}

	/// <summary>
	/// Collects O from Lefts. A null Lefts gives an empty view.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyOs
	{
		get
		{
			if (pManyManyOs == null)
			{
				pManyManyOs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyOs = Lefts.Where(x => x.O != null)
						.Select(x => x.O).AsQueryable()
						.OrderBy(OrderProperty.PManyManyOsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyOs.Count; i++)
					{
						pManyManyOs[i] = sortedPManyManyOs[i];
					}
				}
			}
			return pManyManyOs;
		}
		set => pManyManyOs = value;
	}

	/// <summary>
	/// Built from the P references of the Lefts records.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyPs
	{
		get
		{
			if (pManyManyPs == null)
			{
				pManyManyPs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyPs = Lefts.Where(x => x.P != null)
						.Select(x => x.P).AsQueryable()
						.OrderBy(OrderProperty.PManyManyPsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyPs.Count; i++)
					{
						pManyManyPs[i] = sortedPManyManyPs[i];
					}
				}
			}
			return pManyManyPs;
		}
		set => pManyManyPs = value;
	}

	/// <summary>
	/// Projects Q from Lefts and indexes the sorted items.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyQs
	{
		get
		{
			if (pManyManyQs == null)
			{
				pManyManyQs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyQs = Lefts.Where(x => x.Q != null)
						.Select(x => x.Q).AsQueryable()
						.OrderBy(OrderProperty.PManyManyQsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyQs.Count; i++)
					{
						pManyManyQs[i] = sortedPManyManyQs[i];
					}
				}
			}
			return pManyManyQs;
		}
		set => pManyManyQs = value;
	}

	/// <summary>
	/// Collects R from Lefts, ordered by PManyManyRsString.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyRs
	{
		get
		{
			if (pManyManyRs == null)
			{
				pManyManyRs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyRs = Lefts.Where(x => x.R != null)
						.Select(x => x.R).AsQueryable()
						.OrderBy(OrderProperty.PManyManyRsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyRs.Count; i++)
					{
						pManyManyRs[i] = sortedPManyManyRs[i];
					}
				}
			}
			return pManyManyRs;
		}
		set => pManyManyRs = value;
	}

	/// <summary>
	/// Built from the S references in Lefts, dropping null ones first.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManySs
	{
		get
		{
			if (pManyManySs == null)
			{
				pManyManySs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManySs = Lefts.Where(x => x.S != null)
						.Select(x => x.S).AsQueryable()
						.OrderBy(OrderProperty.PManyManySsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManySs.Count; i++)
					{
						pManyManySs[i] = sortedPManyManySs[i];
					}
				}
			}
			return pManyManySs;
		}
		set => pManyManySs = value;
	}

	/// <summary>
	/// Projects T from Lefts. Assign null to force a rebuild.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyTs
	{
		get
		{
			if (pManyManyTs == null)
			{
				pManyManyTs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyTs = Lefts.Where(x => x.T != null)
						.Select(x => x.T).AsQueryable()
						.OrderBy(OrderProperty.PManyManyTsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyTs.Count; i++)
					{
						pManyManyTs[i] = sortedPManyManyTs[i];
					}
				}
			}
			return pManyManyTs;
		}
		set => pManyManyTs = value;
	}

	/// <summary>
	/// Collects U from the Lefts records and sorts it.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyUs
	{
		get
		{
			if (pManyManyUs == null)
			{
				pManyManyUs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyUs = Lefts.Where(x => x.U != null)
						.Select(x => x.U).AsQueryable()
						.OrderBy(OrderProperty.PManyManyUsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyUs.Count; i++)
					{
						pManyManyUs[i] = sortedPManyManyUs[i];
					}
				}
			}
			return pManyManyUs;
		}
		set => pManyManyUs = value;
	}

	/// <summary>
	/// Built from the V references of the Lefts records.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyVs
	{
		get
		{
			if (pManyManyVs == null)
			{
				pManyManyVs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyVs = Lefts.Where(x => x.V != null)
						.Select(x => x.V).AsQueryable()
						.OrderBy(OrderProperty.PManyManyVsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyVs.Count; i++)
					{
						pManyManyVs[i] = sortedPManyManyVs[i];
					}
				}
			}
			return pManyManyVs;
		}
		set => pManyManyVs = value;
	}

	/// <summary>
	/// Projects W from Lefts with the PManyManyWsString ordering.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyWs
	{
		get
		{
			if (pManyManyWs == null)
			{
				pManyManyWs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyWs = Lefts.Where(x => x.W != null)
						.Select(x => x.W).AsQueryable()
						.OrderBy(OrderProperty.PManyManyWsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyWs.Count; i++)
					{
						pManyManyWs[i] = sortedPManyManyWs[i];
					}
				}
			}
			return pManyManyWs;
		}
		set => pManyManyWs = value;
	}

	/// <summary>
	/// Collects X from Lefts, skipping records without one.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyXs
	{
		get
		{
			if (pManyManyXs == null)
			{
				pManyManyXs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyXs = Lefts.Where(x => x.X != null)
						.Select(x => x.X).AsQueryable()
						.OrderBy(OrderProperty.PManyManyXsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyXs.Count; i++)
					{
						pManyManyXs[i] = sortedPManyManyXs[i];
					}
				}
			}
			return pManyManyXs;
		}
		set => pManyManyXs = value;
	}

	/// <summary>
	/// Built from the Y references of the Lefts records.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyYs
	{
		get
		{
			if (pManyManyYs == null)
			{
				pManyManyYs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyYs = Lefts.Where(x => x.Y != null)
						.Select(x => x.Y).AsQueryable()
						.OrderBy(OrderProperty.PManyManyYsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyYs.Count; i++)
					{
						pManyManyYs[i] = sortedPManyManyYs[i];
					}
				}
			}
			return pManyManyYs;
		}
		set => pManyManyYs = value;
	}

	/// <summary>
	/// Last Lefts-based view, gathering the non-null Z references.
	/// </summary>
	[NotMapped]
	public virtual ManyDict PManyManyZs
	{
		get
		{
			if (pManyManyZs == null)
			{
				pManyManyZs = new ManyDict();

				if (Lefts != null)
				{
					var sortedPManyManyZs = Lefts.Where(x => x.Z != null)
						.Select(x => x.Z).AsQueryable()
						.OrderBy(OrderProperty.PManyManyZsString ?? "").ToList();

					for (var i = 0; i < sortedPManyManyZs.Count; i++)
					{
						pManyManyZs[i] = sortedPManyManyZs[i];
					}
				}
			}
			return pManyManyZs;
		}
		set => pManyManyZs = value;
	}

	/// <summary>
	/// Not mapped, so it must be assigned in code after loading. Until it is set, every view falls
	/// back to a new OrderPropertySet for its ordering text.
	/// </summary>
	[NotMapped]
	public Table Table { get; set; }

	/// <summary>
	/// Evaluated on every access with no caching. When Table or its Ex is null, each read creates a
	/// new OrderPropertySet, so values set on the returned object are not kept.
	/// </summary>
	[NotMapped]
	public OrderPropertySet OrderProperty =>
		Table?.Ex?.OrderPropertySet ?? new OrderPropertySet();
	
	/// <summary>
	/// Concurrency Tracker; cannot be ignored or removed.
	/// DO NOT MANUALLY EDIT.
	/// This is managed by entity framework.
	/// </summary>
	[Timestamp]
	public uint Version { get; set; }

	/// <summary>
	/// Caches for ManyAs to ManyZs. Null means not yet built, so the next read of the matching
	/// property builds it.
	/// </summary>
	private ManyDict manyAs;
	private ManyDict manyBs;
	private ManyDict manyCs;
	private ManyDict manyDs;
	private ManyDict manyEs;
	private ManyDict manyFs;
	private ManyDict manyGs;
	private ManyDict manyHs;
	private ManyDict manyIs;
	private ManyDict manyJs;
	private ManyDict manyKs;
	private ManyDict manyLs;
	private ManyDict manyMs;
	private ManyDict manyNs;
	private ManyDict manyOs;
	private ManyDict manyPs;
	private ManyDict manyQs;
	private ManyDict manyRs;
	private ManyDict manySs;
	private ManyDict manyTs;
	private ManyDict manyUs;
	private ManyDict manyVs;
	private ManyDict manyWs;
	private ManyDict manyXs;
	private ManyDict manyYs;
	private ManyDict manyZs;

	/// <summary>
	/// Caches for the Rights-based views, filled on first read and replaced only through the
	/// setters.
	/// </summary>
	private ManyDict manymanyAs;
	private ManyDict manymanyBs;
	private ManyDict manymanyCs;
	private ManyDict manymanyDs;
	private ManyDict manymanyEs;
	private ManyDict manymanyFs;
	private ManyDict manymanyGs;
	private ManyDict manymanyHs;
	private ManyDict manymanyIs;
	private ManyDict manymanyJs;
	private ManyDict manymanyKs;
	private ManyDict manymanyLs;
	private ManyDict manymanyMs;
	private ManyDict manymanyNs;
	private ManyDict manymanyOs;
	private ManyDict manymanyPs;
	private ManyDict manymanyQs;
	private ManyDict manymanyRs;
	private ManyDict manymanySs;
	private ManyDict manymanyTs;
	private ManyDict manymanyUs;
	private ManyDict manymanyVs;
	private ManyDict manymanyWs;
	private ManyDict manymanyXs;
	private ManyDict manymanyYs;
	private ManyDict manymanyZs;

	/// <summary>
	/// Caches for the Lefts-based views. Like the others, they are plain fields and are not mapped,
	/// since only properties are.
	/// </summary>
	private ManyDict pManyManyAs;
	private ManyDict pManyManyBs;
	private ManyDict pManyManyCs;
	private ManyDict pManyManyDs;
	private ManyDict pManyManyEs;
	private ManyDict pManyManyFs;
	private ManyDict pManyManyGs;
	private ManyDict pManyManyHs;
	private ManyDict pManyManyIs;
	private ManyDict pManyManyJs;
	private ManyDict pManyManyKs;
	private ManyDict pManyManyLs;
	private ManyDict pManyManyMs;
	private ManyDict pManyManyNs;
	private ManyDict pManyManyOs;
	private ManyDict pManyManyPs;
	private ManyDict pManyManyQs;
	private ManyDict pManyManyRs;
	private ManyDict pManyManySs;
	private ManyDict pManyManyTs;
	private ManyDict pManyManyUs;
	private ManyDict pManyManyVs;
	private ManyDict pManyManyWs;
	private ManyDict pManyManyXs;
	private ManyDict pManyManyYs;
	private ManyDict pManyManyZs;

	/// <summary>
	/// Other Base records that the ManyMany views project letters from. Typed as IList, so any list
	/// implementation can be assigned.
	/// </summary>
	public virtual IList<Base> Rights { get; set; }

	/// <summary>
	/// A List of BaseBase items. The views in this class do not read it.
	/// </summary>
	public virtual List<BaseBase> BaseBaseLefts { get; set; }

	/// <summary>
	/// Other Base records that the PManyMany views draw from. Typed as ICollection, which the LINQ
	/// calls in those views accept as an enumerable.
	/// </summary>
	public virtual ICollection<Base> Lefts { get; set; }

	/// <summary>
	/// A second BaseBase list, paired by name with BaseBaseLefts. Like that list, it is not read by
	/// any view here.
	/// </summary>
	public virtual List<BaseBase> BaseBaseRights { get; set; }

}
