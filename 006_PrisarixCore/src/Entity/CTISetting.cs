/*
 * Holds one serializable CTI configuration: on/off switches for the input panel and for showing
 * base and parent information, six expression texts, and the term sets that input is limited to.
 * Each text is paired by number with a compiled expression that lives only at runtime.
 */
using System.Collections.ObjectModel;
using Prisarix.Core.ContextHelper;
using System.Text.Json.Serialization;
using Prisarix.Core.BaseTerm;

namespace Prisarix.Core.Entity
{
    public class CTISetting : NotifyBase
    {
        //True時、CTIモード入力パネルを表示
        private bool _isEnabledCTI;
        /// <summary>
        /// Like the other flags, it is stored through SetField, so bound views see changes.
        /// </summary>
        public bool IsEnabledCTI { get => _isEnabledCTI; set => SetField(ref _isEnabledCTI, value); }

        //String
        private string? _value1;
        /// <summary>
        /// Only the six texts are persisted. Each CompiledExpressionN below is JsonIgnore;
        /// TableMain.ReloadTables compiles them from the texts.
        /// </summary>
        public string? Value1 { get => _value1; set => SetField(ref _value1, value); }
        /// <summary>
        /// Value2 to Value6 follow Value1. ValueN pairs with CompiledExpressionN by number.
        /// </summary>
        private string? _value2;
        public string? Value2 { get => _value2; set => SetField(ref _value2, value); }
        private string? _value3;
        public string? Value3 { get => _value3; set => SetField(ref _value3, value); }
        private string? _value4;
        public string? Value4 { get => _value4; set => SetField(ref _value4, value); }
        private string? _value5;
        public string? Value5 { get => _value5; set => SetField(ref _value5, value); }
        private string? _value6;
        public string? Value6 { get => _value6; set => SetField(ref _value6, value); }

        //コンパイル済み値
        [JsonIgnore]
        public CompiledExpression? CompiledExpression1 { get; set; }
        /// <summary>
        /// The compiled expressions are plain auto-properties without SetField, so assigning them
        /// raises no change notification. After JSON loading they stay null until they are compiled
        /// again.
        /// </summary>
        [JsonIgnore]
        public CompiledExpression? CompiledExpression2 { get; set; }
        [JsonIgnore]
        public CompiledExpression? CompiledExpression3 { get; set; }
        [JsonIgnore]
        public CompiledExpression? CompiledExpression4 { get; set; }
        [JsonIgnore]
        public CompiledExpression? CompiledExpression5 { get; set; }
        [JsonIgnore]
        public CompiledExpression? CompiledExpression6 { get; set; }

        //True時、基本情報を表示
        private bool _isEnabledShowInfo;
        /// <summary>
        /// Separate from IsEnabledShowParentInfo, so either kind of information can be shown alone.
        /// </summary>
        public bool IsEnabledShowInfo { get => _isEnabledShowInfo; set => SetField(ref _isEnabledShowInfo, value); }
        //True時、親の情報を表示
        private bool _isEnabledShowParentInfo;
        public bool IsEnabledShowParentInfo { get => _isEnabledShowParentInfo; set => SetField(ref _isEnabledShowParentInfo, value); }

        //使用対象のテーブルセットリスト。- CTIのテキストボックスに同一のTermが登録されている場合、入力はこれらのみに反映される。
        public ObservableCollection<TermSet> TermSetList { get; set; } = new ObservableCollection<TermSet>();

    }
}
