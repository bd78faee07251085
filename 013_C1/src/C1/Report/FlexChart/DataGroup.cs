/*
 * Stores how continuous chart data is grouped: five optional strings (group, sort, filter,
 * filter-out name and label expressions) plus a sort direction, exposed as change-notifying
 * properties where a public property exists. A single static props table writes and reads these
 * fields by name, and ShouldSerialize tells callers whether any value differs from its default.
 * AssignFrom copies every field from another instance, and CreateSame supplies the blank target
 * for such a copy. The owning chart field is found through the DataGroupCollection that holds the
 * group.
 */
using C1.Document.Serialization;
using System.ComponentModel;

namespace C1.Report.FlexChart
{
    /// <summary>
    /// Describes grouping rule of continuous data.
    /// </summary>
    public class DataGroup : ChartNamedObject
    {
        /// <summary>
        /// Used as the initial value of _sort, in the Sort DefaultValue attribute and as the
        /// default passed to WriteEnum, so all three agree on Ascending.
        /// </summary>
        internal const SortEnum DefaultSort = SortEnum.Ascending;

        string _groupExpr;
        string _sortExpr;
        string _filterExpr;
        string _filterOutName;
        /// <summary>
        /// No public property wraps this field; it is set only by the props table reader and by
        /// AssignFrom.
        /// </summary>
        string _labelExpr;

        /// <summary>
        /// These helpers treat null and an empty string alike as not specified.
        /// </summary>
        bool IsGroupExprSpecified()
        {
            return !string.IsNullOrEmpty(_groupExpr);
        }

        bool IsSortExprSpecified()
        {
            return !string.IsNullOrEmpty(_sortExpr);
        }

        bool IsFilterExprSpecified()
        {
            return !string.IsNullOrEmpty(_filterExpr);
        }
        bool IsFilterOutNameSpecified()
        {
            return !string.IsNullOrEmpty(_filterOutName);
        }

        bool IsLabelExpressionSpecified()
        {
            return !string.IsNullOrEmpty(_labelExpr);
        }

        /// <summary>
        /// For example, all strings null with Sort left at Ascending gives false; setting only Sort
        /// to any other value, or any single expression to a non-empty string, gives true.
        /// </summary>
        internal bool ShouldSerialize()
        {
            return IsGroupExprSpecified() || IsSortExprSpecified() ||
                IsFilterExprSpecified() || IsFilterOutNameSpecified() ||
                _sort != DefaultSort || IsLabelExpressionSpecified();
        }

        internal override IC1PropsTable GetPropsTable()
        {
            return PropsTable;
        }

        /// <summary>Creates a copy of this instance.</summary>
        public override object CreateSame()
        {
            // Returns an ownerless instance with default values; callers fill it through
            // AssignFrom.
            return new DataGroup();
        }

        /// <summary>Assigns values of another object to this one.</summary>
        /// <param name="source">The object to assign values from.</param>
        public override void AssignFrom(object source)
        {
            // The 'as' cast means a null source or one of another type leaves this instance
            // unchanged instead of throwing.
            var src = source as DataGroup;
            if (src == null) return;
            _groupExpr = src._groupExpr;
            _sortExpr = src._sortExpr;
            _filterExpr = src._filterExpr;
            _filterOutName = src._filterOutName;
            _sort = src._sort;
            _labelExpr = src._labelExpr;
        }

        /// <summary>Get the <see cref="FlexChartFieldBase"/> object the current object belong to.</summary>
        public override FlexChartFieldBase Field
        {
            get
            {
                // Walks two levels up: the owning collection, then that collection's owner.
                // Returns null if the group is not in a collection or the collection's owner is
                // not a FlexChartFieldBase.
                return Owner?.Owner as FlexChartFieldBase;
            }
        }

        /// <summary>Get the owner collection of the object.</summary>
        [Browsable(false)]
        public DataGroupCollection Owner
        {
            get
            {
                // A hard cast, so a base owner of any other type throws InvalidCastException
                // rather than yielding null.
                return (DataGroupCollection)base.Owner;
            }
        }

