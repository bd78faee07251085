// Stand-in for classes of the suite's report engine (C1.Report) that part 013 uses and no file of
// the part holds, written from their callers: data access (DataHandler, DataScope, group areas),
// rendering helpers and style caches.
using System;
using System.Collections.Generic;
using C1.Document;
using C1.Report.ScriptEngine;

namespace C1.Report
{
    /// <summary>
    /// Reads the records of a data source.
    /// </summary>
    public abstract class DataHandler : IDisposable
    {
        static readonly DataFieldCollection s_noFields = new DataFieldCollection(new List<DataField>());

        /// <summary>
        /// The fields (columns) of the records.
        /// </summary>
        protected DataFieldCollection m_Fields = s_noFields;

        public DataFieldCollection Fields { get => m_Fields; protected set => m_Fields = value; }

        /// <summary>
        /// Whether the data has no records.
        /// </summary>
        public bool Empty => Count == 0;

        /// <summary>
        /// The records in groups: one node for each value of the first group's expression,
        /// with the nodes of the next group under it.
        /// </summary>
        public virtual GroupNodeList Group(GroupDefList groups, C1.Report.ScriptEngine.ReportScriptContextBase context)
        {
            var all = new List<int>();
            for (MoveFirst(); !EOF(); MoveNext())
                all.Add(GetBookmark());
            var result = (GroupNodeList)GroupLevel(groups, 0, all, context, null);
            MoveFirst();
            return result;
        }

        /// <summary>
        /// The records of <paramref name="records"/> in groups of the values of group
        /// <paramref name="level"/>, sorted as that group says; below the last level, the records.
        /// </summary>
        IGroupNodeList GroupLevel(GroupDefList groups, int level, List<int> records, C1.Report.ScriptEngine.ReportScriptContextBase context, GroupNodeList parent)
        {
            if (level >= groups.Count)
            {
                var list = new BookmarkList();
                list.AddRange(records);
                return list;
            }
            var def = groups[level];
            var nodes = new GroupNodeList();
            var members = new List<List<int>>();
            foreach (int b in records)
            {
                SetBookmark(b);
                object value = Evaluate(context, def.Expression);
                int i = nodes.FindIndex(n => C1.Document.Utils.AreObjectsEqual(n.Value, value));
                if (i < 0)
                {
                    var node = new GroupNode(nodes) { Value = value };
                    node.SortExpressionValue = string.IsNullOrEmpty(def.SortExpression) || def.SortExpression == def.Expression ? value : Evaluate(context, def.SortExpression);
                    nodes.Add(node);
                    members.Add(new List<int>());
                    i = nodes.Count - 1;
                }
                members[i].Add(b);
            }
            for (int i = 0; i < nodes.Count; i++)
                nodes[i].List = GroupLevel(groups, level + 1, members[i], context, nodes);
            if (def.Sorting != SortEnum.None)
            {
                var order = new List<GroupNode>(nodes);
                order.Sort((x, y) => CompareValues(x.SortExpressionValue, y.SortExpressionValue));
                if (def.Sorting == SortEnum.Descending)
                    order.Reverse();
                nodes.Clear();
                nodes.AddRange(order);
            }
            return nodes;
        }

        static object Evaluate(C1.Report.ScriptEngine.ReportScriptContextBase context, string expression)
        {
            if (string.IsNullOrEmpty(expression) || context == null)
                return null;
            context.Evaluate(expression, null, out object value);
            return value;
        }

        static int CompareValues(object a, object b)
        {
            if (C1.Document.Utils.IsNull(a))
                return C1.Document.Utils.IsNull(b) ? 0 : -1;
            if (C1.Document.Utils.IsNull(b))
                return 1;
            if (C1.Document.Utils.TryAsNumber(a, out double da) && C1.Document.Utils.TryAsNumber(b, out double db))
                return da.CompareTo(db);
            if (a is IComparable ca && a.GetType() == b.GetType())
                return ca.CompareTo(b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }

        public virtual void Dispose()
        {
        }

        public abstract bool BOF();
        public abstract bool EOF();
        public abstract int GetBookmark();
        public abstract void SetBookmark(int bookmark);
        public abstract void MoveFirst();
        public abstract void MoveLast();
        public abstract void MoveNext();
        public abstract void MovePrevious();
        public abstract int Count { get; }
    }

