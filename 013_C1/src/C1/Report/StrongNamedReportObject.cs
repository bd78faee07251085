using System;
using C1.Document;

namespace C1.Report {
	/// <summary>
	/// Represents a report object with a Name property.
	/// </summary>
	public abstract class StrongNamedReportObject : ReportObject {
		/// <summary>
		/// Empty names are refused; a name held by another object in the same index is refused, but
		/// the object's own current name is accepted.
		/// </summary>
		internal override void OnNameChanging(string a) {
			if (string.IsNullOrEmpty(a)) {
				throw new Exception(string.Format(C1.Document.Strings.NameCantBeNullOrEmpty, GetType().Name));
			}

			// verify unique name
			var sc = NameIndex;
			// An object without a name index checks only for an empty name.
			if (sc != null) {
				var index = sc.IndexOfName(a);
				if (index >= 0 && sc[index] != (object)this) {
					throw new Exception(string.Format(C1.Document.Strings.NameAlreadyExists, GetType().Name, a));
				}
			}
		}

		internal abstract INamedIndex NameIndex { get; }

		// default ctor
		///<summary>
		///Initializes a new instance of the StrongNamedReportObject class.
		///</summary>
		protected StrongNamedReportObject() : base() {
		}
	}
}
