/*
 * Stores a period configuration: a period type, a start month and day, three lists of
 * PeriodFilterItem, and an input-enabled flag. Setting Month also rebuilds BusinessYearMonthDict.
 */
using System.Collections.Generic;

namespace Prisarix.Core.Entity
{
    public class PeriodSetting : NotifyBase
    {
        public int PeriodSettingVersion { get; set; } = 1;
        public Dictionary<int, int> BusinessYearMonthDict { get; set; } = new();

        private PeriodTypes _periodTypes;

        public PeriodTypes PeriodType
        {
            get { return _periodTypes; }
            set { this.SetField(ref _periodTypes, value); }
        }

        private int _month;

        public int Month
        {
            get { return _month; }
            set
            {
                // Recreated if a caller assigned null, so the rebuild below never works on a null
                // dictionary.
                if (BusinessYearMonthDict is null) BusinessYearMonthDict = new();
                // Rebuilds only on a change; because the field starts at 0, assigning 0 first
                // leaves the dictionary empty.
                if (_month != value)
                {
                    BusinessYearMonthDict.Clear();
                    // Maps each of the twelve months from the start month onward to its quarter
                    // number, wrapping past 12. With Month 4, months 4–6 map to 1, 7–9 to 2, 10–12
                    // to 3, and 1–3 to 4.
                    for (int i = 0; i < 12; i++)
                    {
                        var ym = value + i > 12 ? value + i - 12 : value + i;
                        var month = (i / 3) + 1;
                        BusinessYearMonthDict.Add(ym, month);
                    }
                }
                this.SetField(ref _month, value);
            }
        }

        private int _day;

        public int Day
        {
            get { return _day; }
            set { this.SetField(ref _day, value); }
        }

        public List<PeriodFilterItem> PeriodYearList { get; set; } = new();
        public List<PeriodFilterItem> PeriodBusinessYearList { get; set; } = new();
        public List<PeriodFilterItem> PeriodQuarterList { get; set; } = new();

        private bool _isEnabledInput;

        public bool IsEnabledInput
        {
            get { return _isEnabledInput; }
            set { this.SetField(ref _isEnabledInput, value); }
        }

    }
}