    /// <summary>
    /// The records and the current record that expressions are evaluated in.
    /// </summary>
    public class DataScope
    {
        readonly Dictionary<object, object> _functionValues = new Dictionary<object, object>();

        public DataScope(DataScope parent, DataHandler dataHandler, string name, object source)
        {
            Parent = parent;
            DataHandler = dataHandler;
            Name = name;
            Source = source;
        }

        public DataScope Parent { get; set; }
        public DataHandler DataHandler { get; }
        public string Name { get; }

        /// <summary>
        /// The object (a group, a data source) that the scope was made for.
        /// </summary>
        public object Source { get; }

        /// <summary>
        /// The cached value of an aggregate in this scope.
        /// </summary>
        public bool GetFunctionDefinitionValue(object key, out object value) => _functionValues.TryGetValue(key, out value);

        public void SetFunctionDefinitionValue(object key, object value) => _functionValues[key] = value;
    }

    /// <summary>
    /// Keeps the current record of a data handler and restores it when disposed.
    /// </summary>
    internal class BookmarkHolder : IDisposable
    {
        readonly DataHandler _handler;
        readonly int _bookmark;

        public BookmarkHolder(DataHandler handler)
        {
            _handler = handler;
            _bookmark = handler?.GetBookmark() ?? 0;
        }

        public void Dispose() => _handler?.SetBookmark(_bookmark);
    }

    /// <summary>
    /// A group area (the records of one group value) of the rendered report.
    /// </summary>
    public class GroupAreaNode
    {
        public Group Group { get; set; }
        /// <summary>
        /// The enclosing group area (the report links it when the area is pushed).
        /// </summary>
        public GroupAreaNode Next { get; set; }
        public RenderFragment StartArea { get; set; }
        public RenderFragment EndArea { get; set; }

        public GroupAreaNode FindByGroup(Group group)
        {
            for (var n = this; n != null; n = n.Next)
            {
                if (n.Group == group)
                    return n;
            }
            return null;
        }

        public GroupAreaNode FindByName(string name)
        {
            for (var n = this; n != null; n = n.Next)
            {
                if (n.Group != null && string.Equals(n.Group.Name, name, StringComparison.OrdinalIgnoreCase))
                    return n;
            }
            return null;
        }

        /// <summary>
        /// The page of <paramref name="fragment"/> counted from the group area's first page.
        /// </summary>
        public int PagesFromStart(RenderFragment fragment)
        {
            int start = StartArea?.Page?.PageIndex ?? 0;
            int at = fragment?.Page?.PageIndex ?? start;
            return at - start + 1;
        }

        public int PageCount(RenderFragment fragment)
        {
            int start = StartArea?.Page?.PageIndex ?? 0;
            int end = EndArea?.Page?.PageIndex ?? start;
            return end - start + 1;
        }
    }

    public class GroupDefList : List<GroupDef>
    {
    }

    /// <summary>
    /// Steps run after the pages are made (page numbers, second-pass values).
    /// </summary>
    internal abstract class DeferredAction
    {
        /// <summary>
        /// Runs the action on the report; ofz is the same step as another build names it.
        /// </summary>
        public abstract void Execute(FlexReport report);

        public void ofz(FlexReport report) => Execute(report);
    }

    /// <summary>
    /// A place where a brick may be split over pages.
    /// </summary>
    internal class Break
    {
        public double Position;
        public BreakType BreakType;
        public bool Before;
    }

    /// <summary>
    /// The possible page breaks of a brick, in order of position.
    /// </summary>
    internal class Breaks : List<Break>
    {
        /// <summary>
        /// Drops the breaks at or before 0 and at or after <paramref name="max"/>.
        /// </summary>
        public void RemoveMinAndMax(double max)
        {
            RemoveAll(b => b.Position <= 0 || b.Position >= max);
        }
    }

