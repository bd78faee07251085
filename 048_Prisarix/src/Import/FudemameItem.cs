using CsvHelper.Configuration.Attributes;
using CsvHelper.Configuration;

namespace Prisarix.Import
{
    /// <summary>
    /// 文字コード:UTF-8
    /// 見出し行:あり
    /// </summary>
    public class FudemameItem
    {
        /// <summary>
        /// 1フィールド目(タイトル行):「No.」
        /// </summary>
        [Name("No.")]
        public string No { get; set; } = "";

        /// <summary>
        /// 2フィールド目(タイトル行):「ﾌﾘｶﾞﾅ」
        /// </summary>
        [Name("ﾌﾘｶﾞﾅ")]
        public string フリガナ { get; set; } = "";

        /// <summary>
        /// 3フィールド目(タイトル行):「氏名」
        /// </summary>
        public string 氏名 { get; set; } = "";

        /// <summary>
        /// 4フィールド目(タイトル行):「敬称」
        /// </summary>
        public string 敬称 { get; set; } = "";

        /// <summary>
        /// 5フィールド目(タイトル行):「旧姓等」
        /// </summary>
        public string 旧姓等 { get; set; } = "";

        /// <summary>
        /// 6フィールド目(タイトル行):「性別」
        /// </summary>
        public string 性別 { get; set; } = "";

        /// <summary>
        /// 7フィールド目(タイトル行):「血液型」
        /// </summary>
        public string 血液型 { get; set; } = "";

        /// <summary>
        /// 8フィールド目(タイトル行):「誕生日」
        /// </summary>
        public string 誕生日 { get; set; } = "";

        /// <summary>
        /// 9フィールド目(タイトル行):「年齢」
        /// </summary>
        public string 年齢 { get; set; } = "";

        /// <summary>
        /// 10フィールド目(タイトル行):「干支」
        /// </summary>
        public string 干支 { get; set; } = "";

        /// <summary>
        /// 11フィールド目(タイトル行):「星座」
        /// </summary>
        public string 星座 { get; set; } = "";

        /// <summary>
        /// 12フィールド目(タイトル行):「氏名(連名１)」
        /// </summary>
        [Name("氏名(連名１)")]
        public string 氏名連名1 { get; set; } = "";

        /// <summary>
        /// 13フィールド目(タイトル行):「敬称(連名１)」
        /// </summary>
        [Name("敬称(連名１)")]
        public string 敬称連名1 { get; set; } = "";

        /// <summary>
        /// 14フィールド目(タイトル行):「旧姓等(連名１)」
        /// </summary>
        [Name("旧姓等(連名１)")]
        public string 旧姓等連名1 { get; set; } = "";

        /// <summary>
        /// 15フィールド目(タイトル行):「続柄(連名１)」
        /// </summary>
        [Name("続柄(連名１)")]
        public string 続柄連名1 { get; set; } = "";

        /// <summary>
        /// 16フィールド目(タイトル行):「性別(連名１)」
        /// </summary>
        [Name("性別(連名１)")]
        public string 性別連名1 { get; set; } = "";

        /// <summary>
        /// 17フィールド目(タイトル行):「血液型(連名１)」
        /// </summary>
        [Name("血液型(連名１)")]
        public string 血液型連名1 { get; set; } = "";

        /// <summary>
        /// 18フィールド目(タイトル行):「誕生日(連名１)」
        /// </summary>
        [Name("誕生日(連名１)")]
        public string 誕生日連名1 { get; set; } = "";

        /// <summary>
        /// 19フィールド目(タイトル行):「年齢(連名１)」
        /// </summary>
        [Name("年齢(連名１)")]
        public string 年齢連名1 { get; set; } = "";

        /// <summary>
        /// 20フィールド目(タイトル行):「干支(連名１)」
        /// </summary>
        [Name("干支(連名１)")]
        public string 干支連名1 { get; set; } = "";

        /// <summary>
        /// 21フィールド目(タイトル行):「星座(連名１)」
        /// </summary>
        [Name("星座(連名１)")]
        public string 星座連名1 { get; set; } = "";

        /// <summary>
        /// 22フィールド目(タイトル行):「氏名(連名２)」
        /// </summary>
        [Name("氏名(連名２)")]
        public string 氏名連名2 { get; set; } = "";

        /// <summary>
        /// 23フィールド目(タイトル行):「敬称(連名２)」
        /// </summary>
        [Name("敬称(連名２)")]
        public string 敬称連名2 { get; set; } = "";

        /// <summary>
        /// 24フィールド目(タイトル行):「旧姓等(連名２)」
        /// </summary>
        [Name("旧姓等(連名２)")]
        public string 旧姓等連名2 { get; set; } = "";

        /// <summary>
        /// 25フィールド目(タイトル行):「続柄(連名２)」
        /// </summary>
        [Name("続柄(連名２)")]
        public string 続柄連名2 { get; set; } = "";

        /// <summary>
        /// 26フィールド目(タイトル行):「性別(連名２)」
        /// </summary>
        [Name("性別(連名２)")]
        public string 性別連名2 { get; set; } = "";

        /// <summary>
        /// 27フィールド目(タイトル行):「血液型(連名２)」
        /// </summary>
        [Name("血液型(連名２)")]
        public string 血液型連名2 { get; set; } = "";

        /// <summary>
        /// 28フィールド目(タイトル行):「誕生日(連名２)」
        /// </summary>
        [Name("誕生日(連名２)")]
        public string 誕生日連名2 { get; set; } = "";

        /// <summary>
        /// 29フィールド目(タイトル行):「年齢(連名２)」
        /// </summary>
        [Name("年齢(連名２)")]
        public string 年齢連名2 { get; set; } = "";

        /// <summary>
        /// 30フィールド目(タイトル行):「干支(連名２)」
        /// </summary>
        [Name("干支(連名２)")]
        public string 干支連名2 { get; set; } = "";

        /// <summary>
        /// 31フィールド目(タイトル行):「星座(連名２)」
        /// </summary>
        [Name("星座(連名２)")]
        public string 星座連名2 { get; set; } = "";

