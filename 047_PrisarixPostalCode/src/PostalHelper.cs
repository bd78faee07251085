/*
 * Fills an entity's postal-code and address fields as soon as the helper is constructed. It reads
 * the current field values and, depending on which ones are filled, does one of three things. It
 * looks up an address from the postal code, looks up a postal code from the address, or, when both
 * are present, offers both lookups in one dialog. Each direction uses either the postal API
 * through JapanPostApiHelper or an external JSON service, as chosen in the user settings, and both
 * sources yield PostalCodeItem lists. One row is applied directly, several rows open
 * PostalCodeView for a choice, and the result is written through CoreUtil.SetParameter. Lookup
 * failures show an error dialog and yield an empty list, so nothing is written.
 */
using Prisarix.Core.Entity;
using DryIoc;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using static System.Net.Mime.MediaTypeNames;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Prisarix.Core.Utils;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.PostalCode.JapanPostAPIHelper;
using Prisarix.Core.BaseTerm;

namespace Prisarix.PostalCode
{
    /// <summary>
    /// Tells PostalCodeMain which lookup the dialog offers. Both is used only when the postal code
    /// and the prefecture were both filled.
    /// </summary>
    public enum PostalSelectTypes
    {
        PostalCodeToAddress,
        AddressToPostalCode,
        Both
    }

    /// <summary>
    /// Records which lookup the user picked in the combined dialog. OpenPostalCodeViewAsync uses it
    /// to decide whether to write the postal code or the address.
    /// </summary>
    public enum SelectedPostalTypes
    {
        PostalCodeToAddress,
        AddressToPostalCode
    }

    public class PostalHelper
    {
        /// <summary>
        /// Resolved from the container when the object is created, so the container must be set up
        /// before any PostalHelper is constructed.
        /// </summary>
        readonly IJapanPostApiHelperFactory _japanPostApiHelperFactory = ContainerLocator.Container.Resolve<IJapanPostApiHelperFactory>();
        readonly UserSettingMain _userSettingMain = ContainerLocator.Container.Resolve<UserSettingMain>();
        /// <summary>
        /// Adds a settable timeout to WebClient. GetWebRequest copies Timeout onto every request it
        /// creates. Both external lookups replace the 600000 ms (ten minute) default with 2
        /// seconds.
        /// </summary>
        public class TimedWebClient : WebClient
        {
            public int Timeout { get; set; }

            public TimedWebClient()
            {
                this.Timeout = 600000;
            }

            protected override WebRequest GetWebRequest(Uri address)
            {
                WebRequest wr = base.GetWebRequest(address);
                wr.Timeout = this.Timeout;
                return wr;
            }
        }

        /// <summary>
        /// Address parts written back into the prefecture, city and address1 fields. New instances
        /// start with empty strings rather than null.
        /// </summary>
        public class SelectedAddress
        {
            public string Prefecture { get; set; } = "";
            public string City { get; set; } = "";
            public string Town { get; set; } = "";
        }

        readonly InfoInterface infoAZ;
        /// <summary>
        /// Field short names are resolved once from the constructor arguments, and every read and
        /// write below goes through them.
        /// </summary>
        readonly TermNames postalCodeTermName;
        readonly TermNames prefectureTermName;
        readonly TermNames cityTermName;
        readonly TermNames address1TermName;
        readonly TermNames address2TermName;
        /// <summary>
        /// Stays null unless at least one lookup direction is set to the postal API when the
        /// constructor runs.
        /// </summary>
        JapanPostApiHelper japanPostApiHelper;

        /// <summary>
        /// All of the helper's work happens here. The API helper is built only if a direction needs
        /// it, and then the field check and lookup start immediately.
        /// </summary>
        public PostalHelper(InfoInterface info, string postalCode, string prefecture, string city, string address1, string address2)
        {
            infoAZ = info;
            postalCodeTermName = EntityUtils.ConvertStringToTermShortName(postalCode);
            prefectureTermName = EntityUtils.ConvertStringToTermShortName(prefecture);
            cityTermName = EntityUtils.ConvertStringToTermShortName(city);
            address1TermName = EntityUtils.ConvertStringToTermShortName(address1);
            address2TermName = EntityUtils.ConvertStringToTermShortName(address2);

            if (_userSettingMain.UserSetting.PostalCodeToAddressType == PostalCodeToAddressTypes.JapanPostAPI ||
                _userSettingMain.UserSetting.AddressToPostalCodeType == AddressToPostalCodeTypes.JapanPostAPI)
            {
                InitialzeApi();
            }
            // This call is not awaited, so it runs synchronously until its first pending await.
            // With the external service, which is synchronous, the whole lookup, dialogs included,
            // finishes before the constructor returns. With the postal API, the work continues
            // after the HTTP call completes.
            PrePostalCode処理();
        }

