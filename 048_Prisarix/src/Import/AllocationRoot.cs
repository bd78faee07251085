/*
 * Holds one file-import setting: its identity, source file path, parsing flags for header row,
 * quotes and first-line skipping, duplicate replacement and period lock, plus the list of
 * header-to-field assignments. Every scalar property is backed by a private field and raises
 * PropertyChanged from its setter, so bound views update on edit. XmlSerializer writes and reads
 * the public read/write properties, while the backing fields and the disposable container stay out
 * of the XML.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Prisarix.Import
{
    /// <summary>
    /// ファイル割付設定リストのルート
    /// </summary>
    public class AllocationRoot : INotifyPropertyChanged
    {
        /// <summary>
        /// ID
        /// </summary>
        [XmlIgnore]
        private int id;

        /// <summary>
        /// 項目番号
        /// </summary>
        [XmlIgnore]
        private int no;

        /// <summary>
        /// 設定名、ファイル形式名
        /// </summary>
        [XmlIgnore]
        private string title;

        /// <summary>
        /// ファイルフルパス
        /// </summary>
        [XmlIgnore]
        private string filePath;

        /// <summary>
        /// 見出し行あり
        /// </summary>
        [XmlIgnore]
        private bool isAvailableHeader = false;

        /// <summary>
        /// 引用符あり
        /// </summary>
        [XmlIgnore]
        private bool isAvailableQuotation = false;

        /// <summary>
        /// 1行めスキップ
        /// </summary>
        [XmlIgnore]
        private bool isIgnoreFirstLine = false;

        /// <summary>
        /// 重複を置き換える
        /// </summary>
        [XmlIgnore]
        private bool _isReplace = false;


        /// <summary>
        /// 読み込み期間ロック
        /// </summary>
        [XmlIgnore]
        private bool isLock;


        #region プロパティ -

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return this.id; }
            // The setter raises PropertyChanged on every assignment, even when the value is
            // unchanged, and passes the property name explicitly rather than relying on
            // CallerMemberName.
            set { this.id = value; this.OnPropertyChanged("ID"); }
        }

        /// <summary>
        /// 番号
        /// </summary>
        public int No
        {
            get { return this.no; }
            set { this.no = value; this.OnPropertyChanged("No"); }
        }

        /// <summary>
        /// 設定名、ファイル形式名
        /// </summary>
        public string Title
        {
            get { return this.title; }
            set { this.title = value; this.OnPropertyChanged("Title"); }
        }

        /// <summary>
        /// ファイルフルパス
        /// </summary>
        public string FilePath
        {
            get { return this.filePath; }
            set { this.filePath = value; this.OnPropertyChanged("FilePath"); }
        }


        /// <summary>
        /// 見出し行あり
        /// </summary>
        public bool IsAvailableHeader
        {
            get { return this.isAvailableHeader; }
            // Decides how header assignments are matched in HeaderSelectorItem.IsUsed: with a
            // header row, columns are compared by header text, and without one, by column number.
            set { this.isAvailableHeader = value; this.OnPropertyChanged("IsAvailableHeader"); }
        }

        /// <summary>
        /// 引用符あり
        /// </summary>
        public bool IsAvailableQuotation
        {
            get { return this.isAvailableQuotation; }
            set { this.isAvailableQuotation = value; this.OnPropertyChanged("IsAvailableQuotation"); }
        }

        /// <summary>
        /// 1行めスキップ
        /// </summary>
        public bool IsIgnoreFirstLine
        {
            get { return this.isIgnoreFirstLine; }
            set { this.isIgnoreFirstLine = value; this.OnPropertyChanged("IsIgnoreFirstLine"); }
        }

        /// <summary>
        /// 重複を置き換える
        /// </summary>
        public bool IsReplace
        {
            get { return this._isReplace; }
            set { this._isReplace = value; this.OnPropertyChanged("IsReplace"); }
        }

        /// <summary>
        /// A plain List with no change notification: adding items or replacing the list raises no
        /// PropertyChanged, so bound views must be refreshed by other means. As a public read/write
        /// property it is serialized with the setting.
        /// </summary>
        public List<AllocationHeaderFieldItem> HeaderFieldItemList { get; set; } = new List<AllocationHeaderFieldItem>();

        /// <summary>
        /// 読み込み期間ロック
        /// </summary>
        public bool IsLock
        {
            get { return this.isLock; }
            set { this.isLock = value; this.OnPropertyChanged("IsLock"); }
        }
        #endregion

        #region 変更通知 -
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The default name from CallerMemberName applies only when no argument is given; the
        /// setters above always pass their own name.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyname = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
        #endregion

        public void Dispose()
        {
            // Disposes every item added to the container; CompositeDisposable disposes anything
            // added after this call immediately.
            this.Disposable.Dispose();
        }

        [XmlIgnore]
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();
    }
}