        /// <summary>
        /// 32フィールド目(タイトル行):「氏名(連名３)」
        /// </summary>
        [Name("氏名(連名３)")]
        public string 氏名連名3 { get; set; } = "";

        /// <summary>
        /// 33フィールド目(タイトル行):「敬称(連名３)」
        /// </summary>
        [Name("敬称(連名３)")]
        public string 敬称連名3 { get; set; } = "";

        /// <summary>
        /// 34フィールド目(タイトル行):「旧姓等(連名３)」
        /// </summary>
        [Name("旧姓等(連名３)")]
        public string 旧姓等連名3 { get; set; } = "";

        /// <summary>
        /// 35フィールド目(タイトル行):「続柄(連名３)」
        /// </summary>
        [Name("続柄(連名３)")]
        public string 続柄連名3 { get; set; } = "";

        /// <summary>
        /// 36フィールド目(タイトル行):「性別(連名３)」
        /// </summary>
        [Name("性別(連名３)")]
        public string 性別連名3 { get; set; } = "";

        /// <summary>
        /// 37フィールド目(タイトル行):「血液型(連名３)」
        /// </summary>
        [Name("血液型(連名３)")]
        public string 血液型連名3 { get; set; } = "";

        /// <summary>
        /// 38フィールド目(タイトル行):「誕生日(連名３)」
        /// </summary>
        [Name("誕生日(連名３)")]
        public string 誕生日連名3 { get; set; } = "";

        /// <summary>
        /// 39フィールド目(タイトル行):「年齢(連名３)」
        /// </summary>
        [Name("年齢(連名３)")]
        public string 年齢連名3 { get; set; } = "";

        /// <summary>
        /// 40フィールド目(タイトル行):「干支(連名３)」
        /// </summary>
        [Name("干支(連名３)")]
        public string 干支連名3 { get; set; } = "";

        /// <summary>
        /// 41フィールド目(タイトル行):「星座(連名３)」
        /// </summary>
        [Name("星座(連名３)")]
        public string 星座連名3 { get; set; } = "";

        /// <summary>
        /// 42フィールド目(タイトル行):「氏名(連名４)」
        /// </summary>
        [Name("氏名(連名４)")]
        public string 氏名連名4 { get; set; } = "";

        /// <summary>
        /// 43フィールド目(タイトル行):「敬称(連名４)」
        /// </summary>
        [Name("敬称(連名４)")]
        public string 敬称連名4 { get; set; } = "";

        /// <summary>
        /// 44フィールド目(タイトル行):「旧姓等(連名４)」
        /// </summary>
        [Name("旧姓等(連名４)")]
        public string 旧姓等連名4 { get; set; } = "";

        /// <summary>
        /// 45フィールド目(タイトル行):「続柄(連名４)」
        /// </summary>
        [Name("続柄(連名４)")]
        public string 続柄連名4 { get; set; } = "";

        /// <summary>
        /// 46フィールド目(タイトル行):「性別(連名４)」
        /// </summary>
        [Name("性別(連名４)")]
        public string 性別連名4 { get; set; } = "";

        /// <summary>
        /// 47フィールド目(タイトル行):「血液型(連名４)」
        /// </summary>
        [Name("血液型(連名４)")]
        public string 血液型連名4 { get; set; } = "";

        /// <summary>
        /// 48フィールド目(タイトル行):「誕生日(連名４)」
        /// </summary>
        [Name("誕生日(連名４)")]
        public string 誕生日連名4 { get; set; } = "";

        /// <summary>
        /// 49フィールド目(タイトル行):「年齢(連名４)」
        /// </summary>
        [Name("年齢(連名４)")]
        public string 年齢連名4 { get; set; } = "";

        /// <summary>
        /// 50フィールド目(タイトル行):「干支(連名４)」
        /// </summary>
        [Name("干支(連名４)")]
        public string 干支連名4 { get; set; } = "";

        /// <summary>
        /// 51フィールド目(タイトル行):「星座(連名４)」
        /// </summary>
        [Name("星座(連名４)")]
        public string 星座連名4 { get; set; } = "";

        /// <summary>
        /// 52フィールド目(タイトル行):「氏名(連名５)」
        /// </summary>
        [Name("氏名(連名５)")]
        public string 氏名連名5 { get; set; } = "";

        /// <summary>
        /// 53フィールド目(タイトル行):「敬称(連名５)」
        /// </summary>
        [Name("敬称(連名５)")]
        public string 敬称連名5 { get; set; } = "";

        /// <summary>
        /// 54フィールド目(タイトル行):「旧姓等(連名５)」
        /// </summary>
        [Name("旧姓等(連名５)")]
        public string 旧姓等連名5 { get; set; } = "";

        /// <summary>
        /// 55フィールド目(タイトル行):「続柄(連名５)」
        /// </summary>
        [Name("続柄(連名５)")]
        public string 続柄連名5 { get; set; } = "";

        /// <summary>
        /// 56フィールド目(タイトル行):「性別(連名５)」
        /// </summary>
        [Name("性別(連名５)")]
        public string 性別連名5 { get; set; } = "";

        /// <summary>
        /// 57フィールド目(タイトル行):「血液型(連名５)」
        /// </summary>
        [Name("血液型(連名５)")]
        public string 血液型連名5 { get; set; } = "";

        /// <summary>
        /// 58フィールド目(タイトル行):「誕生日(連名５)」
        /// </summary>
        [Name("誕生日(連名５)")]
        public string 誕生日連名5 { get; set; } = "";

        /// <summary>
        /// 59フィールド目(タイトル行):「年齢(連名５)」
        /// </summary>
        [Name("年齢(連名５)")]
        public string 年齢連名5 { get; set; } = "";

        /// <summary>
        /// 60フィールド目(タイトル行):「干支(連名５)」
        /// </summary>
        [Name("干支(連名５)")]
        public string 干支連名5 { get; set; } = "";

        /// <summary>
        /// 61フィールド目(タイトル行):「星座(連名５)」
        /// </summary>
        [Name("星座(連名５)")]
        public string 星座連名5 { get; set; } = "";

        /// <summary>
        /// 62フィールド目(タイトル行):「分類」
        /// </summary>
        [Name("分類")]
        public string 分類 { get; set; } = "";

