// Stand-in for the group of the suite's report engine (C1.Report.Group), written from the
// report's group collection, rendering, serializer and legacy import: the grouping and sorting
// expressions, the keep-together rule and the outline label. Group i of a report owns its
// sections 5 + 2i (header) and 6 + 2i (footer).
using System.ComponentModel;
using C1.Document.Serialization;
using C1.Report.Legacy;
using C1.Report.ScriptEngine;

namespace C1.Report
{
    public class Group : ReportObject, IScriptContextProvider
    {
        FlexReport _report;
        string _groupBy;
        string _sortExpression;
        SortEnum _sort = SortEnum.Ascending;
        KeepTogetherEnum _keepTogether = KeepTogetherEnum.KeepNothing;
        string _outlineParent;
        readonly ScriptStringValue _outlineLabel;

        public Group()
        {
            _outlineLabel = new ScriptStringValue() { Owner = this };
        }

        public override FlexReport ParentReport
        {
            get { return _report; }
            set { _report = value; }
        }

        /// <summary>
        /// The expression whose value starts a new group.
        /// </summary>
        public string GroupBy
        {
            get { return _groupBy; }
            set { _groupBy = value; OnPropertyChanged(); }
        }

        internal string GroupExpression => _groupBy;

        public SortEnum Sort
        {
            get { return _sort; }
            set { _sort = value; OnPropertyChanged(); }
        }

        public string SortExpression
        {
            get { return _sortExpression; }
            set { _sortExpression = value; OnPropertyChanged(); }
        }

        public KeepTogetherEnum KeepTogether
        {
            get { return _keepTogether; }
            set { _keepTogether = value; OnPropertyChanged(); }
        }

        public ScriptStringValue OutlineLabel => _outlineLabel;

        public string OutlineParent
        {
            get { return _outlineParent; }
            set { _outlineParent = value; OnPropertyChanged(); }
        }

        int Index => _report == null ? -1 : _report.Groups.IndexOf(this);

        public Section SectionHeader => Index < 0 ? null : _report.Sections[5 + 2 * Index];

        public Section SectionFooter => Index < 0 ? null : _report.Sections[6 + 2 * Index];

        internal void ResetOutlineLabel() => _outlineLabel.ResetValue();

        internal void DeinitOutlineLabel() => _outlineLabel.Deinit();

        internal void DeinitOutlineLabelAgain() => _outlineLabel.Deinit();

        ReportScriptContextBase IScriptContextProvider.ScriptContext => _report?.ScriptContext;

        void IScriptContextProvider.OnChanged(object sender) => OnPropertyChanged();

        public override void AssignFrom(ReportObject source, bool assignName)
        {
            base.AssignFrom(source, assignName);
            if (source is Group g)
            {
                _groupBy = g._groupBy;
                _sort = g._sort;
                _sortExpression = g._sortExpression;
                _keepTogether = g._keepTogether;
                _outlineParent = g._outlineParent;
                _outlineLabel.AssignFrom(g._outlineLabel);
            }
        }

        /// <summary>
        /// Reads a group of the older report definition format.
        /// </summary>
        protected internal override void Import(XmlNodeWrapperBase node)
        {
            Name = Legacy.Utils.ReadString(node, "Name", null);
            _groupBy = Legacy.Utils.ReadString(node, "GroupBy", null);
            _sort = Legacy.Utils.ReadEnum(node, "Sort", SortEnum.Ascending);
            _keepTogether = Legacy.Utils.ReadEnum(node, "KeepTogether", KeepTogetherEnum.KeepNothing);
            _outlineLabel.Expression = Legacy.Utils.ReadString(node, "OutlineLabel", null);
        }

        static readonly GroupPropsTable s_props = new GroupPropsTable();

        protected override IC1PropsTable GetPropsTable() => s_props;

        class GroupPropsTable : PropsTable<Group>
        {
            public GroupPropsTable()
            {
                RegisterProp("GroupBy", (w, o) => w.WriteIfNotNullOrEmpty("GroupBy", o._groupBy), (r, o) => o._groupBy = r.ReadString());
                RegisterProp("Sort", (w, o) => w.WriteEnum("Sort", o._sort, SortEnum.Ascending), (r, o) => o._sort = r.ReadEnum<SortEnum>());
                RegisterProp("SortExpression", (w, o) => w.WriteIfNotNullOrEmpty("SortExpression", o._sortExpression), (r, o) => o._sortExpression = r.ReadString());
                RegisterProp("KeepTogether", (w, o) => w.WriteEnum("KeepTogether", o._keepTogether, KeepTogetherEnum.KeepNothing), (r, o) => o._keepTogether = r.ReadEnum<KeepTogetherEnum>());
                RegisterProp("OutlineLabel", (w, o) => { if (o._outlineLabel.ShouldSerialize(null)) w.WriteObject("OutlineLabel", o._outlineLabel, false, false, true); }, (r, o) => r.ReadObject(o._outlineLabel));
                RegisterProp("OutlineParent", (w, o) => w.WriteIfNotNullOrEmpty("OutlineParent", o._outlineParent), (r, o) => o._outlineParent = r.ReadString());
            }
        }
    }
}