    /// <summary>
    /// Builds the document outline while the bricks are placed (AddNode/EndNode, or m_e/m_f as
    /// another build names them); m_g notes a placed brick.
    /// </summary>
    internal class RenderFormatter
    {
        readonly Stack<C1.Report.Rendering.OutlineInfo> _open = new Stack<C1.Report.Rendering.OutlineInfo>();

        public void AddNode(C1.Report.Rendering.OutlineInfo outline, object parent)
        {
            if (outline != null)
                _open.Push(outline);
        }

        public void EndNode()
        {
            if (_open.Count > 0)
                _open.Pop();
        }

        public void m_e(C1.Report.Rendering.OutlineInfo outline, object parent) => AddNode(outline, parent);

        public void m_f() => EndNode();

        public void m_g(C1.Report.Rendering.BrickBase brick)
        {
        }
    }

    /// <summary>
    /// Helpers for names in expressions: bracketed identifiers ([My Field]) and the test whether an
    /// expression names an identifier.
    /// </summary>
    internal static class StringParser
    {
        /// <summary>
        /// How identifiers and strings are delimited.
        /// </summary>
        internal class Params
        {
            public char IdentOpenBracket { get; set; } = '[';
            public char IdentCloseBracket { get; set; } = ']';
            public bool IgnoreCase { get; set; } = true;
            public char? QuotesChar { get; set; } = '"';
        }

        public static bool IsBracket(string s) => s != null && s.Length >= 2 && s[0] == '[' && s[s.Length - 1] == ']';

        public static string Unbracket(string s) => IsBracket(s) ? s.Substring(1, s.Length - 2) : s;

        public static string Bracket(string s)
        {
            if (string.IsNullOrEmpty(s) || IsBracket(s))
                return s;
            foreach (char c in s)
            {
                if (!char.IsLetterOrDigit(c) && c != '_')
                    return "[" + s + "]";
            }
            return s;
        }

