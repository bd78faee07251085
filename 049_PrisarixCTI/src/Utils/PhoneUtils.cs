/*
 * Formats bare digit strings into hyphenated display numbers and names the country of
 * international numbers. The constructor parses two embedded tables: a comma-separated list of
 * area-code prefixes and CRLF-separated "code,name" lines of country codes. GetFormedTel tries
 * fixed service and mobile prefixes first, then the area-code list, then the country codes for
 * numbers not starting with 0. It returns the input unchanged when nothing matches or slicing
 * fails. CheckInternationalCallAndGetCountryName uses only the country table. Both lookups take
 * the first prefix that matches, so the order in which the tables are stored matters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Prisarix.Utilities;

namespace Prisarix.CTI.Utils;

internal class PhoneUtils
{
    public List<string> 市外局番List = new List<string>();
    /// <summary>
    /// Area-code prefixes run from five digits down to two. A longer code therefore comes before
    /// any shorter code that begins it, as 01267 comes before 0126, and the first StartsWith match
    /// in GetFormedTel is the longest one.
    /// </summary>
    private readonly string data = "01267,01372,01374,01377,01392,01397,01398,01456,01457,01466,01547,01558,01564,01586,01587,01632,01634,01635,01648,01654,01655,01656,01658,04992,04994,04996,04998,05769,05979,07468,08387,08388,08396,08477,08512,08514,09496,09802,09912,09913,09969,0123,0124,0125,0126,0133,0134,0135,0136,0137,0138,0139,0142,0143,0144,0145,0146,0152,0153,0154,0155,0156,0157,0158,0162,0163,0164,0165,0166,0167,0172,0173,0174,0175,0176,0178,0179,0182,0183,0184,0185,0186,0187,0191,0192,0193,0194,0195,0197,0198,0220,0223,0224,0225,0226,0228,0229,0233,0234,0235,0237,0238,0240,0241,0242,0243,0244,0246,0247,0248,0250,0254,0255,0256,0257,0258,0259,0260,0261,0263,0264,0265,0266,0267,0268,0269,0270,0274,0276,0277,0278,0279,0280,0282,0283,0284,0285,0287,0288,0289,0291,0293,0294,0295,0296,0297,0299,0422,0428,0436,0438,0439,0460,0463,0465,0466,0467,0470,0475,0476,0478,0479,0480,0493,0494,0495,0531,0532,0533,0536,0537,0538,0539,0544,0545,0547,0548,0550,0551,0553,0554,0555,0556,0557,0558,0561,0562,0563,0564,0565,0566,0567,0568,0569,0572,0573,0574,0575,0576,0577,0578,0581,0584,0585,0586,0587,0594,0595,0596,0597,0598,0599,0721,0725,0735,0736,0737,0738,0739,0740,0742,0743,0744,0745,0746,0747,0748,0749,0761,0763,0765,0766,0767,0768,0770,0771,0772,0773,0774,0776,0778,0779,0790,0791,0794,0795,0796,0797,0798,0799,0820,0823,0824,0826,0827,0829,0833,0834,0835,0836,0837,0838,0845,0846,0847,0848,0852,0853,0854,0855,0856,0857,0858,0859,0863,0865,0866,0867,0868,0869,0875,0877,0879,0880,0883,0884,0885,0887,0889,0892,0893,0894,0895,0896,0897,0898,0920,0930,0940,0942,0943,0944,0946,0947,0948,0949,0950,0952,0954,0955,0956,0957,0959,0964,0965,0966,0967,0968,0969,0972,0973,0974,0977,0978,0979,0980,0982,0983,0984,0985,0986,0987,0993,0994,0995,0996,0997,011,015,017,018,019,022,023,024,025,026,027,028,029,042,043,044,045,046,047,048,049,052,053,054,055,058,059,072,073,075,076,077,078,079,082,083,084,086,087,088,089,092,093,095,096,097,098,099,03,04,06";


    //下のデータの参考文献 
    //https://www.soumu.go.jp/main_sosiki/joho_tsusin/top/tel_number/international_call.html
    public Dictionary<string,string> TelephoneCountryCodes = new Dictionary<string, string>();
    /// <summary>
    /// Each line is split at its first comma into a code and a name. Longer codes are listed before
    /// shorter ones, from the five-digit 882xx entries down to the single-digit 7 and 1.
    /// </summary>
    private readonly string countryCodes = "88299,Telenor\r\n88298,ONAIR N.V.（SITAによる航空機内におけるGSMサービス）\r\n88297,Smart Communications（フィリピンの長距離電話会社PLDTの子会社）\r\n88246,tyntec（ドイツ法人）\r\n88245,テレコム・イタリア\r\n88243,Ukrainian Radiosystems for Beeline（ウクライナの通信事業者）\r\n88242,Seanet Maritime Communications AB（スウェーデンの海上通信事業者）\r\n88241,Intermatica（イタリアの通信事業者）\r\n88240,Cubio（フィンランドの通信事業者）\r\n88239,Vodafone Malta（ボーダフォンのマルタ国内の現地法人）\r\n88238,ellipso\r\n88237,AT&Tモビリティ\r\n88236,ジャージーテレコム（イギリスの通信事業者）\r\n88235,ジャスパーワイヤレス（アメリカ合衆国の海上衛星通信事業者）\r\n88234,Global Networks Inc.（スイスの通信事業者）\r\n88233,Oration Technologies（イギリスの通信事業者）\r\n88232,Maritime Communications Partner（ノルウェーの海上衛星通信事業者）\r\n88231,テレコム・マレーシア\r\n88230,Optus（オーストラリアの通信事業者）\r\n88229,旧Q-TEL（ニュージーランドの通信事業者）\r\n88228,ドイツテレコム\r\n88227,旧ウィリアムズコミュニケーションズ\r\n88226,旧SBCコミュニケーションズ（現・AT&T）\r\n88225,旧Constallation Communications（アメリカ合衆国の通信事業者）\r\n88224,テリア\r\n88223,SITAとイクアント（Orangeの子会社）の協業\r\n88222,ケーブル・アンド・ワイヤレス\r\n88221,旧アメリテック（AT&Tの子会社）\r\n88220,ACeS（東南アジアを中心とした地域向けの衛星電話サービス）\r\n88219,旧テレコム・イタリア\r\n88218,旧テレデシック\r\n88217,旧AT&T国際ATMネットワーク\r\n88216,スラーヤ（アラブ首長国連邦が提供している衛星電話サービス）\r\n88215,テルストラ（オーストラリアの衛星通信事業者）\r\n88214,旧GTE（ベライゾン・コミュニケーションズの子会社）\r\n88213,テレスパツィオ（イタリアの衛星通信事業者）\r\n88212,ベライゾン・コミュニケーションズ\r\n88211,シンガポール・テレコム\r\n88210,BT\r\n8819,グローバルスター\r\n8818,グローバルスター\r\n8817,イリジウム\r\n8816,イリジウム\r\n8815,未使用\r\n8814,未使用\r\n8813,ellipso\r\n8812,ellipso\r\n8811,ICOグローバルによる予約\r\n8810,ICOグローバルによる予約\r\n2899,未割り当て\r\n2898,未割り当て\r\n2897,トリスタンダクーニャ\r\n2896,未割り当て\r\n2895,未割り当て\r\n2894,未割り当て\r\n2893,未割り当て\r\n2892,未割り当て\r\n2891,未割り当て\r\n2890,未割り当て\r\n1939,プエルトリコ\r\n1876,ジャマイカ\r\n1869,セントキッツ・ネイビス\r\n1868,トリニダード・トバゴ\r\n1849,ドミニカ共和国\r\n1829,ドミニカ共和国\r\n1809,ドミニカ共和国\r\n1808,ハワイ諸島、ミッドウェー諸島\r\n1787,プエルトリコ\r\n1784,セントビンセントおよびグレナディーン諸島\r\n1767,ドミニカ国\r\n1758,セントルシア\r\n1721,オランダ領セント・マーチン\r\n1684,アメリカ領サモア\r\n1671,グアム\r\n1670,北マリアナ諸島\r\n1664,モントセラト\r\n1649,タークス及びカイコス諸島\r\n1473,グレナダ\r\n1441,バミューダ諸島\r\n1345,英領ケイマン諸島\r\n1340,米領ヴァージン諸島\r\n1284,英領ヴァージン諸島\r\n1268,アンティグア・バーブーダ\r\n1264,アングィラ\r\n1246,バルバドス\r\n1242,バハマ\r\n999,災害救助サービスのための予約\r\n998,ウズベキスタン\r\n997,未使用\r\n996,キルギスタン\r\n995,ジョージア\r\n994,アゼルバイジャン\r\n993,トルクメニスタン\r\n992,タジキスタン\r\n991,国際電話公衆通信サービス (ITPCS)\r\n990,未使用\r\n979,国際プレミアムレート\r\n978,未使用\r\n977,ネパール\r\n976,モンゴル\r\n975,ブータン\r\n974,カタール\r\n973,バーレーン\r\n972,イスラエル\r\n971,アラブ首長国連邦\r\n970,パレスチナ自治政府の予約\r\n969,未使用\r\n968,オマーン\r\n967,イエメン\r\n966,サウジアラビア\r\n965,クウェート\r\n964,イラク\r\n963,シリア\r\n962,ヨルダン\r\n961,レバノン\r\n960,モルジブ\r\n889,未使用\r\n888,災害・救済のための情報通信のために割り当て\r\n887,未使用\r\n886,台湾（中華民国）\r\n885,未使用\r\n884,未使用\r\n883,国際ネットワーク\r\n880,バングラデシュ\r\n879,national mobile/maritime 使用による予約\r\n878,国際パーソナル通信サービス\r\n877,海上移動業務による予約\r\n876,海上移動業務による予約\r\n875,海上移動業務による予約\r\n874,インマルサット - 大西洋西 → 「870」に統合\r\n873,インマルサット - インド洋 → 「870」に統合\r\n872,インマルサット - 太平洋 → 「870」に統合\r\n871,インマルサット - 大西洋東 → 「870」に統合\r\n870,インマルサット\r\n859,未使用\r\n858,未使用\r\n857,未使用\r\n856,ラオス\r\n855,カンボジア\r\n854,未使用\r\n853,マカオ\r\n852,香港\r\n851,未使用\r\n850,朝鮮民主主義人民共和国\r\n809,未使用\r\n808,国際分担課金（シェアド・コスト）\r\n807,未使用\r\n806,未使用\r\n805,未使用\r\n804,未使用\r\n803,未使用\r\n802,未使用\r\n801,未使用\r\n800,国際フリーフォン（着信課金電話番号。国境を越えるフリーダイヤル相当）\r\n699,未使用\r\n698,未使用\r\n697,未使用\r\n696,未使用\r\n695,未使用\r\n694,未使用\r\n693,未使用\r\n692,マーシャル諸島\r\n691,ミクロネシア連邦\r\n690,トケラウ諸島\r\n689,フランス領ポリネシア\r\n688,ツバル\r\n687,ニューカレドニア\r\n686,キリバス\r\n685,サモア\r\n684,未使用\r\n683,ニウエ\r\n682,クック諸島\r\n681,ウォリス・フツナ\r\n680,パラオ\r\n679,フィジー\r\n678,バヌアツ\r\n677,ソロモン諸島\r\n676,トンガ\r\n675,パプアニューギニア\r\n674,ナウル\r\n673,ブルネイ\r\n672,ノーフォーク島、南極大陸\r\n671,未使用\r\n670,東ティモール\r\n599,オランダ領アンティル諸島\r\n598,ウルグアイ\r\n597,スリナム\r\n596,フランス領マルチニーク島\r\n595,パラグアイ\r\n594,フランス領ギアナ\r\n593,エクアドル\r\n592,ガイアナ\r\n591,ボリビア\r\n590,フランス領セントマーチン\r\n509,ハイチ\r\n508,フランス領サンピエール・ミクロン\r\n507,パナマ\r\n506,コスタリカ\r\n505,ニカラグア\r\n504,ホンジュラス\r\n503,エルサルバドル\r\n502,グアテマラ\r\n501,ベリーズ\r\n500,フォークランド諸島\r\n429,未使用\r\n428,未使用\r\n427,未使用\r\n426,未使用\r\n425,未使用\r\n424,未使用\r\n423,リヒテンシュタイン\r\n422,未使用\r\n421,スロバキア\r\n420,チェコ\r\n389,マケドニア\r\n388,ETNS（共用国番号）\r\n387,ボスニア・ヘルツェゴビナ\r\n386,スロベニア\r\n385,クロアチア\r\n384,未使用\r\n383,コソボ\r\n382,モンテネグロ\r\n381,セルビア\r\n380,ウクライナ\r\n379,バチカン\r\n378,サンマリノ\r\n377,モナコ\r\n376,アンドラ\r\n375,ベラルーシ\r\n374,アルメニア\r\n373,モルドバ\r\n372,エストニア\r\n371,ラトビア\r\n370,リトアニア\r\n359,ブルガリア\r\n358,フィンランド\r\n357,キプロス\r\n356,マルタ\r\n355,アルバニア\r\n354,アイスランド\r\n353,アイルランド\r\n352,ルクセンブルク\r\n351,ポルトガル\r\n350,ジブラルタル\r\n299,グリーンランド\r\n298,フェロー諸島\r\n297,アルバ\r\n296,未割り当て\r\n295,未割り当て\r\n294,未割り当て\r\n293,未割り当て\r\n292,未割り当て\r\n291,エリトリア\r\n290,セントヘレナ島\r\n288,未割り当て\r\n287,未割り当て\r\n286,未割り当て\r\n285,未割り当て\r\n284,未割り当て\r\n283,未割り当て\r\n282,西サハラ\r\n281,未割り当て\r\n280,未割り当て\r\n269,コモロ\r\n268,エスワティニ\r\n267,ボツワナ\r\n266,レソト\r\n265,マラウイ\r\n264,ナミビア\r\n263,ジンバブエ\r\n262,レユニオン、マヨット\r\n261,マダガスカル\r\n260,ザンビア\r\n259,未使用\r\n258,モザンビーク\r\n257,ブルンジ\r\n256,ウガンダ\r\n255,タンザニア\r\n254,ケニア\r\n253,ジブチ\r\n252,ソマリア\r\n251,エチオピア\r\n250,ルワンダ\r\n249,スーダン\r\n248,セーシェル\r\n247,アセンション島\r\n246,ディエゴガルシア島\r\n245,ギニアビサウ\r\n244,アンゴラ\r\n243,コンゴ民主共和国\r\n242,コンゴ共和国\r\n241,ガボン\r\n240,赤道ギニア\r\n239,サントメ・プリンシペ\r\n238,カーボベルデ\r\n237,カメルーン\r\n236,中央アフリカ共和国\r\n235,チャド\r\n234,ナイジェリア\r\n233,ガーナ\r\n232,シエラレオネ\r\n231,リベリア\r\n230,モーリシャス\r\n229,ベナン\r\n228,トーゴ\r\n227,ニジェール\r\n226,ブルキナファソ\r\n225,コートジボワール\r\n224,ギニア\r\n223,マリ\r\n222,モーリタニア\r\n221,セネガル\r\n220,ガンビア\r\n219,リビアによる予約\r\n218,リビア\r\n217,チュニジアによる予約\r\n216,チュニジア\r\n215,アルジェリアによる予約\r\n214,アルジェリアによる予約\r\n213,アルジェリア\r\n212,モロッコ\r\n211,南スーダン\r\n210,モロッコによる予約\r\n98,イラン\r\n95,ミャンマー\r\n94,スリランカ\r\n93,アフガニスタン\r\n92,パキスタン\r\n91,インド\r\n90,トルコ\r\n89,未使用\r\n86,中華人民共和国\r\n84,ベトナム\r\n83,未使用\r\n82,大韓民国\r\n81,日本\r\n66,タイ\r\n65,シンガポール\r\n64,ニュージーランド\r\n63,フィリピン\r\n62,インドネシア\r\n61,オーストラリア、 クリスマス島、ココス諸島\r\n60,マレーシア\r\n58,ベネズエラ\r\n57,コロンビア\r\n56,チリ\r\n55,ブラジル\r\n54,アルゼンチン\r\n53,キューバ\r\n52,メキシコ\r\n51,ペルー\r\n49,ドイツ\r\n48,ポーランド\r\n47,ノルウェー\r\n46,スウェーデン\r\n45,デンマーク\r\n44,イギリス\r\n43,オーストリア\r\n41,スイス\r\n40,ルーマニア\r\n39,イタリア\r\n36,ハンガリー\r\n34,スペイン\r\n33,フランス\r\n32,ベルギー\r\n31,オランダ\r\n30,ギリシャ\r\n27,南アフリカ共和国\r\n20,エジプト\r\n7,ロシア、カザフスタン\r\n1,アメリカ合衆国、カナダ";







    public PhoneUtils()
    {
        // Split keeps the list order, and the prefix loop in GetFormedTel depends on that order.
        市外局番List = data.Split(',').ToList();
        AddTelephoneCountryCodes();
    }

    /// <summary>
    /// Withheld and payphone markers are swapped for display labels before formatting. GetFormedTel
    /// formats only strings that GetdigitFromString leaves unchanged.
    /// </summary>
    internal string GetFormedTelForUserFriendly(string incomingTel)
    {
        string telStr;
        if (incomingTel == "Anonymous") {
            telStr = "非通知";
        } else if (incomingTel.StartsWith("Coin") ){
            telStr = "公衆電話";
        } else {
            telStr = incomingTel;
        }
        return GetFormedTel(telStr); 
    }
    internal string GetFormedTel(string tel)
    {

        string telNumberOnly = OtherUtils.GetdigitFromString(tel);
        // Any input that OtherUtils.GetdigitFromString changes is returned as it came, so only
        // pure digit strings are reformatted.
        if(tel != telNumberOnly)
        {
            return tel;
        }

        try
        {
            // The four-digit prefixes are checked before the three-digit ones. 0800 also starts
            // with 080, and 0990 also starts with 099, which is in the area-code list.
            if (tel.StartsWith("0120") || tel.StartsWith("0800") || tel.StartsWith("0570") || tel.StartsWith("0990"))
            {
                return $"{tel.Left(4)}-{tel.Mid(5, 3)}-{tel.Mid(8)}";
            }
            else if (tel.StartsWith("090") || tel.StartsWith("080") || tel.StartsWith("070") || tel.StartsWith("050") || tel.StartsWith("020") || tel.StartsWith("060"))
            {
                // The result is the first three characters, four characters from position 4, and
                // the rest from position 8.
                return $"{tel.Left(3)}-{tel.Mid(4, 4)}-{tel.Mid(8)}";
            }
            else
            {
                // The first area code that the number starts with wins, so the longest-first order
                // of 市外局番List decides the split.
                foreach (string kyoku in 市外局番List)
                {
                    if (tel.StartsWith(kyoku))
                    {
                        // Area code and middle part together always span six characters before the
                        // tail, which starts at position 7. For 03 the middle part is 4 characters
                        // long, and for a five-digit code such as 01267 it is 1.
                        int length = 6 - kyoku.Length;
                        return $"{kyoku}-{tel.Mid(kyoku.Length + 1, length)}-{tel.Mid(7)}";
                    }
                }
                //最後に国際電話番号で探す
                if (!tel.StartsWith("0"))
                {
                    foreach (KeyValuePair<string, string> kvp in TelephoneCountryCodes)
                    {
                        if (tel.StartsWith(kvp.Key))
                        {
                            // The tail starts right after the code. For a number beginning with
                            // 81, it is the rest taken from position 3, and the result reads
                            // "+81-" followed by that tail.
                            return  "+" + kvp.Key + "-" + tel.Mid(kvp.Key.Length + 1);
                        }
                    }
                }


            }

        }
        catch (Exception)
        {
            // Any exception thrown while slicing the number falls back to the unformatted input.
            return tel;

        }
        //何もなかったら元に戻す
        return tel;
    }
    /// <summary>
    /// Returns "" for numbers starting with 0 or having no digits, the country name for a matched
    /// code, and "不明" when no code matches.
    /// </summary>
    internal string CheckInternationalCallAndGetCountryName(string tel)
    {
        string telNumberOnly = OtherUtils.GetdigitFromString(tel);

        // StartsWith is checked first; on an empty string it returns false, and IsNullOrEmpty then
        // catches that case.
        if (telNumberOnly.StartsWith('0') || string.IsNullOrEmpty(telNumberOnly))
        {
            return "";
        }
        //最後に国際電話番号で探す
        foreach (KeyValuePair<string, string> kvp in TelephoneCountryCodes)
        {
            // The match is made against tel as passed in, not against the digit-only copy.
            if (tel.StartsWith(kvp.Key))
            {
                return kvp.Value;
            }
        }

        return "不明";
    }

    /// <summary>
    /// Fills TelephoneCountryCodes once from countryCodes, in line order.
    /// </summary>
    private void AddTelephoneCountryCodes()
    {
        string person;

        using (StringReader reader = new StringReader(countryCodes))
        {
            while ((person = reader.ReadLine()) != null)
            {
                string[] items = person.Split(',');
                // Dictionary.Add throws on a repeated key, so a code listed twice makes the
                // PhoneUtils constructor fail. Text after a second ASCII comma in a line is
                // dropped.
                TelephoneCountryCodes.Add(items[0], items[1]);
            }
        }

    }
}