        /// <summary>
        /// 63フィールド目(タイトル行):「メモ」
        /// </summary>
        [Name("メモ")]
        public string メモ { get; set; } = "";

        /// <summary>
        /// 64フィールド目(タイトル行):「URL」
        /// </summary>
        [Name("URL")]
        public string URL { get; set; } = "";

        /// <summary>
        /// 65フィールド目(タイトル行):「登録･更新日」
        /// </summary>
        [Name("登録･更新日")]
        public string 登録更新日 { get; set; } = "";

        /// <summary>
        /// 66フィールド目(タイトル行):「印刷住所」
        /// </summary>
        [Name("印刷住所")]
        public string 印刷住所 { get; set; } = "";

        /// <summary>
        /// 67フィールド目(タイトル行):「〒(印刷)」
        /// </summary>
        [Name("〒(印刷)")]
        public string 郵便番号印刷 { get; set; } = "";

        /// <summary>
        /// 68フィールド目(タイトル行):「住所１(印刷)」
        /// </summary>
        [Name("住所１(印刷)")]
        public string 住所1印刷 { get; set; } = "";

        /// <summary>
        /// 69フィールド目(タイトル行):「住所２(印刷)」
        /// </summary>
        [Name("住所２(印刷)")]
        public string 住所2印刷 { get; set; } = "";

        /// <summary>
        /// 70フィールド目(タイトル行):「〒」
        /// </summary>
        [Name("〒")]
        public string 郵便番号 { get; set; } = "";

        /// <summary>
        /// 71フィールド目(タイトル行):「住所１」
        /// </summary>
        [Name("住所１")]
        public string 住所1 { get; set; } = "";

        /// <summary>
        /// 72フィールド目(タイトル行):「住所２」
        /// </summary>
        [Name("住所２")]
        public string 住所2 { get; set; } = "";

        /// <summary>
        /// 73フィールド目(タイトル行):「最寄り駅(自宅)」
        /// </summary>
        [Name("最寄り駅(自宅)")]
        public string 最寄り駅自宅 { get; set; } = "";

        /// <summary>
        /// 74フィールド目(タイトル行):「経度・緯度(自宅)」
        /// </summary>
        [Name("経度・緯度(自宅)")]
        public string 経度緯度自宅 { get; set; } = "";

        /// <summary>
        /// 75フィールド目(タイトル行):「TEL.」
        /// </summary>
        [Name("TEL.")]
        public string TEL { get; set; } = "";

        /// <summary>
        /// 76フィールド目(タイトル行):「FAX.」
        /// </summary>
        [Name("FAX.")]
        public string FAX { get; set; } = "";

        /// <summary>
        /// 77フィールド目(タイトル行):「携帯」
        /// </summary>
        [Name("携帯")]
        public string 携帯 { get; set; } = "";

        /// <summary>
        /// 78フィールド目(タイトル行):「その他」
        /// </summary>
        [Name("その他")]
        public string その他 { get; set; } = "";

        /// <summary>
        /// 79フィールド目(タイトル行):「e-mail」
        /// </summary>
        [Name("e-mail")]
        public string email { get; set; } = "";

        /// <summary>
        /// 80フィールド目(タイトル行):「ﾌﾘｶﾞﾅ(会社)」
        /// </summary>
        [Name("ﾌﾘｶﾞﾅ(会社)")]
        public string フリガナ会社 { get; set; } = "";

        /// <summary>
        /// 81フィールド目(タイトル行):「会社名」
        /// </summary>
        [Name("会社名")]
        public string 会社名 { get; set; } = "";

        /// <summary>
        /// 82フィールド目(タイトル行):「部署名１」
        /// </summary>
        [Name("部署名１")]
        public string 部署名1 { get; set; } = "";

        /// <summary>
        /// 83フィールド目(タイトル行):「部署名２」
        /// </summary>
        [Name("部署名２")]
        public string 部署名2 { get; set; } = "";

        /// <summary>
        /// 84フィールド目(タイトル行):「役職名」
        /// </summary>
        [Name("役職名")]
        public string 役職名 { get; set; } = "";

        /// <summary>
        /// 85フィールド目(タイトル行):「メモ(会社)」
        /// </summary>
        [Name("メモ(会社)")]
        public string メモ会社 { get; set; } = "";

        /// <summary>
        /// 86フィールド目(タイトル行):「URL(会社)」
        /// </summary>
        [Name("URL(会社)")]
        public string URL会社 { get; set; } = "";

        /// <summary>
        /// 87フィールド目(タイトル行):「〒(会社)」
        /// </summary>
        [Name("〒(会社)")]
        public string 郵便番号会社 { get; set; } = "";

        /// <summary>
        /// 88フィールド目(タイトル行):「住所１(会社)」
        /// </summary>
        [Name("住所１(会社)")]
        public string 住所1会社 { get; set; } = "";

        /// <summary>
        /// 89フィールド目(タイトル行):「住所２(会社)」
        /// </summary>
        [Name("住所２(会社)")]
        public string 住所2会社 { get; set; } = "";

        /// <summary>
        /// 90フィールド目(タイトル行):「最寄り駅(会社)」
        /// </summary>
        [Name("最寄り駅(会社)")]
        public string 最寄り駅会社 { get; set; } = "";

        /// <summary>
        /// 91フィールド目(タイトル行):「経度・緯度(会社)」
        /// </summary>
        [Name("経度・緯度(会社)")]
        public string 経度緯度会社 { get; set; } = "";

        /// <summary>
        /// 92フィールド目(タイトル行):「TEL.(会社)」
        /// </summary>
        [Name("TEL.(会社)")]
        public string TEL会社 { get; set; } = "";

        /// <summary>
        /// 93フィールド目(タイトル行):「FAX.(会社)」
        /// </summary>
        [Name("FAX.(会社)")]
        public string FAX会社 { get; set; } = "";

        /// <summary>
        /// 94フィールド目(タイトル行):「携帯(会社)」
        /// </summary>
        [Name("携帯(会社)")]
        public string 携帯会社 { get; set; } = "";