        /// <summary>
        /// Credentials come from the user settings at this moment. If the factory returns another
        /// IJapanPostApiHelper type, the cast gives null and no client is initialized.
        /// </summary>
        private void InitialzeApi()
        {
            var clientId = _userSettingMain.UserSetting.JPAPIClientId;
            var secretKey = _userSettingMain.UserSetting.JPAPISecretKey;
            var ipAddress = _userSettingMain.UserSetting.JPAPIIPAddress;
            japanPostApiHelper = _japanPostApiHelperFactory.Create(clientId, secretKey, ipAddress) as JapanPostApiHelper;
            japanPostApiHelper?.InitializeClient();
        }

        /// <summary>
        /// Only the postal code and the prefecture decide the action; city and address1 are
        /// ignored. A postal code without a prefecture fills the address. A prefecture without a
        /// postal code fills the postal code. Both filled opens the combined dialog, and both empty
        /// does nothing.
        /// </summary>
        private async Task PrePostalCode処理()
        {
            try
            {
                var postalCode = EntityUtils.GetContentFromShortName(infoAZ, postalCodeTermName);
                var prefecture = EntityUtils.GetContentFromShortName(infoAZ, prefectureTermName);
                // 郵便番号入力して、住所なしの場合、郵便番号から住所を補完
                if (postalCode != "" && prefecture == "")
                {
                    await PostalCodeToAddressAsync();
                }
                // 住所入力して、郵便番号なしの場合、住所から郵便番号を補完
                else if (postalCode == "" && prefecture != "")
                {
                    await AddressToPostalCodeAsync();
                }
                // 両方セットされている場合、郵便番号と住所を確認
                else if (postalCode != "" && prefecture != "")
                {
                    await OpenPostalCodeViewAsync();
                }
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("郵便番号の処理でエラーが発生しました。" + ex.Message);
                // The user sees the message, and the exception is still rethrown, so the returned
                // task faults too.
                throw;
            }
        }

