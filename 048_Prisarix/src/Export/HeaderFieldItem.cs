/*
 * Holds one header row of a designed export: its position, heading text and two field names. Each
 * setter raises PropertyChanged so that synchronized view-model properties follow changes. The
 * copy constructor duplicates all four values into a new, independent instance.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Prisarix.Export
{
    /// <summary>
    /// 定義済み抽出見出し行アイテム 11-1
    /// </summary>
    public class HeaderFieldItem : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Like the other setters here, the Order setter raises PropertyChanged on every
        /// assignment, even when the value is unchanged, and applies no range check.
        /// </summary>
        private int _order;
        /// <summary>
        /// 順番	
        /// </summary>
        public int Order
        {
            get { return _order; }
            set
            {
                _order = value;
                OnPropertyChanged();
            }
        }
        private string _header;
        /// <summary>
        /// 見出し	
        /// </summary>
        public string Header
        {
            get { return _header; }
            set
            {
                _header = value;
                OnPropertyChanged();
            }
        }
        private string _field1;
        /// <summary>
        /// テーブル1	
        /// </summary>
        public string Field1
        {
            get { return _field1; }
            set
            {
                _field1 = value;
                OnPropertyChanged();
            }
        }
        private string _field2;
        /// <summary>
        /// テーブル2	
        /// </summary>
        public string Field2
        {
            get { return _field2; }
            set
            {
                _field2 = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Released in Dispose. Nothing in this class adds to it.
        /// </summary>
        private System.Reactive.Disposables.CompositeDisposable Disposable { get; } = new System.Reactive.Disposables.CompositeDisposable();

        public HeaderFieldItem() { }
        
        /// <summary>
        /// Copies the four values through the setters, so each one raises PropertyChanged on the
        /// new instance. A null source throws NullReferenceException. Shared string references are
        /// harmless because strings are immutable.
        /// </summary>
        public HeaderFieldItem(HeaderFieldItem source)
        {
            Order = source.Order;
            Header = source.Header;
            Field1 = source.Field1;
            Field2 = source.Field2;
        }

        /// <summary>
        /// 後処理
        /// </summary>
        public void Dispose()
        {
            Disposable.Dispose();
        }


        #region プロパティ変更時の通知
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyname = null)
        {
            PropertyChanged?.Invoke(this,
                new System.ComponentModel.PropertyChangedEventArgs(propertyname));
        }
        #endregion
    }
}
