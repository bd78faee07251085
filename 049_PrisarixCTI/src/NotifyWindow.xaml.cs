using Prisarix.CTI.Models;
using Prisarix.CTI.Notify;
using Prisarix.CTIComunication;
using System;
using System.Collections.Generic;
using System.Linq;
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
        NotifyItemList<NotifyData> EnabledNotifyItems { get; set; } = new NotifyItemList<NotifyData>();
        List<NotifyItem> _NotifyItemList { get; set; } = new List<NotifyItem>();
        public List<NotifyItem> NotifyItemList
        {
            get { return _NotifyItemList; }
            set
            {
                // Assign the field first: the wrapper is built from the new list, so swapping
                // these two lines would wrap the old one.
                _NotifyItemList = value;
                EnabledNotifyItems = new NotifyItemList<NotifyData>(_NotifyItemList);                
            }
        }
        public NotifyData NoftifyDataShow { get; set; } = new NotifyData();
        public String 発信者電話番号 { get; set; } = String.Empty;
        public String 受信側電話番号 { get; set; } = String.Empty;
        public String 受信側電話番号名称 { get; set; } = String.Empty;
        public System.Windows.Media.Color Color { get; set; } = Colors.Azure;
        /// <summary>
        /// Defaults to 5 and is overwritten by callers, for example 10 in the test pop-up.
        /// </summary>
        public int PopupShowTime { get; set; } = 5;
        public bool IsPlaySound { get; set; } = true;
        public double TitleFontSize { get; set; } = 18;
        public double LabelWidth { get; set; } = 80;
        public double LabelFontSize { get; set; } = 12;

        /// <summary>
        /// The display items (EnabledNotifyItems: the enabled ones in order), each with its value from
        /// the caller's record: "No" is Value3, "分類" is Value4, as ReplaceOpenString reads them.
        /// </summary>
        public IEnumerable<object> ShowItems => EnabledNotifyItems.Select(x => new
        {
            x.ShowName,
            x.Width,
            x.FontSize,
            x.Color,
            FontWeight = x.IsBold ? FontWeights.Bold : FontWeights.Normal,
            Value = x.Name switch { "No" => NoftifyDataShow.Value3, "分類" => NoftifyDataShow.Value4, _ => "" },
        }).ToList();

        #endregion

        /// <summary>
        /// Binds the popup to itself once its creator has set the properties (they raise no change
        /// notice), colours it with the receiving line's colour, plays the sound and closes the
        /// popup after PopupShowTime seconds (0 or less keeps it open).
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DataContext = this;
            Background = new SolidColorBrush(Color);
            if (IsPlaySound) System.Media.SystemSounds.Asterisk.Play();
            if (PopupShowTime <= 0) return;
            var timer = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromSeconds(PopupShowTime) };
            timer.Tick += (s, a) => { timer.Stop(); Close(); };
            timer.Start();
        }

        /// <summary>
        /// A click on a Prisarix record's name asks the main program to show that record.
        /// </summary>
        private void Title_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (NoftifyDataShow.ClickType != Prisarix.CTIComunication.TitleClickMethods.OpenPrisarix || NoftifyDataShow.BaseId is null) return;
            Remote.ProcessComunication.Instance.PushMessageFromServerA(
                new NotifyIds { TableId = NoftifyDataShow.TableId, BaseId = NoftifyDataShow.BaseId }, NoftifyDataShow.FormedTel);
            Close();
        }
    }
}
