/*
 * ReceiverEdit edits the list of receiving-side phone lines in place. The list is given from
 * outside (MainViewManager passes Setting.ReceiverTelList), and ObservableCollection reports
 * additions and removals to bindings. ReceiverTel is one such line: assigning TelNumber also sets
 * TelNumberDigit, which keeps only the ASCII digits 0–9.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.ComponentModel;

namespace Prisarix.CTI.Models
{
    /// <summary>
    /// 受信側電話のデータを返します。
    /// </summary>
    public class ReceiverEdit : INotifyPropertyChanged
    {

        #region フィールド・プロパティ

        private ReceiverTel _selectedReceiverTel;

        /// <summary>
        /// The collection is assigned from outside and is expected never to be null; AddNewRecord
        /// and RemoveRecord dereference it without checking.
        /// </summary>
        public ObservableCollection<ReceiverTel> ReceiverTelList { get; set; }  // 必ずnullでなく、空でセット

        public ReceiverTel SelectedReceiverTel
        {
            get { return _selectedReceiverTel; }
            set
            {
                _selectedReceiverTel = value;
                OnPropertyChanged(nameof(SelectedReceiverTel));
            }
        }

        private ObservableCollection<ReceiverTel> ReceiverTelSource { get; } = new ObservableCollection<ReceiverTel>();
        #endregion

        #region メソッド
        public ReceiverEdit()
        {
        }


        /// <summary>
        /// A null record is ignored. A record not in the list is left alone, because
        /// ObservableCollection.Remove just returns false. Remaining Order values are not
        /// renumbered.
        /// </summary>
        public void RemoveRecord(ReceiverTel record)
        {
            if (record == null) return;
            ReceiverTelList.Remove(record);
        }

        public void AddNewRecord()
        {
            ReceiverTel receiverTel = new ReceiverTel();
            receiverTel.Color = (Color)ColorConverter.ConvertFromString("#" + "FFFFFFE2");
            receiverTel.IsEnabled = true;
            receiverTel.Name = "新規受信側電話";
            // Order is one more than the current maximum, or 1 for an empty list; for example,
            // orders 1 and 3 give 4, so gaps are never filled.
            receiverTel.Order = ReceiverTelList.Count == 0 ?
                1 : ReceiverTelList.Max(x => x.Order) + 1;
            // Setting TelNumber to "" already sets TelNumberDigit to "" through its setter; the
            // next line assigns the same value again.
            receiverTel.TelNumber = "";
            receiverTel.TelNumberDigit = "";


            ReceiverTelList.Add(receiverTel);
        }


        #region 設定 デバッグ用

        private void SetReceiverTelDebug()
        {
            ReceiverTel receiverTel = new ReceiverTel();
            receiverTel.Color = (Color)ColorConverter.ConvertFromString("#" + "FFFFFF");
            receiverTel.IsEnabled = true;
            receiverTel.Name = "Debug用";
            receiverTel.Order = 1;
            receiverTel.TelNumber = "0776-00-0000";
            receiverTel.TelNumberDigit = "0776000000";
            ReceiverTelSource.Add(receiverTel);


            ReceiverTel receiverTel2 = new ReceiverTel();
            receiverTel2.Color = (Color)ColorConverter.ConvertFromString("#" + "FFFFFF");
            receiverTel2.IsEnabled = true;
            receiverTel2.Name = "テスト用";
            receiverTel2.Order = 2;
            receiverTel2.TelNumber = "0776-00-0000";
            receiverTel2.TelNumberDigit = "0776000000";
            ReceiverTelSource.Add(receiverTel2);
        }
        #endregion


        #endregion

        #region INotifyPropertyChanged 実装
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyname = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
        #endregion
    }


    public class ReceiverTel : INotifyPropertyChanged
    {
        #region フィールド・プロパティ
        private int _order;
        private bool _isEnabled;
        private string _name;
        private string _telNumber;
        private string _telNumberDigit;
        private Color _color;

        public int Order
        {
            get { return _order; }
            set
            {
                _order = value;
                OnPropertyChanged(nameof(Order));
            }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged(nameof(Name));
                Console.WriteLine("ReceiverTel Prop Name:" + _name + "がセットされました。");
            }
        }

        /// <summary>
        /// The digit form is set before TelNumber's own change is raised, so bindings are notified
        /// of TelNumberDigit first. For example, "012-345" gives TelNumberDigit "012345".
        /// </summary>
        public string TelNumber
        {
            get { return _telNumber; }
            set
            {
                _telNumber = value;
                TelNumberDigit = TelNumber;
                OnPropertyChanged(nameof(TelNumber));
            }
        }

        public string TelNumberDigit
        {
            get { return _telNumberDigit; }
            set
            {
                // Everything except ASCII 0–9 is removed, including hyphens, spaces and full-width
                // digits. A null value makes Regex.Replace throw ArgumentNullException, so neither
                // this property nor TelNumber accepts null.
                _telNumberDigit = System.Text.RegularExpressions.Regex.Replace(value, "[^0-9]", "");
                OnPropertyChanged(nameof(TelNumberDigit));
            }
        }

        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                OnPropertyChanged(nameof(Color));
            }
        }
        #endregion

        #region メソッド
        public ReceiverTel()
        {
        }

        /// <summary>
        /// The copy assigns TelNumber first, which derives a digit string, and then overwrites it
        /// with the source's own TelNumberDigit, filtered again by the setter.
        /// </summary>
        public ReceiverTel(ReceiverTel source)
        {
            Order = source.Order;
            IsEnabled = source.IsEnabled;
            Name = source.Name;
            TelNumber = source.TelNumber;
            TelNumberDigit = source.TelNumberDigit;
            Color = source.Color;
        }

        #endregion

        #region INotifyPropertyChanged 実装
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyname = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
        #endregion
    }
}
