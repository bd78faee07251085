/*
 * Fills postal-code and address fields of an InfoInterface record by querying two web lookup
 * services, one keyed by postal code and one by address text. The constructor resolves the five
 * term names and at once runs PrePostalCode処理. Constructing a PostalHelper therefore reads the
 * record, may block on network calls and may open a modal PostalCodeView. Which lookup runs
 * depends on which of the postal code and prefecture fields is filled, and results are written
 * back through CoreUtil.SetParameter. Each static lookup has a list mode that only collects
 * candidates, and a single mode that resolves one result and asks the user through the dialog when
 * several match.
 */
using System.Collections.Generic;
using Prisarix.Core.Entity;
using Prisarix.Utilities.PostalCode;
using System;
using System.Linq;

namespace Prisarix.Utilities
{
    public class PostalHelper
    {
        /// <summary>
        /// Record that every instance method reads and writes; it is set once in the constructor.
        /// </summary>
        private InfoInterface infoAZ;

        /// <summary>
        /// Term names of the five fields, converted once from the constructor's strings and used
        /// for every read and write of the record.
        /// </summary>
        private Core.BaseTerm.TermNames postalCodeTermName;
        private Core.BaseTerm.TermNames prefectureTermName;
        private Core.BaseTerm.TermNames cityTermName;
        private Core.BaseTerm.TermNames address1TermName;
        private Core.BaseTerm.TermNames address2TermName;

        public PostalHelper(InfoInterface info, string postalCode, string prefecture, string city, string address1, string address2)
        {
            infoAZ = info;
            postalCodeTermName = Core.Utils.EntityUtils.ConvertStringToTermShortName(postalCode);
            prefectureTermName = Core.Utils.EntityUtils.ConvertStringToTermShortName(prefecture);
            cityTermName = Core.Utils.EntityUtils.ConvertStringToTermShortName(city);
            address1TermName = Core.Utils.EntityUtils.ConvertStringToTermShortName(address1);
            address2TermName = Core.Utils.EntityUtils.ConvertStringToTermShortName(address2);
            // Runs last so that all term names are set before the record is read.
            PrePostalCode処理();
        }

        /// <summary>
        /// Picks a direction from two fields only. Postal code filled with prefecture empty looks
        /// up the address, and the reverse looks up the postal code. Both filled opens the choice
        /// dialog, and both empty does nothing. City and address fields do not affect the choice.
        /// </summary>
        private void PrePostalCode処理()
        {
            string postalCodeValue = Core.Utils.EntityUtils.GetContentFromShortName(infoAZ, postalCodeTermName);
            string prefectureValue = Core.Utils.EntityUtils.GetContentFromShortName(infoAZ, prefectureTermName);
            if (postalCodeValue != "" && prefectureValue == "")
            {
                PostalCodeToAddress();
                return;
            }

            if (postalCodeValue == "" && prefectureValue != "")
            {
                AddressToPostalCode();
                return;
            }

            if (postalCodeValue != "" && prefectureValue != "")
            {
                OpenPostalCodeView();
                return;
            }
        }

        private void PostalCodeToAddress()
        {
            // 住所取得 returns null on failure or cancel, and SetAddressToField then leaves the record
            // unchanged.
            List<string> addressList = 住所取得(Core.Utils.EntityUtils.GetContentFromShortName(infoAZ, postalCodeTermName));
            SetAddressToField(addressList);
        }

        /// <summary>
        /// Expects at least three entries in the order prefecture, city, town area; address2 is not
        /// written here. Writes nothing when the list is null or all three entries are null or
        /// empty, so a lookup with no match keeps what the user typed.
        /// </summary>
        private void SetAddressToField(List<string> address)
        {
            if (address == null) return;
            if (string.IsNullOrEmpty(address[0]) && string.IsNullOrEmpty(address[1]) && string.IsNullOrEmpty(address[2])) return;
            Core.Utils.CoreUtil.SetParameter(prefectureTermName, infoAZ, address[0]);
            Core.Utils.CoreUtil.SetParameter(cityTermName, infoAZ, address[1]);
            Core.Utils.CoreUtil.SetParameter(address1TermName, infoAZ, address[2]);
        }

