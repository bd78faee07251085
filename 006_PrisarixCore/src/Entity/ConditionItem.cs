/*
 * One row of a search condition. It records which info type and term the left side refers to, a
 * comparison type for each value kind (text, number, category, check, date, many), the right-hand
 * parameters for each kind, and how the row joins its neighbours through and/or types and group
 * flags. Every scalar property stores into a private field through SetField. The comparison types
 * and parameters for all kinds are kept side by side rather than in one shared field. The copy
 * constructor duplicates the scalar settings only. JSON serialization skips the term object and
 * the three option lists.
 */
using Prisarix.Core.BaseTerm;
using System;
using System.Collections.ObjectModel;
using System.Text.Json.Serialization;


namespace Prisarix.Core.Entity
{
    /// <summary>
    /// 検索条件
    /// </summary>
    public class ConditionItem : NotifyBase
    {
        /// <summary>
        /// Row number within its condition root. This class checks neither uniqueness nor sequence,
        /// so code that inserts or removes rows must renumber them itself.
        /// </summary>
        private int _no;
        /// <summary>
        /// 条件項目番号
        /// </summary>
        public int No
        {
            get { return _no; }
            set { SetField(ref _no, value); }
        }

        /// <summary>
        /// A stored flag only. It is not derived from No, so No and IsFirstExpression must be kept
        /// consistent by whoever builds the row list.
        /// </summary>
        private bool _isFirstExpression;
        /// <summary>
        /// 最初の条件フラグ。
        /// </summary>
        public bool IsFirstExpression
        {
            get { return _isFirstExpression; }
            set { SetField(ref _isFirstExpression, value); }
        }

        private bool _isRootExpressionAfterSecondGroup;
        /// <summary>
        /// 演算子で括った条件のグループで2番目以降の条件。
        /// </summary>
        public bool IsRootExpressionAfterSecondGroup
        {
            get { return _isRootExpressionAfterSecondGroup; }
            set { SetField(ref _isRootExpressionAfterSecondGroup, value); }
        }

        /// <summary>
        /// Kept as a string rather than a Brush like SearchRelationItem.Color, so it serializes as
        /// plain text. No colour format is checked here.
        /// </summary>
        private string _backgroundColor;
        /// <summary>
        /// 背景色指定
        /// </summary>
        public string BackgroundColor
        {
            get { return _backgroundColor; }
            set { SetField(ref _backgroundColor, value); }
        }

        /// <summary>
        /// Uses the same ComparisonTypes enum as the comparison properties below, here for the
        /// and/or join. The field name lacks the Type suffix, but System.Text.Json keys follow the
        /// property name, RootExpressionAndOrType.
        /// </summary>
        private ComparisonTypes _rootExpressionAndOr;
        /// <summary>
        /// 条件ツリーの論理型
        /// </summary>
        public ComparisonTypes RootExpressionAndOrType
        {
            get { return _rootExpressionAndOr; }
            set { SetField(ref _rootExpressionAndOr, value); }
        }

        private ComparisonTypes _parameterAndOr;
        /// <summary>
        /// パラメータの論理型
        /// </summary>
        public ComparisonTypes ParameterAndOrType
        {
            get { return _parameterAndOr; }
            set { SetField(ref _parameterAndOr, value); }
        }

        private InfoTypes _rootInfoType;
        /// <summary>
        /// 検査対象の情報種別
        /// </summary>
        public InfoTypes RootInfoType
        {
            get { return _rootInfoType; }
            set { SetField(ref _rootInfoType, value); }
        }

        private bool _isShowTableRelation;
        /// <summary>
        /// 関連テーブル項目表示
        /// </summary>
        public bool IsShowTableRelation
        {
            get { return _isShowTableRelation; }
            set { SetField(ref _isShowTableRelation, value); }
        }

        private SearchRelationTypes _searchRelationType;
        /// <summary>
        /// 関連テーブルの種別
        /// </summary>
        public SearchRelationTypes SearchRelationType
        {
            get { return _searchRelationType; }
            set { SetField(ref _searchRelationType, value); }
        }

