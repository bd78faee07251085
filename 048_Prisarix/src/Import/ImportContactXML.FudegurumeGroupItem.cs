/*
 * Turns one contact record into a group row for the import, and appends side entries to two lists
 * the caller passes in: one memo holding the text that has no field of its own, and person rows
 * for the main name and for up to five family names. It first decides whether the home or the
 * office address is the main side. It then reads the address, phone, web and email values for the
 * main side and for the secondary side. The secondary side, the details of the side not stored and
 * the free texts are folded into one memo string, and named extension entries are read for the
 * person rows. The method only adds to the lists, so earlier entries stay in place.
 */
using CSharp.Japanese.Kanaxs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prisarix.Import
{
    partial class ImportContactXML
    {
        /// <summary>
        /// 普通はそのまま格納
        /// </summary>
        private ImportGroupPerson AddGroupItemFudegurume(DateTime dt, ContactXMLItem r
            , ref List<ImportGroupPerson> ImportPersonOnlyList
            , ref List<ImportGroupMemo> ImportGroupMemoOnlyList
            )
        {
            // Holds the address items chosen for the main and secondary sides. Either may stay
            // null when the record has no address of that type, and every later read goes through
            // ?., so a missing side yields empty strings rather than an exception.
            AddressItem tgtMain = null, tgtSub1 = null;

            //住所はホームが未入力でオフィスが入力されている場合のみオフィスを主とする
            bool iH = !string.IsNullOrEmpty(r.Address.Where(
                x => x.locationType == AddressItemLocationType.Home
                ).FirstOrDefault()?.FullAddress?.Value?.ToString());
            // r.Address is enumerated without a null check, so the record must carry an address
            // collection, even an empty one. The flag above is true only when the first Home
            // address has non-empty full-address text.
            AddressItem tofice = r.Address.Where(
                x => x.locationType == AddressItemLocationType.Office
                ).FirstOrDefault();
            // The organization name comes from the first occupation entry, or "" when it is
            // absent. It later goes either into 団体名 or into the memo, depending on the main side.
            string bureu = r.Occupation?.FirstOrDefault()?.OrganizationName?.Value?.ToString() ?? "";
            // Work counts as present when the office has a full address or when an organization
            // name exists, so a record with only a company name and no office address still
            // qualifies.
            bool iW = !string.IsNullOrEmpty(tofice?.FullAddress?.Value?.ToString()) || !string.IsNullOrEmpty(bureu);
            AddressItemLocationType tgtMainLocation = AddressItemLocationType.Home;
            AddressItemLocationType tgtSub1Location = AddressItemLocationType.Office;
            PhoneItemUsage tgtMainPhone = PhoneItemUsage.Private;
            PhoneItemUsage tgtSub1Phone = PhoneItemUsage.Official;
            // The roles are swapped only when home is empty and work is present. For example, an
            // empty home address with the organization "ABC" makes Office the main side and
            // Official the main phone usage. A record with both sides, or with neither, keeps Home
            // as the main side.
            if (!iH & iW) //会社のみの場合
            {
                tgtMainLocation = AddressItemLocationType.Office;
                tgtSub1Location = AddressItemLocationType.Home;
                tgtMainPhone = PhoneItemUsage.Official;
                tgtSub1Phone = PhoneItemUsage.Private;
            }

            // FirstOrDefault takes only the first address of each type, and any further addresses
            // of the same type are ignored.
            tgtMain = r.Address.Where(x => x.locationType == tgtMainLocation).FirstOrDefault();
            tgtSub1 = r.Address.Where(x => x.locationType == tgtSub1Location).FirstOrDefault();

            //姓、連名姓名格納
            string hyoujiMei = r.PersonName?.FirstOrDefault()?.FullName?.Value?.ToString() ?? "";
            // The reading comes from the pronunciation attribute of the first name entry's
            // FullName, and is "" when that attribute is missing.
            string hyoujiMeiF = r.PersonName?.FirstOrDefault()?.FullName?.pronunciation?.ToString() ?? "";
            // The first element of the split is used as the surname and the second as the given
            // name, so the result must have at least two elements.
            string[] meis = ImportUtil.Get連名姓名(hyoujiMei);
            string tgtSei = meis[0];
            string tgtMei = meis[1];

            //姓、連名姓名読み取得
            string tgtSeiF = "";
            // The whole reading, converted with KanaEx.ToZenkakuKana, goes into tgtMeiF. tgtSeiF
            // stays "" for the rest of the method.
            string tgtMeiF = KanaEx.ToZenkakuKana(hyoujiMeiF);

            //ホーム
            //会社と二択
            string tgtHome_Yubin1 = tgtMain?.AddressCode?.Where(
                x => x.codeDomain == AddressCodeCodeDomain.ZIP7
                ).FirstOrDefault()?.Value?.ToString() ?? "";
            // Each part of the main address is the first AddressLine of the matching type. Town
            // and Others are concatenated below to form 住所1.
            string tgtHome_Ken1 = tgtMain?.AddressLine?.Where(
                x => x.addressLineType == AddressLineAddressLineType.Prefecture
                ).FirstOrDefault()?.Value?.ToString() ?? "";
            string tgtHome_Shi1 = tgtMain?.AddressLine?.Where(
                x => x.addressLineType == AddressLineAddressLineType.City
                ).FirstOrDefault()?.Value?.ToString() ?? "";
            string tgtHome_Chou1 = tgtMain?.AddressLine?.Where(
                x => x.addressLineType == AddressLineAddressLineType.Town
                ).FirstOrDefault()?.Value?.ToString() ?? "";
            string tgtHome_Ota1 = tgtMain?.AddressLine?.Where(
                x => x.addressLineType == AddressLineAddressLineType.Others
                ).FirstOrDefault()?.Value?.ToString() ?? "";
            // For example, Town "本町" and Others "1-2-3" give "本町1-2-3".
            string tgtHome_Jyusyo1 = tgtHome_Chou1 + tgtHome_Ota1;
            string tgtHome_Mansion1 = tgtMain?.AddressLine?.Where(
                x => x.addressLineType == AddressLineAddressLineType.Building
                ).FirstOrDefault()?.Value?.ToString() ?? "";
            // The same extraction runs for the secondary address, but these values only reach the
            // memo text, never the fields of the group row.
            string tgtHome_Yubin2 = tgtSub1?.AddressCode?.Where(
                x => x.codeDomain == AddressCodeCodeDomain.ZIP7
                ).FirstOrDefault()?.Value?.ToString() ?? "";
            string tgtHome_Ken2 = tgtSub1?.AddressLine?.Where(
                x => x.addressLineType == AddressLineAddressLineType.Prefecture
                ).FirstOrDefault()?.Value?.ToString() ?? "";
            string tgtHome_Shi2 = tgtSub1?.AddressLine?.Where(
                x => x.addressLineType == AddressLineAddressLineType.City
                ).FirstOrDefault()?.Value?.ToString() ?? "";
            string tgtHome_Chou2 = tgtSub1?.AddressLine?.Where(
                x => x.addressLineType == AddressLineAddressLineType.Town
                ).FirstOrDefault()?.Value?.ToString() ?? "";
            string tgtHome_Ota2 = tgtSub1?.AddressLine?.Where(
                x => x.addressLineType == AddressLineAddressLineType.Others
                ).FirstOrDefault()?.Value?.ToString() ?? "";
            string tgtHome_Jyusyo2 = tgtHome_Chou2 + tgtHome_Ota2;
            string tgtHome_Mansion2 = tgtSub1?.AddressLine?.Where(
                x => x.addressLineType == AddressLineAddressLineType.Building
                ).FirstOrDefault()?.Value?.ToString() ?? "";
            //都道府県市区町村が分割されていなければ強制引き渡し
            if (tgtHome_Ken1 == "" && tgtHome_Shi1 == "" && tgtHome_Jyusyo1 == "" && tgtHome_Mansion1 == "")
            {
                // When none of prefecture, city, street or building is present, the whole
                // FullAddress goes into 住所1 with CR and LF removed, so text spread over several
                // lines fits one field. The ZIP code is not part of this test.
                tgtHome_Jyusyo1 = (tgtMain?.FullAddress?.Value?.ToString() ?? "").Replace("\r", "").Replace("\n", "");
            }
            // The same fallback applies to the secondary address, whose result feeds only the memo
            // block built below.
            if (tgtHome_Ken2 == "" && tgtHome_Shi2 == "" && tgtHome_Jyusyo2 == "" && tgtHome_Mansion2 == "")
            {
                tgtHome_Jyusyo2 = (tgtSub1?.FullAddress?.Value?.ToString() ?? "").Replace("\r", "").Replace("\n", "");
            }
            //サブ側のFullAddress作成
            string tgtHome_Full1 = "■住所\r\n";
            if (tgtSub1Location == AddressItemLocationType.Office)
            {
                tgtHome_Full1 = "■住所\r\n";
            }
            // Lays out the secondary address as ZIP, then prefecture, city and street, then
            // building, on separate CRLF lines. Trim drops outer blanks, so with an empty ZIP and
            // building, ("" + "\r\n" + "東京都港区1-1" + "\r\n" + "").Trim() gives just "東京都港区1-1".
            tgtHome_Full1 += (tgtHome_Yubin2 + "\r\n" + tgtHome_Ken2 + tgtHome_Shi2 + tgtHome_Jyusyo2 + "\r\n" + tgtHome_Mansion2).Trim();

            //会社
            string tgtBureu_reading = r.Occupation?.FirstOrDefault()?.OrganizationName?.pronunciation?.ToString() ?? "";
            // The organization reading is converted to full-width kana in the same way as the
            // personal reading.
            tgtBureu_reading = KanaEx.ToZenkakuKana(tgtBureu_reading);
            string tgtYakushoku = r.Occupation?.FirstOrDefault()?.JobTitle?.Value?.ToString() ?? "";
            //電話Main
            //ホームと二択

            //[TEL1]	[Mobile]	[FAX]
            string tgtMain_TEL1 = r.Phone.Where(x => x.usage == tgtMainPhone && (x.phoneDevice == PhoneItemPhoneDevice.Phone)).FirstOrDefault()?.Value?.ToString() ?? "";
            // The main side's phone, fax and mobile numbers are each the first entry whose usage
            // equals tgtMainPhone and whose device matches. r.Phone must be non-null, and the
            // numbers of the other usage go only into the memo.
            string tgtMain_FAX = r.Phone.Where(x => x.usage == tgtMainPhone && (x.phoneDevice == PhoneItemPhoneDevice.Fax)).FirstOrDefault()?.Value?.ToString() ?? "";
            string tgtMain_MOB = r.Phone.Where(x => x.usage == tgtMainPhone && (x.phoneDevice == PhoneItemPhoneDevice.Cellular)).FirstOrDefault()?.Value?.ToString() ?? "";

            //電話Sub1
            //電話会社と二択

            //[TEL1]	[Mobile]	[FAX]
            string tgtSub1_TEL1 = r.Phone.Where(x => x.usage == tgtSub1Phone && (x.phoneDevice == PhoneItemPhoneDevice.Phone)).FirstOrDefault()?.Value?.ToString() ?? "";
            // These secondary numbers are stored nowhere but in the memo text built just below.
            string tgtSub1_FAX = r.Phone.Where(x => x.usage == tgtSub1Phone && (x.phoneDevice == PhoneItemPhoneDevice.Fax)).FirstOrDefault()?.Value?.ToString() ?? "";
            string tgtSub1_MOB = r.Phone.Where(x => x.usage == tgtSub1Phone && (x.phoneDevice == PhoneItemPhoneDevice.Cellular)).FirstOrDefault()?.Value?.ToString() ?? "";

            //メモ表示(Web，Phone)
            string memo = "";
            // The memo text starts with CRLF so that it follows the address block in the note. The
            // labels are written even when the values are empty, giving
            // "\r\n■TEL:\r\n■携帯:\r\n■FAX:" for a record with no secondary phones.
            memo += "\r\n" + "■TEL:" + tgtSub1_TEL1 + "\r\n■携帯:" + tgtSub1_MOB + "\r\n■FAX:" + tgtSub1_FAX;
            //Home.Workで分けちゃって入力したアンポンタン用
            string tgtHome_EmailPrivate = string.Join(",", r.Email.Where(x => x.usage == EmailItemUsage.Private)?.Select(x => x.Value?.ToString()));
            // Every email of each usage is joined with commas, so two private addresses give
            // "a@x,b@y" and none gives "". The web values below take only the first entry of each
            // usage.
            string tgtHome_EmailOffcial = string.Join(",", r.Email.Where(x => x.usage == EmailItemUsage.Official)?.Select(x => x.Value?.ToString()));
            //Home.Workで分けちゃって入力したアンポンタン用
            string tgtHome_Web_Private = r.Web.Where(x => x.usage == WebItemUsage.Private).FirstOrDefault()?.Value?.ToString() ?? "";
            // Web addresses, by contrast, keep only the first entry of each usage.
            string tgtHome_Web_Official = r.Web.Where(x => x.usage == WebItemUsage.Official).FirstOrDefault()?.Value?.ToString() ?? "";
            //[URL]	[Email]

            //自宅アドレス(Web，Private)
            string tgtHome_Web = "";
            string tgtHome_Email = "";
            string memo2 = "";
            // The web address and email of the main side go to the group row, and those of the
            // other usage go into memo2. The test uses the location chosen above, which keeps it
            // in step with the phone usage set in the same branch.
            if (tgtMainLocation == AddressItemLocationType.Home)
            {
                tgtHome_Web = tgtHome_Web_Private;
                tgtHome_Email = tgtHome_EmailPrivate;
                memo2 = "■URL:" + tgtHome_Web_Official + "\r\n■E-mail:" + tgtHome_EmailOffcial;
            }
            else
            {
                tgtHome_Web = tgtHome_Web_Official;
                tgtHome_Email = tgtHome_EmailOffcial;
                memo2 = "■URL:" + tgtHome_Web_Private + "\r\n■E-mail:" + tgtHome_EmailPrivate;
            }
            //敬称等
            string keisyou = r.Extension.Where(x => x.name == "Suffix").FirstOrDefault()?.Value?.ToString() ?? "";

            //独自拡張項目
            string keittei = r.Extension.Where(x => x.name == "BloodType").FirstOrDefault()?.Value?.ToString() ?? "";
            // Extension entries are looked up by exact name, take the first match, and give ""
            // when absent, so r.Extension must be non-null. postalcode1 holds the entry named
            // Birthday, postalcode2 Age and postalcode3 Memo.
            string saxx = r.Extension.Where(x => x.name == "MaidenName").FirstOrDefault()?.Value?.ToString() ?? "";
            string seibetsu = r.Extension.Where(x => x.name == "Gender").FirstOrDefault()?.Value?.ToString() ?? "";
            string postalcode1 = r.Extension.Where(x => x.name == "Birthday").FirstOrDefault()?.Value?.ToString() ?? "";
            string postalcode2 = r.Extension.Where(x => x.name == "Age").FirstOrDefault()?.Value?.ToString() ?? "";
            string postalcode3 = r.Extension.Where(x => x.name == "Memo").FirstOrDefault()?.Value?.ToString() ?? "";
            string kinsmen1 = r.Extension.Where(x => x.name == "NamesOfFamily").FirstOrDefault()?.Value?.ToString() ?? "";
            string keisyou1 = r.Extension.Where(x => x.name == "Term1").FirstOrDefault()?.Value?.ToString() ?? "";
            string saxx1 = r.Extension.Where(x => x.name == "MaidenName1").FirstOrDefault()?.Value?.ToString() ?? "";
            // NamesOfFamily may occur several times. ElementAtOrDefault(1) through (4) take the
            // second to fifth occurrences in order, so at most five family names are read and any
            // sixth or later one is ignored.
            string kinsmen2 = r.Extension.Where(x => x.name == "NamesOfFamily").ElementAtOrDefault(1)?.Value?.ToString() ?? "";
            string keisyou2 = r.Extension.Where(x => x.name == "Term2").FirstOrDefault()?.Value?.ToString() ?? "";
            string kinsmen3 = r.Extension.Where(x => x.name == "NamesOfFamily").ElementAtOrDefault(2)?.Value?.ToString() ?? "";
            string keisyou3 = r.Extension.Where(x => x.name == "Term3").FirstOrDefault()?.Value?.ToString() ?? "";
            string kinsmen4 = r.Extension.Where(x => x.name == "NamesOfFamily").ElementAtOrDefault(3)?.Value?.ToString() ?? "";
            string keisyou4 = r.Extension.Where(x => x.name == "Term4").FirstOrDefault()?.Value?.ToString() ?? "";
            string kinsmen5 = r.Extension.Where(x => x.name == "NamesOfFamily").ElementAtOrDefault(4)?.Value?.ToString() ?? "";
            string keisyou5 = r.Extension.Where(x => x.name == "Term5").FirstOrDefault()?.Value?.ToString() ?? "";
            // Only Term1 to Term3 reach the 連名敬称 fields of the group row. Term4 and Term5 appear
            // only in the personal text of the fourth and fifth family rows.
            string kinsmenK1 = keisyou1;
            string kinsmenK2 = keisyou2;
            string kinsmenK3 = keisyou3;
            string txt0 = r.Extension.Where(x => x.name == "Subject1").FirstOrDefault()?.Value?.ToString() ?? "";
            string txt1 = r.Extension.Where(x => x.name == "Subject2").FirstOrDefault()?.Value?.ToString() ?? "";
            string checkbox1 = r.Extension.Where(x => x.name == "Mark1").FirstOrDefault()?.Value?.ToString() ?? "";
            // Only the exact value "○" becomes "はい". Any other value, including other marks,
            // becomes "". The same rule is repeated for each of Mark1 to Mark5.
            checkbox1 = checkbox1 == "○" ? "はい" : "";
            string checkbox2 = r.Extension.Where(x => x.name == "Mark2").FirstOrDefault()?.Value?.ToString() ?? "";
            checkbox2 = checkbox2 == "○" ? "はい" : "";
            string checkbox3 = r.Extension.Where(x => x.name == "Mark3").FirstOrDefault()?.Value?.ToString() ?? "";
            checkbox3 = checkbox3 == "○" ? "はい" : "";
            string checkbox4 = r.Extension.Where(x => x.name == "Mark4").FirstOrDefault()?.Value?.ToString() ?? "";
            checkbox4 = checkbox4 == "○" ? "はい" : "";
            string checkbox5 = r.Extension.Where(x => x.name == "Mark5").FirstOrDefault()?.Value?.ToString() ?? "";
            checkbox5 = checkbox5 == "○" ? "はい" : "";
            // Free1 to Free10 go only into the memo text, under the labels 備考1 to 備考10.
            string freetext1 = r.Extension.Where(x => x.name == "Free1").FirstOrDefault()?.Value?.ToString() ?? "";
            string freetext2 = r.Extension.Where(x => x.name == "Free2").FirstOrDefault()?.Value?.ToString() ?? "";
            string freetext3 = r.Extension.Where(x => x.name == "Free3").FirstOrDefault()?.Value?.ToString() ?? "";
            string freetext4 = r.Extension.Where(x => x.name == "Free4").FirstOrDefault()?.Value?.ToString() ?? "";
            string freetext5 = r.Extension.Where(x => x.name == "Free5").FirstOrDefault()?.Value?.ToString() ?? "";
            string freetext6 = r.Extension.Where(x => x.name == "Free6").FirstOrDefault()?.Value?.ToString() ?? "";
            string freetext7 = r.Extension.Where(x => x.name == "Free7").FirstOrDefault()?.Value?.ToString() ?? "";
            string freetext8 = r.Extension.Where(x => x.name == "Free8").FirstOrDefault()?.Value?.ToString() ?? "";
            string freetext9 = r.Extension.Where(x => x.name == "Free9").FirstOrDefault()?.Value?.ToString() ?? "";
            string freetext10 = r.Extension.Where(x => x.name == "Free10").FirstOrDefault()?.Value?.ToString() ?? "";
            // These slots default to "". Slots 11, 12, 5 and 6 are filled only when the office is
            // the main side, and the remaining slots are filled in the block further down.
            string personal_info1 = "";
            string personal_info2 = "";
            string personal_info3 = "";
            string personal_info4 = "";
            string personal_info5 = "";
            string personal_info6 = "";
            string personal_info8 = "";
            string personal_info9 = "";
            string personal_info11 = "";
            string personal_info12 = "";
            string memo3 = "♦自宅";
            if (tgtMainLocation == AddressItemLocationType.Home)
            {
                // When home is the main side, the organization details do not go into group
                // fields; they are written into the memo under a company heading instead. The
                // department joins Subject1 and Subject2 with a space only when Subject2 is
                // non-empty, so "営業部" and "第一課" give "営業部 第一課".
                memo3 = "♦会社"
                + "\r\n" + "■団体名:" + bureu
                + "\r\n" + "■団体名フリガナ:" + tgtBureu_reading
                + "\r\n" + "■部署:" + txt0 + (txt1 != "" ? " " + txt1 : "")
                + "\r\n" + "■役職:" + tgtYakushoku;
            }
            else
            {
                // When the office is the main side, the organization data fills the group fields
                // directly, and memo3 keeps its initial heading.
                personal_info11 = bureu;
                personal_info12 = tgtBureu_reading;
                personal_info5 = txt0 + (txt1 != "" ? " " + txt1 : "");
                personal_info6 = tgtYakushoku;
            }
            // The note is built in this order: the heading block, the secondary address, the
            // secondary phones, the URL and email of the other usage, a blank line, then free
            // texts 1 to 5.
            string tgtNote = memo3 + "\r\n" + tgtHome_Full1.Trim() + memo + "\r\n" + memo2
               + "\r\n"
               + "\r\n" + "■備考1:" + freetext1 + "\r\n" + "■備考2:" + freetext2
               + "\r\n" + "■備考3:" + freetext3 + "\r\n" + "■備考4:" + freetext4 + "\r\n" + "■備考5:" + freetext5;
            // Free texts 6 to 10 are built separately and joined to the first part with CRLF when
            // memo4 is assembled.
            string tgtNote2 = "\r\n" + "■備考6:" + freetext6 + "\r\n" + "■備考7:" + freetext7
                + "\r\n" + "■備考8:" + freetext8 + "\r\n" + "■備考9:" + freetext9 + "\r\n" + "■備考10:" + freetext10;

            string memo4 = "";
            // Both name parts are trimmed and joined with a space, so a record with no name gives
            // " ". This string is also used as the name of the memo.
            string personalName = tgtSei.Trim() + " " + tgtMei.Trim();
            //団体種別
            string tgtSyubetsu = "";
            // The group type is "団体" when the office is the main side and "世帯" otherwise.
            tgtSyubetsu = (tgtMainLocation == AddressItemLocationType.Office) ? "団体" : "世帯";

            {
                // The labels are written even when their values are empty, so every person row
                // that gets one of these texts shows the labels.
                personal_info3 = "■血液型:" + keittei + "\r\n" + "■旧姓等:" + saxx;
                personal_info1 = "■敬称:" + keisyou1 + "\r\n" + "■旧姓等:" + saxx1;
                personal_info2 = "■敬称:" + keisyou2;
                personal_info4 = "■敬称:" + keisyou3;
                personal_info8 = "■敬称:" + keisyou4;
                personal_info9 = "■敬称:" + keisyou5;
                memo4 = tgtNote + "\r\n" + tgtNote2;
            }

            // The returned row carries the main side's address, phones, web address and email. No
            // and the 分類 fields stay blank, and the organization fields are filled only in the
            // office-main case.
            ImportGroupPerson n = new ImportGroupPerson();
            n.No = "";
            n.分類000 = "";
            n.分類010 = "";
            n.分類020 = "";
            n.分類030 = "";
            n.分類040 = "";
            n.分類050 = "";
            n.郵便番号 = tgtHome_Yubin1;
            n.都道府県 = tgtHome_Ken1;
            n.市区町村 = tgtHome_Shi1;
            n.住所1 = tgtHome_Jyusyo1;
            n.住所2 = tgtHome_Mansion1;
            n.TEL1 = tgtMain_TEL1;
            n.TEL2 = "";
            n.携帯電話 = tgtMain_MOB;
            n.FAX = tgtMain_FAX;
            n.TEL1memo = "";
            n.TEL2memo = "";
            n.携帯電話memo = "";
            n.FAXmemo = "";
            n.URL = tgtHome_Web;
            n.Email = tgtHome_Email;
            n.SNS = "";
            n.敬称 = keisyou;
            n.団体種別 = tgtSyubetsu;
            n.団体名 = personal_info11;
            n.団体名フリガナ = personal_info12;
            n.代表姓名 = personalName;
            // Because tgtSeiF is always "", this is the trimmed full reading followed by one
            // space.
            n.代表姓名フリガナ = tgtMeiF.Trim() + " " + tgtSeiF.Trim();
            n.連名1 = kinsmen1;
            n.連名2 = kinsmen2;
            n.連名3 = kinsmen3;
            n.連名敬称1 = kinsmenK1;
            n.連名敬称2 = kinsmenK2;
            n.連名敬称3 = kinsmenK3;
            n.部署 = personal_info5;
            n.役職 = personal_info6;
            n.団体チェック1 = checkbox1;
            n.団体チェック2 = checkbox2;
            n.団体チェック3 = checkbox3;
            n.団体チェック4 = checkbox4;
            n.団体チェック5 = checkbox5;
            n.団体テキスト1 = "";
            n.団体テキスト2 = "";
            n.団体テキスト3 = "";
            n.団体テキスト4 = "";
            n.団体テキスト5 = "";
            // 団体テキスト6 receives the extension entry named Memo, which is the only extension text
            // stored on the group row.
            n.団体テキスト6 = postalcode3;
            n.団体テキスト7 = "";
            n.団体日付1 = "";
            n.団体日付2 = "";
            n.団体日付3 = "";
            n.団体数値1 = "";
            n.団体数値2 = "";
            n.団体数値3 = "";

            //メモ格納
            if (memo4 != "")
            {
                // memo4 always contains at least the heading and the labels, so a memo entry is
                // appended on every call.
                ImportGroupMemo memo10 = new ImportGroupMemo();
                memo10.分類400 = "";
                memo10.団体メモテキスト1 = memo4;
                memo10.団体メモ名前 = personalName;
                // The date comes from the caller's dt, formatted as a short date in the current
                // culture.
                memo10.団体メモ日付1 = dt.ToShortDateString();
                memo10.No = "";

                ImportGroupMemoOnlyList.Add(memo10);

            }

            //Personメインにぶち込む
            if (tgtMei != "" || tgtMeiF != "" || tgtSei != "" || tgtSeiF != ""
                || postalcode1 != "" || seibetsu != "" || keittei != "" || postalcode2 != "" || saxx != "")
            {
                // The main person row is added when any name part, or any of Birthday, Gender,
                // BloodType, Age or MaidenName, is present. Age is read only for this test and is
                // not stored on the row.
                ImportGroupPerson p1 = new ImportGroupPerson();
                p1.姓 = tgtSei;
                // The surname reading receives the whole converted reading, and the given-name
                // reading receives tgtSeiF, which is "".
                p1.姓フリガナ = tgtMeiF;
                p1.名 = tgtMei;
                p1.名フリガナ = tgtSeiF;
                p1.個人誕生日 = postalcode1;
                // The birthday is parsed with the current culture, and a value it cannot read
                // leaves the month empty. The month is stored without padding, so "1980/04/05"
                // gives "4".
                p1.個人誕生月 = DateTime.TryParse(postalcode1, out var birthday) ? birthday.Month.ToString() : "";
                p1.性別 = ImportUtil.GetGender(seibetsu);
                // 個人テキスト1 carries the blood type and the maiden name.
                p1.個人テキスト1 = personal_info3;
                p1.分類100 = "";
                p1.分類110 = "";
                p1.分類120 = "";
                p1.分類130 = "";
                p1.分類140 = "";
                p1.個人チェック1 = "";
                p1.個人チェック2 = "";
                p1.個人チェック3 = "";
                p1.個人チェック4 = "";
                p1.個人TEL1 = "";
                p1.個人携帯電話 = "";
                ImportPersonOnlyList.Add(p1);

            }

            //連名1
            if (kinsmen1 != "" || saxx1 != "")
            {
                // The first family row is also added when only MaidenName1 is present, and in that
                // case an empty name is passed to the split.
                string[] renmei1 = ImportUtil.Get連名姓名(kinsmen1);


                ImportGroupPerson p2 = new ImportGroupPerson();
                p2.姓 = renmei1[0];
                p2.姓フリガナ = "";
                p2.名 = renmei1[1];
                p2.名フリガナ = "";
                p2.個人誕生日 = "";
                p2.個人誕生月 = "";
                p2.性別 = "";
                // The first family row's text carries the Term1 honorific and MaidenName1.
                p2.個人テキスト1 = personal_info1;
                p2.分類100 = "";
                p2.分類110 = "";
                p2.分類120 = "";
                p2.分類130 = "";
                p2.分類140 = "";
                p2.個人チェック1 = "";
                p2.個人チェック2 = "";
                p2.個人チェック3 = "";
                p2.個人チェック4 = "";
                p2.個人TEL1 = "";
                p2.個人携帯電話 = "";
                ImportPersonOnlyList.Add(p2);

            }

            // Family rows 2 to 5 need a non-empty name. The rows are appended in the order main,
            // then family 1 to 5, after whatever the list already held.
            if (kinsmen2 != "")
            {

                string[] renmei2 = ImportUtil.Get連名姓名(kinsmen2);

                ImportGroupPerson p3 = new ImportGroupPerson();
                p3.姓 = renmei2[0];
                p3.姓フリガナ = "";
                p3.名 = renmei2[1];
                p3.名フリガナ = "";
                p3.個人誕生日 = "";
                p3.個人誕生月 = "";
                p3.性別 = "";
                // The second family row carries the Term2 honorific.
                p3.個人テキスト1 = personal_info2;
                p3.分類100 = "";
                p3.分類110 = "";
                p3.分類120 = "";
                p3.分類130 = "";
                p3.分類140 = "";
                p3.個人チェック1 = "";
                p3.個人チェック2 = "";
                p3.個人チェック3 = "";
                p3.個人チェック4 = "";
                p3.個人TEL1 = "";
                p3.個人携帯電話 = "";
                ImportPersonOnlyList.Add(p3);

            }

            if (kinsmen3 != "")
            {

                string[] renmei3 = ImportUtil.Get連名姓名(kinsmen3);

                ImportGroupPerson p4 = new ImportGroupPerson();
                p4.姓 = renmei3[0];
                p4.姓フリガナ = "";
                p4.名 = renmei3[1];
                p4.名フリガナ = "";
                p4.個人誕生日 = "";
                p4.個人誕生月 = "";
                p4.性別 = "";
                // The third family row carries the Term3 honorific.
                p4.個人テキスト1 = personal_info4;
                p4.分類100 = "";
                p4.分類110 = "";
                p4.分類120 = "";
                p4.分類130 = "";
                p4.分類140 = "";
                p4.個人チェック1 = "";
                p4.個人チェック2 = "";
                p4.個人チェック3 = "";
                p4.個人チェック4 = "";
                p4.個人TEL1 = "";
                p4.個人携帯電話 = "";
                ImportPersonOnlyList.Add(p4);

            }

            if (kinsmen4 != "")
            {

                string[] renmei4 = ImportUtil.Get連名姓名(kinsmen4);

                ImportGroupPerson p5 = new ImportGroupPerson();
                p5.姓 = renmei4[0];
                p5.姓フリガナ = "";
                p5.名 = renmei4[1];
                p5.名フリガナ = "";
                p5.個人誕生日 = "";
                p5.個人誕生月 = "";
                p5.性別 = "";
                // The fourth family row carries the Term4 honorific, which is not stored on the
                // group row.
                p5.個人テキスト1 = personal_info8;
                p5.分類100 = "";
                p5.分類110 = "";
                p5.分類120 = "";
                p5.分類130 = "";
                p5.分類140 = "";
                p5.個人チェック1 = "";
                p5.個人チェック2 = "";
                p5.個人チェック3 = "";
                p5.個人チェック4 = "";
                p5.個人TEL1 = "";
                p5.個人携帯電話 = "";
                ImportPersonOnlyList.Add(p5);

            }

            if (kinsmen5 != "")
            {

                string[] renmei5 = ImportUtil.Get連名姓名(kinsmen5);

                ImportGroupPerson p6 = new ImportGroupPerson();
                p6.姓 = renmei5[0];
                p6.姓フリガナ = "";
                p6.名 = renmei5[1];
                p6.名フリガナ = "";
                p6.個人誕生日 = "";
                p6.個人誕生月 = "";
                p6.性別 = "";
                // The fifth family row carries the Term5 honorific, which likewise appears only
                // here.
                p6.個人テキスト1 = personal_info9;
                p6.分類100 = "";
                p6.分類110 = "";
                p6.分類120 = "";
                p6.分類130 = "";
                p6.分類140 = "";
                p6.個人チェック1 = "";
                p6.個人チェック2 = "";
                p6.個人チェック3 = "";
                p6.個人チェック4 = "";
                p6.個人TEL1 = "";
                p6.個人携帯電話 = "";
                ImportPersonOnlyList.Add(p6);

            }

            // Only the group row is returned, while the person rows and the memo exist only in the
            // lists. A caller must therefore use the return value and both lists together to get
            // the whole record.
            return n;

        }
    }

}