        private void AddressToPostalCode()
        {
            string prefecture = Core.Utils.EntityUtils.GetContentFromShortName(infoAZ, prefectureTermName);
            string city = Core.Utils.EntityUtils.GetContentFromShortName(infoAZ, cityTermName);
            string address1 = Core.Utils.EntityUtils.GetContentFromShortName(infoAZ, address1TermName);
            string address2 = Core.Utils.EntityUtils.GetContentFromShortName(infoAZ, address2TermName);
            // The four parts are joined without separators into one string, which is sent as the
            // address query.
            string result = 郵便番号取得(prefecture + city + address1 + address2);
            SetPostalCodeToFiled(result);
        }

        /// <summary>
        /// Null or empty means no result or a cancelled dialog, so the existing postal code is
        /// kept.
        /// </summary>
        private void SetPostalCodeToFiled(string postalCode)
        {
            if (string.IsNullOrEmpty(postalCode)) return;
            Core.Utils.CoreUtil.SetParameter(postalCodeTermName, infoAZ, postalCode);
        }

        private void OpenPostalCodeView()
        {
            string postalCodeText = Core.Utils.EntityUtils.GetContentFromShortName(infoAZ, postalCodeTermName);
            string prefecture = Core.Utils.EntityUtils.GetContentFromShortName(infoAZ, prefectureTermName);
            string city = Core.Utils.EntityUtils.GetContentFromShortName(infoAZ, cityTermName);
            string address1 = Core.Utils.EntityUtils.GetContentFromShortName(infoAZ, address1TermName);
            string address2 = Core.Utils.EntityUtils.GetContentFromShortName(infoAZ, address2TermName);

            // Both lookups run in list mode inside 郵便番号または住所, and the user picks the direction in
            // the dialog.
            ResultPostal result = 郵便番号または住所(postalCodeText, prefecture + city + address1 + address2);
            if (result == null) return;
            // Any type other than AddressToPostalCode is treated as an address choice.
            if (result.SelectedPostalType == SelectedPostalTypes.AddressToPostalCode)
            {
                SetPostalCodeToFiled(result.SelectedPostalCode);
                return;
            }
            SetAddressToField(result.SelectedAddress);
        }

        /// <summary>
        /// 郵便番号から住所を取得
        /// </summary>
        /// <param name="postalCode">入力済み郵便番号</param>
        /// <param name="isGetList">郵便番号リスト取得"ならtrue、住所を取得するならfalse</param>
        /// <param name="postalCodeItemList">郵便番号リスト取得する際に返却するリスト</param>
        /// <returns>リスト取得ならnull、住所取得ならList<string> 1列に都道府県、2列に市区町村、3列に町域</returns>