        private InfoTypes _tgtInfoType;
        /// <summary>
        /// 関連テーブルの値
        /// </summary>
        public InfoTypes TgtInfoType
        {
            get { return _tgtInfoType; }
            set { SetField(ref _tgtInfoType, value); }
        }
        /// <summary>
        /// The only link to the term that reaches JSON, because Term below is excluded from
        /// serialization.
        /// </summary>
        private int _termId;
        /// <summary>
        /// 単項目パラメータ（情報Aテキスト１など）
        /// </summary>
        public int TermId
        {
            get { return _termId; }
            set { SetField(ref _termId, value); }
        }

        /// <summary>
        /// Because of [JsonIgnore], a deserialized item has Term null while TermId is set, and so
        /// does a copied one, since the copy constructor skips Term. Code that needs the Term
        /// object must look it up from TermId. Setting either property leaves the other unchanged.
        /// </summary>
        private Term _term;
        /// <summary>
        /// 左項：単項目パラメータ（情報Aテキスト１など）と紐づいた用語
        /// </summary>
        [JsonIgnore]
        public Term Term
        {
            get { return _term; }
            set { SetField(ref _term, value); }
        }

        /// <summary>
        /// Each value kind keeps its own comparison type: text, number, category, check, date and
        /// many. Switching the kind of term leaves the selections stored for the other kinds
        /// intact.
        /// </summary>
        private ComparisonTypes _comparisonText;
        /// <summary>
        /// テキスト比較タイプ
        /// </summary>
        public ComparisonTypes TextComparisonType
        {
            get { return _comparisonText; }
            set { SetField(ref _comparisonText, value); }
        }

        private ComparisonTypes _numberComparisonType;
        /// <summary>
        /// 数値比較タイプ
        /// </summary>
        public ComparisonTypes NumberComparisonType
        {
            get { return _numberComparisonType; }
            set { SetField(ref _numberComparisonType, value); }
        }

        private ComparisonTypes _comparisonCategory;
        /// <summary>
        /// カテゴリ比較タイプ
        /// </summary>
        public ComparisonTypes CategoryComparisonType
        {
            get { return _comparisonCategory; }
            set { SetField(ref _comparisonCategory, value); }
        }

        private ComparisonTypes _comparisonCheck;
        /// <summary>
        /// 登録済みチェック比較タイプ
        /// </summary>
        public ComparisonTypes CheckComparisonType
        {
            get { return _comparisonCheck; }
            set { SetField(ref _comparisonCheck, value); }
        }

        private ComparisonTypes _comparisonDate;
        /// <summary>
        /// 日付比較タイプ
        /// </summary>
        public ComparisonTypes DateComparisonType
        {
            get { return _comparisonDate; }
            set { SetField(ref _comparisonDate, value); }
        }

        private ExpressionDateTypes _expressionDateType;
        /// <summary>
        /// 左項：日付比較パラメータ（一昨日、昨日、今日、明日）時刻指定なし
        /// </summary>
        public ExpressionDateTypes ExpressionDateType
        {
            get { return _expressionDateType; }
            set { SetField(ref _expressionDateType, value); }
        }

        /// <summary>
        /// The default constructor assigns nothing, so a new item holds default(DateTime), which is
        /// DateTime.MinValue, until a date is picked.
        /// </summary>
        private DateTime _parameterDatePicked;
        /// <summary>
        /// 右項：日付比較（日付）日付指定　時刻指定なし
        /// </summary>
        public DateTime ParameterDatePicked
        {
            get { return _parameterDatePicked; }
            set { SetField(ref _parameterDatePicked, value); }
        }

        private int _parameterDateNumber;
        /// <summary>
        /// 右項：日付比較（日数）
        /// </summary>
        public int ParameterDateNumber
        {
            get { return _parameterDateNumber; }
            set { SetField(ref _parameterDateNumber, value); }
        }

        private string _parameterText;
        /// <summary>
        /// パラメータ：テキスト
        /// </summary>
        public string ParameterText
        {
            get { return _parameterText; }
            set { SetField(ref _parameterText, value); }
        }

        private double _parameterNumber;
        /// <summary>
        /// パラメータ：数値
        /// </summary>
        public double ParameterNumber
        {
            get { return _parameterNumber; }
            set { SetField(ref _parameterNumber, value); }
        }

