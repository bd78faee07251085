/*
 * Holds one parsed allocation command with up to five parameters, and classifies each parameter as
 * it is assigned. Each ParameterN setter removes a surrounding pair of double quotes and marks the
 * value ConstValue, or AddressValue when the unquoted text is exactly <<Value>>. An unquoted value
 * is kept whole and marked HeaderNameOrNo. ParameterTypeN is therefore derived from ParameterN:
 * set the parameter, and assign a type directly only afterwards, because a later parameter
 * assignment overwrites it.
 */
using System;

namespace Prisarix.Import
{
    /// <summary>
    /// 割当項目で推し値の列を管理するクラス
    /// </summary>
    public class AllocationCommandItem
    {
        /// <summary>
        /// The command this item runs, which ImportUtil fills from the prefix of a command line or
        /// bracket.
        /// </summary>
        public AllocationCommand CommandField { get; set; }
        // コマンド用パラメータ
        public string CommandParameter { get; set; }

        // 存在するもの
        // 任意のものは、以下の通り
        //SplitAddressLoad:project_manager<<Value>>,before,after
        //Equal:Address,,市区町村::_市区町村

        //先頭の記号を項目名と区別するため、大文字に変更しています。
        //つまり、@NameとしてパラメータをStringで保持して起きたいので、@Nameへっ部分は変更しない形としました。
        public ParameterType ParameterType1 { get; set; }
        /// <summary>
        /// Holds Parameter1 with any surrounding quotes already removed; ParameterType1 is
        /// rewritten by the setter below on every assignment.
        /// </summary>
        private string _parameter1;
        public string Parameter1
        {
            get { return _parameter1; }

            // The length check keeps a lone " from counting as both opening and closing quote, so
            // that value goes to the else branch and is kept as written. A null value throws here
            // because Length is read first.
            set
            {
                // コマンド用パラメータ
                if (value.Length > 1 && value.StartsWith("\"") && value.EndsWith("\""))
                {
                    // Example: "abc" becomes abc typed ConstValue, and "<<Value>>" becomes
                    // <<Value>> typed AddressValue; "" becomes an empty ConstValue.
                    _parameter1 = value.Substring(1, value.Length-2);
                    ParameterType1 = (_parameter1 == "<<Value>>") ? ParameterType.AddressValue : ParameterType.ConstValue;
                }
                else
                {
                    // Example: 郵便番号 or 3 stays exactly as written and is typed HeaderNameOrNo, as
                    // does an empty string.
                    _parameter1 = value;
                    ParameterType1 = ParameterType.HeaderNameOrNo;
                }


            }
        }

        /// <summary>
        /// Parameter2 to Parameter5 follow the same quote and &lt;&lt;Value&gt;&gt; rules as
        /// Parameter1, each writing only its own ParameterTypeN.
        /// </summary>
        public ParameterType ParameterType2 { get; set; }
        private string _parameter2;
        public string Parameter2
        {
            get { return _parameter2; }

            set
            {
                // コマンドのパラメータ２
                if (value.Length > 1 && value.StartsWith("\"") && value.EndsWith("\""))
                {
                    _parameter2 = value.Substring(1, value.Length - 2);
                    ParameterType2 = (_parameter2 == "<<Value>>") ? ParameterType.AddressValue : ParameterType.ConstValue;
                }
                else
                {
                    _parameter2 = value;
                    ParameterType2 = ParameterType.HeaderNameOrNo;
                }
            }
        }

        public ParameterType ParameterType3 { get; set; }
        private string _parameter3;
        public string Parameter3
        {
            get { return _parameter3; }

            set
            {
                // コマンドのパラメータ３
                if (value.Length > 1 && value.StartsWith("\"") && value.EndsWith("\""))
                {
                    _parameter3 = value.Substring(1, value.Length - 2);
                    ParameterType3 = (_parameter3 == "<<Value>>") ? ParameterType.AddressValue : ParameterType.ConstValue;
                }
                else
                {
                    _parameter3 = value;
                    ParameterType3 = ParameterType.HeaderNameOrNo;
                }
            }
        }

        public ParameterType ParameterType4 { get; set; }
        private string _parameter4;
        public string Parameter4
        {
            get { return _parameter4; }

            set
            {
                // コマンドのパラメータ４
                if (value.Length > 1 && value.StartsWith("\"") && value.EndsWith("\""))
                {
                    _parameter4 = value.Substring(1, value.Length - 2);
                    ParameterType4 = (_parameter4 == "<<Value>>") ? ParameterType.AddressValue : ParameterType.ConstValue;
                }
                else
                {
                    _parameter4 = value;
                    ParameterType4 = ParameterType.HeaderNameOrNo;
                }
            }

        }

        public ParameterType ParameterType5 { get; set; }
        private string _parameter5;
        public string Parameter5
        {
            get { return _parameter5; }

            set
            {
                // コマンドのパラメータ５
                if (value.Length > 1 && value.StartsWith("\"") && value.EndsWith("\""))
                {
                    _parameter5 = value.Substring(1, value.Length - 2);
                    ParameterType5 = (_parameter5 == "<<Value>>") ? ParameterType.AddressValue : ParameterType.ConstValue;
                }
                else
                {
                    _parameter5 = value;
                    ParameterType5 = ParameterType.HeaderNameOrNo;
                }

            }

        }


    }
}
