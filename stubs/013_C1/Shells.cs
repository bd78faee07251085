// Stand-in for classes of the suite's report engine (C1.Report) that part 013 uses and no file of
// the part holds, written from their callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace C1.Report
{
    public interface IScriptContextProvider
    {
        C1.Report.ScriptEngine.ReportScriptContextBase ScriptContext { get; }
        void OnChanged(object sender);
    }

    public interface IValueProvider
    {
        object GetValue();
    }

    public interface IValueSource
    {
    }

    /// <summary>
    /// A value that the pages give (the page number, the page count): an expression that names it
    /// is evaluated again once the pages are made, with the value bound to the first pass's
    /// fragment; as a tag it is its display text ("{Page}").
    /// </summary>
    public interface IObjectHasProvisional : IValueSource
    {
        object DisplayText();
        object BindArgument(C1.Report.ScriptEngine.ScriptEngine engine, object value, params object[] options);
    }

    public interface IScriptValue
    {
        void SetValue(object value, C1.Report.ScriptEngine.ScriptEngine engine);
    }

    /// <summary>
    /// Names that a caller adds to the report's expressions.
    /// </summary>
    public interface IReportScriptContext
    {
        bool IsNameDefined(string name);
        object GetObjectByName(string name);
    }

    /// <summary>
    /// The IReportHost of another build of the engine: an object that implements only IReportHost
    /// answers through it.
    /// </summary>
    public interface IReportDefinition
    {
        DataScope HostDataScope => (this as IReportHost)?.HostDataScope;

        Section FooterSection => (this as IReportHost)?.FooterSection;

        /// <summary>
        /// The section printed for each data row, and the data scope of that row.
        /// </summary>
        Section DataRowSection => null;

        DataScope DataRowScope => null;
    }

    public interface IReportHost
    {
        DataScope HostDataScope { get; }
        Section FooterSection { get; }
    }

    public interface IReportParameterValuesOwner
    {
        FlexReport Report { get; }
    }

    public interface INamedIndex
    {
        int IndexOfName(string name);
        object this[int index] { get; }
    }

    /// <summary>
    /// The records of a group node: a list of sub-groups or a run of records.
    /// </summary>
    public interface IGroupNodeList
    {
        int GetFirstRecord();
        int GetLastRecord();
        int GetRecordCount();
    }

    /// <summary>
    /// A recordset that the report reads its data from.
    /// </summary>
    public interface IC1FlexReportRecordset
    {
        string[] GetFieldNames();
        Type[] GetFieldTypes();
        object GetFieldValue(int fieldIndex);
        bool BOF();
        bool EOF();
        void MoveFirst();
        void MoveLast();
        void MovePrevious();
        void MoveNext();
        int GetBookmark();
        void SetBookmark(int bkmk);
    }

    public delegate void ReportEventHandler(object sender, ReportEventArgs e);

    public delegate void ReportErrorEventHandler(object sender, ReportErrorEventArgs e);

    public delegate void ReportGetScriptObjectEventHandler(object sender, ReportGetScriptObjectEventArgs e);

    public enum BreakType
    {
        None,
        Page,
        Column,
    }

    /// <summary>
    /// How the sections of a page are laid out: across the page, in the layout's columns, or
    /// starting a new page.
    /// </summary>
    public enum PageColumnMode
    {
        Normal,
        Columns,
        PageBreak,
    }

    public enum PictureHolderType
    {
        Empty,
        Image,
        File,
        Url,
        Expression,
        UnparsedString,
    }

    /// <summary>
    /// What a field renders.
    /// </summary>
    internal enum RenderKind
    {
        a,
        b,
        c,
        d,
        e,
        f,
        g,
        h,
        i,
    }

    public class ReportExpandableObjectConverter : ExpandableObjectConverter
    {
    }
}
