/*
 * Defines a report parameter that adds an allowed-values list to the base parameter and forwards
 * name and property changes to its owning collection, which tells the report that its definition
 * changed. All instances share one static props table, which serializes the allowed-values list by
 * reading into the existing object. The parameter also scans that list's binding and script values
 * to find which other report parameters it refers to, and can clear the cached evaluation state of
 * those values.
 */
using System.Collections.Generic;
using C1.Document;
using C1.Document.Serialization;
using C1.Report.ScriptEngine;

namespace C1.Report
{
    // single report parameter.
    /// <summary>
    /// Represents a report parameter
    /// </summary>
    public class ReportParameter : Parameter, IC1Serializable
    {
        /// <summary>
        /// Created once in the constructor with this parameter as owner and never replaced;
        /// AssignFrom copies into it instead, so references obtained from AllowedValuesDefinition
        /// stay valid.
        /// </summary>
        private AllowedValuesDefinition _list;
        private string _displayText;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportParameter"/> class. 
        /// </summary>
        public ReportParameter()
        {
            _list = new AllowedValuesDefinition(this);
        }

        /// <summary>
        /// Gets the allowed values of report parameter.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("ReportParameter.AllowedValuesDefinition", "Specifies the list of available values of the report parameter .")]
        public AllowedValuesDefinition AllowedValuesDefinition
        {
            get { return _list; }
        }
        /// <summary>
        /// Follows the component-model ShouldSerializeX/ResetX naming convention that designers
        /// find by reflection; the decision itself is left to the allowed-values definition.
        /// </summary>
        private bool ShouldSerializeAllowedValuesDefinition()
        {
            return _list.ShouldSerialize();
        }

        private void ResetAllowedValuesDefinition()
        {
            _list.ResetBindingAndValues();
        }

        /// <summary>
        /// Gets the parent report of this parameter.
        /// </summary>
        public FlexReport ParentReport
        {
            get { return DocumentSource as FlexReport; }
        }

        /// <include file='doc/Report.xml' path='doc/ReportParameter/GetPropsTable/*' />
        protected override IC1PropsTable GetPropsTable()
        {
            return _propsTable;
        }

        /// <summary>
        /// One table serves every instance; its only state is the property registrations made once
        /// in its constructor.
        /// </summary>
        private static readonly ReportParameterPropsTable _propsTable = new ReportParameterPropsTable();
        private class ReportParameterPropsTable : Parameter.PropsTable<ReportParameter>
        {
            private const string AllowedValuesDefinitionPropName = "AllowedValuesDefinition";

            public ReportParameterPropsTable()
            {
                RegisterProp(
                    AllowedValuesDefinitionPropName,
                    (w, o) =>
                    {
                        w.WriteObject(AllowedValuesDefinitionPropName, o.AllowedValuesDefinition);
                    },
                    (r, o) =>
                    {
                        // Reads into the existing definition object rather than creating one,
                        // since the property has no setter.
                        r.ReadObject(o.AllowedValuesDefinition);
                    });
            }
        }

        /// <include file='doc/Report.xml' path='doc/ReportParameter/SetName/*' />
        protected override void SetName(string value)
        {
            base.SetName(value);
            OnPropertyChanged();
        }

        /// <include file='doc/Report.xml' path='doc/ReportParameter/OnPropertyChanged/*' />
        protected override void OnPropertyChanged()
        {
            // Only a parameter held by a ReportParameterCollection reports changes; a detached
            // parameter changes without notifying anyone.
            if (Owner is ReportParameterCollection collection)
            {
                collection.NotifyReportChanged();
            }
        }

        internal void NotifyChanged() { }

        /// <summary>
        /// Drops the cached results and parsed expressions of every allowed value's label and
        /// value, so each is parsed and evaluated again on its next read.
        /// </summary>
        internal void DeinitValues()
        {
            foreach (var val in _list.Values)
            {
                val.Label.Deinit();
                val.Value.Deinit();
            }
        }

        /// <summary>
        /// The binding is checked first, and values are scanned only if it does not match; a label
        /// or value counts only when it is an expression naming the parameter, never when it is a
        /// literal.
        /// </summary>
        internal bool ReferencesParameter(ReportParameter param)
        {
            if (_list.Binding.IsParameterUsed(param))
            {
                return true;
            }

            foreach (var val in _list.Values)
            {
                if (val.Value.ReferencesParameter(param) || val.Label.ReferencesParameter(param))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Requires ParentReport to be set. Collects, in collection order, the other parameters of
        /// the report that this parameter references, skipping itself. Example: if one allowed
        /// value holds the expression Region and the report has parameters Region and Year, the
        /// result is [Region].
        /// </summary>
        internal List<ReportParameter> FindDependents()
        {
            var report = ParentReport;
            var list = new List<ReportParameter>();
            foreach (ReportParameter p in report.Parameters)
            {
                if (p != this)
                {
                    if (this.ReferencesParameter(p))
                    {
                        list.Add(p);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Creates new report parameter same as this instance.
        /// </summary>
        /// <returns>Return new report parameter.</returns>
        public override object CreateSame()
        {
            return new ReportParameter();
        }

        /// <summary>
        /// Assigns all properties of the specified source object to this instance.
        /// </summary>
        /// <param name="source">The source object to assign properties from.</param>
        public override void AssignFrom(object source)
        {
            base.AssignFrom(source);

            if (source is ReportParameter param)
            {
                // The base copies the shared Parameter state first; the allowed-values list is
                // copied only when the source is also a ReportParameter.
                _list.AssignFrom(param._list);
            }
        }

        void IC1Serializable.Serialize(C1WriterBase writer)
        {
            ((C1PropsTable<ReportParameter>)_propsTable).Serialize(writer, this);
        }

        void IC1Serializable.Deserialize(C1ReaderBase reader)
        {
            ((C1PropsTable<ReportParameter>)_propsTable).Deserialize(reader, this);
        }

        void IC1Serializable.ReadProp(C1ReaderBase reader)
        {
        }

        /// <summary>
        /// Gets a formatted string that displays parameter value or empty string.
        /// </summary>
        public string DisplayText
        {
            get { return _displayText; }
            // Settable only inside the assembly; stays null until something assigns it.
            internal set { _displayText = value; }
        }
    }
}
