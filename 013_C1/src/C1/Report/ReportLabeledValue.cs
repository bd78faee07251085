/*
 * Holds one allowed parameter value and its display label as two script values, and reports edits
 * to the owning report through NotifyChanged. It is set as owner of both script values and
 * implements IScriptContextProvider, exposing the report's script context (or null when there is
 * no report) and turning OnChanged into a definition-changed notice.
 */
using C1.Document;
using C1.Document.Serialization;

namespace C1.Report {
	/// <summary>
	/// Represents an allowed value with an optional display string for a report parameter.
	/// </summary>
	public class ReportLabeledValue : IOwnedObject, ICloneableObject, IC1Serializable, IScriptContextProvider {
		private ReportLabeledValues  _owner;
		private ScriptObjectValue  _value;
		private ScriptStringValue  _label;

		public ReportLabeledValue() {
			_value = new ScriptObjectValue() { Owner = this };
			_label = new ScriptStringValue() { Owner = this };
		}

		/// <summary>
		/// Assigns straight to the script values without NotifyChanged; a new item has no owner
		/// yet, so ParentReport would be null anyway.
		/// </summary>
		public ReportLabeledValue(object value, string label) : this() {
			_value.Value = value;
			_label.Value = label;
		}

		#region implementation
		internal void NotifyChanged() {
			// notify for change in report definition
			var report = ParentReport;
			report?.OnReportDefinitionChanged();
		}
		#endregion

		public void AssignFrom(ReportLabeledValue source) {
			_value.AssignFrom(source._value);
			_label.AssignFrom(source._label);
		}

		public ReportLabeledValues Owner => _owner;
		/// <summary>
		/// Walks collection, then definition, then parameter with no null checks, so it needs an
		/// item already placed in an owned collection, unlike ParentReport.
		/// </summary>
		public ReportParameter Parameter => _owner.Owner.Owner;
		public FlexReport ParentReport => _owner?.Report;

		public ScriptObjectValue Value {
			get => _value;
			set {
				// Notifies only when SetProp returns true.
				if (_value.SetProp(value))
					NotifyChanged();
			}
		}

		public ScriptStringValue Label {
			get => _label;
			set {
				if (_label.SetProp(value))
					NotifyChanged();
			}
		}

		object IOwnedObject.Owner {
			get => _owner;
			// Any owner that is not a ReportLabeledValues throws InvalidCastException here.
			set { _owner = (ReportLabeledValues)value; }
		}

		/// <summary>
		/// Cloning creates an empty item, then copies value and label into it through AssignFrom.
		/// </summary>
		object ICloneableObject.CreateSame() {
			return new ReportLabeledValue();
		}

		void ICloneableObject.AssignFrom(object a) {
			AssignFrom((ReportLabeledValue)a);
		}

		void IC1Serializable.Serialize(C1WriterBase a) {
			_Serializer.Serialize(a, this);
		}

		void IC1Serializable.Deserialize(C1ReaderBase a) {
			_Serializer.Deserialize(a, this);
		}

		void IC1Serializable.ReadProp(C1ReaderBase a) {
		}

		#region IScriptContextProvider explicit implementation

		C1.Report.ScriptEngine.ReportScriptContextBase IScriptContextProvider.ScriptContext {
			get { return ParentReport != null ? ParentReport.ScriptContext : null; }
		}

		void IScriptContextProvider.OnChanged(object sender) {
			NotifyChanged();
		}

		#endregion

		#region serialization
		private static readonly LabeledValuePropsTable _Serializer = new LabeledValuePropsTable();
		class LabeledValuePropsTable : C1PropsTable<ReportLabeledValue> {
			private const string VALUE = "Value";
			private const string LABEL = "Label";

			public LabeledValuePropsTable() {
				// Reading fills the existing script value instances rather than replacing them, so
				// their owner link survives.
				RegisterProp(VALUE,
					(w, o) => w.WriteObject(VALUE, o._value, false, false),
					(r, o) => r.ReadObject(o._value));
				RegisterProp(LABEL,
					(w, o) => w.WriteObject(LABEL, o._label, false, false),
					(r, o) => r.ReadObject(o._label));
			}
		}
		#endregion
	}
}
