/*
 * Turns one parsed contact record into a returned group row, and appends person rows and at most
 * one group memo to the caller's lists. The X-PrintAddress extension first decides which address
 * and phone usage fill the group's own fields; the other two sets go into memo text. Names,
 * addresses, phones, emails and named extension values are each read as the first match, or ""
 * when absent. An optional FudemameItem whose name matches the record supplies the customer code,
 * station and location data and the yearly comments; on a name mismatch these become error
 * markers. Memo and personal text are only built for the fudemame target.
 */
using CSharp.Japanese.Kanaxs;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Prisarix.Import
{
	using Helper;
	using System.Linq;
	using System.Windows.Controls;

	/// <summary>
	/// 名刺情報XMLのインポート
	/// </summary>
	internal partial class ImportContactXML
	{
		/// <summary>
		/// インポート一行作成
		/// </summary>
		private ImportGroupPerson AddGroupItem(DateTime dt, ContactXMLItem r, FudemameItem f, ref List<ImportGroupPerson> ImportPersonOnlyList, ref List<ImportGroupMemo> ImportGroupMemoOnlyList)
		{
			// Each stays null when the record has no address of its location type. Every field
			// read from it below then falls back to "" through the null-conditional chain.
			AddressItem mainAddressItem = null;
			AddressItem sub1AddressItem = null;
			AddressItem sub2AddressItem = null;
			// Only the first extension named X-PrintAddress counts. Extension names here and below
			// are compared with ==, so a match must be exact and case-sensitive.
			string addMode = r.Extension.Where(x => x.name == "X-PrintAddress").FirstOrDefault()?.Value?.ToString() ?? "";
			// These defaults make Home and Private the main set. In all three switch cases the
			// three slots hold three different locations. Each address type also stays paired with
			// the same phone usage: Home with Private, Office with Official, Others with Others.
			// As a result, each address and each phone usage lands in exactly one set.
			AddressItemLocationType tgtMainLocation = AddressItemLocationType.Home;
			AddressItemLocationType tgtSub1Location = AddressItemLocationType.Office;
			AddressItemLocationType tgtSub2Location = AddressItemLocationType.Others;
			PhoneItemUsage tgtMainPhone = PhoneItemUsage.Private;
			PhoneItemUsage tgtSub1Phone = PhoneItemUsage.Official;
			PhoneItemUsage tgtSub2Phone = PhoneItemUsage.Others;
			// X-PrintAddress picks which location is the main address and phone set. "1" makes
			// Office main, "2" makes Others main, and any other value (including a missing key,
			// which becomes "") keeps Home main. Each case also fixes the order of the two sub
			// sets.
			switch (addMode)
			{
				// Mode "1" swaps Home and Office for addresses, and Private and Official for
				// phones. Others stays the second sub set.
				case "1":
					tgtMainLocation = AddressItemLocationType.Office;
					tgtSub1Location = AddressItemLocationType.Home;
					tgtSub2Location = AddressItemLocationType.Others;
					tgtMainPhone = PhoneItemUsage.Official;
					tgtSub1Phone = PhoneItemUsage.Private;
					tgtSub2Phone = PhoneItemUsage.Others;
					break;

				// For example, mode "2" makes Others main, Home the first sub set and Office the
				// second. The first memo address heading below then becomes ♦自宅住所 and the second
				// ♦会社住所.
				case "2":
					tgtMainLocation = AddressItemLocationType.Others;
					tgtSub1Location = AddressItemLocationType.Home;
					tgtSub2Location = AddressItemLocationType.Office;
					tgtMainPhone = PhoneItemUsage.Others;
					tgtSub1Phone = PhoneItemUsage.Private;
					tgtSub2Phone = PhoneItemUsage.Official;
					break;
			}

			// Only the first address of each location type is used; any further addresses of the
			// same type are ignored.
			mainAddressItem = r.Address.Where(x => x.locationType == tgtMainLocation).FirstOrDefault();
			// The sub1 and sub2 addresses never reach the group row's address fields; they only
			// feed the memo blocks built further down.
			sub1AddressItem = r.Address.Where(x => x.locationType == tgtSub1Location).FirstOrDefault();
			sub2AddressItem = r.Address.Where(x => x.locationType == tgtSub2Location).FirstOrDefault();

			// FirstName and LastName come from the first PersonName entry only. A missing entry or
			// value gives "".
			string 名前名 = r.PersonName.FirstOrDefault()?.FirstName?.Value?.ToString() ?? "";
			// The reading comes from the pronunciation attribute of the same name element, so a
			// name without that attribute gets an empty reading.
			string 名前名フリガナ = r.PersonName.FirstOrDefault()?.FirstName?.pronunciation?.ToString() ?? "";
			// Readings are converted to full-width katakana so they are stored in a single width.
			名前名フリガナ = KanaEx.ToZenkakuKana(名前名フリガナ);
			string 名前姓 = r.PersonName.FirstOrDefault()?.LastName?.Value?.ToString() ?? "";
			string 名前姓フリガナ = r.PersonName.FirstOrDefault()?.LastName?.pronunciation?.ToString() ?? "";
			名前姓フリガナ = KanaEx.ToZenkakuKana(名前姓フリガナ);

			// The main address fills the returned row. Town and number are joined into 住所1, and
			// the building part goes to 住所2. Only the first postal code entry is used, and each
			// line type takes its first matching AddressLine.
			string 自宅または予備郵便番号 = mainAddressItem?.AddressCode.FirstOrDefault()?.Value?.ToString() ?? "";
			string 自宅または予備都道府県 = mainAddressItem?.AddressLine.Where(x => x.addressLineType == AddressLineAddressLineType.Prefecture).FirstOrDefault()?.Value?.ToString() ?? "";
			string 自宅または予備市区町村 = mainAddressItem?.AddressLine.Where(x => x.addressLineType == AddressLineAddressLineType.City).FirstOrDefault()?.Value?.ToString() ?? "";
			string 自宅または予備住所1 = mainAddressItem?.AddressLine.Where(x => x.addressLineType == AddressLineAddressLineType.Town).FirstOrDefault()?.Value?.ToString() ?? "";
			string 自宅または予備住所2 = mainAddressItem?.AddressLine.Where(x => x.addressLineType == AddressLineAddressLineType.Number).FirstOrDefault()?.Value?.ToString() ?? "";
			string 自宅または予備住所予備 = mainAddressItem?.AddressLine.Where(x => x.addressLineType == AddressLineAddressLineType.Building).FirstOrDefault()?.Value?.ToString() ?? "";

			// This sub1 set is read only to build the first address block of the memo text.
			string 会社または予備郵便番号 = sub1AddressItem?.AddressCode.FirstOrDefault()?.Value?.ToString() ?? "";
			string 会社または予備都道府県 = sub1AddressItem?.AddressLine.Where(x => x.addressLineType == AddressLineAddressLineType.Prefecture).FirstOrDefault()?.Value?.ToString() ?? "";
			string 会社または予備市区町村 = sub1AddressItem?.AddressLine.Where(x => x.addressLineType == AddressLineAddressLineType.City).FirstOrDefault()?.Value?.ToString() ?? "";
			string 会社または予備住所1 = sub1AddressItem?.AddressLine.Where(x => x.addressLineType == AddressLineAddressLineType.Town).FirstOrDefault()?.Value?.ToString() ?? "";
			string 会社または予備住所2 = sub1AddressItem?.AddressLine.Where(x => x.addressLineType == AddressLineAddressLineType.Number).FirstOrDefault()?.Value?.ToString() ?? "";
			string 会社または予備住所予備 = sub1AddressItem?.AddressLine.Where(x => x.addressLineType == AddressLineAddressLineType.Building).FirstOrDefault()?.Value?.ToString() ?? "";

			// This sub2 set likewise only feeds the second address block of the memo.
			string 予備または会社郵便番号 = sub2AddressItem?.AddressCode.FirstOrDefault()?.Value?.ToString() ?? "";
			string 予備または会社都道府県 = sub2AddressItem?.AddressLine.Where(x => x.addressLineType == AddressLineAddressLineType.Prefecture).FirstOrDefault()?.Value?.ToString() ?? "";
			string 予備または会社市区町村 = sub2AddressItem?.AddressLine.Where(x => x.addressLineType == AddressLineAddressLineType.City).FirstOrDefault()?.Value?.ToString() ?? "";
			string 予備または会社住所1 = sub2AddressItem?.AddressLine.Where(x => x.addressLineType == AddressLineAddressLineType.Town).FirstOrDefault()?.Value?.ToString() ?? "";
			string 予備または会社住所2 = sub2AddressItem?.AddressLine.Where(x => x.addressLineType == AddressLineAddressLineType.Number).FirstOrDefault()?.Value?.ToString() ?? "";
			string 予備または会社住所予備 = sub2AddressItem?.AddressLine.Where(x => x.addressLineType == AddressLineAddressLineType.Building).FirstOrDefault()?.Value?.ToString() ?? "";

			// These labels name the first sub address and its phone block after the location
			// actually chosen for sub1. The default covers the case where sub1 is Home.
			string エリア住所文字列1 = "♦自宅住所\r\n";
			// The phone heading is chosen together with the address heading. The sub1 phones are
			// therefore labelled with the same location as the sub1 address, even when one of the
			// two is empty.
			string エリア住所文字列3 = "\r\n\r\n♦自宅電話";
			if (tgtSub1Location == AddressItemLocationType.Office)
			{
				エリア住所文字列1 = "♦会社住所\r\n";
				エリア住所文字列3 = "\r\n\r\n♦会社電話";
			}
			else if (tgtSub1Location == AddressItemLocationType.Others)
			{
				エリア住所文字列1 = "♦予備住所\r\n";
				エリア住所文字列3 = "\r\n\r\n♦予備電話";
			}

			// Trim drops the surrounding line breaks when the postal code or building part is
			// empty. An address with no parts at all becomes "".
			string エリア住所 = (会社または予備郵便番号 + "\r\n" + 会社または予備都道府県 + 会社または予備市区町村 + 会社または予備住所1 + 会社または予備住所2 + "\r\n" + 会社または予備住所予備).Trim();
			// The heading goes in front of the address with nothing behind it. The heading's own
			// trailing line break puts the address on the next line.
			string エリア住所予備 = ImportUtil.GetDataWithFrontBehind(エリア住所文字列1, エリア住所, "");

			// This is the same labelling for the second sub set. Its heading starts with blank
			// lines because it follows the sub1 block in the memo.
			string エリア会社住所文字列1 = "\r\n\r\n♦自宅住所\r\n";
			string エリア会社住所文字列3 = "\r\n\r\n♦自宅電話";
			if (tgtSub2Location == AddressItemLocationType.Office)
			{
				エリア会社住所文字列1 = "\r\n\r\n♦会社住所\r\n";
				エリア会社住所文字列3 = "\r\n\r\n♦会社電話";
			}
			else if (tgtSub2Location == AddressItemLocationType.Others)
			{
				エリア会社住所文字列1 = "\r\n\r\n♦予備住所\r\n";
				エリア会社住所文字列3 = "\r\n\r\n♦予備電話";
			}

			// For example, take postal code "100-0001", prefecture "東京都", city "千代田区", town "千代田",
			// number "1-1" and no building. These give "100-0001\r\n東京都千代田区千代田1-1\r\n", which Trim
			// cuts to "100-0001\r\n東京都千代田区千代田1-1".
			string エリア会社住所 = (予備または会社郵便番号 + "\r\n" + 予備または会社都道府県 + 予備または会社市区町村 + 予備または会社住所1 + 予備または会社住所2 + "\r\n" + 予備または会社住所予備).Trim();
			string エリア会社住所予備 = ImportUtil.GetDataWithFrontBehind(エリア会社住所文字列1, エリア会社住所, "");

			// Company name, its reading and the job title come from the first Occupation entry.
			// They fill 団体名, 団体名フリガナ and 役職 of the returned row.
			string 会社名 = r.Occupation.FirstOrDefault()?.OrganizationName?.Value?.ToString() ?? "";
			string 会社名フリガナ = r.Occupation.FirstOrDefault()?.OrganizationName?.pronunciation?.ToString() ?? "";
			会社名フリガナ = KanaEx.ToZenkakuKana(会社名フリガナ);
			string 役職 = r.Occupation.FirstOrDefault()?.JobTitle?.Value?.ToString() ?? "";

			// The main phone set fills the group's own phone fields. The sub1 and sub2 sets only
			// go into the memo text.
			string TELp = r.Phone.Where(x => x.usage == tgtMainPhone && x.phoneDevice == PhoneItemPhoneDevice.Phone).FirstOrDefault()?.Value?.ToString() ?? "";
			string FAXp = r.Phone.Where(x => x.usage == tgtMainPhone && x.phoneDevice == PhoneItemPhoneDevice.Fax).FirstOrDefault()?.Value?.ToString() ?? "";
			string 携帯p = r.Phone.Where(x => x.usage == tgtMainPhone && x.phoneDevice == PhoneItemPhoneDevice.Cellular).FirstOrDefault()?.Value?.ToString() ?? "";
			string その他p = r.Phone.Where(x => x.usage == tgtMainPhone && x.phoneDevice == PhoneItemPhoneDevice.Pager).FirstOrDefault()?.Value?.ToString() ?? "";
			// A pager number takes priority for the "その他" slot. An Others-type number is used only
			// when there is no pager number.
			if (その他p == "")
			{
				その他p = r.Phone.Where(x => x.usage == tgtMainPhone && x.phoneDevice == PhoneItemPhoneDevice.Others).FirstOrDefault()?.Value?.ToString() ?? "";
			}

			// The sub1 phones use the same first-match rule and the same pager-before-Others
			// fallback as the main set.
			string TELc = r.Phone.Where(x => x.usage == tgtSub1Phone && x.phoneDevice == PhoneItemPhoneDevice.Phone).FirstOrDefault()?.Value?.ToString() ?? "";
			string FAXc = r.Phone.Where(x => x.usage == tgtSub1Phone && x.phoneDevice == PhoneItemPhoneDevice.Fax).FirstOrDefault()?.Value?.ToString() ?? "";
			string 携帯c = r.Phone.Where(x => x.usage == tgtSub1Phone && x.phoneDevice == PhoneItemPhoneDevice.Cellular).FirstOrDefault()?.Value?.ToString() ?? "";
			string その他c = r.Phone.Where(x => x.usage == tgtSub1Phone && x.phoneDevice == PhoneItemPhoneDevice.Pager).FirstOrDefault()?.Value?.ToString() ?? "";
			if (その他c == "")
			{
				その他c = r.Phone.Where(x => x.usage == tgtSub1Phone && x.phoneDevice == PhoneItemPhoneDevice.Others).FirstOrDefault()?.Value?.ToString() ?? "";
			}

			// Each number gets its own label line. The block lists only the numbers found for
			// sub1, in the order TEL, FAX, 携帯, その他.
			string 自宅会社備考 = ImportUtil.GetDataWithFrontBehind("\r\n■TEL:", TELc, "") + ImportUtil.GetDataWithFrontBehind("\r\n■FAX:", FAXc, "") +
							 ImportUtil.GetDataWithFrontBehind("\r\n■携帯:", 携帯c, "") + ImportUtil.GetDataWithFrontBehind("\r\n■その他:", その他c, "");
			// The sub1 phone heading chosen earlier is put in front of the whole phone block.
			string 自宅会社備考予備 = ImportUtil.GetDataWithFrontBehind(エリア住所文字列3, 自宅会社備考, "");

			// The sub2 phones repeat the same rules with the sub2 usage.
			string TELcPr = r.Phone.Where(x => x.usage == tgtSub2Phone && x.phoneDevice == PhoneItemPhoneDevice.Phone).FirstOrDefault()?.Value?.ToString() ?? "";
			string FAXcPr = r.Phone.Where(x => x.usage == tgtSub2Phone && x.phoneDevice == PhoneItemPhoneDevice.Fax).FirstOrDefault()?.Value?.ToString() ?? "";
			string 携帯cPr = r.Phone.Where(x => x.usage == tgtSub2Phone && x.phoneDevice == PhoneItemPhoneDevice.Cellular).FirstOrDefault()?.Value?.ToString() ?? "";
			string その他cPr = r.Phone.Where(x => x.usage == tgtSub2Phone && x.phoneDevice == PhoneItemPhoneDevice.Pager).FirstOrDefault()?.Value?.ToString() ?? "";
			if (その他cPr == "")
			{
				その他cPr = r.Phone.Where(x => x.usage == tgtSub2Phone && x.phoneDevice == PhoneItemPhoneDevice.Others).FirstOrDefault()?.Value?.ToString() ?? "";
			}

			string 自宅会社備考Pr = ImportUtil.GetDataWithFrontBehind("\r\n■TEL:", TELcPr, "") + ImportUtil.GetDataWithFrontBehind("\r\n■FAX:", FAXcPr, "") +
								ImportUtil.GetDataWithFrontBehind("\r\n■携帯:", 携帯cPr, "") + ImportUtil.GetDataWithFrontBehind("\r\n■その他:", その他cPr, "");
			// This block is headed by the sub2 phone label and follows the sub1 phone block in the
			// memo.
			string 自宅会社備考予備Pr = ImportUtil.GetDataWithFrontBehind(エリア会社住所文字列3, 自宅会社備考Pr, "");

			// All private, or all official, email addresses are kept, joined with commas in record
			// order.
			string emailp = string.Join(",", r.Email.Where(x => x.usage == EmailItemUsage.Private).Select(x => x.Value?.ToString())) ?? "";
			// Official emails are joined the same way and appear in the memo under ■会社E-mail,
			// after the private URL.
			string emailc = string.Join(",", r.Email.Where(x => x.usage == EmailItemUsage.Official).Select(x => x.Value?.ToString())) ?? "";

			// The group's Email field comes from the X-Email extension, not from the typed email
			// list.
			string emailEx = r.Extension.Where(x => x.name == "X-Email").FirstOrDefault()?.Value?.ToString() ?? "";
			// The image path is only written to the memo, under the ■画像 label.
			string img = r.Extension.Where(x => x.name == "X-ImagePath").FirstOrDefault()?.Value?.ToString() ?? "";

			// The official URL becomes the group row's URL field, while the private URL only goes
			// into the memo. Only the first URL of each usage is read.
			string URLp = r.Web.Where(x => x.usage == WebItemUsage.Private).FirstOrDefault()?.Value?.ToString() ?? "";
			string URLc = r.Web.Where(x => x.usage == WebItemUsage.Official).FirstOrDefault()?.Value?.ToString() ?? "";
			// Suffix becomes the group row's 敬称. Maiden name, gender, blood type, birthday and age
			// belong to the main person row. Blood type, age and maiden name also go into that
			// person's text.
			string suffix = r.Extension.Where(x => x.name == "Suffix").FirstOrDefault()?.Value?.ToString() ?? "";
			string 旧姓 = r.Extension.Where(x => x.name == "MaidenName").FirstOrDefault()?.Value?.ToString() ?? "";
			string gender = r.Extension.Where(x => x.name == "Gender").FirstOrDefault()?.Value?.ToString() ?? "";
			string 血液型 = r.Extension.Where(x => x.name == "BloodType").FirstOrDefault()?.Value?.ToString() ?? "";
			string 誕生日 = r.Extension.Where(x => x.name == "Birthday").FirstOrDefault()?.Value?.ToString() ?? "";
			string 年齢 = r.Extension.Where(x => x.name == "Age").FirstOrDefault()?.Value?.ToString() ?? "";
			string memo = r.Extension.Where(x => x.name == "Memo").FirstOrDefault()?.Value?.ToString() ?? "";
			// X-Note1 is used as the first memo only when Memo is empty.
			if (memo == "")
			{
				// Only the first X-Note1 extension is read. When Memo is present, X-Note1 is not
				// written anywhere, because X-Note2 to X-Note5 are read separately below.
				memo = r.Extension.Where(x => x.name == "X-Note1").FirstOrDefault()?.Value?.ToString() ?? "";
			}

			// The category is copied unchanged into the group row's 分類000. The other 分類 fields
			// stay empty.
			string カテゴリー = r.Extension.Where(x => x.name == "X-Category").FirstOrDefault()?.Value?.ToString() ?? "";

			// Both memos go into the second memo block, labelled ■メモ and ■メモ会社.
			string ホームメモ = r.Extension.Where(x => x.name == "X-HomeMemo").FirstOrDefault()?.Value?.ToString() ?? "";
			string ワークメモ = r.Extension.Where(x => x.name == "X-WorkMemo").FirstOrDefault()?.Value?.ToString() ?? "";

			// Up to five family members are read from numbered keys. The birthday keys are spelled
			// X-BirthDay1 to X-BirthDay5 with a capital D, and because names are matched exactly,
			// the lookup depends on that spelling.
			string 名前1full = r.Extension.Where(x => x.name == "X-FullName1").FirstOrDefault()?.Value?.ToString() ?? "";
			string 敬称1 = r.Extension.Where(x => x.name == "X-Suffix1").FirstOrDefault()?.Value?.ToString() ?? "";
			string 旧姓1 = r.Extension.Where(x => x.name == "X-FormerName1").FirstOrDefault()?.Value?.ToString() ?? "";
			string 関係1 = r.Extension.Where(x => x.name == "X-Relation1").FirstOrDefault()?.Value?.ToString() ?? "";
			string 性別1 = r.Extension.Where(x => x.name == "X-Gender1").FirstOrDefault()?.Value?.ToString() ?? "";
			string 血液型1 = r.Extension.Where(x => x.name == "X-BloodType1").FirstOrDefault()?.Value?.ToString() ?? "";
			string 誕生日1 = r.Extension.Where(x => x.name == "X-BirthDay1").FirstOrDefault()?.Value?.ToString() ?? "";
			string 名前2full = r.Extension.Where(x => x.name == "X-FullName2").FirstOrDefault()?.Value?.ToString() ?? "";
			string 敬称2 = r.Extension.Where(x => x.name == "X-Suffix2").FirstOrDefault()?.Value?.ToString() ?? "";
			string 旧姓2 = r.Extension.Where(x => x.name == "X-FormerName2").FirstOrDefault()?.Value?.ToString() ?? "";
			string 関係2 = r.Extension.Where(x => x.name == "X-Relation2").FirstOrDefault()?.Value?.ToString() ?? "";
			string 性別2 = r.Extension.Where(x => x.name == "X-Gender2").FirstOrDefault()?.Value?.ToString() ?? "";
			string 血液型2 = r.Extension.Where(x => x.name == "X-BloodType2").FirstOrDefault()?.Value?.ToString() ?? "";
			string 誕生日2 = r.Extension.Where(x => x.name == "X-BirthDay2").FirstOrDefault()?.Value?.ToString() ?? "";
			string 名前3full = r.Extension.Where(x => x.name == "X-FullName3").FirstOrDefault()?.Value?.ToString() ?? "";
			string 敬称3 = r.Extension.Where(x => x.name == "X-Suffix3").FirstOrDefault()?.Value?.ToString() ?? "";
			string 旧姓3 = r.Extension.Where(x => x.name == "X-FormerName3").FirstOrDefault()?.Value?.ToString() ?? "";
			string 関係3 = r.Extension.Where(x => x.name == "X-Relation3").FirstOrDefault()?.Value?.ToString() ?? "";
			string 性別3 = r.Extension.Where(x => x.name == "X-Gender3").FirstOrDefault()?.Value?.ToString() ?? "";
			string 血液型3 = r.Extension.Where(x => x.name == "X-BloodType3").FirstOrDefault()?.Value?.ToString() ?? "";
			string 誕生日3 = r.Extension.Where(x => x.name == "X-BirthDay3").FirstOrDefault()?.Value?.ToString() ?? "";
			string 名前4full = r.Extension.Where(x => x.name == "X-FullName4").FirstOrDefault()?.Value?.ToString() ?? "";
			string 敬称4 = r.Extension.Where(x => x.name == "X-Suffix4").FirstOrDefault()?.Value?.ToString() ?? "";
			string 旧姓4 = r.Extension.Where(x => x.name == "X-FormerName4").FirstOrDefault()?.Value?.ToString() ?? "";
			string 関係4 = r.Extension.Where(x => x.name == "X-Relation4").FirstOrDefault()?.Value?.ToString() ?? "";
			string 性別4 = r.Extension.Where(x => x.name == "X-Gender4").FirstOrDefault()?.Value?.ToString() ?? "";
			string 血液型4 = r.Extension.Where(x => x.name == "X-BloodType4").FirstOrDefault()?.Value?.ToString() ?? "";
			string 誕生日4 = r.Extension.Where(x => x.name == "X-BirthDay4").FirstOrDefault()?.Value?.ToString() ?? "";
			string 名前5full = r.Extension.Where(x => x.name == "X-FullName5").FirstOrDefault()?.Value?.ToString() ?? "";
			string 敬称5 = r.Extension.Where(x => x.name == "X-Suffix5").FirstOrDefault()?.Value?.ToString() ?? "";
			string 旧姓5 = r.Extension.Where(x => x.name == "X-FormerName5").FirstOrDefault()?.Value?.ToString() ?? "";
			string 関係5 = r.Extension.Where(x => x.name == "X-Relation5").FirstOrDefault()?.Value?.ToString() ?? "";
			string 性別5 = r.Extension.Where(x => x.name == "X-Gender5").FirstOrDefault()?.Value?.ToString() ?? "";
			string 血液型5 = r.Extension.Where(x => x.name == "X-BloodType5").FirstOrDefault()?.Value?.ToString() ?? "";
			string 誕生日5 = r.Extension.Where(x => x.name == "X-BirthDay5").FirstOrDefault()?.Value?.ToString() ?? "";

			// Print flags exist only for members 1 to 3. Members 4 and 5 therefore never reach the
			// joint name fields, though they can still become person rows.
			string isFullName1 = r.Extension.Where(x => x.name == "X-IsFullNamePrint1").FirstOrDefault()?.Value?.ToString() ?? "";
			string isFullName2 = r.Extension.Where(x => x.name == "X-IsFullNamePrint2").FirstOrDefault()?.Value?.ToString() ?? "";
			string isFullName3 = r.Extension.Where(x => x.name == "X-IsFullNamePrint3").FirstOrDefault()?.Value?.ToString() ?? "";
			// Joint names and their honorifics are carried over only when the matching print flag
			// is exactly "1". Otherwise they are "" even if a name exists.
			string 連名1 = (isFullName1 == "1") ? 名前1full : "";
			// The flag is compared as a string, so a value such as " 1" or "true" leaves the joint
			// name and its honorific empty.
			string 連名2 = (isFullName2 == "1") ? 名前2full : "";
			string 連名3 = (isFullName3 == "1") ? 名前3full : "";
			string 連名敬称1 = (isFullName1 == "1") ? 敬称1 : "";
			string 連名敬称2 = (isFullName2 == "1") ? 敬称2 : "";
			string 連名敬称3 = (isFullName3 == "1") ? 敬称3 : "";

			// The two departments are joined into 部署, with a space only when the second is
			// non-empty. For example, "営業部" and "第一課" give "営業部 第一課", and "営業部" alone stays "営業部".
			// An empty first department with "第一課" gives " 第一課".
			string 部署webp = r.Extension.Where(x => x.name == "X-Department1").FirstOrDefault()?.Value?.ToString() ?? "";
			string 部署webc = r.Extension.Where(x => x.name == "X-Department2").FirstOrDefault()?.Value?.ToString() ?? "";
			string チエック1 = r.Extension.Where(x => x.name == "X-OptionMark1").FirstOrDefault()?.Value?.ToString() ?? "";
			// Option marks become "はい" only for the value "1". Marks 1 to 5 go to the group check
			// fields, and marks 6 to 10 go into the memo text.
			チエック1 = (チエック1 == "1") ? "はい" : "";
			string チエック2 = r.Extension.Where(x => x.name == "X-OptionMark2").FirstOrDefault()?.Value?.ToString() ?? "";
			チエック2 = (チエック2 == "1") ? "はい" : "";
			string チエック3 = r.Extension.Where(x => x.name == "X-OptionMark3").FirstOrDefault()?.Value?.ToString() ?? "";
			チエック3 = (チエック3 == "1") ? "はい" : "";
			string チエック4 = r.Extension.Where(x => x.name == "X-OptionMark4").FirstOrDefault()?.Value?.ToString() ?? "";
			チエック4 = (チエック4 == "1") ? "はい" : "";
			string チエック5 = r.Extension.Where(x => x.name == "X-OptionMark5").FirstOrDefault()?.Value?.ToString() ?? "";
			チエック5 = (チエック5 == "1") ? "はい" : "";
			string チエック6 = r.Extension.Where(x => x.name == "X-OptionMark6").FirstOrDefault()?.Value?.ToString() ?? "";
			チエック6 = (チエック6 == "1") ? "はい" : "";
			string チエック7 = r.Extension.Where(x => x.name == "X-OptionMark7").FirstOrDefault()?.Value?.ToString() ?? "";
			チエック7 = (チエック7 == "1") ? "はい" : "";
			string チエック8 = r.Extension.Where(x => x.name == "X-OptionMark8").FirstOrDefault()?.Value?.ToString() ?? "";
			チエック8 = (チエック8 == "1") ? "はい" : "";
			string チエック9 = r.Extension.Where(x => x.name == "X-OptionMark9").FirstOrDefault()?.Value?.ToString() ?? "";
			チエック9 = (チエック9 == "1") ? "はい" : "";
			string チエック10 = r.Extension.Where(x => x.name == "X-OptionMark10").FirstOrDefault()?.Value?.ToString() ?? "";
			チエック10 = (チエック10 == "1") ? "はい" : "";

			// Notes 2 to 5 go into the general memo block after 備考1, which holds Memo or X-Note1.
			string note2 = r.Extension.Where(x => x.name == "X-Note2").FirstOrDefault()?.Value?.ToString() ?? "";
			string note3 = r.Extension.Where(x => x.name == "X-Note3").FirstOrDefault()?.Value?.ToString() ?? "";
			string note4 = r.Extension.Where(x => x.name == "X-Note4").FirstOrDefault()?.Value?.ToString() ?? "";
			string note5 = r.Extension.Where(x => x.name == "X-Note5").FirstOrDefault()?.Value?.ToString() ?? "";

			// The key numbers do not follow the variable names. X-History6 is read as the
			// mid-winter history, X-History1 as the summer one and X-History2 as the email one.
			// X-History3 to X-History5 fill histories 4 to 6.
			string 年賀状履歴 = r.Extension.Where(x => x.name == "X-NYCardHistory").FirstOrDefault()?.Value?.ToString() ?? "";
			string 寒中見舞履歴 = r.Extension.Where(x => x.name == "X-History6").FirstOrDefault()?.Value?.ToString() ?? "";
			string 暑中見舞履歴 = r.Extension.Where(x => x.name == "X-History1").FirstOrDefault()?.Value?.ToString() ?? "";
			string ｅｍａｉｌ履歴 = r.Extension.Where(x => x.name == "X-History2").FirstOrDefault()?.Value?.ToString() ?? "";
			string 履歴4 = r.Extension.Where(x => x.name == "X-History3").FirstOrDefault()?.Value?.ToString() ?? "";
			string 履歴5 = r.Extension.Where(x => x.name == "X-History4").FirstOrDefault()?.Value?.ToString() ?? "";
			string 履歴6 = r.Extension.Where(x => x.name == "X-History5").FirstOrDefault()?.Value?.ToString() ?? "";
			// The history values go through GetFudemameHistory before the empty check. As a
			// result, the "■…履歴" line is written only when that call returns something non-empty.
			年賀状履歴 = ImportUtil.GetFudemameHistory(年賀状履歴);
			寒中見舞履歴 = ImportUtil.GetFudemameHistory(寒中見舞履歴);
			暑中見舞履歴 = ImportUtil.GetFudemameHistory(暑中見舞履歴);
			ｅｍａｉｌ履歴 = ImportUtil.GetFudemameHistory(ｅｍａｉｌ履歴);
			履歴4 = ImportUtil.GetFudemameHistory(履歴4);
			履歴5 = ImportUtil.GetFudemameHistory(履歴5);
			履歴6 = ImportUtil.GetFudemameHistory(履歴6);
			// Trim runs after the empty check, so a value made only of spaces still writes the
			// label with nothing after it.
			string 年賀状履歴文字列 = (年賀状履歴 != "") ? "\r\n■年賀状履歴:" + 年賀状履歴.Trim() : "";
			string 寒中見舞履歴文字列 = (寒中見舞履歴 != "") ? "\r\n■寒中見舞履歴:" + 寒中見舞履歴.Trim() : "";
			string 暑中見舞履歴文字列 = (暑中見舞履歴 != "") ? "\r\n■暑中見舞履歴:" + 暑中見舞履歴.Trim() : "";
			string ｅｍａｉｌ履歴文字列 = (ｅｍａｉｌ履歴 != "") ? "\r\n■E-mail履歴:" + ｅｍａｉｌ履歴.Trim() : "";
			string 履歴4文字列 = (履歴4 != "") ? "\r\n■履歴4:" + 履歴4.Trim() : "";
			string 履歴5文字列 = (履歴5 != "") ? "\r\n■履歴5:" + 履歴5.Trim() : "";
			string 履歴6文字列 = (履歴6 != "") ? "\r\n■履歴6:" + 履歴6.Trim() : "";

			// Each "\m" in the stored comment becomes a comma, and a leading "2005" is dropped
			// together with the character after it. For example, "2005\mabc" becomes "2005,abc"
			// and then "abc".
			string 年賀状一言 = r.Extension.Where(x => x.name == "X-NYCardComment").FirstOrDefault()?.Value?.ToString().Replace(@"\m", ",") ?? "";
			if (年賀状一言.StartsWith("2005"))
			{
				年賀状一言 = 年賀状一言.Substring(5);
			}

			// The comment keys follow the same numbering as the history keys. X-Comment6 is
			// mid-winter, X-Comment1 is summer and X-Comment2 is email, and X-Comment3 to
			// X-Comment5 fill comments 4 to 6 below.
			string 寒中見舞一言 = r.Extension.Where(x => x.name == "X-Comment6").FirstOrDefault()?.Value?.ToString().Replace(@"\m", ",") ?? "";
			if (寒中見舞一言.StartsWith("2005"))
			{
				寒中見舞一言 = 寒中見舞一言.Substring(5);
			}

			string 暑中見舞一言 = r.Extension.Where(x => x.name == "X-Comment1").FirstOrDefault()?.Value?.ToString().Replace(@"\m", ",") ?? "";
			if (暑中見舞一言.StartsWith("2005"))
			{
				暑中見舞一言 = 暑中見舞一言.Substring(5);
			}

			string ｅｍａｉｌ一言 = r.Extension.Where(x => x.name == "X-Comment2").FirstOrDefault()?.Value?.ToString().Replace(@"\m", ",") ?? "";
			if (ｅｍａｉｌ一言.StartsWith("2005"))
			{
				ｅｍａｉｌ一言 = ｅｍａｉｌ一言.Substring(5);
			}

			// These seven fields come only from f. Without f they stay "".
			string 顧客コード = "";
			string 最寄り駅自宅 = "";
			string 緯度経度自宅 = "";
			string 最寄り駅会社 = "";
			string 緯度経度会社 = "";
			string 最寄り駅予備 = "";
			string 緯度経度予備 = "";
			// Comments 4 to 6 share the "\m" replacement and the leading 2005 removal used for the
			// comments above.
			string 一言履歴4 = r.Extension.Where(x => x.name == "X-Comment3").FirstOrDefault()?.Value?.ToString().Replace(@"\m", ",") ?? "";
			if (一言履歴4.StartsWith("2005"))
			{
				一言履歴4 = 一言履歴4.Substring(5);
			}

			string 一言履歴5 = r.Extension.Where(x => x.name == "X-Comment4").FirstOrDefault()?.Value?.ToString().Replace(@"\m", ",") ?? "";
			if (一言履歴5.StartsWith("2005"))
			{
				一言履歴5 = 一言履歴5.Substring(5);
			}

			string 一言履歴6 = r.Extension.Where(x => x.name == "X-Comment5").FirstOrDefault()?.Value?.ToString().Replace(@"\m", ",") ?? "";
			if (一言履歴6.StartsWith("2005"))
			{
				一言履歴6 = 一言履歴6.Substring(5);
			}

			// Without f, the yearly comments read from the XML are kept, and the customer code,
			// stations and coordinates stay empty.
			if (f != null)
			{
				if (f.氏名.Replace(" ", "").Replace("　", "") != (名前姓 + 名前名).Replace(" ", "").Replace("　", ""))
				{
					// On a mismatch the returned row's No becomes "一部データError", and each station,
					// coordinate and yearly comment field becomes "Error". This replaces any
					// comments already read from the XML.
					顧客コード = "一部データError";
					最寄り駅自宅 = "Error";
					緯度経度自宅 = "Error";
					最寄り駅会社 = "Error";
					緯度経度会社 = "Error";
					最寄り駅予備 = "Error";
					緯度経度予備 = "Error";
					年賀状一言 = "Error";
					寒中見舞一言 = "Error";
					暑中見舞一言 = "Error";
					ｅｍａｉｌ一言 = "Error";
					一言履歴4 = "Error";
					一言履歴5 = "Error";
					一言履歴6 = "Error";
				}
				else
				{
					// On a match, every yearly comment is rebuilt from f alone. The values read
					// earlier from the X-NYCardComment and X-Comment keys are discarded, even when
					// f holds no comments.
					顧客コード = f.顧客コード;
					最寄り駅自宅 = f.最寄り駅自宅;
					緯度経度自宅 = f.経度緯度自宅;
					最寄り駅会社 = f.最寄り駅会社;
					緯度経度会社 = f.経度緯度会社;
					最寄り駅予備 = f.最寄り駅予備;
					緯度経度予備 = f.経度緯度予備;
					// The 16 yearly comments from 2005 to 2020 are joined with commas. When every
					// year is empty the result is exactly 15 commas, and it is cleared so that no
					// empty 一言 line is written to the memo.
					年賀状一言 = f.一言年賀状2005年 + "," + f.一言年賀状2006年 + "," + f.一言年賀状2007年 + "," + f.一言年賀状2008年 + "," + f.一言年賀状2009年 + "," +
								f.一言年賀状2010年 + "," + f.一言年賀状2011年 + "," + f.一言年賀状2012年 + "," + f.一言年賀状2013年 + "," + f.一言年賀状2014年 + "," +
								f.一言年賀状2015年 + "," + f.一言年賀状2016年 + "," + f.一言年賀状2017年 + "," + f.一言年賀状2018年 + "," + f.一言年賀状2019年 + "," + f.一言年賀状2020年;
					if (年賀状一言 == ",,,,,,,,,,,,,,,")
					{
						年賀状一言 = "";
					}

					// The same 16-year join and all-empty check is repeated for each comment kind
					// below. A result with only one non-empty year keeps its commas as position
					// markers. For example, "a" for 2005 alone gives "a" followed by 15 commas.
					寒中見舞一言 = f.一言寒中見舞2005年 + "," + f.一言寒中見舞2006年 + "," + f.一言寒中見舞2007年 + "," + f.一言寒中見舞2008年 + "," + f.一言寒中見舞2009年 + "," +
									f.一言寒中見舞2010年 + "," + f.一言寒中見舞2011年 + "," + f.一言寒中見舞2012年 + "," + f.一言寒中見舞2013年 + "," + f.一言寒中見舞2014年 + "," +
									f.一言寒中見舞2015年 + "," + f.一言寒中見舞2016年 + "," + f.一言寒中見舞2017年 + "," + f.一言寒中見舞2018年 + "," + f.一言寒中見舞2019年 + "," + f.一言寒中見舞2020年;
					if (寒中見舞一言 == ",,,,,,,,,,,,,,,")
					{
						寒中見舞一言 = "";
					}

					暑中見舞一言 = f.一言暑中見舞2005年 + "," + f.一言暑中見舞2006年 + "," + f.一言暑中見舞2007年 + "," + f.一言暑中見舞2008年 + "," + f.一言暑中見舞2009年 + "," +
									f.一言暑中見舞2010年 + "," + f.一言暑中見舞2011年 + "," + f.一言暑中見舞2012年 + "," + f.一言暑中見舞2013年 + "," + f.一言暑中見舞2014年 + "," +
									f.一言暑中見舞2015年 + "," + f.一言暑中見舞2016年 + "," + f.一言暑中見舞2017年 + "," + f.一言暑中見舞2018年 + "," + f.一言暑中見舞2019年 + "," + f.一言暑中見舞2020年;
					if (暑中見舞一言 == ",,,,,,,,,,,,,,,")
					{
						暑中見舞一言 = "";
					}

					ｅｍａｉｌ一言 = f.一言email2005年 + "," + f.一言email2006年 + "," + f.一言email2007年 + "," + f.一言email2008年 + "," + f.一言email2009年 + "," +
					f.一言email2010年 + "," + f.一言email2011年 + "," + f.一言email2012年 + "," + f.一言email2013年 + "," + f.一言email2014年 + "," +
					f.一言email2015年 + "," + f.一言email2016年 + "," + f.一言email2017年 + "," + f.一言email2018年 + "," + f.一言email2019年 + "," + f.一言email2020年;
					if (ｅｍａｉｌ一言 == ",,,,,,,,,,,,,,,")
					{
						ｅｍａｉｌ一言 = "";
					}

					// The comments for histories 4 to 6 follow the same pattern, using f's year
					// fields for 履歴4, 5 and 6.
					一言履歴4 = f.一言履歴42005年 + "," + f.一言履歴42006年 + "," + f.一言履歴42007年 + "," + f.一言履歴42008年 + "," + f.一言履歴42009年 + "," +
								f.一言履歴42010年 + "," + f.一言履歴42011年 + "," + f.一言履歴42012年 + "," + f.一言履歴42013年 + "," + f.一言履歴42014年 + "," +
								f.一言履歴42015年 + "," + f.一言履歴42016年 + "," + f.一言履歴42017年 + "," + f.一言履歴42018年 + "," + f.一言履歴42019年 + "," + f.一言履歴42020年;
					if (一言履歴4 == ",,,,,,,,,,,,,,,")
					{
						一言履歴4 = "";
					}

					一言履歴5 = f.一言履歴52005年 + "," + f.一言履歴52006年 + "," + f.一言履歴52007年 + "," + f.一言履歴52008年 + "," + f.一言履歴52009年 + "," +
								f.一言履歴52010年 + "," + f.一言履歴52011年 + "," + f.一言履歴52012年 + "," + f.一言履歴52013年 + "," + f.一言履歴52014年 + "," +
								f.一言履歴52015年 + "," + f.一言履歴52016年 + "," + f.一言履歴52017年 + "," + f.一言履歴52018年 + "," + f.一言履歴52019年 + "," + f.一言履歴52020年;
					if (一言履歴5 == ",,,,,,,,,,,,,,,")
					{
						一言履歴5 = "";
					}

					一言履歴6 = f.一言履歴62005年 + "," + f.一言履歴62006年 + "," + f.一言履歴62007年 + "," + f.一言履歴62008年 + "," + f.一言履歴62009年 + "," +
								f.一言履歴62010年 + "," + f.一言履歴62011年 + "," + f.一言履歴62012年 + "," + f.一言履歴62013年 + "," + f.一言履歴62014年 + "," +
								f.一言履歴62015年 + "," + f.一言履歴62016年 + "," + f.一言履歴62017年 + "," + f.一言履歴62018年 + "," + f.一言履歴62019年 + "," + f.一言履歴62020年;
					if (一言履歴6 == ",,,,,,,,,,,,,,,")
					{
						一言履歴6 = "";
					}
				}
			}

			// This block holds the addresses, the sub phones, emails, URLs, notes and marks 6 to
			// 10. The bare "\r\n" pieces separate the sections.
			string 備考 =
				エリア住所予備 +
				エリア会社住所予備 +
				自宅会社備考予備 +
				自宅会社備考予備Pr +
				"\r\n" +
				ImportUtil.GetDataWithFrontBehind("\r\n■個人E-mail:", emailp, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■個人URL:", URLp, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■会社E-mail:", emailc, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■備考1:", memo, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■備考2:", note2, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■備考3:", note3, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■備考4", note4, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■備考5:", note5, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■画像:", img, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■マーク6:", チエック6, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■マーク7:", チエック7, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■マーク8:", チエック8, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■マーク9:", チエック9, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■マーク10:", チエック10, "")
				;

			// This block holds the home and work memos, the greeting-card histories, the yearly
			// comments and the station and location data taken from f.
			string 備考払込人 =
				ImportUtil.GetDataWithFrontBehind("\r\n■メモ:", ホームメモ, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■メモ会社:", ワークメモ, "") +
				年賀状履歴文字列 +
				寒中見舞履歴文字列 +
				暑中見舞履歴文字列 +
				ｅｍａｉｌ履歴文字列 +
				履歴4文字列 +
				履歴5文字列 +
				履歴6文字列 +
				"\r\n" +
				ImportUtil.GetDataWithFrontBehind("\r\n■年賀状一言:", 年賀状一言, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■寒中見舞一言:", 寒中見舞一言, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■暑中見舞一言:", 暑中見舞一言, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■E-mail一言:", ｅｍａｉｌ一言, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■履歴4一言:", 一言履歴4, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■履歴5一言:", 一言履歴5, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■履歴6一言:", 一言履歴6, "") +
				"\r\n" +
				ImportUtil.GetDataWithFrontBehind("\r\n■最寄り駅自宅:", 最寄り駅自宅, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■緯度経度自宅:", 緯度経度自宅, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■最寄り駅会社:", 最寄り駅会社, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■緯度経度会社:", 緯度経度会社, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■最寄り駅予備:", 最寄り駅予備, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■緯度経度予備:", 緯度経度予備, "")
				;

			// Outside the fudemame target these stay "". In that case the group type and the
			// personal text of every person row are empty, even though the memo blocks above were
			// built.
			string 団体種別 = "";
			string 個人テキスト1 = "";
			string 個人テキスト2 = "";
			string 個人テキスト3 = "";
			string 個人テキスト4 = "";
			string 個人テキスト5 = "";
			string 個人テキスト6 = "";
			string 団体メモ = "";
			// 代表姓名 is also used as the name on the group memo, so both stay identical.
			string 代表姓名 = 名前姓.Trim() + " " + 名前名.Trim();
			// The family texts, the group type and the group memo are only built for the fudemame
			// import target. For any other target 団体メモ stays "", so no memo entry is added further
			// down.
			if (ImportTarget == ImportTargetType.fudemame)
			{
				// The group counts as a household unless the office address was chosen as the main
				// one.
				団体種別 = (tgtMainLocation != AddressItemLocationType.Office) ? "世帯" : "団体";
				// The main person's text holds blood type, age and maiden name. The first label
				// has no leading break, and Trim removes the leading break of a later label when
				// earlier items add nothing.
				個人テキスト1 = ImportUtil.GetDataWithFrontBehind("■血液型:", 血液型, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■年齢:", 年齢, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■旧姓等:", 旧姓, "");
				個人テキスト1 = 個人テキスト1.Trim();
				// Family texts are shifted by one slot. Member 1's honorific, blood type and
				// former name go to 個人テキスト2, and so on up to member 5 in 個人テキスト6. 個人テキスト1 is kept
				// for the main person.
				個人テキスト2 =
				ImportUtil.GetDataWithFrontBehind("■敬称:", 敬称1, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■血液型:", 血液型1, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■旧姓等:", 旧姓1, "");
				個人テキスト2 = 個人テキスト2.Trim();
				個人テキスト3 =
				ImportUtil.GetDataWithFrontBehind("■敬称:", 敬称2, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■血液型:", 血液型2, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■旧姓等:", 旧姓2, "");
				個人テキスト3 = 個人テキスト3.Trim();
				個人テキスト4 =
				ImportUtil.GetDataWithFrontBehind("■敬称:", 敬称3, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■血液型:", 血液型3, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■旧姓等:", 旧姓3, "");
				個人テキスト4 = 個人テキスト4.Trim();
				個人テキスト5 =
				ImportUtil.GetDataWithFrontBehind("■敬称:", 敬称4, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■血液型:", 血液型4, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■旧姓等:", 旧姓4, "");
				個人テキスト5 = 個人テキスト5.Trim();
				個人テキスト6 =
				ImportUtil.GetDataWithFrontBehind("■敬称:", 敬称5, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■血液型:", 血液型5, "") +
				ImportUtil.GetDataWithFrontBehind("\r\n■旧姓等:", 旧姓5, "");
				個人テキスト6 = 個人テキスト6.Trim();
				// The group memo is the general block followed by the history block, trimmed so
				// that leading line breaks from empty sections are removed.
				団体メモ = (備考 + "\r\n" + 備考払込人).Trim();
			}

			// The returned row carries only the group-level fields. Person rows and the memo are
			// appended to the ref lists instead.
			ImportGroupPerson r2 = new ImportGroupPerson()
			{
				No = 顧客コード,
				分類000 = カテゴリー,
				分類010 = "",
				分類020 = "",
				分類030 = "",
				分類040 = "",
				分類050 = "",
				郵便番号 = 自宅または予備郵便番号,
				都道府県 = 自宅または予備都道府県,
				市区町村 = 自宅または予備市区町村,
				住所1 = 自宅または予備住所1 + 自宅または予備住所2,
				住所2 = 自宅または予備住所予備,
				TEL1 = TELp,
				TEL2 = その他p,
				携帯電話 = 携帯p,
				FAX = FAXp,
				TEL1memo = "",
				TEL2memo = "",
				携帯電話memo = "",
				FAXmemo = "",
				URL = URLc,
				Email = emailEx,
				SNS = "",
				敬称 = suffix,
				団体種別 = 団体種別,
				団体名 = 会社名,
				団体名フリガナ = 会社名フリガナ,
				代表姓名 = 代表姓名,
				代表姓名フリガナ = 名前姓フリガナ.Trim() + " " + 名前名フリガナ.Trim(),
				連名1 = 連名1,
				連名2 = 連名2,
				連名3 = 連名3,
				連名敬称1 = 連名敬称1,
				連名敬称2 = 連名敬称2,
				連名敬称3 = 連名敬称3,
				部署 = 部署webp + ((部署webc != "") ? " " + 部署webc : ""),
				役職 = 役職,
				団体チェック1 = チエック1,
				団体チェック2 = チエック2,
				団体チェック3 = チエック3,
				団体チェック4 = チエック4,
				団体チェック5 = チエック5,
				団体テキスト1 = "",
				団体テキスト2 = "",
				団体テキスト3 = "",
				団体テキスト4 = "",
				団体テキスト5 = "",
				団体テキスト6 = "",
				団体テキスト7 = "",
				団体日付1 = "",
				団体日付2 = "",
				団体日付3 = "",
				団体数値1 = "",
				団体数値2 = "",
				団体数値3 = "",
			};

			// A memo entry is added only when there is memo text. Its date is the import time dt
			// in the current culture's short date format.
			if (団体メモ != "")
			{
				// The memo's No and 分類400 are left empty. It carries the trimmed memo text, the
				// representative name and the date.
				ImportGroupMemo ItemMemo = new ImportGroupMemo
				{
					分類400 = "",
					団体メモテキスト1 = 団体メモ,
					団体メモ名前 = 代表姓名,
					団体メモ日付1 = dt.ToShortDateString(),
					No = "",
				};
				// The memo is appended to the caller's list and is not part of the returned row.
				ImportGroupMemoOnlyList.Add(ItemMemo);
			}

			// The main person row is added only when at least one personal field is present. Rows
			// are appended in order: the main person first, then family members 1 to 5.
			if (名前姓 != "" || 名前姓フリガナ != "" || 名前名 != "" || 名前名フリガナ != "" || 誕生日 != "" || gender != "" || 血液型 != "" || 年齢 != "" || 旧姓 != "")
			{
				// The birth month is parsed from the birthday string with DateTime.TryParse under
				// the current culture and written without a leading zero. For example,
				// "1980/04/15" gives "4", while "" or unparsable text gives "".
				ImportGroupPerson pItem = new ImportGroupPerson()
				{
					姓 = 名前姓,
					姓フリガナ = 名前姓フリガナ,
					名 = 名前名,
					名フリガナ = 名前名フリガナ,
					個人誕生日 = 誕生日,
					個人誕生月 = DateTime.TryParse(誕生日, out var 誕生日Date) ? 誕生日Date.Month.ToString() : "",
					性別 = ImportUtil.GetGender(gender),
					個人テキスト1 = 個人テキスト1,
					分類100 = "",
					分類110 = "",
					分類120 = "",
					分類130 = "",
					分類140 = "",
					個人チェック1 = "",
					個人チェック2 = "",
					個人チェック3 = "",
					個人チェック4 = "",
					個人TEL1 = "",
					個人携帯電話 = "",
				};
				// The main person row is added before any family row.
				ImportPersonOnlyList.Add(pItem);
			}

			// A family row is written if any of its fields is set, even without a name.
			if (名前1full != "" || 誕生日1 != "" || 関係1 != "" || 敬称1 != "" || 血液型1 != "" || 旧姓1 != "")
			{
				// The family full name is split with Get連名姓名. Element 0 is used as the surname and
				// element 1 as the given name. Family members have no readings.
				string[] baseName = ImportUtil.Get連名姓名(名前1full);
				// Each family row takes its relation as 分類100 and its personal text from the
				// shifted 個人テキスト slot. Family rows are added whether or not the member's print
				// flag is set.
				var pItem = new ImportGroupPerson()
				{
					姓 = baseName[0],
					姓フリガナ = "",
					名 = baseName[1],
					名フリガナ = "",
					個人誕生日 = 誕生日1,
					個人誕生月 = DateTime.TryParse(誕生日1, out var 誕生日1Date) ? 誕生日1Date.Month.ToString() : "",
					性別 = ImportUtil.GetGender(性別1),
					個人テキスト1 = 個人テキスト2,
					分類100 = 関係1,
					分類110 = "",
					分類120 = "",
					分類130 = "",
					分類140 = "",
					個人チェック1 = "",
					個人チェック2 = "",
					個人チェック3 = "",
					個人チェック4 = "",
					個人TEL1 = "",
					個人携帯電話 = "",
				};
				ImportPersonOnlyList.Add(pItem);
			}

			// Member 2 follows the same rules, using 関係2 and 個人テキスト3.
			if (名前2full != "" || 誕生日2 != "" || 関係2 != "" || 敬称2 != "" || 血液型2 != "" || 旧姓2 != "")
			{
				string[] baseName = ImportUtil.Get連名姓名(名前2full);
				var pItem = new ImportGroupPerson()
				{
					姓 = baseName[0],
					姓フリガナ = "",
					名 = baseName[1],
					名フリガナ = "",
					個人誕生日 = 誕生日2,
					個人誕生月 = DateTime.TryParse(誕生日2, out var 誕生日2Date) ? 誕生日2Date.Month.ToString() : "",
					性別 = ImportUtil.GetGender(性別2),
					個人テキスト1 = 個人テキスト3,
					分類100 = 関係2,
					分類110 = "",
					分類120 = "",
					分類130 = "",
					分類140 = "",
					個人チェック1 = "",
					個人チェック2 = "",
					個人チェック3 = "",
					個人チェック4 = "",
					個人TEL1 = "",
					個人携帯電話 = "",
				};
				ImportPersonOnlyList.Add(pItem);
			}

			// Member 3 uses 関係3 and 個人テキスト4.
			if (名前3full != "" || 誕生日3 != "" || 関係3 != "" || 敬称3 != "" || 血液型3 != "" || 旧姓3 != "")
			{
				string[] baseName = ImportUtil.Get連名姓名(名前3full);
				var pItem = new ImportGroupPerson()
				{
					姓 = baseName[0],
					姓フリガナ = "",
					名 = baseName[1],
					名フリガナ = "",
					個人誕生日 = 誕生日3,
					個人誕生月 = DateTime.TryParse(誕生日3, out var 誕生日3Date) ? 誕生日3Date.Month.ToString() : "",
					性別 = ImportUtil.GetGender(性別3),
					個人テキスト1 = 個人テキスト4,
					分類100 = 関係3,
					分類110 = "",
					分類120 = "",
					分類130 = "",
					分類140 = "",
					個人チェック1 = "",
					個人チェック2 = "",
					個人チェック3 = "",
					個人チェック4 = "",
					個人TEL1 = "",
					個人携帯電話 = "",
				};
				ImportPersonOnlyList.Add(pItem);
			}

			// Member 4 uses 関係4 and 個人テキスト5. It has no print flag, so it never appears in the
			// joint name fields.
			if (名前4full != "" || 誕生日4 != "" || 関係4 != "" || 敬称4 != "" || 血液型4 != "" || 旧姓4 != "")
			{
				string[] baseName = ImportUtil.Get連名姓名(名前4full);
				var pItem = new ImportGroupPerson()
				{
					姓 = baseName[0],
					姓フリガナ = "",
					名 = baseName[1],
					名フリガナ = "",
					個人誕生日 = 誕生日4,
					個人誕生月 = DateTime.TryParse(誕生日4, out var 誕生日4Date) ? 誕生日4Date.Month.ToString() : "",
					性別 = ImportUtil.GetGender(性別4),
					個人テキスト1 = 個人テキスト5,
					分類100 = 関係4,
					分類110 = "",
					分類120 = "",
					分類130 = "",
					分類140 = "",
					個人チェック1 = "",
					個人チェック2 = "",
					個人チェック3 = "",
					個人チェック4 = "",
					個人TEL1 = "",
					個人携帯電話 = "",
				};
				ImportPersonOnlyList.Add(pItem);
			}

			// Member 5 uses 関係5 and 個人テキスト6, and like member 4 it has no joint name field.
			if (名前5full != "" || 誕生日5 != "" || 関係5 != "" || 敬称5 != "" || 血液型5 != "" || 旧姓5 != "")
			{
				string[] baseName = ImportUtil.Get連名姓名(名前5full);
				var pItem = new ImportGroupPerson()
				{
					姓 = baseName[0],
					姓フリガナ = "",
					名 = baseName[1],
					名フリガナ = "",
					個人誕生日 = 誕生日5,
					個人誕生月 = DateTime.TryParse(誕生日5, out var 誕生日5Date) ? 誕生日5Date.Month.ToString() : "",
					性別 = ImportUtil.GetGender(性別5),
					個人テキスト1 = 個人テキスト6,
					分類100 = 関係5,
					分類110 = "",
					分類120 = "",
					分類130 = "",
					分類140 = "",
					個人チェック1 = "",
					個人チェック2 = "",
					個人チェック3 = "",
					個人チェック4 = "",
					個人TEL1 = "",
					個人携帯電話 = "",
				};
				ImportPersonOnlyList.Add(pItem);
			}

			// The group row is returned even when no person row or memo was added. Its No is the
			// customer code from f, the error marker on a name mismatch, or "" when f is null.
			return r2;
		}
	}
}
