/*
 * Describes what a call popup shows: display settings for each item, a list that keeps only
 * enabled items ordered by Order, and the data for one call sent on to clients.
 */
using Prisarix.CTIComunication;
using System.Collections.Generic;

namespace Prisarix.CTI.Notify
{
    /// <summary>
    /// ポップアップに表示する項目1つ（名称、順番、色、大きさ）
    /// </summary>
    public class NotifyItem
    {
        public string Name { get; set; } = "";
        public string ShowName { get; set; } = "";
        public int Order { get; set; }
        public string Color { get; set; } = "#000000";
        public double FontSize { get; set; }
        public bool IsBold { get; set; }
        public bool IsEnabled { get; set; }
        public double Width { get; set; }
    }

    /// <summary>
    /// ポップアップの表示項目の一覧。有効な項目を順番に並べて持ちます。
    /// </summary>
    public class NotifyItemList<T> : List<NotifyItem>
    {
        public NotifyItemList()
        {
        }

        /// <summary>
        /// Disabled items are dropped before sorting; the parameterless constructor does neither.
        /// List.Sort is not stable, so items with equal Order may come out in any order.
        /// </summary>
        public NotifyItemList(IEnumerable<NotifyItem> items)
        {
            foreach (var item in items)
            {
                if (item.IsEnabled) Add(item);
            }
            Sort((a, b) => a.Order.CompareTo(b.Order));
        }
    }

    /// <summary>
    /// 着信1件の通知内容。CTIサーバーからクライアントへ、またPhoneSCOPEへJSONで送ります。
    /// </summary>
    public class NotifySendData
    {
        public string 電話番号 { get; set; } = "";
        public string 受信側電話番号 { get; set; } = "";
        public string 受信側電話番号名称 { get; set; } = "";
        public List<NotifyData> NofityDataList { get; set; } = new List<NotifyData>();
    }
}