        /// <summary>
        /// 95フィールド目(タイトル行):「内線(会社)」
        /// </summary>
        [Name("内線(会社)")]
        public string 内線会社 { get; set; } = "";

        /// <summary>
        /// 96フィールド目(タイトル行):「e-mail(会社)」
        /// </summary>
        [Name("e-mail(会社)")]
        public string email会社 { get; set; } = "";

        /// <summary>
        /// 97フィールド目(タイトル行):「住所種別(予備)」
        /// </summary>
        [Name("住所種別(予備)")]
        public string 住所種別予備 { get; set; } = "";

        /// <summary>
        /// 98フィールド目(タイトル行):「〒(予備)」
        /// </summary>
        [Name("〒(予備)")]
        public string 郵便番号予備 { get; set; } = "";

        /// <summary>
        /// 99フィールド目(タイトル行):「住所１(予備)」
        /// </summary>
        [Name("住所１(予備)")]
        public string 住所1予備 { get; set; } = "";

        /// <summary>
        /// 100フィールド目(タイトル行):「住所２(予備)」
        /// </summary>
        [Name("住所２(予備)")]
        public string 住所2予備 { get; set; } = "";

        /// <summary>
        /// 101フィールド目(タイトル行):「最寄り駅(予備)」
        /// </summary>
        [Name("最寄り駅(予備)")]
        public string 最寄り駅予備 { get; set; } = "";

        /// <summary>
        /// 102フィールド目(タイトル行):「経度・緯度(予備)」
        /// </summary>
        [Name("経度・緯度(予備)")]
        public string 経度緯度予備 { get; set; } = "";

        /// <summary>
        /// 103フィールド目(タイトル行):「TEL.(予備)」
        /// </summary>
        [Name("TEL.(予備)")]
        public string TEL予備 { get; set; } = "";

        /// <summary>
        /// 104フィールド目(タイトル行):「FAX.(予備)」
        /// </summary>
        [Name("FAX.(予備)")]
        public string FAX予備 { get; set; } = "";

        /// <summary>
        /// 105フィールド目(タイトル行):「携帯(予備)」
        /// </summary>
        [Name("携帯(予備)")]
        public string 携帯予備 { get; set; } = "";

        /// <summary>
        /// 106フィールド目(タイトル行):「その他(予備)」
        /// </summary>
        [Name("その他(予備)")]
        public string その他予備 { get; set; } = "";

        /// <summary>
        /// 107フィールド目(タイトル行):「TEL1.(印刷)」
        /// </summary>
        [Name("TEL1.(印刷)")]
        public string TEL1印刷 { get; set; } = "";

        /// <summary>
        /// 108フィールド目(タイトル行):「TEL2.(印刷)」
        /// </summary>
        [Name("TEL2.(印刷)")]
        public string TEL2印刷 { get; set; } = "";

        /// <summary>
        /// 109フィールド目(タイトル行):「TEL3.(印刷)」
        /// </summary>
        [Name("TEL3.(印刷)")]
        public string TEL3印刷 { get; set; } = "";

        /// <summary>
        /// 110フィールド目(タイトル行):「TEL4.(印刷)」
        /// </summary>
        [Name("TEL4.(印刷)")]
        public string TEL4印刷 { get; set; } = "";

        /// <summary>
        /// 111フィールド目(タイトル行):「送信 e-mail」
        /// </summary>
        [Name("送信 e-mail")]
        public string 送信email { get; set; } = "";

        /// <summary>
        /// 112フィールド目(タイトル行):「備考１」
        /// </summary>
        [Name("備考１")]
        public string 備考1 { get; set; } = "";

        /// <summary>
        /// 113フィールド目(タイトル行):「備考２」
        /// </summary>
        [Name("備考２")]
        public string 備考2 { get; set; } = "";

        /// <summary>
        /// 114フィールド目(タイトル行):「備考３」
        /// </summary>
        [Name("備考３")]
        public string 備考3 { get; set; } = "";

        /// <summary>
        /// 115フィールド目(タイトル行):「備考４」
        /// </summary>
        [Name("備考４")]
        public string 備考4 { get; set; } = "";

        /// <summary>
        /// 116フィールド目(タイトル行):「備考５」
        /// </summary>
        [Name("備考５")]
        public string 備考5 { get; set; } = "";

        /// <summary>
        /// 117フィールド目(タイトル行):「顧客コード」
        /// </summary>
        [Name("顧客コード")]
        public string 顧客コード { get; set; } = "";

        /// <summary>
        /// 118フィールド目(タイトル行):「ﾋﾟｸﾁｬｰﾃﾞｰﾀ」
        /// </summary>
        [Name("ﾋﾟｸﾁｬｰﾃﾞｰﾀ")]
        public string ピクチャーデータ { get; set; } = "";

        /// <summary>
        /// 119フィールド目(タイトル行):「一言(年賀状:2005年)」
        /// </summary>
        [Name("一言(年賀状:2005年)")]
        public string 一言年賀状2005年 { get; set; } = "";

        /// <summary>
        /// 120フィールド目(タイトル行):「一言(年賀状:2006年)」
        /// </summary>
        [Name("一言(年賀状:2006年)")]
        public string 一言年賀状2006年 { get; set; } = "";

        /// <summary>
        /// 121フィールド目(タイトル行):「一言(年賀状:2007年)」
        /// </summary>
        [Name("一言(年賀状:2007年)")]
        public string 一言年賀状2007年 { get; set; } = "";

        /// <summary>
        /// 122フィールド目(タイトル行):「一言(年賀状:2008年)」
        /// </summary>
        [Name("一言(年賀状:2008年)")]
        public string 一言年賀状2008年 { get; set; } = "";

        /// <summary>
        /// 123フィールド目(タイトル行):「一言(年賀状:2009年)」
        /// </summary>
        [Name("一言(年賀状:2009年)")]
        public string 一言年賀状2009年 { get; set; } = "";

        /// <summary>
        /// 124フィールド目(タイトル行):「一言(年賀状:2010年)」
        /// </summary>
        [Name("一言(年賀状:2010年)")]
        public string 一言年賀状2010年 { get; set; } = "";

