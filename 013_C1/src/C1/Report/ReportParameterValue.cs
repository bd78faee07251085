/*
 * Represents one named entry in a report parameter's value list, whose value may be a literal or a
 * script expression. The entry is also the script-context provider for that value. It finds the
 * report through its owning collection and that collection's owner, and hands the report's script
 * context to the value for evaluation. Changes to its name or value reach the report as a
 * definition change. It reads and writes its own name and value properties.
 */
using C1.Document;
using C1.Document.Serialization;
using C1.Report.ScriptEngine;
using System.ComponentModel;

namespace C1.Report
{
    // single report parameter value.
    public class ReportParameterValue : NamedObject, IC1Serializable, IScriptContextProvider
    {
        /// <summary>
        /// Created in the constructor with this entry as owner, so changes inside the value come
        /// back through IScriptContextProvider.OnChanged; the Value setter copies into it instead
        /// of replacing it.
        /// </summary>
        private ScriptObjectValue _value;

        private const string NamePropName = "Name";
        private const string ValuePropName = "Value";

        /// <include file='doc/Report.xml' path='doc/ReportParameterValue.ReportParameterValue/*' />
        public ReportParameterValue()
        {
            _value = new ScriptObjectValue()
            {
                Owner = this
            };
        }

        /// <summary>
        /// With null as the default, a null literal is not serialized but any other literal is; an
        /// expression is serialized when its text is non-empty.
        /// </summary>
        private bool ShouldSerializeValue()
        {
            return _value.ShouldSerialize(null);
        }

        private void ResetValue()
        {
            _value.Clear();
        }

        private void OnChanged()
        {
            // Null when the entry is not attached to a collection that has an owner; the change
            // then goes unreported.
            var report = ParentReport;
            if (report != null)
            {
                report.OnReportDefinitionChanged();
            }
        }

        /// <include file='doc/Report.xml' path='doc/ReportParameterValue.SetName/*' />
        protected override void SetName(string value)
        {
            base.SetName(value);
            OnChanged();
        }

        /// <summary>
        /// Creates new report parameter same as this instance.
        /// </summary>
        /// <returns>Return new report parameter.</returns>
        public override object CreateSame()
        {
            return new ReportParameterValue();
        }

        /// <summary>
        /// Assigns all properties of the specified source object to this instance.
        /// </summary>
        /// <param name="source">The source object to assign properties from.</param>
        public override void AssignFrom(object source)
        {
            var src = source as ReportParameterValue;
            if (src != null)
            {
                // Assigning Name goes through SetName, so copying into an attached entry reports a
                // change; the value is copied without its parsed expression.
                this.Name = src.Name;
                this._value.AssignFrom(src._value);
            }
        }

        /// <summary>
        /// Gets a FlexReport instance which contains this parameter.
        /// </summary>
        [Browsable(false)]
        public FlexReport ParentReport
        {
            get
            {
                // Walks from the value collection to its owner, then to that owner's report; a
                // missing link at either step gives null.
                if (Owner != null && Owner.Owner != null)
                {
                    return Owner.Owner.Report;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets a collection of values described by this instance.
        /// </summary>
        [Browsable(false)]
        public ReportParameterValues Owner
        {
            get
            {
                return (ReportParameterValues)base.Owner;
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public ScriptObjectValue Value
        {
            get
            {
                return _value;
            }
            set
            {
                // SetProp copies the given value's state and returns false only for this same
                // instance, so only a real assignment reports a change; null throws
                // ArgumentException.
                if (_value.SetProp(value))
                {
                    OnChanged();
                }
            }
        }

        ReportScriptContextBase IScriptContextProvider.ScriptContext
        {
            get
            {
                var report = ParentReport;
                // Without a report there is no script context to supply.
                return report != null ? report.ScriptContext : null;
            }
        }

        void IScriptContextProvider.OnChanged(object tag)
        {
            OnChanged();
        }

        void IC1Serializable.Serialize(C1WriterBase writer)
        {
            // A null or empty name is left out of the output.
            writer.WriteIfNotNullOrEmpty(NamePropName, Name);
            if (_value.ShouldSerialize(null))
            {
                writer.WriteObject(ValuePropName, _value);
            }
        }

        void IC1Serializable.Deserialize(C1ReaderBase reader)
        {
            // Properties may come in any order; names other than Name and Value are not handled by
            // the switch.
            while (reader.ReadProp())
            {
                switch (reader.PropName)
                {
                    case NamePropName:
                        this.Name = reader.ReadString();
                        break;
                    case ValuePropName:
                        reader.ReadObject(_value);
                        break;
                }
            }
        }

        void IC1Serializable.ReadProp(C1ReaderBase reader)
        {
        }
    }
}
