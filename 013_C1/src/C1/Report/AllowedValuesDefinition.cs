using System;
using System.Collections;
using C1.Document;
using C1.Document.Serialization;
using C1.Report.ScriptEngine;

namespace C1.Report {
	/// <summary>
	/// Represents a list of allowable values bound or otherwise supplied for a report parameter.
	/// </summary>
	public class AllowedValuesDefinition : IC1Serializable {
		private ReportParameter  _owner;
		private BoundLabeledValues  _binding;
		private ReportLabeledValues  _values;

		internal AllowedValuesDefinition(ReportParameter a) {
			_owner = a;
			_binding = new BoundLabeledValues(this);
			_values = new ReportLabeledValues(this);
		}

		#region implementation
		internal bool ShouldSerialize() {
			// Explicit values or a set binding each justify saving the definition.
			return _binding.ShouldSerialize() || _values.Count > 0;
		}

		internal void ResetBindingAndValues() {
			_binding.Reset();

			_values.Clear();
		}

		/// <summary>
		/// Multi-value inputs accept everything; an empty value is allowed only when nullable; a
		/// string that prints empty is refused unless blanks are allowed.
		/// </summary>
		private bool IsValueAllowed(ReportParameter a, object b) {
			if (a.MultiValue) {
				return true;
			}

			if (Utils.IsEmpty(b)) {
				return a.Nullable;
			}

			if (a.DataType == ParameterType.String && !a.AllowBlank && string.IsNullOrEmpty(a.ParentReport.ScriptContext.ValueToString(b))) {
				return false;
			}

			return true;
		}

		internal System.Collections.Generic.IList<LabeledValue> GetLabeledValues() {
			var param = Owner;

			// use explicit allowed values list
			if (_values.Count > 0) {
				var labeledValues = new System.Collections.Generic.List<LabeledValue>();
				for (int n = 0; n < _values.Count; n++) {
					var labeledValue = _values[n];

					// evaluate value
					labeledValue.Value.Deinit();
					labeledValue.Value.ResetValue();
					object val = labeledValue.Value.Value;
					// A refused value skips its label, which is not evaluated.
					if (!IsValueAllowed(param, val)) {
						continue;
					}
					// evaluate label
					labeledValue.Label.Deinit();
					labeledValue.Label.ResetValue();

					labeledValues.Add(new LabeledValue(this._owner, val, labeledValue.Label.Value));
				}
				return labeledValues;
			}

			var ds = _binding.DataSource;
			if (ds == null || string.IsNullOrEmpty(_binding.ValueExpression) || string.IsNullOrEmpty(_binding.LabelExpression)) {
				// Null means no choices are defined, unlike an empty array, which means a query
				// returned no rows.
				return null;
			}

			// The data source is always closed in the finally, even on an early return or an
			// error.
			ds.Open(null);
			try {
				var dh = ds.DataHandler;
				dh.MoveFirst();

				if (dh.EOF()) {
					return new LabeledValue[0]; // no data!
				}

				var sc = Owner.ParentReport.ScriptContext;
				// The scope makes field names in the expressions resolve against the current row;
				// it is popped before the data source closes.
				sc.PushDataScope(new C1.Report.DataHandlerDataScope(dh, ds, ds.Name));
				try {
					// parse field names
					var valueExpr = sc.Parse(_binding.ValueExpression);
					var labelExpr = sc.Parse(_binding.LabelExpression);

					// do query
					var labeledValues = new System.Collections.Generic.List<LabeledValue>();
					while (!dh.EOF()) {
						// evaluate value
						object val;
						sc.Evaluate(valueExpr.Expression, null, out val);
						if (IsValueAllowed(param, val)) {
							// evaluate label
							object label;
							sc.Evaluate(labelExpr.Expression, null, out label);

							// Labels from a query are turned into strings with the script context,
							// while explicit labels are used as given.
							labeledValues.Add(new LabeledValue(this._owner, val, sc.ValueToString(label)));
						}

						dh.MoveNext();
					}

					return labeledValues;

				} finally {
					sc.PopDataScope();
				}

			} finally {
				ds.Close();
			}
		}
		#endregion

		public void AssignFrom(AllowedValuesDefinition source) {
			_binding.AssignFrom(source._binding);
			// Copies binding and values; neither step sets the owner's parameter.
			_values.AssignFrom(source._values);
		}

		/// <summary>
		/// Returns a reference to the report parameter that owns this object.
		/// </summary>
		public ReportParameter Owner => _owner;

		/// <summary>
		/// Returns true if there is no explicit list of allowed values.
		/// </summary>
		public bool Empty => (Values.Count <= 0) && (_binding.DataSource == null || string.IsNullOrEmpty(_binding.LabelExpression) || string.IsNullOrEmpty(_binding.ValueExpression));

		/// <summary>
		/// Returns a reference to the binding where allowable values come from a database query.
		/// </summary>
		public BoundLabeledValues Binding => _binding;

		/// <summary>
		/// Returns a reference to the collection of explicitly specified allowable values.
		/// </summary>
		public ReportLabeledValues Values => _values;

		void IC1Serializable.Serialize(C1WriterBase a) {
			_Serializer.Serialize(a, this);
		}

		void IC1Serializable.Deserialize(C1ReaderBase a) {
			_Serializer.Deserialize(a, this);
		}
		
		void IC1Serializable.ReadProp(C1ReaderBase a) {
		}

		#region serialization
		private static readonly AllowedValuesPropsTable _Serializer = new AllowedValuesPropsTable();
		class AllowedValuesPropsTable : C1PropsTable<AllowedValuesDefinition> {
			private const string BINDING = "Binding";
			private const string VALUES = "Values";

			public AllowedValuesPropsTable() {
				RegisterProp(BINDING,
					(w, o) => { if (o._binding.ShouldSerialize()) w.WriteObject(BINDING, o._binding, false, false); },
					(r, o) => r.ReadObject(o._binding));
				RegisterProp(VALUES,
					(w, o) => w.WriteCollection(VALUES, o._values, false, false, false, true),
					(r, o) => r.ReadCollection(o._values));
			}
		}
		#endregion
	}
}
