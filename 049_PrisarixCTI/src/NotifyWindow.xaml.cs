using Prisarix.CTI.Models;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Prisarix.CTI
{
    /// <summary>
    /// NotifyWindowXaml.xaml の相互作用ロジック
    /// </summary>
    public partial class NotifyWindow : Window
    {
        public NotifyWindow()
        {
            InitializeComponent();             
        }

        #region プロパティ
        /// <summary>
        /// Wrapper rebuilt by the NotifyItemList setter, so it always reflects the last list
        /// assigned there.
        /// </summary>
        NotifyItemList<NotifyData> NotifyItemList_ { get; set; } = new NotifyItemList<NotifyData>();
        List<NotifyItem> _NotifyItemList { get; set; } = new List<NotifyItem>();
        public List<NotifyItem> NotifyItemList
        {
            get { return _NotifyItemList; }
            set
            {
                // Assign the field first: the wrapper is built from the new list, so swapping
                // these two lines would wrap the old one.
                _NotifyItemList = value;
                NotifyItemList_ = new NotifyItemList<NotifyData>(_NotifyItemList);                
            }
        }
        public NotifyData NoftifyDataShow { get; set; } = new NotifyData();
        public String 発信者電話番号 { get; set; } = String.Empty;
        public String 受信側電話番号 { get; set; } = String.Empty;
        public System.Windows.Media.Color Color { get; set; } = Colors.Azure;
        /// <summary>
        /// Defaults to 5 and is overwritten by callers, for example 10 in the test pop-up.
        /// </summary>
        public int PopupShowTime { get; set; } = 5;
        public bool IsPlaySound { get; set; } = true;

        #endregion

    }
}
