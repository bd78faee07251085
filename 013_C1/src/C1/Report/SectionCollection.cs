using System;
using C1.Document;
using C1.Report;
using System.Globalization;

namespace C1.Report
{
    /// <summary>
    /// Represents collection of <see cref="Section"/> report sections.
    /// </summary>
    public class SectionCollection : ReportObjectList<Section>
    {
        private FlexReport _parent;

        internal SectionCollection(FlexReport report)
        {
            _parent = report;
        }

        /// <summary>
        /// Detaching each section from the report keeps removed sections from pointing at it.
        /// </summary>
        internal override void ClearItems()
        {
            foreach (var section in ItemList)
            {
                section.ParentReport = null;
            }

            ItemList.Clear();
        }

        internal override void AddItem(Section value)
        {
            value.ParentReport = _parent;
            ItemList.Add(value);
        }

        internal override void RemoveItemAt(int index)
        {
            ItemList[index].ParentReport = null;
            ItemList.RemoveAt(index);
        }

        /// <summary>
        /// Sections are a fixed, type-indexed set, so user-level add, remove and clear are refused.
        /// </summary>
        internal override void AddAndNotify(Section value)
        {
            throw new InvalidOperationException();
        }

        internal override void RemoveAtAndNotify(int index)
        {
            throw new InvalidOperationException();
        }

        internal override void ClearAndNotify()
        {
            throw new InvalidOperationException();
        }

        internal void AddGroupSections(int groupCount)
        {
            // Names for the first five sections, in the order of their positions, which are also
            // their SectionTypeEnum values.
            var kw = new string[]
            {
                "Detail",
                "Header",
                "Footer",
                "PageHeader",
                "PageFooter",
            };

            var count = ItemList.Count;
            // Appends only what is missing, up to 5 fixed sections plus a header and footer per
            // group; existing sections stay, and a smaller groupCount removes none.
            for (int i = 5 + 2 * groupCount, k = count; k < i; k++)
            {
                // Odd positions from 5 on are headers and even ones footers: with 2 groups, 5 is
                // Group0Header, 6 Group0Footer, 7 Group1Header, 8 Group1Footer.
                var name = (k < 5) ? kw[k] : string.Format(CultureInfo.CurrentCulture, "Group{0}{1}", (k % 2) != 0 ? "Header" : "Footer", (k - 5) / 2);
                // Added directly to the list; the constructor receives the report, so AddItem is
                // not needed.
                var value = new Section(_parent, (SectionTypeEnum)k, name, false);
                ItemList.Add(value);
            }
        }

        internal override void CopyItemsFrom(ReportObjectCollection<Section> source)
        {
            ClearItems();
            foreach (var sec in source)
            {
                var value = (Section)sec.CreateSame();
                value.AssignFrom(sec, true);
                // The type is copied separately, presumably because AssignFrom does not carry it,
                // and it must match the position in the list.
                value.Type = sec.Type;
                AddItem(value);
            }
        }

        /// <summary>
        /// Gets the section specified by the section type value.
        /// </summary>
        /// <param name="sectionType">
        /// <see cref="C1.Report.SectionTypeEnum">Section type</see>.
        /// </param>
        /// <returns><see cref="C1.Report.Section">Report section instance</see>.</returns>
        public Section FindSection(SectionTypeEnum sectionType)
        {
            // Returns null for types beyond the existing sections, where the indexer below would
            // throw.
            if (sectionType < 0 || (int)sectionType >= ItemList.Count)
            {
                return null;
            }

            return ItemList[(int)sectionType];
        }

        /// <include file='doc/Report.xml' path='doc/SectionCollection.Report/*' />
        public override FlexReport Report
        {
            get { return _parent; }
        }

        /// <summary>
        /// Gets section of type specified in the index parameter.
        /// </summary>
        public Section this[SectionTypeEnum index]
        {
            // Position in the list equals the section type value; throws for groups not created.
            get { return ItemList[(int)index]; }
        }

        /// <summary>
        /// Gets the details section which represents flexible data in the report.
        /// </summary>
        /// <value>A <see cref="Section"/> object representing the details section in C1Report.</value>
        /// <remarks>
        /// This property is strictly provided for code readability purposes as an alternative to using
        /// the C1Report Sections array indexer property, i.e., <c>C1Report1.Sections(SectionTypeEnum.Detail)</c>.
        /// </remarks>
        public Section Detail
        {
            get { return this[SectionTypeEnum.Detail]; }
        }
        /// <summary>
        /// Returns the report header section located at the beginning of the report.
        /// </summary>
        /// <value>A <see cref="Section"/> object representing the header section.</value>
        /// <remarks>
        /// This property is strictly provided for code readability purposes as an alternative to using
        /// the C1Report Sections array indexer property, i.e., <c>C1Report1.Sections(SectionTypeEnum.Header)</c>.
        /// </remarks>
        public Section Header
        {
            get { return this[SectionTypeEnum.Header]; }
        }
        /// <summary>
        /// Returns the report footer section located at the end of the report.
        /// </summary>
        /// <value>A <see cref="Section"/> object representing the footer section.</value>
        /// <remarks>
        /// This property is strictly provided for code readability purposes as an alternative to using
        /// the C1Report Sections array indexer property, i.e., <c>C1Report1.Sections(SectionTypeEnum.Footer)</c>.
        /// </remarks>
        public Section Footer
        {
            get { return this[SectionTypeEnum.Footer]; }
        }
        /// <summary>
        /// Returns the page header section located at the beginning of each page.
        /// </summary>
        /// <value>A <see cref="Section"/> object representing the page header section.</value>
        /// <remarks>
        /// This property is strictly provided for code readability purposes as an alternative to using
        /// the C1Report Sections array indexer property, i.e., <c>C1Report1.Sections(SectionTypeEnum.PageHeader)</c>.
        /// </remarks>
        public Section PageHeader
        {
            get { return this[SectionTypeEnum.PageHeader]; }
        }
        /// <summary>
        /// Returns the page footer section located at the end of each page.
        /// </summary>
        /// <value>A <see cref="Section"/> object representing the page footer section.</value>
        /// <remarks>
        /// This property is strictly provided for code readability purposes as an alternative to using
        /// the C1Report Sections array indexer property, i.e., <c>C1Report1.Sections(SectionTypeEnum.PageFooter)</c>.
        /// </remarks>
        public Section PageFooter
        {
            get { return this[SectionTypeEnum.PageFooter]; }
        }
    }
}

internal class SectionFieldFilter : FilteredFieldCollection
{
    Section _section;

    internal SectionFieldFilter(Section section)
    {
        _section = section;
    }

    internal override void AddItem(FieldBase field)
    {
        base.AddItem(field);
        // Added fields are stamped with this section's type so that MatchesFilter selects them.
        field._section = _section.Type;
    }

    internal override bool MatchesFilter(FieldBase field)
    {
        return field.Section == _section.Type;
    }

    public override FlexReport Report
    {
        get
        {
            // Null when the filter has no section.
            if (_section != null)
                return _section.ParentReport;
            return null;
        }
    }
}
