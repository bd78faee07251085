/*
 * Defines two change-notifying data classes for the search feature. ExpressionField describes one
 * selectable field by its CLR Type, category kind, name and term. ConditionRoot groups a titled,
 * ordered, lockable list of ConditionItem entries for one target table. Each notifying setter
 * writes its private backing field and then raises PropertyChanged with the setter's own name, so
 * bound views refresh on every assignment. Type is marked XmlIgnore, so XmlSerializer persists
 * only its TypeFullName string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace Prisarix.Search
{
    /// <summary>
    /// One field a condition can target. Setting Type also overwrites TypeFullName, so the two
    /// match when assigned through Type. Setting TypeFullName on its own leaves Type unchanged,
    /// which is what happens when XmlSerializer reads the object back.
    /// </summary>
    public class ExpressionField : INotifyPropertyChanged
    {
        /// <summary>
        /// フィールドタイブ
        /// </summary>
        [XmlIgnore]
        private Type type;

        /// <summary>
        /// XML用。Type名を記録する。
        /// </summary>
        [XmlIgnore]
        private string typeFullName;

        /// <summary>
        /// フィールドタイプ
        /// </summary>
        [XmlIgnore]
        private ExpressionFieldType expressionFieldType;

        /// <summary>
        /// 識別名
        /// </summary>
        [XmlIgnore]
        private string name;

        /// <summary>
        /// 語彙
        /// </summary>
        [XmlIgnore]
        private string term;

        /// <summary>
        /// 属性
        /// </summary>
        [XmlIgnore]
        public Type Type
        {
            get { return type; }
            // The order matters. type is stored first, then the TypeFullName setter raises
            // "TypeFullName", and only then is "Type" raised. A null value throws at
            // value.FullName after type is already null, so TypeFullName keeps its old text and no
            // notification is sent.
            set { type = value; this.TypeFullName = value.FullName; this.OnPropertyChanged(); }
        }

        /// <summary>
        /// XML用。Typeのフルネームで記録する。
        /// </summary>
        public string TypeFullName { get { return typeFullName; } set { typeFullName = value; this.OnPropertyChanged(); } }

        /// <summary>
        /// Typeを名称化
        /// </summary>
        public string TypeName { get { return Type.Name; } }
        
        /// <summary>
        /// Category000～Category400の識別
        /// </summary>
        public string ExpressionFieldTypeName { get { return expressionFieldType.ToString(); } }

        /// <summary>
        /// 属性
        /// </summary>
        public ExpressionFieldType ExpressionFieldType { get { return expressionFieldType; } set { expressionFieldType = value; this.OnPropertyChanged(); } }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get { return name; } set { name = value; this.OnPropertyChanged(); } }
        
        /// <summary>
        /// 語彙
        /// </summary>
        public string Term { get { return term; } set { term = value; this.OnPropertyChanged(); } }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Releases whatever has been added to the private CompositeDisposable. A
            // CompositeDisposable accepts repeated Dispose calls without error.
            this.Disposable.Dispose();
        }

        /// <summary>
        /// プロパティ変更
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ変更
        /// </summary>
        /// <param name="propertyname">変更したプロパティ名</param>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string propertyname = null)
        {
            // The null-conditional invoke skips raising when nothing is subscribed.
            // CallerMemberName fills propertyname with the calling member's name; for example, the
            // Term setter raises "Term".
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
        /// <summary>
        /// 解除用
        /// </summary>
        [XmlIgnore]
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

    }

    /// <summary>
    /// A saved search condition. ID identifies it, No orders it, Title names it and IsLock flags
    /// it. Only these four properties raise PropertyChanged. TargetTable (starting at
    /// TargetTableType.None) and ConditionItemList are plain auto-properties, so neither replacing
    /// them nor adding items to the list notifies bound views.
    /// </summary>
    public class ConditionRoot : INotifyPropertyChanged
    {
        /// <summary>
        /// ID
        /// </summary>
        [XmlIgnore]
        int id = 0;

        /// <summary>
        /// NO
        /// </summary>
        [XmlIgnore]
        int no = 0;

        /// <summary>
        /// タイトル
        /// </summary>
        [XmlIgnore]
        string title;

        /// <summary>
        /// ロック状態
        /// </summary>
        [XmlIgnore]
        bool isLock = false;

        /// <summary>
        /// ID
        /// </summary>
        public int ID { get { return id; } set { id = value; this.OnPropertyChanged(); } }

        /// <summary>
        /// 表示順
        /// </summary>
        public int No { get { return no; } set { no = value; this.OnPropertyChanged(); } }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string Title { get { return title; } set { title = value; this.OnPropertyChanged(); } }

        /// <summary>
        /// Lockフラグ
        /// </summary>
        public bool IsLock { get { return isLock; } set { isLock = value; this.OnPropertyChanged(); } }

        /// <summary>
        /// 対象テーブル
        /// </summary>
        public TargetTableType TargetTable { get; set; } = TargetTableType.None;


        /// <summary>
        /// 一つのコンディションを構成する検索条件群
        /// </summary>
        public List<ConditionItem> ConditionItemList { get; set; } = new List<ConditionItem>();

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            this.Disposable.Dispose();
        }

        /// <summary>
        /// プロパティ変更
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ変更
        /// </summary>
        /// <param name="propertyname">変更したプロパティ名</param>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string propertyname = null)
        {
            // Same raising rule as ExpressionField: with no subscriber nothing happens, and the
            // property name comes from the caller.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
        /// <summary>
        /// 解除用
        /// </summary>
        [XmlIgnore]
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();
    }

}
