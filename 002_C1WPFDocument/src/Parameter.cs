/*
 * Holds one named report parameter: its value, data type, prompt, maximum length and four yes/no
 * options packed as bits into a single int. Every setter returns early when the new value equals
 * the current one and otherwise calls the OnPropertyChanged hook. Saving and loading go through
 * one shared static PropsTable that pairs each property name with a writer and a reader lambda; a
 * list value is stored under "Values" and any other non-null value under "Value".
 * ParameterCollection groups parameters, and its owner may be a C1DocumentSource, which
 * SelectAllValues asks to validate parameters when no allowed values are present.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using C1.WPF.Document.Serialization;

namespace C1.WPF.Document
{
    public class Parameter : NamedObject, IC1Serializable
    {

        /// <summary>
        /// Bit masks for _flags. Each is a distinct power of two, so options combine without
        /// overlap; for example, Nullable and Hidden both on gives 1 | 8 = 9.
        /// </summary>
        private const int valueFlag = 1;
        private const int allowBlankFlag = 2;
        private const int multiValueFlag = 4;
        private const int hiddenFlag = 8;
        private const int hasTimeFlag = 16;
        /// <summary>
        /// Defaults referenced by the DefaultValue attributes on the matching properties.
        /// </summary>
        private const bool defValue = false;
        private const bool defAllowBlank = false;
        private const bool defHidden = false;
        private const bool defMultiValue = false;
        private const ParameterType defDataType = ParameterType.String;
        private const int defMaxLength = 0;
        private const int defFlags = 0;

        /// <summary>
        /// Holds either a single value or, after SelectAllValues or reading a "Values" entry, an
        /// object array.
        /// </summary>
        private object _value;
        /// <summary>
        /// Bit set read and written by Nullable, AllowBlank, MultiValue and Hidden using the masks
        /// above.
        /// </summary>
        private int _flags;
        private string _prompt;
        private int _maxLength;
        /// <summary>
        /// Starts as String, the same value as defDataType and the default the serializer passes
        /// when writing ParameterType.
        /// </summary>
        private ParameterType _dataType = ParameterType.String;

        #region Properties

        /// <summary>
        /// Serialize and Deserialize both get their table here. The method is virtual, so a derived
        /// type can return its own table.
        /// </summary>
        protected virtual IC1PropsTable GetPropsTable() { return _table; }

        /// <summary>
        /// Called when the property value is changed.
        /// </summary>
        protected virtual void OnPropertyChanged()
        {
        }

        /// <summary>
        /// Gets the owner.
        /// </summary>
        public new ParameterCollection Owner
        {
            // Explicit cast of the base owner, so an owner of any other non-null type throws
            // InvalidCastException.
            get { return (ParameterCollection)base.Owner; }
        }

        /// <summary>
        /// Gets the document source. 
        /// </summary>
        public C1DocumentSource DocumentSource
        {
            // Because of "as", this is null both when there is no owner and when the collection's
            // owner is not a C1DocumentSource.
            get { return Owner != null ? Owner.Owner as C1DocumentSource : null; }
        }

        /// <summary>
        /// Indicates whether parameter allows <see langword="null" /> values.
        /// </summary>
        [DefaultValue(defValue)]
        public bool Nullable
        {
            get
            {
                return Utils.GetFlag(_flags, valueFlag);
            }
            set
            {
                // Skipping an unchanged value keeps OnPropertyChanged from firing when nothing
                // changed.
                if (Nullable == value)
                {
                    return;
                }
                // Nullable uses the valueFlag bit, so it shares _flags with the other three
                // options.
                Utils.SetFlag(ref _flags, valueFlag, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets whether parameter allows blank values.
        /// </summary>
        [DefaultValue(defAllowBlank)]
        public bool AllowBlank
        {
            get
            {
                return Utils.GetFlag(_flags, allowBlankFlag);
            }
            set
            {
                if (AllowBlank == value)
                {
                    return;
                }
                Utils.SetFlag(ref _flags, allowBlankFlag, value);
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Indicates whether a parameter allows multi-values.
        /// </summary>
        [DefaultValue(defMultiValue)]
        public bool MultiValue
        {
            get
            {
                return Utils.GetFlag(_flags, multiValueFlag);
            }
            set
            {
                if (MultiValue == value)
                {
                    return;
                }
                Utils.SetFlag(ref _flags, multiValueFlag, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets whether a parameter is hidden.
        /// </summary>
        [DefaultValue(defHidden)]
        public bool Hidden
        {
            get
            {
                return Utils.GetFlag(_flags, hiddenFlag);
            }
            set
            {
                if (Hidden == value)
                {
                    return;
                }
                Utils.SetFlag(ref _flags, hiddenFlag, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the prompt for ask on report load.
        /// </summary>
        [DefaultValue(null)]
        public string Prompt
        {
            get { return _prompt; }
            set
            {
                if (_prompt == value)
                {
                    return;
                }
                _prompt = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets labeled parameter values.
        /// </summary>
        public LabeledValues AllowedValues
        {
            // Only code in this assembly can set this; AssignFrom copies the reference, so a copy
            // and its source share the same instance.
            get;
            internal set;
        }

        /// <summary>
        /// Gets or sets the parameter value
        /// </summary>
        [DefaultValue(null)]
        public object Value
        {
            get { return _value; }
            set
            {
                // Value is typed as object, so the change test goes through Utils.AreObjectsEqual
                // rather than reference equality.
                if (Utils.AreObjectsEqual(_value, value))
                {
                    return;
                }
                _value = value;
                OnPropertyChanged();
            }
        }

		#endregion
        #region DataType

        /// <summary>
        /// Gets or sets the data type.
        /// </summary>
        [DefaultValue(defDataType)]
        public ParameterType DataType
        {
            get { return _dataType; }
            set
            {
                if (_dataType == value)
                {
                    return;
                }
                _dataType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets maximum length for string value.
        /// </summary>
        [DefaultValue(defMaxLength)]
        public int MaxLength
        {
            get { return _maxLength; }
            set
            {
                if (_maxLength == value)
                {
                    return;
                }
                _maxLength = value;
                OnPropertyChanged();
            }
        }
#endregion
        #region ICloneable, etc
        /// <summary>
        /// Creates a new object that is a copy the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public override object CreateSame()
        {
            return new Parameter();
        }
        /// <summary>
        /// Copies properties from source to the current instance.
        /// </summary>
        /// <param name="source">The source object.</param>
        public override void AssignFrom(object source)
        {
            // A source that is not a Parameter is ignored. Fields are copied directly instead of
            // through the setters, so OnPropertyChanged is not called here.
            var s = source as Parameter;
            if (s != null)
            {
                _value = s._value;
                _dataType = s._dataType;
                _flags = s._flags;
                _prompt = s._prompt;
                AllowedValues = s.AllowedValues;
                _maxLength = s._maxLength;
            }
        }
        #endregion    

        /// <summary>
        /// Selects all allowed values in case when <see cref="MultiValue"/> set to true.
        /// </summary>
        public void SelectAllValues()
        {
            // With no allowed values, this calls ValidateParameters on the owning document source,
            // if there is one, and then checks AllowedValues again. If it is still null, the
            // method changes nothing.
            if (AllowedValues == null)
            {
                DocumentSource?.ValidateParameters();
            }
            if (AllowedValues == null)
            {
                return;
            }
            // Copies each allowed value's Value in order into a new array. For example, allowed
            // values 1, 2 and 3 give Value = {1, 2, 3}, which is later saved under "Values"
            // because arrays implement IList. MultiValue is not checked here.
            var selectedValues = new object[AllowedValues.Count];
            for (int i = 0; i < AllowedValues.Count; i++)
            {
                selectedValues[i] = AllowedValues[i].Value;
            }
            Value = selectedValues;
        }

        #region IC1Serializable
        /// <summary>
        /// Writing is driven entirely by the property table, one registered writer per name.
        /// </summary>
        void IC1Serializable.Serialize(C1WriterBase writer)
        {
            GetPropsTable().Serialize(writer, this);
        }

        void IC1Serializable.Deserialize(C1ReaderBase reader)
        {
            GetPropsTable().Deserialize(reader, this);
        }

        void IC1Serializable.ReadProp(C1ReaderBase reader)
        {
        }
        #endregion

        /// <summary>
        /// One table built once and shared by every Parameter instance.
        /// </summary>
        private static readonly PropsTable<Parameter> _table = new PropsTable<Parameter>();

        /// <summary>
        /// Maps property names to writer and reader lambdas. The generic parameter, constrained to
        /// Parameter, lets a derived type build a table for its own type.
        /// </summary>
        protected class PropsTable<T> : C1PropsTable<T> where T: Parameter
        {
            private const string NameProp = "Name";
            private const string ValueProp = "Value";
            private const string ValuesProp = "Values";
            private const string DefaultValueProp = "DefaultValue";
            private const string NullableProp = "Nullable";
            private const string AllowBlankProp = "AllowBlank";
            private const string MultiValueProp = "MultiValue";
            private const string HiddenProp = "Hidden";
            private const string PromptProp = "Prompt";
            private const string ParameterTypeProp = "ParameterType";
            private const string MaxLengthProp = "MaxLength";

            public PropsTable()
            {
                // A null or empty Name is not written.
                RegisterProp(NameProp, (w, p) => w.WriteIfNotNullOrEmpty(NameProp, p.Name), (r, p) => p.Name = r.ReadString());
                // Value and Values are mutually exclusive when writing. For example, Value = "abc"
                // writes only a "Value" entry, Value = new object[] {1, 2} writes only "Values",
                // and a null value writes neither.
                RegisterProp(ValueProp, (w, p) =>
                {
                    if (!Utils.IsNull(p.Value) && !(p.Value is IList))
                    {
                        w.WriteObject(ValueProp, p.Value, false, C1TypeNameEncodingMode.FullName, false);
                    }
                }, (r, p) => p.Value = r.ReadObject(null, null));
                RegisterProp(ValuesProp, (w, p) =>
                {
                    if (p.Value is IList)
                    {
                        w.WriteCollection(ValuesProp, (IList)p.Value, false, false, false, false);
                    }
                }, (r, p) =>
                {
                    // Items are read into a List and then turned into an array, so a loaded
                    // multi-value is always object[], whatever list type was saved.
                    var values = new List<object>();
                    r.ReadCollection(values, null);
                    p.Value = values.ToArray();
                });
                // Readers assign through the public properties, so the unchanged-value checks and
                // OnPropertyChanged run during loading, unlike in AssignFrom.
                RegisterProp(NullableProp, (w, p) => w.WriteBool(NullableProp, p.Nullable, false), (r, p) => p.Nullable = r.ReadBool());
                RegisterProp(AllowBlankProp, (w, p) => w.WriteBool(AllowBlankProp, p.AllowBlank, false), (r, p) => p.AllowBlank = r.ReadBool());
                RegisterProp(MultiValueProp, (w, p) => w.WriteBool(MultiValueProp, p.MultiValue, false), (r, p) => p.MultiValue = r.ReadBool());
                RegisterProp(HiddenProp, (w, p) => w.WriteBool(HiddenProp, p.Hidden, false), (r, p) => p.Hidden = r.ReadBool());
                RegisterProp(PromptProp, (w, p) => w.WriteIfNotNullOrEmpty(PromptProp, p.Prompt), (r, p) => p.Prompt = r.ReadString());
                // DataType is saved under the name "ParameterType", with String passed as the
                // default.
                RegisterProp(ParameterTypeProp, (w, p) => w.WriteEnum<ParameterType>(ParameterTypeProp, p.DataType, ParameterType.String), (r, p) => p.DataType = r.ReadEnum<ParameterType>());
                RegisterProp(MaxLengthProp, (w, p) => w.WriteInt(MaxLengthProp, p.MaxLength, 0), (r, p) => p.MaxLength = r.ReadInt());
            }
        }
    }

    /// <summary>
    /// Parameter collection
    /// </summary>
    public class ParameterCollection : NamedCollection<Parameter>
    {
        /// <summary>
        /// Checks whether the collection contains at least one parameter that is visible for a user.
        /// </summary>
        /// <returns>True if the collection contains at least one visible parameter,in the other case it return false.</returns>
        public bool ContainsVisibleParameters()
        {
            // Returns true at the first parameter whose Hidden is false; an empty collection, or
            // one where every parameter is hidden, returns false.
            foreach (var p in this)
            {
                if (p.Hidden == false)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
