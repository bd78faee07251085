/*
 * Reads a CSV export into FudemameItem rows and writes each row to the database as one group with
 * up to two member persons. LoadData(filePath) must run first: it detects the file's encoding,
 * parses every row with CsvHelper and keeps them in csvInfo, which ImportData then reads. For each
 * row, ImportData calls AddGroupItem to build the group's ImportGroupPerson and its list of
 * persons. It adds them to the shared PrisarixEntities context through
 * AddContextOnImportGroupPerson, numbering persons after the highest existing 順番, and commits
 * everything with one SaveChanges. CSV fields with no dedicated column are packed into labelled
 * multi-line text fields, and a save error is reported in a dialog.
 */
using ClosedXML.Excel;
using CsvHelper;
using CsvHelper.Configuration;
using Prisarix.CSharp.Japanese.Kanaxs;
using Prisarix.Validation;
using Prisarix.Validation.Rules;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Hnx8.ReadJEnc;

namespace Prisarix.Import
{
    public class ImportFudemame
    {
        /// <summary>
        /// One context per importer instance: every group and person added during ImportData stays
        /// tracked here until the single SaveChanges call writes them.
        /// </summary>
        PrisarixEntities context = PrisarixEntities.Create();
        /// <summary>
        /// Filled by LoadData(filePath) and read by ImportData; starts empty, so calling ImportData
        /// without loading first returns false.
        /// </summary>
        private List<FudemameItem> csvInfo = new List<FudemameItem>();

        public ImportFudemame()
        {
        }

        public List<FudemameItem> LoadData()
        {
            return null;
        }

        public List<FudemameItem> LoadData(string filePath)
        {
            // Setting both callbacks to null stops CsvHelper from throwing when a header or field
            // for a FudemameItem member is absent; such members keep their default value instead.
            var config = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                HeaderValidated = null,
                MissingFieldFound = null,
            };
            // The encoding is detected from the file itself rather than assumed, and the two using
            // blocks dispose the CsvReader before the StreamReader.
            using (var reader = new StreamReader(filePath, Utils.GetEncodingFromFile(filePath)))
            using (var csv = new CsvReader(reader, config))
            {
                // GetRecords yields rows lazily, so ToList must run inside the using blocks;
                // enumerating after the reader is disposed would fail.
                var recordsa = csv.GetRecords<FudemameItem>();
                csvInfo = recordsa.ToList();
            }
            // Each call replaces any previously loaded rows, and the caller receives the same list
            // instance that ImportData will use.
            return csvInfo;
        }