        #region 郵便番号⇒住所
        /// <summary>
        /// Finds the address for the current postal code. If city or address1 already hold text, it
        /// asks before overwriting, and anything but OK leaves every field unchanged.
        /// </summary>
        private async Task PostalCodeToAddressAsync()
        {
            try
            {
                var postalCode = EntityUtils.GetContentFromShortName(infoAZ, postalCodeTermName);
                var address = await SelectorGetAddressFromPostalCodeAsync(postalCode);
                var city = EntityUtils.GetContentFromShortName(infoAZ, cityTermName);
                var address1 = EntityUtils.GetContentFromShortName(infoAZ, address1TermName);
                if (!string.IsNullOrEmpty(city) || !string.IsNullOrEmpty(address1))
                {
                    // address is null if the picker was cancelled. The prompt then shows an empty
                    // proposal, and SetAddressToField ignores a null address if the user confirms.
                    if (MessageEx.ShowQuestionOKCancelDialog($"「{city}{address1}」が既に入力されています。代わりに、\r\n「{address?.Prefecture}{address?.City}{address?.Town}」\r\nをセットしますか？") != MessageBoxResult.OK)
                    {
                        return;
                    }
                }
                SetAddressToField(address);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes all three parts or none. A null address, or one whose parts are all empty, leaves
        /// the fields untouched, so a failed lookup never clears user input. A partly empty address
        /// still overwrites all three fields, including with empty values.
        /// </summary>
        private void SetAddressToField(SelectedAddress address)
        {
            if (address == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(address.Prefecture) &&
                string.IsNullOrEmpty(address.City) &&
                string.IsNullOrEmpty(address.Town))
            {
                return;
            }
            CoreUtil.SetParameter(prefectureTermName, infoAZ, address.Prefecture);
            CoreUtil.SetParameter(cityTermName, infoAZ, address.City);
            // The town part goes into address1; address2 is never written by this helper.
            CoreUtil.SetParameter(address1TermName, infoAZ, address.Town);
        }
        #endregion

        #region 住所⇒郵便番号
        /// <summary>
        /// Searches with prefecture, city and address1 only; address2 is not part of the search.
        /// The chosen code is written if one was found.
        /// </summary>
        private async Task AddressToPostalCodeAsync()
        {
            try
            {
                var prefecture = EntityUtils.GetContentFromShortName(infoAZ, prefectureTermName);
                var city = EntityUtils.GetContentFromShortName(infoAZ, cityTermName);
                var address1 = EntityUtils.GetContentFromShortName(infoAZ, address1TermName);
                var postalCode = await SelectorGetPostalCodeFromAddressAsync(prefecture, city, address1);
                SetPostalCodeToFiled(postalCode);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void SetPostalCodeToFiled(string postalCode)
        {
            // Null means the picker was cancelled and empty means no match; in both cases the
            // existing field is kept.
            if (string.IsNullOrEmpty(postalCode))
            {
                return;
            }
            CoreUtil.SetParameter(postalCodeTermName, infoAZ, postalCode);
        }
        #endregion

        #region 郵便番号と住所入力済みの場合の処理
        /// <summary>
        /// Both fields are already filled, so both lookups run and the user picks in one dialog
        /// which result to apply. A null result, meaning cancel, changes nothing.
        /// </summary>
        private async Task OpenPostalCodeViewAsync()
        {
            var postalCode = EntityUtils.GetContentFromShortName(infoAZ, postalCodeTermName);
            var prefecture = EntityUtils.GetContentFromShortName(infoAZ, prefectureTermName);
            var city = EntityUtils.GetContentFromShortName(infoAZ, cityTermName);
            var address1 = EntityUtils.GetContentFromShortName(infoAZ, address1TermName);
            var address2 = EntityUtils.GetContentFromShortName(infoAZ, address2TermName);
            var resultPostal = await GetPostalCodeOrAddressAsync(postalCode, prefecture, city, address1, address2);
            if (resultPostal != null)
            {
                if (resultPostal.SelectedPostalType == SelectedPostalTypes.AddressToPostalCode)
                {
                    SetPostalCodeToFiled(resultPostal.SelectedPostalCode);
                }
                else
                {
                    SetAddressToField(resultPostal.SelectedAddress);
                }
            }
        }

        /// <summary>
        /// Each list comes from the source configured for its own direction, so one list may come
        /// from the postal API and the other from the external service. address2 appears only in
        /// the displayed input text.
        /// </summary>
        private async Task<ResultPostal> GetPostalCodeOrAddressAsync(string postalCode, string prefecture, string city, string address1, string address2)
        {
            List<PostalCodeItem> postalCodeList = new List<PostalCodeItem>();
            if (_userSettingMain.UserSetting.AddressToPostalCodeType == AddressToPostalCodeTypes.JapanPostAPI)
            {
                postalCodeList = await GetPostalCodeListFromAddressOnPostalAPIAsync(prefecture, city, address1);
            }
            else
            {
                postalCodeList = GetPostalCodeListFromAddressOnExternalAPI(prefecture, city, address1);
            }
            List<PostalCodeItem> addressList;
            if (_userSettingMain.UserSetting.PostalCodeToAddressType == PostalCodeToAddressTypes.JapanPostAPI)
            {
                addressList = await GetAddressListFromPostalCodeOnPostalAPIAsync(postalCode);
            }
            else
            {
                addressList = GetAddressListFromPostalCodeOnExternalAPI(postalCode);
            }

            PostalCodeMain postalMain = new PostalCodeMain(PostalSelectTypes.Both)
            {
                AddressList = new ObservableCollection<PostalCodeItem>(addressList),
                PostalCodeInputed = postalCode,
                PostalCodeList = new ObservableCollection<PostalCodeItem>(postalCodeList),
                AddressInputed = prefecture + city + address1 + address2
            };
            PostalCodeView pstView = new PostalCodeView(new PostalCodeViewModel(postalMain));
            pstView.ShowDialog();

            ResultPostal result;
            // Result false means the dialog closed without confirming. Returning null tells the
            // caller to leave the fields alone.
            if (postalMain.Result == false)
            {
                return null;
            }
            else
            {
                result = new ResultPostal();
                // A value of "0" takes the picked address row; any other value takes the picked
                // postal-code row.
                if (postalMain.SelectedButton == "0")
                {
                    // Address1 to Address3 hold prefecture, city and town, the order both list
                    // builders use. A missing selection gives empty parts, which SetAddressToField
                    // then ignores.
                    var pref = postalMain.SelectedAddress?.Address1;
                    var city1 = postalMain.SelectedAddress?.Address2;
                    var address = postalMain.SelectedAddress?.Address3;
                    result.SelectedAddress.Prefecture = pref ?? "";
                    result.SelectedAddress.City = city1 ?? "";
                    result.SelectedAddress.Town = address ?? "";
                    result.SelectedPostalType = SelectedPostalTypes.PostalCodeToAddress;
                }
                else
                {
                    // A missing selection gives an empty code, which SetPostalCodeToFiled ignores.
                    result.SelectedPostalCode = postalMain.SelectedPostalCode?.PostalCode ?? "";
                    result.SelectedPostalType = SelectedPostalTypes.AddressToPostalCode;
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 郵便番号を住所に補完 （画面が開いた後に実行する）
        /// </summary>
        /// <param name="postalCode"></param>
        /// <returns></returns>
        private async Task<SelectedAddress> SelectorGetAddressFromPostalCodeAsync(string postalCode)
        {
            // Picks the source from the setting and lets SelectAddress reduce the list. The result
            // is null only if the picker is cancelled, and has empty parts if nothing was found.
            try
            {
                List<PostalCodeItem> addressList;
                if (_userSettingMain.UserSetting.PostalCodeToAddressType == PostalCodeToAddressTypes.JapanPostAPI)
                {
                    addressList = await GetAddressListFromPostalCodeOnPostalAPIAsync(postalCode);
                    return SelectAddress(postalCode, addressList);
                }
                return SelectAddress(postalCode, GetAddressListFromPostalCodeOnExternalAPI(postalCode));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Queries the external service with the postal code as entered and a 2-second timeout.
        /// Empty input returns an empty list without making a request. A download or parse failure
        /// shows an error and returns the empty list.
        /// </summary>
        private List<PostalCodeItem> GetAddressListFromPostalCodeOnExternalAPI(string postalCode)
        {
            List<PostalCodeItem> addresslist = new List<PostalCodeItem>();
            if (postalCode == "")
            {
                return addresslist;
            }

            var client = new TimedWebClient();
            // TimeSpan.FromSeconds(2) gives 2000 ms, which TimedWebClient applies to the
            // underlying WebRequest.
            client.Timeout = (int)(TimeSpan.FromSeconds(2)).TotalMilliseconds;
            JObject? jObj;
            try
            {
                client.Encoding = Encoding.UTF8;
                jObj = JObject.Parse(client.DownloadString("https://zip-cloud.appspot.com/api/search?zipcode=" + postalCode)); //郵便番号検索
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("外部APIを利用して、郵便番号から住所を取得できませんでした。", ex.Message);
                return addresslist;
            }
            finally
            {
                // Runs on both success and failure; the parsed JObject does not depend on the
                // client and stays usable afterwards.
                client?.Dispose();
            }
            // address1 to address3 of each result become prefecture, city and town. The furigana
            // joins kana2 and kana3 with a space, without the prefecture kana, and passes the
            // result through KanaEx.ToZenkakuKana.
            foreach (var result in jObj["results"])
            {
                if (result != null)
                {
                    addresslist.Add(new PostalCodeItem()
                    {
                        Address1 = result["address1"].ToString(),
                        Address2 = result["address2"].ToString(),
                        Address3 = result["address3"].ToString(),
                        Furigana = KanaEx.ToZenkakuKana(result["kana2"].ToString() + " " + result["kana3"].ToString())
                    });
                }
            }

            return addresslist;
        }

        /// <summary>
        /// Passes the postal code through OtherUtils.GetdigitFromString, and an empty result means
        /// no request is made. Errors from either retry attempt reach the catch, which shows a
        /// single dialog and returns the list as built so far.
        /// </summary>
        private async Task<List<PostalCodeItem>> GetAddressListFromPostalCodeOnPostalAPIAsync(string postalCode)
        {
            var addressList = new List<PostalCodeItem>();
            try
            {
                var postalCodeDigits = OtherUtils.GetdigitFromString(postalCode);
                if (postalCodeDigits == "")
                {
                    return addressList;
                }
                List<AddressData1>? addresslist =
                    (await japanPostApiHelper?.SearchCodeWithRetryAsync(postalCodeDigits)).addresses?.ToList();
                foreach (var result in addresslist)
                {
                    addressList.Add(new PostalCodeItem()
                    {
                        Address1 = result.pref_name ?? "",
                        Address2 = result.city_name ?? "",
                        Address3 = result.town_name ?? "",
                        Furigana = result.pref_kana + result.city_kana + result.town_kana,
                    });
                }
                return addressList;
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("ゆうびんAPIを利用して、郵便番号から住所を取得できませんでした。", ex.Message);
                return addressList;
            }
        }

        /// <summary>
        /// Reduces the list to one address. An empty or null list gives an address with empty
        /// parts, which SetAddressToField skips. Exactly one row is taken as is. Two or more rows
        /// open PostalCodeView in postal-code-to-address mode, and null is returned only when that
        /// picker is cancelled.
        /// </summary>
        private SelectedAddress? SelectAddress(string postalCode, List<PostalCodeItem> addressList)
        {
            string address1;
            string address2;
            string address3;
            if (addressList == null || addressList.Count == 0)
            {
                address1 = "";
                address2 = "";
                address3 = "";
            }
            else if (addressList.Count > 1)
            {
                PostalCodeMain postalMain = new PostalCodeMain(PostalSelectTypes.PostalCodeToAddress)
                {
                    AddressList = new ObservableCollection<PostalCodeItem>(addressList),
                    PostalCodeInputed = postalCode
                };
                PostalCodeView pstView = new PostalCodeView(new PostalCodeViewModel(postalMain));
                pstView.ShowDialog();
                if (postalMain.Result == false)
                {
                    return null;
                }
                // Relies on the dialog setting SelectedAddress whenever Result is true.
                address1 = postalMain.SelectedAddress.Address1;
                address2 = postalMain.SelectedAddress.Address2;
                address3 = postalMain.SelectedAddress.Address3;
            }
            else
            {
                var addressInfo = addressList.First();
                address1 = addressInfo.Address1;
                address2 = addressInfo.Address2;
                address3 = addressInfo.Address3;
            }
            return new SelectedAddress() { Prefecture = address1, City = address2, Town = address3 };
        }

        #region 住所から郵便番号取得

        /// <summary>
        /// Mirrors the address direction: the source comes from the setting, and SelectPostalCode
        /// decides among the results. The joined address string is used only as display text in the
        /// picker.
        /// </summary>
        private async Task<string?> SelectorGetPostalCodeFromAddressAsync(string prefecture, string city, string address1)
        {
            try
            {
                string address = prefecture + city + address1;
                if (_userSettingMain.UserSetting.AddressToPostalCodeType == AddressToPostalCodeTypes.JapanPostAPI)
                {
                    var postalCodeList = await GetPostalCodeListFromAddressOnPostalAPIAsync(prefecture, city, address1);
                    return SelectPostalCode(address, postalCodeList);
                }
                var postalCodeList1 = GetPostalCodeListFromAddressOnExternalAPI(prefecture, city, address1);
                return SelectPostalCode(address, postalCodeList1);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Joins prefecture, city and address1 into one string for the query, with a 2-second
        /// timeout. Empty input skips the request, and failures show an error and yield an empty
        /// list.
        /// </summary>
        private List<PostalCodeItem> GetPostalCodeListFromAddressOnExternalAPI(string prefecture, string city, string address1)
        {
            string address = prefecture + city + address1;
            List<PostalCodeItem> postalCodeList = new List<PostalCodeItem>();
            if (address == "")
            {
                return postalCodeList;
            }

            var client = new TimedWebClient();
            client.Timeout = (int)(TimeSpan.FromSeconds(2)).TotalMilliseconds;
            JObject? jObj;
            try
            {
                client.Encoding = Encoding.UTF8;
                jObj = JObject.Parse(client.DownloadString("http://zipcoda.net/api?address=" + address)); //住所検索
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("外部APIを利用して、住所から郵便番号を取得できませんでした。", ex.Message);
                return postalCodeList;
            }
            finally
            {
                client?.Dispose();
            }
            foreach (var result in jObj["items"])
            {
                if (result != null)
                {
                    // components[0] becomes Address1 and components[1] becomes Address2. Every
                    // component from index 2 on is concatenated into Address3, so five components
                    // give Address3 = components[2] + [3] + [4].
                    int lg = result["components"].Count();
                    string address3 = "";
                    for (int i = 2; i < lg; i++)
                    {
                        address3 += result["components"][i]?.ToString();
                    }
                    // Hyphenates by inserting '-' after the third character, so 1234567 becomes
                    // 123-4567.
                    string hyphenatedPostalCode = result["zipcode"].ToString().Insert(3, "-");
                    postalCodeList.Add(new PostalCodeItem()
                    {
                        PostalCode = hyphenatedPostalCode,
                        Address1 = result["components"][0].ToString(),
                        Address2 = result["components"][1].ToString(),
                        Address3 = address3,
                    });
                }
            }
            return postalCodeList;
        }

        /// <summary>
        /// Sends the three parts as separate fields, and no request is made when all of them are
        /// empty. Each zip_code gets '-' after its third character, and a null zip_code gives an
        /// empty PostalCode.
        /// </summary>
        private async Task<List<PostalCodeItem>> GetPostalCodeListFromAddressOnPostalAPIAsync(string prefecture, string city, string address1)
        {
            var postalCodeList = new List<PostalCodeItem>();
            try
            {
                if (string.IsNullOrEmpty(prefecture + city + address1))
                {
                    return postalCodeList;
                }
                List<AddressData2>? addresslist =
                    (await japanPostApiHelper?.AddressZipWithRetryAsync(prefecture, city, address1)).addresses?.ToList();
                foreach (var result in addresslist)
                {
                    postalCodeList.Add(new PostalCodeItem()
                    {
                        PostalCode = result.zip_code?.Insert(3, "-") ?? "",
                        Address1 = result.pref_name ?? "",
                        Address2 = result.city_name ?? "",
                        Address3 = result.town_name ?? "",
                        Furigana = result.pref_kana + result.city_kana + result.town_kana,
                    });
                }
                return postalCodeList;
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("ゆうびんAPIを利用して、住所から郵便番号を取得できませんでした。", ex.Message);
                return postalCodeList;
            }
        }

        /// <summary>
        /// Chooses one code. An empty list gives "". One row is taken, with a hyphen added if
        /// needed. With more rows the picker opens, except in the two-row case handled below. Null
        /// is returned only when the picker is cancelled.
        /// </summary>
        private string? SelectPostalCode(string address, List<PostalCodeItem> postalCodeList)
        {
            string postalCode = "";
            if (postalCodeList == null || postalCodeList.Count == 0)
            {
                postalCode = "";
            }
            else if (postalCodeList.Count > 1)
            {
                bool hasSelected = false;
                if (postalCodeList.Count == 2)
                {
                    // When exactly two rows come back and only one has a town part, that row is
                    // taken without asking. For example, a city-wide entry with empty Address3
                    // loses to the specific town. If both or neither have a town, the picker
                    // opens.
                    if (postalCodeList[0].Address3 != "" && postalCodeList[1].Address3 == "")
                    {
                        hasSelected = true;
                        postalCode = postalCodeList[0].PostalCode;
                    }
                    else if (postalCodeList[0].Address3 == "" && postalCodeList[1].Address3 != "")
                    {
                        hasSelected = true;
                        postalCode = postalCodeList[1].PostalCode;
                    }
                }
                if (!hasSelected)
                {
                    PostalCodeMain postalMain = new PostalCodeMain(PostalSelectTypes.AddressToPostalCode)
                    {
                        PostalCodeList = new ObservableCollection<PostalCodeItem>(postalCodeList),
                        AddressInputed = address
                    };
                    PostalCodeView pstView = new PostalCodeView(new PostalCodeViewModel(postalMain));
                    pstView.ShowDialog();
                    if (postalMain.Result == false)
                    {
                        return null;
                    }
                    // Relies on the dialog setting SelectedPostalCode whenever Result is true.
                    postalCode = postalMain.SelectedPostalCode.PostalCode;
                }
            }
            else if (postalCodeList.Count > 0)
            {
                postalCode = postalCodeList.First().PostalCode;
                // Adds the hyphen only if it is missing: "1234567" becomes "123-4567", while
                // "123-4567" stays as it is. Codes of three characters or fewer are left
                // unchanged.
                postalCode = (postalCode.Length > 3 && postalCode[3] != '-') ? postalCode.Insert(3, "-") : postalCode;
            }
            return postalCode;
        }
        #endregion
    }
}