        /// <summary>
        /// Nullable, unlike the other parameters, so "no time given" is represented as null.
        /// ParameterNumber and ParameterDateNumber start at 0 and cannot express absence.
        /// </summary>
        private TimeSpan? _parameterTime;
        /// <summary>
        /// パラメータ：時刻
        /// </summary>
        public TimeSpan? ParameterTime
        {
            get { return _parameterTime; }
            set { SetField(ref _parameterTime, value); }
        }

        private int _categoryId;
        /// <summary>
        /// 右項：カテゴリのID：
        /// </summary>
        public int CategoryId
        {
            get { return _categoryId; }
            set { SetField(ref _categoryId, value); }
        }

        /// <summary>
        /// The many-operator settings form their own group: ManyOperatorType, ManyParameterText and
        /// ManyNumberComparisonType. They are separate from the single-value text and number
        /// parameters.
        /// </summary>
        private ManyOperatorTypes _manyOperator;
        /// <summary>
        /// many演算子タイプ
        /// </summary>
        public ManyOperatorTypes ManyOperatorType
        {
            get { return _manyOperator; }
            set { SetField(ref _manyOperator, value); }
        }

        private string _manyParameterText;
        /// <summary>
        /// manyパラメータ
        /// </summary>
        public string ManyParameterText
        {
            get { return _manyParameterText; }
            set { SetField(ref _manyParameterText, value); }
        }

        private ComparisonTypes _manyNumberComparisonType;
        /// <summary>
        /// many数値比較タイプ
        /// </summary>
        public ComparisonTypes ManyNumberComparisonType
        {
            get { return _manyNumberComparisonType; }
            set { SetField(ref _manyNumberComparisonType, value); }
        }

        /// <summary>
        /// 項目リスト
        /// </summary>
        [JsonIgnore]
        public ObservableCollection<ExpressionField> ExpressionFieldList { get; set; } = new ObservableCollection<ExpressionField>();
        /// <summary>
        /// カテゴリリスト
        /// </summary>
        [JsonIgnore]
        public ObservableCollection<ExpressionCategoryItem> ExpressionCategoryList { get; set; } = new ObservableCollection<ExpressionCategoryItem>();
        /// <summary>
        /// linq演算子リスト
        /// </summary>
        [JsonIgnore]
        public ObservableCollection<ManyOperatorItem> ManyOperatorList { get; set; } = new ObservableCollection<ManyOperatorItem>();

        /// <summary>
        /// default constructor
        /// </summary>
        public ConditionItem()
        {
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="source"></param>
        public ConditionItem(ConditionItem source)
        {
            // Reads source at once, so a null source throws NullReferenceException before anything
            // is assigned. Assigning through the public setters rather than the fields runs
            // SetField for each copied value.
            No = source.No;
            IsFirstExpression = source.IsFirstExpression;
            IsRootExpressionAfterSecondGroup = source.IsRootExpressionAfterSecondGroup;
            BackgroundColor = source.BackgroundColor;
            RootExpressionAndOrType = source.RootExpressionAndOrType;
            ParameterAndOrType = source.ParameterAndOrType;
            RootInfoType = source.RootInfoType;
            IsShowTableRelation = source.IsShowTableRelation;
            SearchRelationType = source.SearchRelationType;
            TgtInfoType = source.TgtInfoType;
            // Only the ID is carried over. The copy's Term stays null until resolved from TermId.
            TermId = source.TermId;
            TextComparisonType = source.TextComparisonType;
            NumberComparisonType = source.NumberComparisonType;
            CategoryComparisonType = source.CategoryComparisonType;
            CheckComparisonType = source.CheckComparisonType;
            DateComparisonType = source.DateComparisonType;
            ExpressionDateType = source.ExpressionDateType;
            ParameterDatePicked = source.ParameterDatePicked;
            ParameterDateNumber = source.ParameterDateNumber;
            // The string is copied by reference. Strings are immutable, so the copy and the source
            // cannot affect each other through it.
            ParameterText = source.ParameterText;
            ParameterNumber = source.ParameterNumber;
            ParameterTime = source.ParameterTime;
            CategoryId = source.CategoryId;
            ManyOperatorType = source.ManyOperatorType;
            ManyParameterText = source.ManyParameterText;
            // The three option lists are not copied. The new item keeps the empty collections from
            // its initializers, so lists the source had filled must be rebuilt for the copy.
            ManyNumberComparisonType = source.ManyNumberComparisonType;
        }
    }
}