        /// <summary>
        /// 125フィールド目(タイトル行):「一言(年賀状:2011年)」
        /// </summary>
        [Name("一言(年賀状:2011年)")]
        public string 一言年賀状2011年 { get; set; } = "";

        /// <summary>
        /// 126フィールド目(タイトル行):「一言(年賀状:2012年)」
        /// </summary>
        [Name("一言(年賀状:2012年)")]
        public string 一言年賀状2012年 { get; set; } = "";

        /// <summary>
        /// 127フィールド目(タイトル行):「一言(年賀状:2013年)」
        /// </summary>
        [Name("一言(年賀状:2013年)")]
        public string 一言年賀状2013年 { get; set; } = "";

        /// <summary>
        /// 128フィールド目(タイトル行):「一言(年賀状:2014年)」
        /// </summary>
        [Name("一言(年賀状:2014年)")]
        public string 一言年賀状2014年 { get; set; } = "";

        /// <summary>
        /// 129フィールド目(タイトル行):「一言(年賀状:2015年)」
        /// </summary>
        [Name("一言(年賀状:2015年)")]
        public string 一言年賀状2015年 { get; set; } = "";

        /// <summary>
        /// 130フィールド目(タイトル行):「一言(年賀状:2016年)」
        /// </summary>
        [Name("一言(年賀状:2016年)")]
        public string 一言年賀状2016年 { get; set; } = "";

        /// <summary>
        /// 131フィールド目(タイトル行):「一言(年賀状:2017年)」
        /// </summary>
        [Name("一言(年賀状:2017年)")]
        public string 一言年賀状2017年 { get; set; } = "";

        /// <summary>
        /// 132フィールド目(タイトル行):「一言(年賀状:2018年)」
        /// </summary>
        [Name("一言(年賀状:2018年)")]
        public string 一言年賀状2018年 { get; set; } = "";

        /// <summary>
        /// 133フィールド目(タイトル行):「一言(年賀状:2019年)」
        /// </summary>
        [Name("一言(年賀状:2019年)")]
        public string 一言年賀状2019年 { get; set; } = "";

        /// <summary>
        /// 134フィールド目(タイトル行):「一言(年賀状:2020年)」
        /// </summary>
        [Name("一言(年賀状:2020年)")]
        public string 一言年賀状2020年 { get; set; } = "";

        /// <summary>
        /// 135フィールド目(タイトル行):「一言(寒中見舞:2005年)」
        /// </summary>
        [Name("一言(寒中見舞:2005年)")]
        public string 一言寒中見舞2005年 { get; set; } = "";

        /// <summary>
        /// 136フィールド目(タイトル行):「一言(寒中見舞:2006年)」
        /// </summary>
        [Name("一言(寒中見舞:2006年)")]
        public string 一言寒中見舞2006年 { get; set; } = "";

        /// <summary>
        /// 137フィールド目(タイトル行):「一言(寒中見舞:2007年)」
        /// </summary>
        [Name("一言(寒中見舞:2007年)")]
        public string 一言寒中見舞2007年 { get; set; } = "";

        /// <summary>
        /// 138フィールド目(タイトル行):「一言(寒中見舞:2008年)」
        /// </summary>
        [Name("一言(寒中見舞:2008年)")]
        public string 一言寒中見舞2008年 { get; set; } = "";

        /// <summary>
        /// 139フィールド目(タイトル行):「一言(寒中見舞:2009年)」
        /// </summary>
        [Name("一言(寒中見舞:2009年)")]
        public string 一言寒中見舞2009年 { get; set; } = "";

        /// <summary>
        /// 140フィールド目(タイトル行):「一言(寒中見舞:2010年)」
        /// </summary>
        [Name("一言(寒中見舞:2010年)")]
        public string 一言寒中見舞2010年 { get; set; } = "";

        /// <summary>
        /// 141フィールド目(タイトル行):「一言(寒中見舞:2011年)」
        /// </summary>
        [Name("一言(寒中見舞:2011年)")]
        public string 一言寒中見舞2011年 { get; set; } = "";

        /// <summary>
        /// 142フィールド目(タイトル行):「一言(寒中見舞:2012年)」
        /// </summary>
        [Name("一言(寒中見舞:2012年)")]
        public string 一言寒中見舞2012年 { get; set; } = "";

        /// <summary>
        /// 143フィールド目(タイトル行):「一言(寒中見舞:2013年)」
        /// </summary>
        [Name("一言(寒中見舞:2013年)")]
        public string 一言寒中見舞2013年 { get; set; } = "";

        /// <summary>
        /// 144フィールド目(タイトル行):「一言(寒中見舞:2014年)」
        /// </summary>
        [Name("一言(寒中見舞:2014年)")]
        public string 一言寒中見舞2014年 { get; set; } = "";

        /// <summary>
        /// 145フィールド目(タイトル行):「一言(寒中見舞:2015年)」
        /// </summary>
        [Name("一言(寒中見舞:2015年)")]
        public string 一言寒中見舞2015年 { get; set; } = "";

        /// <summary>
        /// 146フィールド目(タイトル行):「一言(寒中見舞:2016年)」
        /// </summary>
        [Name("一言(寒中見舞:2016年)")]
        public string 一言寒中見舞2016年 { get; set; } = "";

        /// <summary>
        /// 147フィールド目(タイトル行):「一言(寒中見舞:2017年)」
        /// </summary>
        [Name("一言(寒中見舞:2017年)")]
        public string 一言寒中見舞2017年 { get; set; } = "";

        /// <summary>
        /// 148フィールド目(タイトル行):「一言(寒中見舞:2018年)」
        /// </summary>
        [Name("一言(寒中見舞:2018年)")]
        public string 一言寒中見舞2018年 { get; set; } = "";

        /// <summary>
        /// 149フィールド目(タイトル行):「一言(寒中見舞:2019年)」
        /// </summary>
        [Name("一言(寒中見舞:2019年)")]
        public string 一言寒中見舞2019年 { get; set; } = "";

        /// <summary>
        /// 150フィールド目(タイトル行):「一言(寒中見舞:2020年)」
        /// </summary>
        [Name("一言(寒中見舞:2020年)")]
        public string 一言寒中見舞2020年 { get; set; } = "";

