// Stand-in for the parameters of the suite's document sources (C1.Document.Parameter,
// ParameterCollection, LabeledValue, LabeledValues), written from the report engine's
// ReportParameter and its callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using C1.Document.Serialization;

namespace C1.Document
{
    public class LabeledValue
    {
        public LabeledValue(object owner, object value, string label)
        {
            Owner = owner;
            Value = value;
            Label = label;
        }

        public object Owner { get; }
        public object Value { get; }
        public string Label { get; }
    }

    public class LabeledValues : List<LabeledValue>
    {
        public static readonly LabeledValues Empty = new LabeledValues();

        public LabeledValues()
        {
        }

        public LabeledValues(IEnumerable<LabeledValue> values) : base(values)
        {
        }
    }

    /// <summary>
    /// A named, typed parameter of a document source.
    /// </summary>
    public class Parameter : NamedObject
    {
        /// <summary>
        /// The document source whose parameter collection holds this parameter.
        /// </summary>
        public C1DocumentSource DocumentSource => (Owner as ParameterCollection)?.Owner as C1DocumentSource;

        static readonly PropsTable<Parameter> s_props = new PropsTable<Parameter>();

        /// <summary>
        /// The table of the properties that the parameter writes and reads.
        /// </summary>
        protected virtual IC1PropsTable GetPropsTable() => s_props;

        protected virtual void OnPropertyChanged()
        {
        }

        public ParameterType DataType { get; set; }
        public object Value { get; set; }
        public string Prompt { get; set; }
        public bool AllowBlank { get; set; }
        public bool Nullable { get; set; }
        public bool MultiValue { get; set; }
        public bool Hidden { get; set; }
        public LabeledValues AllowedValues { get; set; }

        public override void AssignFrom(object source)
        {
            base.AssignFrom(source);
            if (source is Parameter p)
            {
                DataType = p.DataType;
                Value = p.Value;
                Prompt = p.Prompt;
                AllowBlank = p.AllowBlank;
                Nullable = p.Nullable;
                MultiValue = p.MultiValue;
                Hidden = p.Hidden;
                AllowedValues = p.AllowedValues;
            }
        }

        /// <summary>
        /// The properties that a parameter writes and reads.
        /// </summary>
        public class PropsTable<T> : C1PropsTable<T> where T : Parameter
        {
            public PropsTable()
            {
                RegisterProp("Name", (w, o) => w.WriteIfNotNullOrEmpty("Name", o.Name), (r, o) => o.Name = r.ReadString());
                RegisterProp("DataType", (w, o) => w.WriteEnum("DataType", o.DataType, ParameterType.String), (r, o) => o.DataType = r.ReadEnum<ParameterType>());
                RegisterProp("Prompt", (w, o) => w.WriteIfNotNullOrEmpty("Prompt", o.Prompt), (r, o) => o.Prompt = r.ReadString());
                RegisterProp("AllowBlank", (w, o) => w.WriteBool("AllowBlank", o.AllowBlank, false), (r, o) => o.AllowBlank = r.ReadBool());
                RegisterProp("Nullable", (w, o) => w.WriteBool("Nullable", o.Nullable, false), (r, o) => o.Nullable = r.ReadBool());
                RegisterProp("MultiValue", (w, o) => w.WriteBool("MultiValue", o.MultiValue, false), (r, o) => o.MultiValue = r.ReadBool());
                RegisterProp("Hidden", (w, o) => w.WriteBool("Hidden", o.Hidden, false), (r, o) => o.Hidden = r.ReadBool());
                RegisterProp("Value", (w, o) => { if (o.Value != null) w.WriteObject("Value", o.Value, false, true); }, (r, o) => o.Value = r.ReadObject());
            }
        }
    }

    public class ParameterCollection : NamedCollection<Parameter>
    {
        public ParameterCollection(object owner) : base(owner)
        {
        }

        public ParameterCollection()
        {
        }
    }
}
