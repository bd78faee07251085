namespace C1.Report
{
    using C1.Document.Serialization;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Serves as a base class for all report items.
    /// </summary>
    public abstract class ReportObject : IC1Serializable
    {
        #region Fields

        internal string name;
        internal object tag;

        #endregion Fields

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportObject"/> class.
        /// </summary>
        protected ReportObject()
        {
        }

        #endregion Ctor

        #region Props serialization

        /// <summary>
        /// Provides a table of report props.
        /// </summary>
        /// <typeparam name="T">The descendant of ReportObject.</typeparam>
        public class PropsTable<T> : C1PropsTable<T>
            where T : ReportObject
        {
            /// <summary>
            /// Name prop.
            /// </summary>
            public const string c_Name = "Name";

            /// <summary>
            /// Tag prop.
            /// </summary>
            public const string c_Tag = "Tag";

            /// <summary>
            /// Initializes a new instance of the <see cref="PropsTable{T}"/> class.
            /// </summary>
            public PropsTable()
            {
                // An empty name is not written, so loading into a new object leaves the name null,
                // since the field starts null.
                RegisterProp(c_Name, (w, o) => w.WriteIfNotNullOrEmpty(c_Name, o.name), (r, o) => o.name = r.ReadString());
                // Tag is written only when it is non-null, so a missing entry leaves the field at
                // null.
                RegisterProp(c_Tag, (w, o) => { if (o.tag != null) w.WriteObject(c_Tag, o.tag, false, true, false); }, (r, o) => o.tag = r.ReadObject(null, null));
            }
        }

        #endregion Props serialization

        #region Serialization

        /// <summary>
        /// GetPropsTable in the subclass decides which props are saved and loaded. Overrides can
        /// add steps before or after this call.
        /// </summary>
        internal virtual void Serialize(C1WriterBase a)
        {
            GetPropsTable().Serialize(a, this);
        }

        internal virtual void Deserialize(C1ReaderBase a)
        {
            GetPropsTable().Deserialize(a, this);
        }

        internal virtual void ReadProp(C1ReaderBase a)
        {
        }

        /// <summary>
        /// Imports the properties settings saved in C1DocSource section.
        /// </summary>
        /// <param name="node">The node in C1DocSource.</param>
        /// <remarks>C1DocSource can be defined in VS Report designers: StandardReport designer and C1PrintDocument designer.</remarks>
        protected internal virtual void Import(XmlNodeWrapperBase node)
        {
        }

        /// <summary>
        /// These interface members only forward to the internal virtuals, so subclasses override
        /// those instead.
        /// </summary>
        void IC1Serializable.Serialize(C1WriterBase a)
        {
            Serialize(a);
        }

        void IC1Serializable.Deserialize(C1ReaderBase a)
        {
            Deserialize(a);
        }

        void IC1Serializable.ReadProp(C1ReaderBase a)
        {
            ReadProp(a);
        }

        #endregion Serialization

        #region Props

        /// <summary>
        /// Gets or sets the name of the object.
        /// </summary>
        [DefaultValue(null)]
        [C1Category("Design")]
        [C1Description("ReportObject.Name", "The name of the object.")]
        [ParenthesizePropertyName(true)]
        [MergableProperty(false)]
        public virtual string Name
        {
            get { return name; }
            set
            {
                // An unchanged value returns early, so neither OnNameChanging nor a change notice
                // runs. OnNameChanging runs before the assignment, so it sees the old name in the
                // field and the new one as its argument.
                if (name == value)
                    return;
                OnNameChanging(value);
                name = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the value that associates with the object.
        /// </summary>
        /// <value>
        /// Arbitrary data associated with the object.
        /// </value>
        [DefaultValue(null)]
        [C1Category("Design")]
        [C1Description("ReportObject.Tag", "Arbitrary data associated with the object.")]
        [TypeConverter(typeof(StringConverter))]
        public object Tag
        {
            get { return this.tag; }
            set
            {
                // Object == compares references. Setting a second boxed 5 over a boxed 5 counts as
                // a change and notifies the report.
                if (this.tag == value)
                    return;
                this.tag = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Get the parent report which this report object belongs to.
        /// </summary>
        [Browsable(false)]
        public abstract FlexReport ParentReport { get; [EditorBrowsable(EditorBrowsableState.Never)] set; }
        #endregion

        /// <summary>
        /// Called when the report instance is changed in runtime.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnPropertyChanged()
        {
            // An object with no parent report raises nothing.
            ParentReport?.OnReportDefinitionChanged();
        }

        /// <summary>
        /// Called to assign the report object members from the given object.
        /// </summary>
        /// <param name="source">The source report object.</param>
        /// <param name="assignName">If true, also assigns the Name property.</param>
        public virtual void AssignFrom(ReportObject source, bool assignName)
        {
            // Fields are set directly, so neither OnNameChanging nor OnPropertyChanged runs. The
            // tag reference is shared with the source, not duplicated.
            this.tag = source.tag;
            if (assignName)
                this.name = source.name;
        }

        /// <summary>
        /// Creates a new instance of the same type as this instance.
        /// </summary>
        /// <returns>New object of the same type.</returns>
        protected internal virtual ReportObject CreateSame()
        {
            // The runtime type needs a public parameterless constructor, or Activator throws
            // MissingMethodException.
            return (ReportObject)Activator.CreateInstance(GetType());
        }

        /// <summary>
        /// Gets the prop table.
        /// </summary>
        /// <returns>Props table.</returns>
        protected abstract IC1PropsTable GetPropsTable();

        internal virtual void OnNameChanging(string name)
        {
        }
    }
}
