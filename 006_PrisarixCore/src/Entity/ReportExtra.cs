/*
 * Holds the export options of a report, which ReportItem stores as JSON in its Ex column. Most
 * options are plain flags and counts written through SetField. OtherParameters is a
 * space-separated text of key:value items. Its setter parses this text into two derived values,
 * FixedRowCount and IsEnabledExportNenkiCheck. Both are excluded from JSON, so they exist only as
 * rebuilt from OtherParameters each time it is assigned.
 */
using System;
using System.Text.Json.Serialization;

namespace Prisarix.Core.Entity
{

    public class ReportExtra : NotifyBase
    {
        /// <summary>
        /// ExportMaxCount starts at -1 rather than 0 until it is set.
        /// </summary>
        private int _exportMaxCount = -1;
        /// <summary>
        /// These starting values, 5 and true, are the same defaults restored at the start of every
        /// OtherParameters assignment.
        /// </summary>
        private int fixedRowCount = 5;
        private bool isEnabledExportNenkiCheck = true;
        bool _isEnabledValidTermOnly;
        public bool IsEnabledValidTermOnly
        {
            get { return _isEnabledValidTermOnly; }
            set { this.SetField(ref _isEnabledValidTermOnly, value); }
        }

        bool _isEnabledHeader;
        public bool IsEnabledHeader
        {
            get { return _isEnabledHeader; }
            set { this.SetField(ref _isEnabledHeader, value); }
        }

        bool _isEnabledQuotation;
        public bool IsEnabledQuotation
        {
            get { return _isEnabledQuotation; }
            set { this.SetField(ref _isEnabledQuotation, value); }
        }

        bool _isEnabledHeaderTermName;
        public bool IsEnabledHeaderTermName
        {
            get { return _isEnabledHeaderTermName; }
            set { this.SetField(ref _isEnabledHeaderTermName, value); }
        }

        bool _isEnabledHeaderInfoType;
        public bool IsEnabledHeaderInfoType
        {
            get { return _isEnabledHeaderInfoType; }
            set { this.SetField(ref _isEnabledHeaderInfoType, value); }
        }

        bool _isEnabledRelationTable;
        public bool IsEnabledRelationTable
        {
            get { return _isEnabledRelationTable; }
            set { this.SetField(ref _isEnabledRelationTable, value); }
        }

        int _childRepeatCount;
        public int ChildRepeatCount
        {
            get { return _childRepeatCount; }
            set { this.SetField(ref _childRepeatCount, value); }
        }

        public int ExportMaxCount
        {
            get { return _exportMaxCount; }
            set { this.SetField(ref _exportMaxCount, value); }
        }

        bool _isEnabledExportParentInfo;
        public bool IsEnabledExportParentInfo
        {
            get { return _isEnabledExportParentInfo; }
            set { this.SetField(ref _isEnabledExportParentInfo, value); }
        }

        bool _isEnabledTitleHeader;
        public bool IsEnabledTitleHeader
        {
            get { return _isEnabledTitleHeader; }
            set { this.SetField(ref _isEnabledTitleHeader, value); }
        }

        string _otherParameters;
        public string OtherParameters
        {
            get { return _otherParameters; }
            set
            {
                this.SetField(ref _otherParameters, value);
                // Resets both derived values first, so a key missing from the new text falls back
                // to its default instead of keeping the previous value.
                fixedRowCount = 5;
                isEnabledExportNenkiCheck = true;
                // Null is treated as empty. Repeated spaces give empty items that match no key,
                // and a later duplicate key overrides an earlier one.
                var items = (value ?? string.Empty).Split(' ');
                foreach (var item in items)
                {
                    if (item.StartsWith("FixedRowCount", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The prefix test ignores case and does not require the colon. Parsing
                        // starts after the length of the key plus its colon, capped at the item
                        // length. A failed parse still writes the field, so "FixedRowCount:x" or a
                        // bare "FixedRowCount" gives 0, not 5, while "FixedRowCount:10" gives 10.
                        int.TryParse(item[Math.Min("FixedRowCount:".Length, item.Length)..], out fixedRowCount);
                    }
                    else if (item.StartsWith("IsEnabledExportNenkiCheck", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Uses the same scheme: an unparsable value sets false, and
                        // "IsEnabledExportNenkiCheck:False" turns the check off.
                        bool.TryParse(item[Math.Min("IsEnabledExportNenkiCheck:".Length, item.Length)..], out isEnabledExportNenkiCheck);
                    }
                }
            }
        }

        string _replacedReportName;
        public string ReplacedReportName
        {
            get { return _replacedReportName; }
            set { this.SetField(ref _replacedReportName, value); }
        }

        [JsonIgnore]
        public int FixedRowCount => fixedRowCount;

        [JsonIgnore]
        public bool IsEnabledExportNenkiCheck => isEnabledExportNenkiCheck;
    }
}
