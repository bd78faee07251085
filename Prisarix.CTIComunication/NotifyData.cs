using System.ComponentModel;

namespace Prisarix.CTIComunication
{
    /// <summary>
    /// What a click on the popup's title does.
    /// </summary>
    public enum TitleClickMethods
    {
        [Description("Prisarixで開く")]
        OpenPrisarix = 1,
        [Description("何もしない")]
        NoProcess = 2,
        [Description("URLで開く")]
        OpenWeb = 3,
        [Description("ご縁帳で開く")]
        EvmetoOpenURL = 100,
    }

    /// <summary>
    /// One caller record to notify: the display values (Value1 name, Value2 group, Value3 number,
    /// Value4 category, Value5 address, Value6 free), the numbers, and the record's ids when it is
    /// a Prisarix record.
    /// </summary>
    public class NotifyData
    {
        public string Value1 { get; set; } = "";
        public string Value2 { get; set; } = "";
        public string Value3 { get; set; } = "";
        public string Value4 { get; set; } = "";
        public string Value5 { get; set; } = "";
        public string Value6 { get; set; } = "";
        public string Ex1 { get; set; } = "";
        public string Tel { get; set; } = "";
        public string FormedTel { get; set; } = "";
        public int? TableId { get; set; }
        public int? BaseId { get; set; }
        public TitleClickMethods ClickType { get; set; } = TitleClickMethods.OpenPrisarix;
    }
}