        /// <summary>
        /// Whether <paramref name="expression"/> names <paramref name="ident"/> (outside string
        /// literals, as a whole word or in brackets).
        /// </summary>
        public static bool ContainsIdent(string expression, string ident)
        {
            if (string.IsNullOrEmpty(expression) || string.IsNullOrEmpty(ident))
                return false;
            ident = Unbracket(ident);
            bool inString = false;
            for (int i = 0; i < expression.Length; i++)
            {
                char c = expression[i];
                if (c == '"')
                {
                    inString = !inString;
                    continue;
                }
                if (inString)
                    continue;
                if (c == '[')
                {
                    int end = expression.IndexOf(']', i + 1);
                    if (end < 0)
                        return false;
                    if (string.Equals(expression.Substring(i + 1, end - i - 1), ident, StringComparison.OrdinalIgnoreCase))
                        return true;
                    i = end;
                    continue;
                }
                if ((char.IsLetter(c) || c == '_') && (i == 0 || !(char.IsLetterOrDigit(expression[i - 1]) || expression[i - 1] == '_' || expression[i - 1] == '.')))
                {
                    int j = i;
                    while (j < expression.Length && (char.IsLetterOrDigit(expression[j]) || expression[j] == '_'))
                        j++;
                    if (string.Equals(expression.Substring(i, j - i), ident, StringComparison.OrdinalIgnoreCase))
                        return true;
                    i = j - 1;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// A grouping level: the group's name and expressions.
    /// </summary>
    public class GroupDef
    {
        public object Source { get; set; }
        public string GroupName { get; set; }
        public string Expression { get; set; }
        public SortEnum Sorting { get; set; }
        public string SortExpression { get; set; }
        public string FilterExpression { get; set; }
        public object FilterOutValue { get; set; }
    }

    public enum KeepTogetherEnum
    {
        KeepNothing,
        KeepFirstDetail,
        KeepWholeGroup,
    }

    public enum SortEnum
    {
        None,
        Ascending,
        Descending,
    }

    /// <summary>
    /// The brick of a whole section: its sub-section bricks stacked.
    /// </summary>
    public class SectionRenderBrick : C1.Report.Rendering.RenderedBrick
    {
        public SectionRenderBrick(Section section)
        {
            j = section;
            k = section.Type;
        }

        public double TopOffset { get; set; }
        public double BottomOffset { get; set; }
        public bool Repeat { get; set; }
        public SectionTypeEnum SectionType { get => k; set => k = value; }

        /// <summary>
        /// How the section flows in the report's columns: across all of them, down or across each.
        /// </summary>
        public new SectionColumnMode ColumnMode
        {
            get => m == PageColumnMode.Normal ? SectionColumnMode.None : m == PageColumnMode.Columns ? SectionColumnMode.Down : SectionColumnMode.Across;
            set => m = value == SectionColumnMode.None ? PageColumnMode.Normal : value == SectionColumnMode.Down ? PageColumnMode.Columns : PageColumnMode.PageBreak;
        }
        public SplitBehavior SplitBehavior { get; set; }
        public C1.Report.Rendering.OutlineInfo Outline { get; set; }
        internal readonly List<C1.Report.Rendering.SubSectionBrick> m_bricks = new List<C1.Report.Rendering.SubSectionBrick>();
        internal object m_region;

        public void SetBorder(Border border)
        {
            RenderObject.Style.Borders = border;
        }
    }

    /// <summary>
    /// The link between a data source and its database. No database provider can be had here: a
    /// link opens nothing, so a data source gets its records only from a recordset set on it.
    /// </summary>
    public class DataLinkBase
    {
        public static DataLinkBase GetDataLink(DataLinkParams parameters) => new DataLinkBase();

        public virtual object GetDataObject(DataLinkParams parameters) => null;

        public virtual DataSourceInfo GetDataSourceInfo(DataLinkParams parameters) => null;

        /// <summary>
        /// Describes the fields of a recordset: the columns of a table or view.
        /// </summary>
        public static void GetDataSourceInfo(object recordset, DataSourceInfo info)
        {
        }
    }

    public class DataLinkParams
    {
        public DataLinkParams(DataSource dataSource)
        {
            DataSource = dataSource;
        }

        public DataSource DataSource { get; }
    }

    /// <summary>
    /// Switches of the report engine's behaviour, kept in the report definition.
    /// </summary>
    public class BehaviorOptions : C1.Document.Serialization.IC1Serializable
    {
        readonly FlexReport _report;

        public BehaviorOptions(FlexReport report)
        {
            _report = report;
        }

        public bool AllowHorizontalSplitting { get; set; }
        public bool EnableAggregatesOnReportFields { get; set; } = true;
        public bool IgnoreMarginsForEmptyFields { get; set; }
        public bool IgnoreInvisibleFieldsInGrowShrinkSections { get; set; }
        public bool IncreaseSubSectionHeightToFitFields { get; set; }
        public bool FireOnFormatForEachInstanceOfRepeatedGroupSection { get; set; }

        static readonly C1.Document.Serialization.C1PropsTable<BehaviorOptions> s_props = new C1.Document.Serialization.C1PropsTable<BehaviorOptions>();

        static BehaviorOptions()
        {
            s_props.RegisterProp(nameof(AllowHorizontalSplitting), (w, o) => w.WriteBool(nameof(AllowHorizontalSplitting), o.AllowHorizontalSplitting, false), (r, o) => o.AllowHorizontalSplitting = r.ReadBool());
            s_props.RegisterProp(nameof(EnableAggregatesOnReportFields), (w, o) => w.WriteBool(nameof(EnableAggregatesOnReportFields), o.EnableAggregatesOnReportFields, true), (r, o) => o.EnableAggregatesOnReportFields = r.ReadBool());
            s_props.RegisterProp(nameof(IgnoreMarginsForEmptyFields), (w, o) => w.WriteBool(nameof(IgnoreMarginsForEmptyFields), o.IgnoreMarginsForEmptyFields, false), (r, o) => o.IgnoreMarginsForEmptyFields = r.ReadBool());
            s_props.RegisterProp(nameof(IgnoreInvisibleFieldsInGrowShrinkSections), (w, o) => w.WriteBool(nameof(IgnoreInvisibleFieldsInGrowShrinkSections), o.IgnoreInvisibleFieldsInGrowShrinkSections, false), (r, o) => o.IgnoreInvisibleFieldsInGrowShrinkSections = r.ReadBool());
            s_props.RegisterProp(nameof(IncreaseSubSectionHeightToFitFields), (w, o) => w.WriteBool(nameof(IncreaseSubSectionHeightToFitFields), o.IncreaseSubSectionHeightToFitFields, false), (r, o) => o.IncreaseSubSectionHeightToFitFields = r.ReadBool());
            s_props.RegisterProp(nameof(FireOnFormatForEachInstanceOfRepeatedGroupSection), (w, o) => w.WriteBool(nameof(FireOnFormatForEachInstanceOfRepeatedGroupSection), o.FireOnFormatForEachInstanceOfRepeatedGroupSection, false), (r, o) => o.FireOnFormatForEachInstanceOfRepeatedGroupSection = r.ReadBool());
        }

        public bool ShouldSerialize() => AllowHorizontalSplitting || !EnableAggregatesOnReportFields || IgnoreMarginsForEmptyFields || IgnoreInvisibleFieldsInGrowShrinkSections || IncreaseSubSectionHeightToFitFields || FireOnFormatForEachInstanceOfRepeatedGroupSection;

        public void Reset() => AssignFrom(new BehaviorOptions(_report));

        public void AssignFrom(BehaviorOptions source)
        {
            AllowHorizontalSplitting = source.AllowHorizontalSplitting;
            EnableAggregatesOnReportFields = source.EnableAggregatesOnReportFields;
            IgnoreMarginsForEmptyFields = source.IgnoreMarginsForEmptyFields;
            IgnoreInvisibleFieldsInGrowShrinkSections = source.IgnoreInvisibleFieldsInGrowShrinkSections;
            IncreaseSubSectionHeightToFitFields = source.IncreaseSubSectionHeightToFitFields;
            FireOnFormatForEachInstanceOfRepeatedGroupSection = source.FireOnFormatForEachInstanceOfRepeatedGroupSection;
        }

        /// <summary>
        /// Reads the options of the older format.
        /// </summary>
        internal void Import(C1.Document.Serialization.XmlNodeWrapperBase node)
        {
            AllowHorizontalSplitting = Legacy.Utils.ReadBool(node, nameof(AllowHorizontalSplitting), AllowHorizontalSplitting);
            EnableAggregatesOnReportFields = Legacy.Utils.ReadBool(node, nameof(EnableAggregatesOnReportFields), EnableAggregatesOnReportFields);
            IgnoreMarginsForEmptyFields = Legacy.Utils.ReadBool(node, nameof(IgnoreMarginsForEmptyFields), IgnoreMarginsForEmptyFields);
            IgnoreInvisibleFieldsInGrowShrinkSections = Legacy.Utils.ReadBool(node, nameof(IgnoreInvisibleFieldsInGrowShrinkSections), IgnoreInvisibleFieldsInGrowShrinkSections);
            IncreaseSubSectionHeightToFitFields = Legacy.Utils.ReadBool(node, nameof(IncreaseSubSectionHeightToFitFields), IncreaseSubSectionHeightToFitFields);
            FireOnFormatForEachInstanceOfRepeatedGroupSection = Legacy.Utils.ReadBool(node, nameof(FireOnFormatForEachInstanceOfRepeatedGroupSection), FireOnFormatForEachInstanceOfRepeatedGroupSection);
        }

        void C1.Document.Serialization.IC1Serializable.Serialize(C1.Document.Serialization.C1WriterBase writer) => s_props.Serialize(writer, this);

        void C1.Document.Serialization.IC1Serializable.Deserialize(C1.Document.Serialization.C1ReaderBase reader) => s_props.Deserialize(reader, this);

        void C1.Document.Serialization.IC1Serializable.ReadProp(C1.Document.Serialization.C1ReaderBase reader)
        {
        }
    }

    /// <summary>
    /// A font of the report's font list: the font, and its file data when it is embedded.
    /// </summary>
    public class FontData : FontHolder
    {
        public FontData() : base(null)
        {
        }

        public FontData(FontHolder font, FontEmbedType embed) : base(null, font?.Font)
        {
            Embed = embed;
        }

        public FontEmbedType Embed { get; set; }
        public byte[] Data { get; set; }
        public string UnicodeRanges { get; set; }

        public void ResetData()
        {
            Data = null;
            UnicodeRanges = null;
        }

        /// <summary>
        /// Notes the characters of <paramref name="text"/> as used; nothing is embedded here.
        /// </summary>
        internal void m_b(string text)
        {
        }

        /// <summary>
        /// Reads a font of the older format.
        /// </summary>
        internal void Import(C1.Document.Serialization.XmlNodeWrapperBase node) => LoadLegacy(node);
    }

}



internal enum LicenseStatus
{
    Unknown,
    Valid,
    Invalid,
    Expired,
}

internal enum LogEntrySeverity
{
    Info,
    Warning,
    Error,
}

/// <summary>
/// A licence as the provider finds it: the product and version licensed and its state.
/// </summary>
internal class LicenseInfo : System.ComponentModel.License
{
    public override string LicenseKey => string.Empty;

    public LicenseStatus Status { get; set; }
    public string Version { get; set; }
    public bool IsExpired { get; set; }
    public System.Reflection.AssemblyName Product { get; set; }

    public override void Dispose()
    {
    }
}

internal class LicenseFeature
{
}

/// <summary>
/// The base of the licence providers. No licence store or key can be had here: it finds no
/// licence and never grants one.
/// </summary>
internal abstract class LicenseProviderBase : System.ComponentModel.LicenseProvider
{
    public abstract LicenseFeature[] LicenseFeatures { get; }

    protected abstract bool IsKeyValid(string key, LicenseInfo info);

    protected abstract bool IsRuntimeKeyValid(string key, LicenseInfo info);

    public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions)
    {
        if (allowExceptions)
            throw new System.ComponentModel.LicenseException(type, instance);
        return null;
    }
}

namespace C1.Report.ScriptEngine
{
    using System.Collections.Generic;

    public enum TKTYPE
    {
        GROUP,
        LIT,
        USER,
        BUILTIN,
        EQUAL,
        COMPARE,
        ADDSUB,
        MULDIV,
        POWER,
    }

    public enum TKID
    {
        END,
        OPEN,
        CLOSE,
        COMMA,
        MEMBER,
        LINECONT,
        NUMBER,
        STRING,
        DATE,
        USER,
        EQ,
        NE,
        LT,
        LE,
        GT,
        GE,
        LIKE,
        AND,
        OR,
        XOR,
        NOT,
        ADD,
        SUBTRACT,
        CONCAT,
        MUL,
        DIV,
        IDIV,
        MOD,
        POWER,
        TRUE,
        FALSE,
        NULL,
        IF,
        THEN,
        ELSE,
        ELSEIF,
        ENDIF,
        WHILE,
        WEND,
        FOR,
        TO,
        STEP,
        NEXT,
        DIM,
        CONST,
        CALL,
        SUB,
        ENDSUB,
        FUNCTION,
        ENDFUNCTION,
        BYVAL,
        BYREF,
        MSGBOX,
    }

    /// <summary>
    /// A token of the script language: its kind, its id and, for a literal or a name, its value
    /// (a copy is taken from the tables, so the parser may change it).
    /// </summary>
    public struct Token
    {
        public TKTYPE type;
        public TKID id;
        public object userObject;
        public int minParms;
        public int maxParms;

        Token(TKTYPE type, TKID id, object value = null)
        {
            this.type = type;
            this.id = id;
            userObject = value;
            minParms = -1;
            maxParms = -1;
        }

        /// <summary>
        /// Operators and punctuation, by their characters.
        /// </summary>
        public static Dictionary<string, Token> SymbolTbl => new Dictionary<string, Token>
        {
            { "(", new Token(TKTYPE.GROUP, TKID.OPEN) },
            { ")", new Token(TKTYPE.GROUP, TKID.CLOSE) },
            { ",", new Token(TKTYPE.GROUP, TKID.COMMA) },
            { ".", new Token(TKTYPE.GROUP, TKID.MEMBER) },
            { "_", new Token(TKTYPE.GROUP, TKID.LINECONT) },
            { "=", new Token(TKTYPE.EQUAL, TKID.EQ) },
            { "<>", new Token(TKTYPE.EQUAL, TKID.NE) },
            { "<", new Token(TKTYPE.COMPARE, TKID.LT) },
            { "<=", new Token(TKTYPE.COMPARE, TKID.LE) },
            { ">", new Token(TKTYPE.COMPARE, TKID.GT) },
            { ">=", new Token(TKTYPE.COMPARE, TKID.GE) },
            { "+", new Token(TKTYPE.ADDSUB, TKID.ADD) },
            { "-", new Token(TKTYPE.ADDSUB, TKID.SUBTRACT) },
            { "&", new Token(TKTYPE.ADDSUB, TKID.CONCAT) },
            { "*", new Token(TKTYPE.MULDIV, TKID.MUL) },
            { "/", new Token(TKTYPE.MULDIV, TKID.DIV) },
            { "\\", new Token(TKTYPE.MULDIV, TKID.IDIV) },
            { "^", new Token(TKTYPE.POWER, TKID.POWER) },
        };

        /// <summary>
        /// Keywords and word operators, case-insensitively.
        /// </summary>
        public static Dictionary<string, Token> KeywordTbl => new Dictionary<string, Token>(StringComparer.OrdinalIgnoreCase)
        {
            { "and", new Token(TKTYPE.COMPARE, TKID.AND) },
            { "or", new Token(TKTYPE.COMPARE, TKID.OR) },
            { "xor", new Token(TKTYPE.COMPARE, TKID.XOR) },
            { "not", new Token(TKTYPE.ADDSUB, TKID.NOT) },
            { "like", new Token(TKTYPE.COMPARE, TKID.LIKE) },
            { "mod", new Token(TKTYPE.MULDIV, TKID.MOD) },
            { "true", new Token(TKTYPE.LIT, TKID.TRUE, true) },
            { "false", new Token(TKTYPE.LIT, TKID.FALSE, false) },
            { "null", new Token(TKTYPE.LIT, TKID.NULL, null) },
            { "if", new Token(TKTYPE.GROUP, TKID.IF) },
            { "then", new Token(TKTYPE.GROUP, TKID.THEN) },
            { "else", new Token(TKTYPE.GROUP, TKID.ELSE) },
            { "elseif", new Token(TKTYPE.GROUP, TKID.ELSEIF) },
            { "endif", new Token(TKTYPE.GROUP, TKID.ENDIF) },
            { "while", new Token(TKTYPE.GROUP, TKID.WHILE) },
            { "wend", new Token(TKTYPE.GROUP, TKID.WEND) },
            { "for", new Token(TKTYPE.GROUP, TKID.FOR) },
            { "to", new Token(TKTYPE.GROUP, TKID.TO) },
            { "step", new Token(TKTYPE.GROUP, TKID.STEP) },
            { "next", new Token(TKTYPE.GROUP, TKID.NEXT) },
            { "dim", new Token(TKTYPE.GROUP, TKID.DIM) },
            { "const", new Token(TKTYPE.GROUP, TKID.CONST) },
            { "call", new Token(TKTYPE.GROUP, TKID.CALL) },
            { "sub", new Token(TKTYPE.GROUP, TKID.SUB) },
            { "endsub", new Token(TKTYPE.GROUP, TKID.ENDSUB) },
            { "function", new Token(TKTYPE.GROUP, TKID.FUNCTION) },
            { "endfunction", new Token(TKTYPE.GROUP, TKID.ENDFUNCTION) },
            { "byval", new Token(TKTYPE.GROUP, TKID.BYVAL) },
            { "byref", new Token(TKTYPE.GROUP, TKID.BYREF) },
            { "msgbox", new Token(TKTYPE.GROUP, TKID.MSGBOX) },
        };
    }

}