        /// <summary>
        /// 151フィールド目(タイトル行):「一言(暑中見舞:2005年)」
        /// </summary>
        [Name("一言(暑中見舞:2005年)")]
        public string 一言暑中見舞2005年 { get; set; } = "";

        /// <summary>
        /// 152フィールド目(タイトル行):「一言(暑中見舞:2006年)」
        /// </summary>
        [Name("一言(暑中見舞:2006年)")]
        public string 一言暑中見舞2006年 { get; set; } = "";

        /// <summary>
        /// 153フィールド目(タイトル行):「一言(暑中見舞:2007年)」
        /// </summary>
        [Name("一言(暑中見舞:2007年)")]
        public string 一言暑中見舞2007年 { get; set; } = "";

        /// <summary>
        /// 154フィールド目(タイトル行):「一言(暑中見舞:2008年)」
        /// </summary>
        [Name("一言(暑中見舞:2008年)")]
        public string 一言暑中見舞2008年 { get; set; } = "";

        /// <summary>
        /// 155フィールド目(タイトル行):「一言(暑中見舞:2009年)」
        /// </summary>
        [Name("一言(暑中見舞:2009年)")]
        public string 一言暑中見舞2009年 { get; set; } = "";

        /// <summary>
        /// 156フィールド目(タイトル行):「一言(暑中見舞:2010年)」
        /// </summary>
        [Name("一言(暑中見舞:2010年)")]
        public string 一言暑中見舞2010年 { get; set; } = "";

        /// <summary>
        /// 157フィールド目(タイトル行):「一言(暑中見舞:2011年)」
        /// </summary>
        [Name("一言(暑中見舞:2011年)")]
        public string 一言暑中見舞2011年 { get; set; } = "";

        /// <summary>
        /// 158フィールド目(タイトル行):「一言(暑中見舞:2012年)」
        /// </summary>
        [Name("一言(暑中見舞:2012年)")]
        public string 一言暑中見舞2012年 { get; set; } = "";

        /// <summary>
        /// 159フィールド目(タイトル行):「一言(暑中見舞:2013年)」
        /// </summary>
        [Name("一言(暑中見舞:2013年)")]
        public string 一言暑中見舞2013年 { get; set; } = "";

        /// <summary>
        /// 160フィールド目(タイトル行):「一言(暑中見舞:2014年)」
        /// </summary>
        [Name("一言(暑中見舞:2014年)")]
        public string 一言暑中見舞2014年 { get; set; } = "";

        /// <summary>
        /// 161フィールド目(タイトル行):「一言(暑中見舞:2015年)」
        /// </summary>
        [Name("一言(暑中見舞:2015年)")]
        public string 一言暑中見舞2015年 { get; set; } = "";

        /// <summary>
        /// 162フィールド目(タイトル行):「一言(暑中見舞:2016年)」
        /// </summary>
        [Name("一言(暑中見舞:2016年)")]
        public string 一言暑中見舞2016年 { get; set; } = "";

        /// <summary>
        /// 163フィールド目(タイトル行):「一言(暑中見舞:2017年)」
        /// </summary>
        [Name("一言(暑中見舞:2017年)")]
        public string 一言暑中見舞2017年 { get; set; } = "";

        /// <summary>
        /// 164フィールド目(タイトル行):「一言(暑中見舞:2018年)」
        /// </summary>
        [Name("一言(暑中見舞:2018年)")]
        public string 一言暑中見舞2018年 { get; set; } = "";

        /// <summary>
        /// 165フィールド目(タイトル行):「一言(暑中見舞:2019年)」
        /// </summary>
        [Name("一言(暑中見舞:2019年)")]
        public string 一言暑中見舞2019年 { get; set; } = "";

        /// <summary>
        /// 166フィールド目(タイトル行):「一言(暑中見舞:2020年)」
        /// </summary>
        [Name("一言(暑中見舞:2020年)")]
        public string 一言暑中見舞2020年 { get; set; } = "";

        /// <summary>
        /// 167フィールド目(タイトル行):「一言(e-mail:2005年)」
        /// </summary>
        [Name("一言(e-mail:2005年)")]
        public string 一言email2005年 { get; set; } = "";

        /// <summary>
        /// 168フィールド目(タイトル行):「一言(e-mail:2006年)」
        /// </summary>
        [Name("一言(e-mail:2006年)")]
        public string 一言email2006年 { get; set; } = "";

        /// <summary>
        /// 169フィールド目(タイトル行):「一言(e-mail:2007年)」
        /// </summary>
        [Name("一言(e-mail:2007年)")]
        public string 一言email2007年 { get; set; } = "";

        /// <summary>
        /// 170フィールド目(タイトル行):「一言(e-mail:2008年)」
        /// </summary>
        [Name("一言(e-mail:2008年)")]
        public string 一言email2008年 { get; set; } = "";

        /// <summary>
        /// 171フィールド目(タイトル行):「一言(e-mail:2009年)」
        /// </summary>
        [Name("一言(e-mail:2009年)")]
        public string 一言email2009年 { get; set; } = "";

        /// <summary>
        /// 172フィールド目(タイトル行):「一言(e-mail:2010年)」
        /// </summary>
        [Name("一言(e-mail:2010年)")]
        public string 一言email2010年 { get; set; } = "";

        /// <summary>
        /// 173フィールド目(タイトル行):「一言(e-mail:2011年)」
        /// </summary>
        [Name("一言(e-mail:2011年)")]
        public string 一言email2011年 { get; set; } = "";

        /// <summary>
        /// 174フィールド目(タイトル行):「一言(e-mail:2012年)」
        /// </summary>
        [Name("一言(e-mail:2012年)")]
        public string 一言email2012年 { get; set; } = "";

        /// <summary>
        /// 175フィールド目(タイトル行):「一言(e-mail:2013年)」
        /// </summary>
        [Name("一言(e-mail:2013年)")]
        public string 一言email2013年 { get; set; } = "";

        /// <summary>
        /// 176フィールド目(タイトル行):「一言(e-mail:2014年)」
        /// </summary>
        [Name("一言(e-mail:2014年)")]
        public string 一言email2014年 { get; set; } = "";

