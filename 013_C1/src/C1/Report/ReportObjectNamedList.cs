/*
 * A list of strongly named report objects that rejects null items and names already present,
 * matched case-insensitively, and serves name lookups through INamedIndex.
 */
using System;
using C1.Document;

namespace C1.Report {
	public abstract class ReportObjectNamedList<TItem> : ReportObjectList<TItem>, INamedIndex where TItem : StrongNamedReportObject {
		#region ** relaunch/undo support overrides
		internal override void AddAndNotify(TItem a) {
			if (a == null) {
				throw new ArgumentException();
			}

			// warn user when item has this name.
			if (IndexByName(a.Name) >= 0) {
				throw new Exception(string.Format(C1.Document.Strings.NameAlreadyExists, a.GetType().Name, a.Name));
			}

			// add it
			base.AddAndNotify(a);
		}
		#endregion

		#region ** INamedIndex
		int INamedIndex.IndexOfName(string a) {
			return IndexByName(a);
		}

		object INamedIndex.this[int a] => this[a];
		#endregion
	}
}
