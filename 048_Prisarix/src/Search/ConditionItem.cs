/*
 * Holds the settings of one search condition as bindable state: each property setter stores its
 * value and then raises PropertyChanged under that property's name, so a bound view sees every
 * change. The copy constructor duplicates all seventeen settable properties of another instance
 * through those same setters. RemoveExpression and SelectedExpression hand the request on to the
 * shared ConditionMain.Current instance, and Dispose releases the composite container the item
 * owns.
 */
using System;
using System.Reactive.Disposables;

namespace Prisarix.Search
{
    public class ConditionItem : System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Created once per instance and never replaced, since the property is get-only; Dispose
        /// disposes it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        /// <summary>
        /// Leaves every field at its default: the ints are 0, the bools false, the strings and
        /// other reference-typed values null, and ParameterDatePicked DateTime.MinValue.
        /// </summary>
        public ConditionItem()
        {
        }

        /// <summary>
        /// ソースのプロパティで初期化されたインスタンスとならます。
        /// </summary>
        /// <param name="source"></param>
        public ConditionItem(ConditionItem source)
        {
            // A null source throws NullReferenceException here, before any value is copied. Each
            // assignment runs a setter that raises PropertyChanged. No handler can be attached
            // while the constructor runs, so these calls notify nobody.
            No = source.No;
            IsFirstExpression = source.IsFirstExpression;
            IsRootExpressionAfterSecondGroup = source.IsRootExpressionAfterSecondGroup;
            RootExpressionAndOr = source.RootExpressionAndOr;
            ExpressionFieldItem = source.ExpressionFieldItem;
            ParameterAndOr = source.ParameterAndOr;
            BackgroundColor = source.BackgroundColor;
            ComparisonCategory = source.ComparisonCategory;
            ComparisonCheck = source.ComparisonCheck;
            ComparisonDecimal = source.ComparisonDecimal;
            ComparisonDate = source.ComparisonDate;
            ComparisonText = source.ComparisonText;
            ParameterCategoryTerm = source.ParameterCategoryTerm;
            ParameterDateTerm = source.ParameterDateTerm;
            ParameterDatePicked = source.ParameterDatePicked;
            ParameterDateNumber = source.ParameterDateNumber;
            ParameterText = source.ParameterText;
        }

        [System.Xml.Serialization.XmlIgnore]
        private int no;
        /// <summary>
        /// This setter, like every setter below, raises PropertyChanged on each assignment. It does
        /// so even when the new value equals the old one, because there is no equality check.
        /// </summary>
        public int No
        {
            get { return no; }
            set { no = value; OnPropertyChanged(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        private bool isFirstExpression;
        public bool IsFirstExpression
        {
            get { return isFirstExpression; }
            set { isFirstExpression = value; OnPropertyChanged(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        private bool isRootExpression;
        /// <summary>
        /// Backed by the field isRootExpression. The names differ, but this is the only property
        /// that reads or writes that field.
        /// </summary>
        public bool IsRootExpressionAfterSecondGroup
        {
            get { return isRootExpression; }
            set { isRootExpression = value; OnPropertyChanged(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        private ComparisonTerm rootExpressionAndOr;
        public ComparisonTerm RootExpressionAndOr
        {
            get { return rootExpressionAndOr; }
            set { rootExpressionAndOr = value; OnPropertyChanged(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        private ExpressionField expressionFieldItem;
        public ExpressionField ExpressionFieldItem
        {
            get { return expressionFieldItem; }
            set { expressionFieldItem = value; OnPropertyChanged(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        private ComparisonTerm parameterAndOr;
        public ComparisonTerm ParameterAndOr
        {
            get { return parameterAndOr; }
            set { parameterAndOr = value; OnPropertyChanged(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        private string backgroundColor;
        public string BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; OnPropertyChanged(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        private ComparisonTerm comparisonCategory;
        public ComparisonTerm ComparisonCategory
        {
            get { return comparisonCategory; }
            set { comparisonCategory = value; OnPropertyChanged(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        private ComparisonTerm comparisonCheck;
        public ComparisonTerm ComparisonCheck
        {
            get { return comparisonCheck; }
            set { comparisonCheck = value; OnPropertyChanged(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        private ComparisonTerm comparisonDecimal;
        public ComparisonTerm ComparisonDecimal
        {
            get { return comparisonDecimal; }
            set { comparisonDecimal = value; OnPropertyChanged(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        private ComparisonTerm comparisonDate;
        public ComparisonTerm ComparisonDate
        {
            get { return comparisonDate; }
            set { comparisonDate = value; OnPropertyChanged(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        private ComparisonTerm comparisonText;
        public ComparisonTerm ComparisonText
        {
            get { return comparisonText; }
            set { comparisonText = value; OnPropertyChanged(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        private CategoryTerm parameterCategoryTerm;
        public CategoryTerm ParameterCategoryTerm
        {
            get { return parameterCategoryTerm; }
            set { parameterCategoryTerm = value; OnPropertyChanged(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        private ExpressionDateTerm parameterDateTerm;
        public ExpressionDateTerm ParameterDateTerm
        {
            get { return parameterDateTerm; }
            set { parameterDateTerm = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// A new instance leaves this at DateTime.MinValue until it is set or copied from a source.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private DateTime parameterDatePicked;
        public DateTime ParameterDatePicked
        {
            get { return parameterDatePicked; }
            set { parameterDatePicked = value; OnPropertyChanged(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        private int parameterDateNumber;
        public int ParameterDateNumber
        {
            get { return parameterDateNumber; }
            set { parameterDateNumber = value; OnPropertyChanged(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        private string parameterText;
        public string ParameterText
        {
            get { return parameterText; }
            set { parameterText = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Does no work itself. It passes this item to ConditionMain.Current, so that shared
        /// instance must be set before the call.
        /// </summary>
        public void RemoveExpression()
        {
            ConditionMain.Current.RemoveExpression(this);
        }

        /// <summary>
        /// Passes the chosen field straight to ConditionMain.Current. It does not assign
        /// ExpressionFieldItem on this item.
        /// </summary>
        public void SelectedExpression(ExpressionField selectedItem)
        {
            ConditionMain.Current.SelectedExpression(selectedItem);
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The propertyname argument is filled in with the calling member's name. For example,
        /// assigning No = 3 raises PropertyChanged with "No". With no subscribers the
        /// null-conditional call does nothing.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyname = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyname));
        }

        /// <summary>
        /// Disposes the composite container. Whatever that container holds is released along with
        /// it.
        /// </summary>
        public void Dispose()
        {
            Disposable.Dispose();
        }
    }
}