        public bool ImportData()
        {
            // With nothing loaded, it returns before touching the database or the cursor.
            if (csvInfo == null || csvInfo.Count() == 0) return false;

            // One timestamp is shared by every group and person created in this import.
            DateTime dt = Utils.GetDateTimeNowShort();

            Mouse.OverrideCursor = Cursors.Wait;

            // Members are numbered on after the highest existing 順番, or from 1 on an empty table.
            int max = 0;
            // Max over an empty table would throw in LINQ, so the Count check keeps max at 0 and
            // the first member gets 1.
            if (context.People.Count() != 0)
            {
                max = context.People.Max(x => x.順番);
            }

            foreach (var item in csvInfo)
            {
                // A fresh list per row; AddGroupItem appends zero, one or two persons to it.
                var ImportPersonOnlyList = new List<ImportGroupPerson>();
                var group = AddGroupItem(dt, item, ref ImportPersonOnlyList);
                // The group is added first because each person needs the resulting Grp to be
                // attached to it.
                Grp grp = AddContextOnImportGroupPerson.AddGroupItem(dt, group, context);
                foreach (var person in ImportPersonOnlyList)
                {
                    // Pre-increment numbers members consecutively across the whole import: with an
                    // existing max of 10 and a first row holding two persons, they get 11 and 12,
                    // and the next row continues at 13.
                    AddContextOnImportGroupPerson.AddPersonItem(dt, person, ++max, grp, context);
                }
            }

            try
            {
                // Nothing is written until all rows have been added; EF's SaveChanges runs in one
                // transaction, so a failure saves none of the rows.
                context.SaveChanges();
            }
            catch (Exception ex)
            {
                // The error is shown to the user here, and the caller only learns of the failure
                // through the false result.
                MessageEx.ShowDialog(
                    "データベースに読み込んだデータを保存しようとした時に、エラーが発生しました。",
                    ex.Message,
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                return false;
            }
            finally
            {
                // Runs on both success and failure, restoring the wait cursor set before the loop.
                Mouse.OverrideCursor = null;
            }
            return true;
        }

        /// <summary>
        /// グループデータの生成
        /// </summary>
        private ImportGroupPerson AddGroupItem(DateTime dt, FudemameItem r, ref List<ImportGroupPerson> ImportPersonOnlyList)
        {
            var jyuusyoKaijo = "";
            var jyuusyoKaijoYubin = "";
            var jyuusyoKaijoTodoufuken = "";
            var jyuusyoKaijoShikuchouson = "";
            var jyuusyoKaijoJyuusyo1 = "";
            var jyuusyoKaijoJyuusyo2 = "";
            var jyuusyoKaijoTEL1 = "";
            var jyuusyoKaijoTEL2 = "";
            var jyuusyoKaijoKeitai = "";
            var jyuusyoKaijoFax = "";

            if (jyuusyoKaijo == "自宅")
            {
                jyuusyoKaijoYubin = r.郵便番号;
                jyuusyoKaijoTodoufuken = "";
                jyuusyoKaijoShikuchouson = "";
                jyuusyoKaijoJyuusyo1 = r.住所1;
                jyuusyoKaijoJyuusyo2 = r.住所2;

                jyuusyoKaijoTEL1 = "";
                jyuusyoKaijoTEL2 = "";
                jyuusyoKaijoKeitai = "";
                jyuusyoKaijoFax = "";
            }
            else if (jyuusyoKaijo == "会社")
            {
                jyuusyoKaijoYubin = r.郵便番号会社;
                jyuusyoKaijoTodoufuken = "";
                jyuusyoKaijoShikuchouson = "";
                jyuusyoKaijoJyuusyo1 = r.住所1会社;
                jyuusyoKaijoJyuusyo2 = r.住所2会社;

                jyuusyoKaijoTEL1 = "";
                jyuusyoKaijoTEL2 = "";
                jyuusyoKaijoKeitai = "";
                jyuusyoKaijoFax = "";
            }
            else if (jyuusyoKaijo == "予備")
            {
                jyuusyoKaijoYubin = r.郵便番号予備;
                jyuusyoKaijoTodoufuken = "";
                jyuusyoKaijoShikuchouson = "";
                jyuusyoKaijoJyuusyo1 = r.住所1予備;
                jyuusyoKaijoJyuusyo2 = r.住所2予備;

                jyuusyoKaijoTEL1 = "";
                jyuusyoKaijoTEL2 = "";
                jyuusyoKaijoKeitai = "";
                jyuusyoKaijoFax = "";
            }

            // 代表姓名読み込み
            var arrMei = ImportUtil.Get氏名(r.氏名);
            // Both the name and its reading are split by Get氏名, and elements 0 and 1 are read from
            // each array, so it must return at least two elements.
            var arrKana = ImportUtil.Get氏名(r.フリガナ);
            string sei = arrMei[0];
            string seikana = arrKana[0];
            string mei = arrMei[1];
            string meikana = arrKana[1];

            // 団体姓名読み込み
            string dantai = r.会社名;
            string dantaikana = r.フリガナ会社;
            // The company reading is converted to full-width kana before it is stored.
            dantaikana = KanaEx.ToZenkakuKana(dantaikana);
            // Only 役職名 is coalesced from null to empty; the other fields are copied as read.
            string yakusyokugakko = r.役職名 ?? "";

            string Email = r.email;
            string Email会社 = r.email会社;

            // URL
            string URL = r.URL;
            string URL会社 = r.URL会社;

            string keisyou = r.敬称;
            string kyusei = r.旧姓等;
            string sex = r.性別;
            string ketueki = r.血液型;
            string tanjyoubi = r.誕生日;
            string nenrei = r.年齢;
            string chuiKouMoku1 = r.備考1;
            string bunrui = r.分類;
            string memo = r.メモ;
            string kaijoMemo = r.メモ会社;

            string rennmeiName = r.氏名連名1;
            string rennmeiKeisyou = r.敬称連名1;
            string rennmeiKyusei = r.旧姓等連名1;
            string rennmeiZokugara = r.続柄連名1;
            string rennmeiSex = r.性別連名1;
            string rennmeiKetueki = r.血液型連名1;
            string rennmeiTanjyoubi = r.誕生日連名1;

            string busyo1 = r.部署名1;
            string busyo2 = r.部署名2;

            string renrakuHyou = "";
            string ankarete = "";
            renrakuHyou = renrakuHyou == "1" ? "はい" : "";
            string zaseki = "";
            ankarete = ankarete == "1" ? "はい" : "";
            string syochuMimai = "";
            zaseki = zaseki == "1" ? "はい" : "";
            string kouzatokujyou = "";
            syochuMimai = syochuMimai == "1" ? "はい" : "";
            string karibashi = "";
            kouzatokujyou = kouzatokujyou == "1" ? "はい" : "";
            string mailHaishin = "";
            karibashi = karibashi == "1" ? "はい" : "";
            string godenRoyakuName = "";
            mailHaishin = mailHaishin == "1" ? "はい" : "";

            string maiku1 = "";
            godenRoyakuName = godenRoyakuName == "1" ? "はい" : "";
            string maiku2 = "";
            maiku1 = maiku1 == "1" ? "はい" : "";
            maiku2 = maiku2 == "1" ? "はい" : "";

            // 備考2から5までと一言年賀状から一言E-MAIN一言を追加
            string chuiKouMoku2 = r.備考2;
            string chuiKouMoku3 = r.備考3;
            string chuiKouMoku4 = r.備考4;
            string chuiKouMoku5 = r.備考5;
            // The yearly greetings are joined in year order with no separator; a null year adds
            // nothing, because C# string concatenation treats null as empty.
            string hitokotoNengajo = r.一言年賀状2005年 + r.一言年賀状2006年 + r.一言年賀状2007年 +
                r.一言年賀状2008年 + r.一言年賀状2009年 + r.一言年賀状2010年 + r.一言年賀状2011年 +
                r.一言年賀状2012年 + r.一言年賀状2013年 + r.一言年賀状2014年 + r.一言年賀状2015年 +

                r.一言年賀状2016年 + r.一言年賀状2017年 + r.一言年賀状2018年 + r.一言年賀状2019年 + r.一言年賀状2020年;
            string hitokotoShotyuu = "";
            string hitokotoEmail = "";
            string hitokotoRekishi4 = "";
            string hitokotoRekishi5 = "";
            string hitokotoRekishi6 = "";
            var group = new ImportGroupPerson();
            group.No = "";
            group.分類000 = bunrui;
            group.分類010 = "";
            group.分類020 = "";
            group.分類030 = "";
            group.分類040 = "";
            group.分類050 = "";

            // The address and phone fields take whatever the jyuusyoKaijo selection above left in
            // these variables.
            group.郵便番号 = jyuusyoKaijoYubin;
            group.都道府県 = jyuusyoKaijoTodoufuken;
            group.市区町村 = jyuusyoKaijoShikuchouson;
            group.住所1 = jyuusyoKaijoJyuusyo1;
            group.住所2 = jyuusyoKaijoJyuusyo2;
            group.TEL1 = jyuusyoKaijoTEL1;
            group.TEL2 = jyuusyoKaijoTEL2;
            group.携帯電話 = jyuusyoKaijoKeitai;
            group.FAX = jyuusyoKaijoFax;
            group.TEL1memo = "";
            group.TEL2memo = "";
            group.携帯電話memo = "";
            group.FAXmemo = "";

            // The group carries the company URL and email, while the personal ones are kept in
            // 団体テキスト6.
            group.URL = URL会社;
            group.Email = Email会社;
            group.SNS = "";
            group.敬称 = keisyou;
            group.団体種別 = (jyuusyoKaijo == "会社" ? "団体" : "世帯");
            group.団体名 = dantai;
            group.団体名フリガナ = dantaikana;
            // Trim drops the joining space when one part is empty, e.g. mei "" and sei "X" give "
            // X" and then "X".
            group.代表姓名 = (mei + " " + sei).Trim();
            group.代表姓名フリガナ = (meikana + " " + seikana).Trim();
            group.連名1 = "";
            group.連名2 = "";
            group.連名3 = "";
            group.連名敬称1 = "";
            group.連名敬称2 = "";
            group.連名敬称3 = "";
            // The second department is appended after a space only when it is not empty, e.g. "A"
            // and "B" give "A B", and "A" and "" give "A".
            group.部署 = busyo1 + ((busyo2 != "") ? " " + busyo2 : "");
            group.役職 = yakusyokugakko;
            group.団体チェック1 = renrakuHyou;
            group.団体チェック2 = ankarete;
            group.団体チェック3 = zaseki;
            group.団体チェック4 = syochuMimai;
            group.団体チェック5 = kouzatokujyou;
            group.団体テキスト1 = "";
            group.団体テキスト2 = "";
            group.団体テキスト3 = "";
            group.団体テキスト4 = "";
            group.団体テキスト5 = "";
            // Fields without their own column are packed into one text as labelled lines separated
            // by CRLF, so they stay readable in a single field.
            group.団体テキスト6 = "■個人E-mail:" + Email + "\r\n■個人URL:" + URL + "\r\n■備考1:" + chuiKouMoku1 + "\r\n■備考2:" + chuiKouMoku2 + "\r\n■備考3:" + chuiKouMoku3 + "\r\n■備考4" + chuiKouMoku4 + "\r\n■備考5:" + chuiKouMoku5 + "\r\n■マーク6:" + karibashi + "\r\n■マーク7:" + mailHaishin + "\r\n■マーク8:" + godenRoyakuName + "\r\n■マーク9:" + maiku1 + "\r\n■マーク10:" + maiku2;
            // Memos and the concatenated greetings go into a second text field in the same
            // labelled, CRLF-separated form.
            group.団体テキスト7 = "■メモ:" + memo + "\r\n■メモ会社:" + kaijoMemo + "\r\n■年賀状一言:" + hitokotoNengajo + "\r\n■暑中見舞一言:" + hitokotoShotyuu + "\r\n■E-mail一言:" + hitokotoEmail + "\r\n■履歴4一言:" + hitokotoRekishi4 + "\r\n■履歴5一言:" + hitokotoRekishi5 + "\r\n■履歴6一言:" + hitokotoRekishi6;
            group.団体日付1 = "";
            group.団体日付2 = "";
            group.団体日付3 = "";
            group.団体数値1 = "";
            group.団体数値2 = "";
            group.団体数値3 = "";

            ImportGroupPerson InPersonOnly;

            // The representative becomes a person only if at least one personal field has content;
            // otherwise the row yields a group with no member from these fields.
            if (sei != "" || seikana != "" || mei != "" || meikana != "" || tanjyoubi != "" || sex != "" || ketueki != "" || nenrei != "" || kyusei != "")
            {
                InPersonOnly = new ImportGroupPerson
                {
                    姓 = mei,
                    姓フリガナ = meikana,
                    名 = sei,
                    名フリガナ = seikana,
                    個人誕生日 = tanjyoubi,
                    個人誕生月 = DateTime.TryParse(tanjyoubi, out var tanjyoubiDate) ? tanjyoubiDate.Month.ToString() : "",
                    性別 = ImportUtil.GetGender(sex),
                    個人テキスト1 = "■血液型:" + ketueki + "\r\n■年齢:" + nenrei + "\r\n■旧姓等:" + kyusei,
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
                    個人携帯電話 = ""
                };
                ImportPersonOnlyList.Add(InPersonOnly);
            }

            // A second person is created from the 連名1 columns when any of the listed fields has
            // content.
            if (rennmeiName != "" || rennmeiTanjyoubi != "" || rennmeiZokugara != "" || rennmeiKeisyou != "" || rennmeiKetueki != "" || rennmeiKyusei != "")
            {
                // The joint name is split by Get連名姓名, and elements 0 and 1 are used; the readings
                // stay empty because no reading column for this name is read.
                var arrrennmei = ImportUtil.Get連名姓名(rennmeiName);
                InPersonOnly = new ImportGroupPerson
                {
                    姓 = arrrennmei[0],
                    姓フリガナ = "",
                    名 = arrrennmei[1],
                    名フリガナ = "",
                    個人誕生日 = rennmeiTanjyoubi,
                    個人誕生月 = DateTime.TryParse(rennmeiTanjyoubi, out var rennmeiTanjyoubiDate) ? rennmeiTanjyoubiDate.Month.ToString() : "",
                    性別 = ImportUtil.GetGender(rennmeiSex),
                    個人テキスト1 = "■続柄:" + rennmeiZokugara + "\r\n■敬称:" + rennmeiKeisyou + "\r\n■血液型:" + rennmeiKetueki + "\r\n■旧姓等:" + rennmeiKyusei,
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
                    個人携帯電話 = ""
                };
                // The representative, when present, is always added before the joint-name person,
                // so ImportData numbers it first.
                ImportPersonOnlyList.Add(InPersonOnly);
            }
            // Only the group is returned; the persons reach the caller through the list passed by
            // ref.
            return group;
        }
    }
}