        /// <summary>
        /// 177フィールド目(タイトル行):「一言(e-mail:2015年)」
        /// </summary>
        [Name("一言(e-mail:2015年)")]
        public string 一言email2015年 { get; set; } = "";

        /// <summary>
        /// 178フィールド目(タイトル行):「一言(e-mail:2016年)」
        /// </summary>
        [Name("一言(e-mail:2016年)")]
        public string 一言email2016年 { get; set; } = "";

        /// <summary>
        /// 179フィールド目(タイトル行):「一言(e-mail:2017年)」
        /// </summary>
        [Name("一言(e-mail:2017年)")]
        public string 一言email2017年 { get; set; } = "";

        /// <summary>
        /// 180フィールド目(タイトル行):「一言(e-mail:2018年)」
        /// </summary>
        [Name("一言(e-mail:2018年)")]
        public string 一言email2018年 { get; set; } = "";

        /// <summary>
        /// 181フィールド目(タイトル行):「一言(e-mail:2019年)」
        /// </summary>
        [Name("一言(e-mail:2019年)")]
        public string 一言email2019年 { get; set; } = "";

        /// <summary>
        /// 182フィールド目(タイトル行):「一言(e-mail:2020年)」
        /// </summary>
        [Name("一言(e-mail:2020年)")]
        public string 一言email2020年 { get; set; } = "";

        /// <summary>
        /// 183フィールド目(タイトル行):「一言(履歴４:2005年)」
        /// </summary>
        [Name("一言(履歴４:2005年)")]
        public string 一言履歴42005年 { get; set; } = "";

        /// <summary>
        /// 184フィールド目(タイトル行):「一言(履歴４:2006年)」
        /// </summary>
        [Name("一言(履歴４:2006年)")]
        public string 一言履歴42006年 { get; set; } = "";

        /// <summary>
        /// 185フィールド目(タイトル行):「一言(履歴４:2007年)」
        /// </summary>
        [Name("一言(履歴４:2007年)")]
        public string 一言履歴42007年 { get; set; } = "";

        /// <summary>
        /// 186フィールド目(タイトル行):「一言(履歴４:2008年)」
        /// </summary>
        [Name("一言(履歴４:2008年)")]
        public string 一言履歴42008年 { get; set; } = "";

        /// <summary>
        /// 187フィールド目(タイトル行):「一言(履歴４:2009年)」
        /// </summary>
        [Name("一言(履歴４:2009年)")]
        public string 一言履歴42009年 { get; set; } = "";

        /// <summary>
        /// 188フィールド目(タイトル行):「一言(履歴４:2010年)」
        /// </summary>
        [Name("一言(履歴４:2010年)")]
        public string 一言履歴42010年 { get; set; } = "";

        /// <summary>
        /// 189フィールド目(タイトル行):「一言(履歴４:2011年)」
        /// </summary>
        [Name("一言(履歴４:2011年)")]
        public string 一言履歴42011年 { get; set; } = "";

        /// <summary>
        /// 190フィールド目(タイトル行):「一言(履歴４:2012年)」
        /// </summary>
        [Name("一言(履歴４:2012年)")]
        public string 一言履歴42012年 { get; set; } = "";

        /// <summary>
        /// 191フィールド目(タイトル行):「一言(履歴４:2013年)」
        /// </summary>
        [Name("一言(履歴４:2013年)")]
        public string 一言履歴42013年 { get; set; } = "";

        /// <summary>
        /// 192フィールド目(タイトル行):「一言(履歴４:2014年)」
        /// </summary>
        [Name("一言(履歴４:2014年)")]
        public string 一言履歴42014年 { get; set; } = "";

        /// <summary>
        /// 193フィールド目(タイトル行):「一言(履歴４:2015年)」
        /// </summary>
        [Name("一言(履歴４:2015年)")]
        public string 一言履歴42015年 { get; set; } = "";

        /// <summary>
        /// 194フィールド目(タイトル行):「一言(履歴４:2016年)」
        /// </summary>
        [Name("一言(履歴４:2016年)")]
        public string 一言履歴42016年 { get; set; } = "";

        /// <summary>
        /// 195フィールド目(タイトル行):「一言(履歴４:2017年)」
        /// </summary>
        [Name("一言(履歴４:2017年)")]
        public string 一言履歴42017年 { get; set; } = "";

        /// <summary>
        /// 196フィールド目(タイトル行):「一言(履歴４:2018年)」
        /// </summary>
        [Name("一言(履歴４:2018年)")]
        public string 一言履歴42018年 { get; set; } = "";

        /// <summary>
        /// 197フィールド目(タイトル行):「一言(履歴４:2019年)」
        /// </summary>
        [Name("一言(履歴４:2019年)")]
        public string 一言履歴42019年 { get; set; } = "";

        /// <summary>
        /// 198フィールド目(タイトル行):「一言(履歴４:2020年)」
        /// </summary>
        [Name("一言(履歴４:2020年)")]
        public string 一言履歴42020年 { get; set; } = "";

        /// <summary>
        /// 199フィールド目(タイトル行):「一言(履歴５:2005年)」
        /// </summary>
        [Name("一言(履歴５:2005年)")]
        public string 一言履歴52005年 { get; set; } = "";

        /// <summary>
        /// 200フィールド目(タイトル行):「一言(履歴５:2006年)」
        /// </summary>
        [Name("一言(履歴５:2006年)")]
        public string 一言履歴52006年 { get; set; } = "";

        /// <summary>
        /// 201フィールド目(タイトル行):「一言(履歴５:2007年)」
        /// </summary>
        [Name("一言(履歴５:2007年)")]
        public string 一言履歴52007年 { get; set; } = "";

        /// <summary>
        /// 202フィールド目(タイトル行):「一言(履歴５:2008年)」
        /// </summary>
        [Name("一言(履歴５:2008年)")]
        public string 一言履歴52008年 { get; set; } = "";

        /// <summary>
        /// 203フィールド目(タイトル行):「一言(履歴５:2009年)」
        /// </summary>
        [Name("一言(履歴５:2009年)")]
        public string 一言履歴52009年 { get; set; } = "";