        public static List<string> 住所取得処理(string postalCode, bool isGetList, ref List<PostalCodeItem> postalCodeItemList)
        {
            // An empty code returns null without contacting the service in either mode, so a ref
            // list stays as the caller created it.
            if (postalCode == "") return null;
            TimedWebClient client = new TimedWebClient();
            // Caps each request at 2 seconds, replacing the 10-minute default that TimedWebClient
            // sets.
            var response = TimeSpan.FromSeconds(2);
            client.Timeout = (int)response.TotalMilliseconds;
            Newtonsoft.Json.Linq.JObject json;
            try
            {
                client.Encoding = System.Text.Encoding.UTF8;
                string html = client.DownloadString("https://zip-cloud.appspot.com/api/search?zipcode=" + postalCode);
                Console.Write(html);
                json = Newtonsoft.Json.Linq.JObject.Parse(html);
            }
            catch (Exception exception)
            {
                // Timeouts, network errors and invalid JSON all end here. The user sees an error
                // dialog, the caller gets null, and in list mode the ref list is left untouched.
                MessageEx.ShowErrorDialog("郵便番号から住所を取得できませんでした。", exception.Message);
                return null;
            }
            finally
            {
                // Runs on both the success and failure paths, so the client is released even after
                // the return in the catch.
                if (client is IDisposable)
                {
                    ((IDisposable)client).Dispose();
                }
            }

            List<PostalCodeItem> tempPostalCodeItemlist = new List<PostalCodeItem>();
            // Each result becomes a candidate with three address levels. Its reading is built from
            // kana2 and kana3 joined by a space and converted by KanaEx.ToZenkakuKana.
            foreach (var jobj in json["results"])
            {
                tempPostalCodeItemlist.Add(new PostalCodeItem
                {
                    Address1 = jobj["address1"].ToString(),
                    Address2 = jobj["address2"].ToString(),
                    Address3 = jobj["address3"].ToString(),
                    Furigana = Utilities.KanaEx.ToZenkakuKana(jobj["kana2"].ToString() + " " + jobj["kana3"].ToString())
                });
            }

            // List mode hands all candidates back through the ref parameter and returns null
            // without showing a dialog; 郵便番号または住所 relies on this.
            if (isGetList)
            {
                postalCodeItemList = tempPostalCodeItemlist;
                return null;
            }
            else
            {
                string 都道府県;
                string 市区町村;
                string 町域;
                // A results token whose text is empty yields three empty strings, which
                // SetAddressToField treats as nothing to write.
                if (json["results"].ToString() == "")
                {
                    都道府県 = "";
                    市区町村 = "";
                    町域 = "";
                }
                else if (json["results"].Count() > 1)
                {
                    // With several matches, the user picks one in a modal dialog preloaded with
                    // the candidates and the entered code.
                    var PostalCodeMain = new PostalCodeMain(PostalSelectTypes.PostalCodeToAddress) { AddressList = new System.Collections.ObjectModel.ObservableCollection<PostalCodeItem>(tempPostalCodeItemlist), PostalCodeInputed = postalCode };
                    var postalCodeView = new PostalCodeView(new PostalCodeViewModel(PostalCodeMain));
                    postalCodeView.ShowDialog();
                    // A false Result (cancel) returns null so nothing is written; otherwise the
                    // selected item's three levels are used.
                    if (PostalCodeMain.Result != false)
                    {
                        都道府県 = PostalCodeMain.SelectedAddress.Address1;
                        市区町村 = PostalCodeMain.SelectedAddress.Address2;
                        町域 = PostalCodeMain.SelectedAddress.Address3;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // Exactly one match is read straight from the JSON without a dialog.
                    var jobj = json["results"].First();
                    都道府県 = jobj["address1"].ToString();
                    市区町村 = jobj["address2"].ToString();
                    町域 = jobj["address3"].ToString();
                }
                // Three entries in the order prefecture, city, town area, matching the indexes
                // SetAddressToField reads.
                return new List<string> { 都道府県, 市区町村, 町域 };
            }
        }

        /// <summary>
        /// 郵便番号から住所を取得
        /// </summary>
        /// <param name="postalCode">郵便番号</param>
        /// <returns>住所リスト or null</returns>
        public static List<string> 住所取得(string postalCode)
        {
            // The list only fills the ref slot; single mode never assigns it.
            List<PostalCodeItem> postalCodeItemList = null;
            return 住所取得処理(postalCode, false, ref postalCodeItemList);
        }

        /// <summary>
        /// 住所から郵便番号を取得
        /// </summary>
        /// <param name="住所">都道府県,市区町村,町域,詳細の４要素のうち、詳細以外が入力されていることを確定する</param>
        /// <returns>郵便番号 or null</returns>
        public static string 郵便番号取得(string 住所)
        {
            // Single mode leaves the ref list null, and only the returned code matters.
            List<PostalCodeItem> postalCodeItemList = null;
            return 郵便番号取得処理(住所, false, ref postalCodeItemList);
        }

        /// <summary>
        /// 郵便番号、住所から郵便番号または住所を取得
        /// </summary>
        /// <param name="住所">都道府県,市区町村,町域,詳細の４要素のうち、詳細以外が入力されていることを確定する</param>
        /// <returns>ResultPostal or null</returns>
        public static ResultPostal 郵便番号または住所(string postalCode, string 住所)
        {
            // Lists start empty rather than null, so the dialog gets empty collections when a
            // lookup returns early or fails.
            List<PostalCodeItem> postalCodeItemList1 = new List<PostalCodeItem>();
            // The return values are ignored, because in list mode only the ref lists carry
            // results.
            郵便番号取得処理(住所, true, ref postalCodeItemList1);
            List<PostalCodeItem> postalCodeItemList2 = new List<PostalCodeItem>();
            住所取得処理(postalCode, true, ref postalCodeItemList2);
            // AddressList holds candidates found from the postal code and PostalCodeList holds
            // candidates found from the address, shown together in Both mode.
            var PostalCodeMain = new PostalCodeMain(PostalSelectTypes.Both) { AddressList = new System.Collections.ObjectModel.ObservableCollection<PostalCodeItem>(postalCodeItemList2), PostalCodeInputed = postalCode, PostalCodeList = new System.Collections.ObjectModel.ObservableCollection<PostalCodeItem>(postalCodeItemList1), AddressInputed = 住所 };
            var postalCodeView = new PostalCodeView(new PostalCodeViewModel(PostalCodeMain));
            postalCodeView.ShowDialog();
            // Cancelling returns null, and the caller then writes nothing.
            if (PostalCodeMain.Result == false) return null;
            ResultPostal result = new ResultPostal();
            // SelectedButton "0" means the user chose an address; any other value is taken as a
            // postal code choice.
            if (PostalCodeMain.SelectedButton == "0")
            {
                // With no selected address the three entries are null, and SetAddressToField then
                // skips the write.
                string 都道府県 = PostalCodeMain.SelectedAddress?.Address1;
                string 市区町村 = PostalCodeMain.SelectedAddress?.Address2;
                string 町域 = PostalCodeMain.SelectedAddress?.Address3;
                result.SelectedAddress.Add(都道府県);
                result.SelectedAddress.Add(市区町村);
                result.SelectedAddress.Add(町域);
                result.SelectedPostalType = SelectedPostalTypes.PostalCodeToAddress;
            }
            else
            {
                result.SelectedPostalType = SelectedPostalTypes.AddressToPostalCode;
                // May be null when no postal code was selected; SetPostalCodeToFiled ignores null.
                result.SelectedPostalCode = PostalCodeMain.SelectedPostalCode?.PostalCode;
            }
            return result;
        }

        /// <summary>
        /// 住所から郵便番号を取得
        /// </summary>
        /// <param name="isGetList">郵便番号リスト取得"ならtrue、郵便番号を取得するならfalse</param>
        /// <param name="postalCodeItemList">郵便番号リスト取得する際に返却するリスト</param>
        /// <returns>郵便番号 or null</returns>
        public static string 郵便番号取得処理(string 住所, bool isGetList, ref List<PostalCodeItem> postalCodeItemList)
        {
            // An empty address returns null before any request is made.
            if (住所 == "") return null;
            TimedWebClient client = new TimedWebClient();
            var response = TimeSpan.FromSeconds(2);
            client.Timeout = (int)response.TotalMilliseconds;
            Newtonsoft.Json.Linq.JObject json;
            try
            {
                client.Encoding = System.Text.Encoding.UTF8;
                // Failure handling follows 住所取得処理: an error dialog, then null.
                string html = client.DownloadString("http://zipcoda.net/api?address=" + 住所);
                Console.Write(html);
                json = Newtonsoft.Json.Linq.JObject.Parse(html);
            }
            catch (Exception exception)
            {
                MessageEx.ShowErrorDialog("住所から郵便番号を取得できませんでした。", exception.Message);
                return null;
            }
            finally
            {
                if (client is IDisposable)
                {
                    ((IDisposable)client).Dispose();
                }
            }

            List<PostalCodeItem> tempPostalCodeItemlist = new List<PostalCodeItem>();
            // Each item's components array is read by position. Index 0 becomes Address1 and index
            // 1 becomes Address2, and every component from index 2 on is concatenated into
            // Address3, with null entries adding nothing.
            foreach (var jobj in json["items"])
            {
                int count = jobj["components"].Count();
                string address = "";
                for (int i = 2; i < count; i++)
                {
                    address += jobj["components"][i]?.ToString();
                }
                // A hyphen goes after the third character, e.g. 1000001 becomes 100-0001.
                string 郵便番号 = jobj["zipcode"].ToString().Insert(3, "-");

                tempPostalCodeItemlist.Add(new PostalCodeItem
                {
                    PostalCode = 郵便番号,
                    Address1 = jobj["components"][0].ToString(),
                    Address2 = jobj["components"][1].ToString(),
                    Address3 = address
                });
            }

            // List mode returns an empty string, unlike the null from 住所取得処理, and shows no dialog.
            if (isGetList)
            {
                postalCodeItemList = tempPostalCodeItemlist;
                return "";
            }
            else
            {
                string 郵便番号;
                if (json["items"].ToString() == "")
                {
                    郵便番号 = "";
                }
                else if (json["items"].Count() > 1)
                {
                    // With exactly two items, the one with a non-empty Address3 wins when the
                    // other's is empty. For example, Address3 values "X" and "" give the first
                    // item's code. When both are empty or both are filled, the result is an empty
                    // string, which the caller treats as no result.
                    if (tempPostalCodeItemlist.Count() == 2)
                    {
                        if (tempPostalCodeItemlist[0].Address3 != "" && tempPostalCodeItemlist[1].Address3 == "")
                        {
                            郵便番号 = tempPostalCodeItemlist[0].PostalCode;
                        }
                        else if (tempPostalCodeItemlist[0].Address3 == "" && tempPostalCodeItemlist[1].Address3 != "")
                        {
                            郵便番号 = tempPostalCodeItemlist[1].PostalCode;
                        }
                        else
                        {
                            郵便番号 = "";
                        }
                    }
                    else
                    {
                        // Three or more items open the dialog, and a cancel returns null.
                        var PostalCodeMain = new PostalCodeMain(PostalSelectTypes.AddressToPostalCode) { PostalCodeList = new System.Collections.ObjectModel.ObservableCollection<PostalCodeItem>(tempPostalCodeItemlist), AddressInputed = 住所 };
                        var postalCodeView = new PostalCodeView(new PostalCodeViewModel(PostalCodeMain));
                        postalCodeView.ShowDialog();
                        if (PostalCodeMain.Result != false)
                        {
                            郵便番号 = PostalCodeMain.SelectedPostalCode.PostalCode;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
                else if (json["items"].Count() > 0)
                {
                    // A single item takes the raw zipcode and adds the hyphen only when it is
                    // longer than three characters.
                    郵便番号 = (string)json["items"].First()["zipcode"];
                    郵便番号 = 郵便番号.Length > 3 ? 郵便番号.Insert(3, "-") : 郵便番号;
                }
                else
                {
                    // No items gives null.
                    郵便番号 = null;
                }
                return 郵便番号;
            }
        }

        /// <summary>
        /// WebClientのタイムアウト対応
        /// </summary>
        public class TimedWebClient : System.Net.WebClient
        {
            /// <summary>
            /// Timeout in milliseconds, applied to each WebRequest the client creates.
            /// </summary>
            public int Timeout { get; set; }

            public TimedWebClient() : base()
            {
                // The default is 600000 ms (ten minutes) and applies unless the caller sets
                // Timeout.
                this.Timeout = 600000;
            }

            /// <summary>
            /// Requests made by WebClient methods such as DownloadString pass through here, so the
            /// timeout reaches the underlying request.
            /// </summary>
            protected override System.Net.WebRequest GetWebRequest(Uri address)
            {
                System.Net.WebRequest request = base.GetWebRequest(address);
                request.Timeout = this.Timeout;
                return request;
            }
        }
    }
}
