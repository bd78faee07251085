using C1.Document;
using C1.Document.Serialization;
using C1.Report.ScriptEngine;

namespace C1.Report {
	/// <summary>
	/// Represents a binding whose query results provide both underlying database values and display strings for report parameter.
	/// </summary>
	public class BoundLabeledValues : IC1Serializable {
		private AllowedValuesDefinition  _owner;
		private string  _dataSourceName;
		private string  _valueExpression;
		private string  _labelExpression;

		internal BoundLabeledValues(AllowedValuesDefinition a) {
			_owner = a;
		}

		#region implementation
		/// <summary>
		/// Saved only when at least one of the three strings is set, so an empty binding leaves
		/// nothing in the file.
		/// </summary>
		internal bool ShouldSerialize() {
			return !string.IsNullOrEmpty(_dataSourceName) ||
				!string.IsNullOrEmpty(_valueExpression) ||
				!string.IsNullOrEmpty(_labelExpression);
		}

		/// <summary>
		/// Clears the fields directly, so no change notice is raised.
		/// </summary>
		internal void Reset() {
			_dataSourceName = null;
			_valueExpression = null;
			_labelExpression = null;
		}

		internal void NotifyChanged() {
			// notify for change in report definition
			var report = ParentReport;
			report?.OnReportDefinitionChanged();
		}

		/// <summary>
		/// The parameter counts as used only when the binding is complete and resolves, and then
		/// either the query references it or either expression names it as an identifier.
		/// </summary>
		internal bool IsParameterUsed(ReportParameter a) {
			if (string.IsNullOrEmpty(_dataSourceName))
				return false;

			if (string.IsNullOrEmpty(_valueExpression) || string.IsNullOrEmpty(_labelExpression))
				return false;

			var ds = DataSource;
			if (ds == null)
				return false;

			if (ds.IsParameterReferenced(a))
				return true;

			return StringParser.ContainsIdent(_valueExpression, a.Name) || StringParser.ContainsIdent(_labelExpression, a.Name);
		}
		#endregion

		/// <summary>
		/// Copies the fields without notifying the report.
		/// </summary>
		public void AssignFrom(BoundLabeledValues source) {
			_dataSourceName = source._dataSourceName;
			_valueExpression = source._valueExpression;
			_labelExpression = source._labelExpression;
		}

		/// <summary>
		/// Returns a reference to the parent AllowedValuesDefinition object.
		/// </summary>
		public AllowedValuesDefinition Owner => _owner;

		/// <summary>
		/// Returns a reference to the report parameter that owns this object.
		/// </summary>
		public ReportParameter Parameter => _owner.Owner;

		/// <summary>
		/// Returns a reference to the report being edited by this object.
		/// </summary>
		public FlexReport ParentReport => Parameter?.ParentReport;

		/// <summary>
		/// Returns a reference to the report data source whose query results provide values and display strings for this report parameter.
		/// </summary>
		public DataSource DataSource {
			get {
				// The name is looked up again on every read, so renaming or removing the data
				// source breaks the link without notice.
				if (string.IsNullOrEmpty(_dataSourceName) || ParentReport == null)
					return null;

				return ParentReport.DataSources.FindByName(_dataSourceName);
			}
		}

		/// <summary>
		/// Gets or sets a value containing the data source name whose query results provide values and display strings for this report parameter.
		/// </summary>
		public string DataSourceName {
			get { return _dataSourceName; }
			set {
				// Plain string equality, so a case-only change still counts as a change and
				// notifies.
				if (_dataSourceName == value) return;
				_dataSourceName = value;
				NotifyChanged();
			}
		}

		/// <summary>
		/// Gets or sets a value containing the database field name whose query results provide the values for this report parameter.
		/// Note that the value must be an expression and it should not be surrounded by {}. For example: "[ID]".
		/// </summary>
		public string ValueExpression {
			get { return _valueExpression; }
			set {
				if (_valueExpression == value) return;
				_valueExpression = value;
				NotifyChanged();
			}
		}

		/// <summary>
		/// Gets or sets a value containing the database field name whose query results provide the display strings for this report parameter.
		/// Note that the value must be an expression and it should not be surrounded by {}. For example: "[Name]".
		/// </summary>
		public string LabelExpression {
			get { return _labelExpression; }
			set {
				if (_labelExpression == value) return;
				_labelExpression = value;
				NotifyChanged();
			}
		}

		void IC1Serializable.Serialize(C1WriterBase a) {
			_Serializer.Serialize(a, this);
		}

		void IC1Serializable.Deserialize(C1ReaderBase a) {
			_Serializer.Deserialize(a, this);
		}

		void IC1Serializable.ReadProp(C1ReaderBase a) {
		}

		#region serialization

		private static readonly BoundLabeledValuesPropsTable _Serializer = new BoundLabeledValuesPropsTable();
		class BoundLabeledValuesPropsTable : C1PropsTable<BoundLabeledValues> {
			private const string DATA_SOURCE_NAME = "DataSourceName";
			private const string VALUE_EXPRESSION = "ValueExpression";
			private const string LABEL_EXPRESSION = "LabelExpression";

			public BoundLabeledValuesPropsTable() {
				RegisterProp(DATA_SOURCE_NAME,
					(w, o) => w.WriteIfNotNullOrEmpty(DATA_SOURCE_NAME, o._dataSourceName),
					(r, o) => o._dataSourceName = r.ReadString());
				RegisterProp(VALUE_EXPRESSION,
					(w, o) => w.WriteString(VALUE_EXPRESSION, o._valueExpression),
					(r, o) => o._valueExpression = r.ReadString());
				RegisterProp(LABEL_EXPRESSION,
					(w, o) => w.WriteString(LABEL_EXPRESSION, o._labelExpression),
					(r, o) => o._labelExpression = r.ReadString());
			}
		}
		#endregion
	}
}