        /// <summary>
        /// 204フィールド目(タイトル行):「一言(履歴５:2010年)」
        /// </summary>
        [Name("一言(履歴５:2010年)")]
        public string 一言履歴52010年 { get; set; } = "";

        /// <summary>
        /// 205フィールド目(タイトル行):「一言(履歴５:2011年)」
        /// </summary>
        [Name("一言(履歴５:2011年)")]
        public string 一言履歴52011年 { get; set; } = "";

        /// <summary>
        /// 206フィールド目(タイトル行):「一言(履歴５:2012年)」
        /// </summary>
        [Name("一言(履歴５:2012年)")]
        public string 一言履歴52012年 { get; set; } = "";

        /// <summary>
        /// 207フィールド目(タイトル行):「一言(履歴５:2013年)」
        /// </summary>
        [Name("一言(履歴５:2013年)")]
        public string 一言履歴52013年 { get; set; } = "";

        /// <summary>
        /// 208フィールド目(タイトル行):「一言(履歴５:2014年)」
        /// </summary>
        [Name("一言(履歴５:2014年)")]
        public string 一言履歴52014年 { get; set; } = "";

        /// <summary>
        /// 209フィールド目(タイトル行):「一言(履歴５:2015年)」
        /// </summary>
        [Name("一言(履歴５:2015年)")]
        public string 一言履歴52015年 { get; set; } = "";

        /// <summary>
        /// 210フィールド目(タイトル行):「一言(履歴５:2016年)」
        /// </summary>
        [Name("一言(履歴５:2016年)")]
        public string 一言履歴52016年 { get; set; } = "";

        /// <summary>
        /// 211フィールド目(タイトル行):「一言(履歴５:2017年)」
        /// </summary>
        [Name("一言(履歴５:2017年)")]
        public string 一言履歴52017年 { get; set; } = "";

        /// <summary>
        /// 212フィールド目(タイトル行):「一言(履歴５:2018年)」
        /// </summary>
        [Name("一言(履歴５:2018年)")]
        public string 一言履歴52018年 { get; set; } = "";

        /// <summary>
        /// 213フィールド目(タイトル行):「一言(履歴５:2019年)」
        /// </summary>
        [Name("一言(履歴５:2019年)")]
        public string 一言履歴52019年 { get; set; } = "";

        /// <summary>
        /// 214フィールド目(タイトル行):「一言(履歴５:2020年)」
        /// </summary>
        [Name("一言(履歴５:2020年)")]
        public string 一言履歴52020年 { get; set; } = "";

        /// <summary>
        /// 215フィールド目(タイトル行):「一言(履歴６:2005年)」
        /// </summary>
        [Name("一言(履歴６:2005年)")]
        public string 一言履歴62005年 { get; set; } = "";

        /// <summary>
        /// 216フィールド目(タイトル行):「一言(履歴６:2006年)」
        /// </summary>
        [Name("一言(履歴６:2006年)")]
        public string 一言履歴62006年 { get; set; } = "";

        /// <summary>
        /// 217フィールド目(タイトル行):「一言(履歴６:2007年)」
        /// </summary>
        [Name("一言(履歴６:2007年)")]
        public string 一言履歴62007年 { get; set; } = "";

        /// <summary>
        /// 218フィールド目(タイトル行):「一言(履歴６:2008年)」
        /// </summary>
        [Name("一言(履歴６:2008年)")]
        public string 一言履歴62008年 { get; set; } = "";

        /// <summary>
        /// 219フィールド目(タイトル行):「一言(履歴６:2009年)」
        /// </summary>
        [Name("一言(履歴６:2009年)")]
        public string 一言履歴62009年 { get; set; } = "";

        /// <summary>
        /// 220フィールド目(タイトル行):「一言(履歴６:2010年)」
        /// </summary>
        [Name("一言(履歴６:2010年)")]
        public string 一言履歴62010年 { get; set; } = "";

        /// <summary>
        /// 221フィールド目(タイトル行):「一言(履歴６:2011年)」
        /// </summary>
        [Name("一言(履歴６:2011年)")]
        public string 一言履歴62011年 { get; set; } = "";

        /// <summary>
        /// 222フィールド目(タイトル行):「一言(履歴６:2012年)」
        /// </summary>
        [Name("一言(履歴６:2012年)")]
        public string 一言履歴62012年 { get; set; } = "";

        /// <summary>
        /// 223フィールド目(タイトル行):「一言(履歴６:2013年)」
        /// </summary>
        [Name("一言(履歴６:2013年)")]
        public string 一言履歴62013年 { get; set; } = "";

        /// <summary>
        /// 224フィールド目(タイトル行):「一言(履歴６:2014年)」
        /// </summary>
        [Name("一言(履歴６:2014年)")]
        public string 一言履歴62014年 { get; set; } = "";

        /// <summary>
        /// 225フィールド目(タイトル行):「一言(履歴６:2015年)」
        /// </summary>
        [Name("一言(履歴６:2015年)")]
        public string 一言履歴62015年 { get; set; } = "";

        /// <summary>
        /// 226フィールド目(タイトル行):「一言(履歴６:2016年)」
        /// </summary>
        [Name("一言(履歴６:2016年)")]
        public string 一言履歴62016年 { get; set; } = "";

        /// <summary>
        /// 227フィールド目(タイトル行):「一言(履歴６:2017年)」
        /// </summary>
        [Name("一言(履歴６:2017年)")]
        public string 一言履歴62017年 { get; set; } = "";

        /// <summary>
        /// 228フィールド目(タイトル行):「一言(履歴６:2018年)」
        /// </summary>
        [Name("一言(履歴６:2018年)")]
        public string 一言履歴62018年 { get; set; } = "";

        /// <summary>
        /// 229フィールド目(タイトル行):「一言(履歴６:2019年)」
        /// </summary>
        [Name("一言(履歴６:2019年)")]
        public string 一言履歴62019年 { get; set; } = "";

        /// <summary>
        /// 230フィールド目(タイトル行):「一言(履歴６:2020年)」
        /// </summary>
        [Name("一言(履歴６:2020年)")]
        public string 一言履歴62020年 { get; set; } = "";
    }
}
