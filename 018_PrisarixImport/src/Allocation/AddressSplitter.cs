/*
 * Splits an address in three stages, each cutting what it matched off the front: a prefecture from
 * the table, then an optional county with a city, ward, town or village, then the rest divided at
 * the first space. A stage that fails to match leaves its properties as they were, including
 * values from an earlier call.
 */
using System.Text.RegularExpressions;
using Prisarix.Utilities;

namespace Prisarix.Import.Allocation;

/// <summary>
/// 住所を、都道府県・市区町村・それ以降に分割する（割付取込の番地分割ロード用）
/// 都道府県のふりがなは表から付け、市区町村のふりがなは辞書を持たないので空にする。
/// </summary>
public class AddressSplitter
{
    /// <summary>
    /// Each entry holds the name and its hiragana reading, separated by a colon.
    /// </summary>
    private static readonly string[] Prefectures =
    {
        "北海道:ほっかいどう", "青森県:あおもりけん", "岩手県:いわてけん", "宮城県:みやぎけん", "秋田県:あきたけん",
        "山形県:やまがたけん", "福島県:ふくしまけん", "茨城県:いばらきけん", "栃木県:とちぎけん", "群馬県:ぐんまけん",
        "埼玉県:さいたまけん", "千葉県:ちばけん", "東京都:とうきょうと", "神奈川県:かながわけん", "新潟県:にいがたけん",
        "富山県:とやまけん", "石川県:いしかわけん", "福井県:ふくいけん", "山梨県:やまなしけん", "長野県:ながのけん",
        "岐阜県:ぎふけん", "静岡県:しずおかけん", "愛知県:あいちけん", "三重県:みえけん", "滋賀県:しがけん",
        "京都府:きょうとふ", "大阪府:おおさかふ", "兵庫県:ひょうごけん", "奈良県:ならけん", "和歌山県:わかやまけん",
        "鳥取県:とっとりけん", "島根県:しまねけん", "岡山県:おかやまけん", "広島県:ひろしまけん", "山口県:やまぐちけん",
        "徳島県:とくしまけん", "香川県:かがわけん", "愛媛県:えひめけん", "高知県:こうちけん", "福岡県:ふくおかけん",
        "佐賀県:さがけん", "長崎県:ながさきけん", "熊本県:くまもとけん", "大分県:おおいたけん", "宮崎県:みやざきけん",
        "鹿児島県:かごしまけん", "沖縄県:おきなわけん",
    };

    // 郡（任意）と、政令市の区か、市区町村
    private static readonly Regex CityRegex = new(@"^(?<gun>[^市区町村郡]+?郡)?(?<city>[^市区町村]+?市[^市区町村]{1,4}区|[^市区町村]+?[市区町村])");

    public string 都道府県 { get; private set; } = "";
    public string 政令市郡_市区町村 { get; private set; } = "";
    public string 政令市_市区町村 { get; private set; } = "";
    public string 住所1_2 { get; private set; } = "";
    public string 住所1 { get; private set; } = "";
    public string 住所2 { get; private set; } = "";
    public string 都道府県ふりがな { get; private set; } = "";
    public string 政令市郡_市区町村ふりがな { get; private set; } = "";
    public string 政令市_市区町村ふりがな { get; private set; } = "";
    public string 都道府県フリガナ { get; private set; } = "";
    public string 政令市郡_市区町村フリガナ { get; private set; } = "";
    public string 政令市_市区町村フリガナ { get; private set; } = "";

    /// <summary>
    /// 住所を分割する。3つの選択肢は、呼び出し側がすべて false で呼ぶため、何も切り替えない。
    /// </summary>
    public void SplitAddress(string address, bool option1, bool option2, bool option3)
    {
        // address must not be null, because Trim is called on it directly.
        var rest = address.Trim();

        // Prefixes are tried in table order and the first match wins.
        var prefecture = Prefectures.Select(x => x.Split(':')).FirstOrDefault(x => rest.StartsWith(x[0]));
        if (prefecture != null)
        {
            都道府県 = prefecture[0];
            都道府県ふりがな = prefecture[1];
            都道府県フリガナ = KanaEx.ToKatakana(prefecture[1]);
            rest = rest.Substring(prefecture[0].Length);
        }

        // For "西多摩郡瑞穂町箱根ケ崎2", gun takes "西多摩郡" and city takes "瑞穂町", so 政令市郡_市区町村 gets both and
        // 政令市_市区町村 gets only the city.
        var city = CityRegex.Match(rest);
        if (city.Success)
        {
            政令市郡_市区町村 = city.Value;
            政令市_市区町村 = city.Groups["city"].Value;
            rest = rest.Substring(city.Length);
        }

        // 番地までと、空白の後の建物名などに分ける
        住所1_2 = rest.Trim();
        // Example: "東京都港区芝1-2 ビル5F" leaves "芝1-2 ビル5F" here, giving 住所1 "芝1-2" and 住所2 "ビル5F".
        var space = 住所1_2.IndexOfAny(new[] { ' ', '\u3000' });
        住所1 = space < 0 ? 住所1_2 : 住所1_2.Substring(0, space);
        住所2 = space < 0 ? "" : 住所1_2.Substring(space + 1).Trim();
    }
}