        /// <summary>
        /// Gets or sets the sort type of the data group.
        /// </summary>
        [C1Description("FlexChartDataGroup.Sort", "The sort type of the data group.")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(DefaultSort)]
        public SortEnum Sort
        {
            get
            {
                return _sort;
            }
            set
            {
                // Skipping equal values avoids raising a change notification when nothing changed.
                if (_sort == value) return;
                _sort = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets an expression to group data.
        /// </summary>
        [C1Description("FlexChartDataGroup.GroupExpression", "The expression for grouping.")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public string GroupExpression
        {
            get
            {
                return _groupExpr;
            }
            set
            {
                // The comparison is by string value, so replacing null with an empty string still
                // counts as a change and notifies.
                if (_groupExpr == value) return;
                _groupExpr = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets an expression to filter data.
        /// </summary>
        [C1Description("FlexChartDataGroup.FilterExpression", "The expression for filtering. After grouping by GroupExpression, data is filtered by FilterExpression.")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public string FilterExpression
        {
            get
            {
                return _filterExpr;
            }
            set
            {
                if (_filterExpr == value) return;
                _filterExpr = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets an expression to sort data.
        /// </summary>
        [C1Description("FlexChartDataGroup.SortExpression", "The sorting expression. Applied after filtering.")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public string SortExpression
        {
            get
            {
                return _sortExpr;
            }
            set
            {
                if (_sortExpr == value) return;
                _sortExpr = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value that determines whether there's an additional group for data excluded by filter or not.
        /// Null string by default which means the data excluded by filter are not display at all.
        /// </summary>
        [C1Description("FlexChartDataGroup.FilterOutName", "The name of a new group which combines all filtered out data. If empty, filtered out data is discarded.")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public string FilterOutName
        {
            get
            {
                return _filterOutName;
            }
            set
            {
                if (_filterOutName == value) return;
                _filterOutName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so a new group starts with Sort set
        /// to Ascending.
        /// </summary>
        private SortEnum _sort = DefaultSort;

        /// <summary>Create new instance.</summary>
        public DataGroup()
        {
        }

        /// <summary>
        /// One table instance is shared by all DataGroup objects; it holds only delegates that take
        /// the target object as a parameter.
        /// </summary>
        private static readonly DataGroupPropsTable PropsTable = new DataGroupPropsTable();

        private class DataGroupPropsTable : ChartNamedObject.NamedObjectPropsTable<DataGroup>
        {
            public DataGroupPropsTable()
            {
                // Each registration pairs a writer delegate, which omits null or empty strings,
                // with a reader delegate that stores whatever string is read.
                RegisterProp(nameof(FlexChart.DataGroup.SortExpression),
                    delegate (C1WriterBase w, DataGroup o) { w.WriteIfNotNullOrEmpty(nameof(FlexChart.DataGroup.SortExpression), o._sortExpr); },
                    delegate (C1ReaderBase r, DataGroup o) { o._sortExpr = r.ReadString(); }
                    );

                RegisterProp(nameof(FlexChart.DataGroup.FilterExpression),
                    delegate (C1WriterBase w, DataGroup o) { w.WriteIfNotNullOrEmpty(nameof(FlexChart.DataGroup.FilterExpression), o._filterExpr); },
                    delegate (C1ReaderBase r, DataGroup o) { o._filterExpr = r.ReadString(); }
                    );

                RegisterProp(nameof(FlexChart.DataGroup.FilterOutName),
                    delegate (C1WriterBase w, DataGroup o) { w.WriteIfNotNullOrEmpty(nameof(FlexChart.DataGroup.FilterOutName), o._filterOutName); },
                    delegate (C1ReaderBase r, DataGroup o) { o._filterOutName = r.ReadString(); }
                    );

                RegisterProp(nameof(FlexChart.DataGroup.GroupExpression),
                    delegate (C1WriterBase w, DataGroup o) { w.WriteIfNotNullOrEmpty(nameof(FlexChart.DataGroup.GroupExpression), o._groupExpr); },
                    delegate (C1ReaderBase r, DataGroup o) { o._groupExpr = r.ReadString(); }
                    );

                // A string literal is used as the key because there is no LabelExpression property
                // to take a nameof from.
                RegisterProp("LabelExpression",
                    delegate (C1WriterBase w, DataGroup o) { w.WriteIfNotNullOrEmpty("LabelExpression", o._labelExpr); },
                    delegate (C1ReaderBase r, DataGroup o) { o._labelExpr = r.ReadString(); }
                    );

                // Passing DefaultSort to WriteEnum matches the check in ShouldSerialize, which
                // also treats any value other than DefaultSort as one that needs saving.
                RegisterProp(nameof(FlexChart.DataGroup.Sort),
                    delegate (C1WriterBase w, DataGroup o) { w.WriteEnum(nameof(FlexChart.DataGroup.Sort), o._sort, DefaultSort); },
                    delegate (C1ReaderBase r, DataGroup o) { o._sort = r.ReadEnum<SortEnum>(); }
                    );
            }
        }
    }
}
