/*
 * Keeps a report's groups in step with its sections and render fields: the group at index i owns
 * the header section at 5 + 2*i and the footer just after it, while sections 0 to 4 are left alone
 * by group changes. Add, RemoveAt and Clear go through the AndNotify methods, which set or clear
 * ParentReport, drop or renumber affected render fields, shift section types and then call
 * AddGroupSections with the new group count. MoveItem swaps two groups together with their section
 * pairs and fields.
 */
using System;
using C1.Document;

namespace C1.Report
{
    /// <summary>
    /// Represents the group collection.
    /// </summary>
    public class GroupCollection : ReportObjectList<Group>
    {
        /// <summary>
        /// Owning report, dereferenced by every section and field operation, so it must not be
        /// null.
        /// </summary>
        private FlexReport _report;

        internal GroupCollection(FlexReport report)
        {
            _report = report;
        }

        /// <summary>
        /// Only sets ownership and appends, so callers that add groups also call AddGroupSections.
        /// </summary>
        internal override void AddItem(Group item)
        {
            item.ParentReport = _report;
            ItemList.Add(item);
        }

        internal override void RemoveItemAt(int index)
        {
            // Ownership is cleared before removal so the group can be added again, since
            // AddAndNotify refuses owned groups.
            ItemList[index].ParentReport = null;
            ItemList.RemoveAt(index);
        }

        internal override void ClearItems()
        {
            foreach (var c2gr in ItemList)
                c2gr.ParentReport = null;
            ItemList.Clear();
            _report.Sections.AddGroupSections(Count);
        }

        internal override void MoveItem(int index1, int index2)
        {
            // Example: index1 0 and index2 2 give header1 5, footer1 6, header2 9, footer2 10.
            int header1 = 5 + 2 * index1, footer1 = header1 + 1, header2 = 5 + 2 * index2, footer2 = header2 + 1;
            var report = Report;

            // Bind sections with groups.
            for (int i = 0; i < report.RenderFields.Count; i++)
            {
                var c2fb = report.RenderFields[i];
                int s = (int)c2fb.Section;
                if (s >= 5)
                {
                    // Matching on old section numbers lets fields of both groups trade places in
                    // one pass without clashing.
                    if (s == header1)
                        c2fb._section = (SectionTypeEnum)header2;
                    else if (s == footer1)
                        c2fb._section = (SectionTypeEnum)footer2;
                    else if (s == header2)
                        c2fb._section = (SectionTypeEnum)header1;
                    else if (s == footer2)
                        c2fb._section = (SectionTypeEnum)footer1;
                }
            }

            // Set section collection.
            report.Sections.SwapItems(footer1, footer2);
            report.Sections.SwapItems(header1, header2);

            // Reassign section types.
            for (int i = 5; i < report.Sections.Count; i++)
                ((ReportObjectCollection<Section>)report.Sections)[i].Type = (SectionTypeEnum)i;

            // Groups are swapped after their section pairs so group index i again matches sections
            // 5 + 2*i.
            SwapItems(index1, index2);
        }

        internal override void AddAndNotify(Group item)
        {
            if (item.ParentReport != null)
                throw new Exception(Strings.ItemAlreadyHasOwner);

            AddItem(item);
            // Runs after AddItem so the count includes the new group.
            _report.Sections.AddGroupSections(Count);
        }

        internal override void RemoveAtAndNotify(int index)
        {
            // Example: index 1 gives header 7 and footer 8, so a field in section 9 moves to 7 and
            // fields in 7 or 8 are dropped.
            int header = 5 + 2 * index, footer = header + 1;

            // Walking backwards keeps unvisited indices valid while RemoveAt shrinks the list.
            for (int i = _report.RenderFields.Count - 1; i >= 0; i--)
            {
                var c2fb = _report.RenderFields[i];
                if ((int)c2fb.Section > footer)
                    c2fb.Section = (SectionTypeEnum)((int)c2fb.Section - 2);
                else if ((int)c2fb.Section == footer || (int)c2fb.Section == header)
                {
                    _report.RenderFields[i].ParentReport = null;
                    _report.RenderFields.RemoveAt(i);
                }
            }

            // Later sections shift down by two so their types match their positions once the pair
            // is gone.
            for (int i = footer + 1; i < _report.Sections.Count; i++)
                ((ReportObjectCollection<Section>)_report.Sections)[i].Type = (SectionTypeEnum)((int)((ReportObjectCollection<Section>)_report.Sections)[i].Type - 2);
            // Footer goes first because it has the higher index, leaving header's index unchanged.
            _report.Sections.RemoveItemAt(footer);
            _report.Sections.RemoveItemAt(header);
            RemoveItemAt(index);
            _report.Sections.AddGroupSections(Count);
        }

        internal override void ClearAndNotify()
        {
            for (var i = _report.RenderFields.Count - 1; i >= 0; i--)
            {
                // Fields in group sections are detached and removed, and fields in sections 0 to 4
                // stay.
                if ((int)_report.RenderFields[i].Section > 4)
                {
                    _report.RenderFields[i].ParentReport = null;
                    _report.RenderFields.RemoveAt(i);
                }
            }

            // Removes from the end down to index 5, keeping the first five sections.
            for (int i = _report.Sections.ItemList.Count - 1; i > 4; i--)
                _report.Sections.RemoveItemAt(i);

            ClearItems();

            _report.Sections.AddGroupSections(Count);
        }

        internal GroupDefList NotifyChanged()
        {
            // Each entry keeps the Group as Source plus its name, grouping expression and sort
            // settings, in collection order.
            GroupDefList c2gds = new GroupDefList();
            for (int i = 0; i < Count; i++)
            {
                var group = this[i];
                c2gds.Add(new GroupDef { Source = group, GroupName = group.Name, Expression = group.GroupBy, Sorting = group.Sort, SortExpression = group.SortExpression });
            }
            return c2gds;
        }

        /// <summary>
        /// Adds new group to collection.
        /// </summary>
        public Group Add(string name, string groupBy, SortEnum sort)
        {
            Group c2gr = new Group();
            c2gr.Name = name;
            c2gr.GroupBy = groupBy;
            c2gr.Sort = sort;
            AddAndNotify(c2gr);
            return c2gr;
        }

        /// <summary>
        /// Removes group definition from the collection at the given index.
        /// </summary>
        /// <param name="index">index of group definition to remove.</param>
        public void RemoveAt(int index)
        {
            RemoveAtAndNotify(index);
        }

        /// <summary>
        /// Clears collection.
        /// </summary>
        public void Clear()
        {
            ClearAndNotify();
        }

        /// <summary>
        /// Gets a <see cref="FlexReport"/> that owns the collection.
        /// </summary>
        public override FlexReport Report
        {
            get { return _report; }
        }
    }
}
