/*
 * Holds one row of a postal code lookup: the code, three address parts, a reading and a list
 * index, each kept in a backing field and written through the inherited SetField. Address is
 * computed on each read by joining the three parts with no separator, e.g. parts "A", "B" and ""
 * give "AB".
 */
using Prisarix.Core;
using System;

namespace Prisarix.PostalCode
{
    /// <summary>
    /// 郵便番号アイテム
    /// </summary>
    public class PostalCodeItem : NotifyBase
    {
        private int _index;

        /// <summary>
        /// 郵便番号
        /// </summary>
        private string _postalCode = "";
        /// <summary>
        /// Strings start empty rather than null, so a new item's Address is an empty string.
        /// </summary>
        public string PostalCode { get => _postalCode; set => SetField(ref _postalCode, value); }
        /// <summary>
        /// 住所１
        /// </summary>
        private string _address1 = "";
        public string Address1 { get => _address1; set => SetField(ref _address1, value); }
        /// <summary>
        /// 住所２
        /// </summary>
        private string _address2 = "";
        public string Address2 { get => _address2; set => SetField(ref _address2, value); }
        /// <summary>
        /// 住所３
        /// </summary>
        private string _address3 = "";
        public string Address3 { get => _address3; set => SetField(ref _address3, value); }
        /// <summary>
        /// フリガナ
        /// </summary>
        private string _furigana = "";
        public string Furigana { get => _furigana; set => SetField(ref _furigana, value); }
        /// <summary>
        /// インデックス
        /// </summary>
        public int Index { get => _index; set => SetField(ref _index, value); }

        /// <summary>
        /// 住所
        /// </summary>
        public string Address => Address1 + Address2 + Address3;

    }
}
