using System;
using System.ComponentModel;
using C1.Document;
using C1.Document.Serialization;

namespace C1.Report {

  /// <summary>
  /// Represents a calculated field of a data source.
  /// Calculated fields are added to a report data source, and their values are provided by expressions.
  /// </summary>
  public class CalculatedField : NamedObject, IC1Serializable {
    /// <summary>
    /// Type is written only when it is not string, and Expression only when it is not empty. A file
    /// without these keys loads as a string field with no expression, because the parameterless
    /// constructor sets those defaults.
    /// </summary>
    private class CalculatedFieldSerializer : C1PropsTable<CalculatedField> {
      private const string NameKey = "Name";
      private const string ExpressionKey = "Expression";
      private const string TypeKey = "Type";

      public CalculatedFieldSerializer() {
        base.RegisterProp("Name", ((C1WriterBase w, CalculatedField o) => {
          w.WriteString("Name", o.Name);
        }), ((C1ReaderBase r, CalculatedField o) => {
          o.Name = r.ReadString();
        }));
        base.RegisterProp("Expression", ((C1WriterBase w, CalculatedField o) => {
          w.WriteIfNotNullOrEmpty("Expression", o.expression);
        }), ((C1ReaderBase r, CalculatedField o) => {
          o.expression = r.ReadString();
        }));
        base.RegisterProp("Type", ((C1WriterBase w, CalculatedField o) => {
          // Leaving string out of the file only works because every constructor path starts from
          // typeof(string), so a missing key still reads back as string.
          if (o.ShouldSerializeType()) {
            w.WriteType("Type", o.type);
          }
        }), ((C1ReaderBase r, CalculatedField o) => {
          o.type = r.ReadType();
        }));
      }
    }

    private static readonly CalculatedFieldSerializer serializer = new CalculatedFieldSerializer();
    private Type type;
    private string expression;

    /// <summary>
    /// Initializes a new instance of the CalculatedField class.
    /// </summary>
    public CalculatedField()
      : this(null, typeof(string), null) {
    }

    /// <summary>
    /// Initializes a new instance of the CalculatedField class.
    /// </summary>
    /// <param name="name">The name of the field.</param>
    /// <param name="type">The data type of the field.</param>
    /// <param name="expression">The expression used to calculate the value of the field.</param>
    public CalculatedField(string name, Type type, string expression) {
      // The fields are set directly here, so building a field neither clears a cached table nor
      // raises a report change.
      base.Name = name;
      this.type = type;
      this.expression = expression;
    }

    private bool ShouldSerializeType() {
      // The designer uses this to show Type in bold only when it differs from string.
      return this.type != typeof(string);
    }

    private void ResetType() {
      // This goes through the setter, so resetting also drops the owner's cached table and
      // notifies the report.
      Type = typeof(string);
    }

    private void NotifyReportChanged() {
      FlexReport parentReport = ParentReport;
      if (parentReport != null) {
        parentReport.OnReportDefinitionChanged();
      }
    }

    protected override void SetName(string value) {
      base.SetName(value);
      NotifyReportChanged();
    }

    public override object CreateSame() {
      return new CalculatedField();
    }

    /// <summary>
    /// Only a CalculatedField is copied; any other source leaves this field unchanged. Expression
    /// and type are copied into the fields directly, bypassing their setters' cache clearing.
    /// </summary>
    public override void AssignFrom(object source) {
      CalculatedField field = source as CalculatedField;
      if (field != null) {
        base.Name = field.Name;
        this.expression = field.expression;
        this.type = field.type;
      }
    }

    [Browsable(false)]
    public FlexReport ParentReport {
      // This is null while the field is outside a collection or the collection has no data source.
      get {
        DataSource dataSource = DataSource;
        if (dataSource != null) {
          return dataSource.ParentReport;
        }
        return null;
      }
    }

    [Browsable(false)]
    public CalculatedFieldCollection Owner {
      get {
        return (CalculatedFieldCollection) base.Owner;
      }
    }

    [Browsable(false)]
    public DataSource DataSource {
      get {
        if (Owner != null) {
          return Owner.Owner;
        }
        return null;
      }
    }

    /// <summary>
    /// Gets or sets the data type of the current field.
    /// </summary>
    [C1Category("Data")]
    [C1Description("CalculatedField.Type", "The data type of the current field.")]
    public Type Type {
      get {
        return this.type;
      }
      set {
        // Assigning the same type returns early, so the cached table is kept and no change is
        // reported.
        if (this.type == value) {
          return;
        }
        this.type = value;
        if (this.DataSource != null) {
          this.DataSource.ClearCachedTable();
        }
        NotifyReportChanged();
      }
    }

    /// <summary>
    /// Gets or sets the expression used to calcualte the field's value.
    /// </summary>
    [C1Category("Data")]
    [C1Description("CalculatedField.Expression", "The expression used to calcualte the field's value.")]
    public string Expression {
      get {
        return this.expression;
      }
      set {
        // The comparison is ordinal and case-sensitive, so a change in case alone still clears the
        // cache.
        if (this.expression == value) {
          return;
        }
        this.expression = value;
        if (this.DataSource != null) {
          this.DataSource.ClearCachedTable();
        }
        NotifyReportChanged();
      }
    }

    void IC1Serializable.Serialize(C1WriterBase writer) {
      serializer.Serialize(writer, this);
    }

    void IC1Serializable.Deserialize(C1ReaderBase reader) {
      serializer.Deserialize(reader, this);
    }

    void IC1Serializable.ReadProp(C1ReaderBase reader) {
    }
  }

  /// <summary>
  /// Represents a collection of CalculatedField objects.
  /// </summary>
  public class CalculatedFieldCollection : ReportNamedCollection<CalculatedField> {
    internal CalculatedFieldCollection(DataSource field) {
      base.Owner = field;
    }

    /// <summary>
    /// Any add, remove or replace drops the owner's cached table, so calculated columns from before
    /// the change are not reused.
    /// </summary>
    protected override void InsertItem(int index, CalculatedField item) {
      base.InsertItem(index, item);
      Owner.ClearCachedTable();
    }

    protected override void RemoveItem(int index) {
      base.RemoveItem(index);
      Owner.ClearCachedTable();
    }

    protected override void SetItem(int index, CalculatedField item) {
      base.SetItem(index, item);
      Owner.ClearCachedTable();
    }

    /// <summary>
    /// Gets the DataSource that contains this collection.
    /// </summary>
    public DataSource Owner {
      get {
        return (DataSource) base.Owner;
      }
    }

    public override FlexReport Report {
      get {
        if (Owner != null) {
          return Owner.ParentReport;
        }
        return null;
      }
    }
  }
}
