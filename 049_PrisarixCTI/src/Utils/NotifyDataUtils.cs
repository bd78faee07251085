/*
 * Builds NotifyData records for an incoming call and expands their fields into text templates.
 * GetListFromExternalList finds the caller in the external contact list and yields one record per
 * matching contact. GetUnRegisteredTelNotifyData covers callers with no match, and
 * GetTryingNotifyData returns a fixed sample. ReplaceOpenString then fills a template's
 * placeholders from any of these records. PhoneUtils supplies display forms of numbers, and
 * ISettingManager supplies the click action for unknown callers.
 */
using Prisarix.CTI.Interface;
using Prisarix.CTIComunication;
using Prisarix.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Prisarix.CTI.Utils;

internal class NotifyDataUtils
{
    public NotifyDataUtils(ISettingManager settingManager,IExternalDataFactory externalData, PhoneUtils phoneUtils)
    {
        _settingManager = settingManager;
        _externalData = externalData;
        _phoneUtils = phoneUtils;
    }

    readonly ISettingManager _settingManager;
    readonly IExternalDataFactory _externalData;
    readonly PhoneUtils _phoneUtils;

    internal string ReplaceOpenString(string str, NotifyData data, string receiverTel, string receiverTitle, int serialNumber)
    {
        // Now is read once, so every date and time placeholder in one template shows the same
        // instant.
        DateTime Now = DateTime.Now;
        int counter = serialNumber;

        // The replacements run in order on the same string, so a field value that itself contains
        // a placeholder such as {Date} is expanded by a later step. A null field removes its
        // placeholder, because string.Replace treats a null replacement as empty.
        str = str.Replace("{Tel}", data.Tel);
        str = str.Replace("{FormedTel}", data.FormedTel);
        str = str.Replace("{No}", data.Value3);
        str = str.Replace("{Name}", data.Value1);
        str = str.Replace("{Group}", data.Value2);
        str = str.Replace("{Category}", data.Value4);

        // Value5 is dereferenced here, so it must not be null. Line breaks become spaces, and the
        // URL form then percent-encodes those spaces as %20.
        str = str.Replace("{Address}", data.Value5.Replace("\r\n", " "));
        str = str.Replace("{AddressURL}", Uri.EscapeDataString(data.Value5.Replace("\r\n", " ")));

        str = str.Replace("{ReceiverTel}",receiverTel);
        str = str.Replace("{ReceiverTitle}", receiverTitle);

        str = str.Replace("{Ex1}", data.Ex1);
        str = str.Replace("{Date}", Now.ToString("yyyyMMdd"));
        str = str.Replace("{DateTime}", Now.ToString("yyyyMMdd_HHmmss"));
        // These single-letter formats follow the current culture, except O, R, s and u, which have
        // fixed layouts.
        str = str.Replace("{DateTime:d}", Now.ToString("d"));
        str = str.Replace("{DateTime:D}", Now.ToString("D"));
        str = str.Replace("{DateTime:f}", Now.ToString("f"));
        str = str.Replace("{DateTime:F}", Now.ToString("F"));
        str = str.Replace("{DateTime:g}", Now.ToString("g"));
        str = str.Replace("{DateTime:M}", Now.ToString("M"));
        str = str.Replace("{DateTime:O}", Now.ToString("O"));
        str = str.Replace("{DateTime:R}", Now.ToString("R"));
        str = str.Replace("{DateTime:s}", Now.ToString("s"));
        str = str.Replace("{DateTime:t}", Now.ToString("t"));
        str = str.Replace("{DateTime:T}", Now.ToString("T"));
        str = str.Replace("{DateTime:u}", Now.ToString("u"));
        str = str.Replace("{DateTime:U}", Now.ToString("U"));
        str = str.Replace("{DateTime:Y}", Now.ToString("y"));
        str = str.Replace("{Time}", Now.ToString("HHmmss"));
        str = str.Replace("{Serial}", counter.ToString());
        
        // Without a BaseId only the bare tag is written. TableId 3 and BaseId 42 give
        // "<OpenPrisarix:G3P42>".
        if (!data.BaseId.HasValue)
        {
            str = str.Replace("{OpenPrisarix}", "<OpenPrisarix>");
        }
        else
        {
            str = str.Replace("{OpenPrisarix}", $"<OpenPrisarix:G{data.TableId}P{data.BaseId}>");
        }
        // CRLF is listed before a lone CR, so a Windows line break becomes one \n and not two.
        str = new Regex("\r\n|\r").Replace(str, "\n");
        return str;
    }

    /// <summary>
    /// Returns an empty list for callers with no digits, for Anonymous or Coin-prefixed callers,
    /// and when no contact matches.
    /// </summary>
    public List<NotifyData> GetListFromExternalList(string 発信者電話番号)
    {
        var list = new List<NotifyData>();
        
        //回線情報などは除く
        string telNumber = OtherUtils.GetdigitFromString(発信者電話番号);
        if (telNumber == "" || 発信者電話番号 == "Anonymous"|| 発信者電話番号.StartsWith("Coin"))
        {
            return list;
        }
        // The digit-only number must exactly equal one of the five stored numbers. Several
        // contacts can match, and each one gives its own record.
        List<ExternalTel> externalTels = _externalData.Instance().ExternalTelList
            .Where(x => x.Tel1 == telNumber || x.Tel2 == telNumber || x.Tel3 == telNumber ||
                        x.Tel4 == telNumber || x.Tel5 == telNumber).ToList();
        if (externalTels.Count == 0)
        {
            return list;
        }
        string basicType = 1.ToString();
        // Tel keeps the caller string as received, although the match used only its digits. A Type
        // of "1" is treated the same as an empty Type.
        foreach (var et in externalTels)
        {
            // BaseId stays null, so {OpenPrisarix} expands to the bare tag for external contacts.
            NotifyData nd = new()
            {
                BaseId = null,
                Value1 = et.Group == "" ? et.Name : et.Name + "（" + et.Group + "）",
                Value2 = et.Group,
                Value3 = et.No,
                Value4 = et.Category,
                Value5 = et.Address,
                Value6 = "",
                Ex1 = et.Ex1,
                Tel = 発信者電話番号,
                FormedTel = _phoneUtils.GetFormedTelForUserFriendly(発信者電話番号)
            };

            if (et.Type == "" || et.Type == basicType)
            {
                nd.ClickType = TitleClickMethods.OpenPrisarix;
            }
            else
            {
                // Any other Type must be an integer string, because int.Parse throws otherwise and
                // the whole lookup fails. A number that no TitleClickMethods member names is still
                // cast without error.
                nd.ClickType = (TitleClickMethods)Enum.ToObject(typeof(TitleClickMethods), int.Parse(et.Type));
            }
            list.Add(nd);
        }
        return list;
    }

    /// <summary>
    /// For withheld and payphone callers, Tel holds the label instead of a number. Other callers
    /// keep their number in Tel, and Value1 holds the unregistered label.
    /// </summary>
    public NotifyData GetUnRegisteredTelNotifyData(string 電話番号)
    {
        string value1 = "";
        string value2 = "";
        if (電話番号 == "Anonymous")
        {
            value1 = "非通知";
            value2 = "非通知";
        }
        else if (電話番号.StartsWith("Coin"))
        {
            value1 = "公衆電話";
            value2 = "公衆電話";
        }
        else
        {
            value1 = "未登録";
            value2 = 電話番号;
        }
        // The local value2 feeds Tel and FormedTel, not the Value2 property, which stays empty.
        NotifyData nd = new()
        {
            Value1 = value1,
            Value2 = "",
            Value3 = "",
            Value4 = "",
            Value5 = "",
            Value6 = "",
            ClickType = _settingManager.Setting.UnRegisteredTel,
            Tel = value2,
            FormedTel = _phoneUtils.GetFormedTel(value2)
        };
        return nd;
    }

    /// <summary>
    /// Returns a fixed sample record that is independent of any call, with OpenWeb as its click
    /// action.
    /// </summary>
    public NotifyData GetTryingNotifyData()
    {
        string TELtemp = "09012345678";
        NotifyData nd = new()
        {
            Value1 = "見本 太郎",
            Value2 = "テスト団体",
            Value3 = "1000",
            Value4 = "お得意様",
            Value5 = "東京都千代田区永田町1-7-1 ○○ビル101",
            Value6 = "個人",
            ClickType = TitleClickMethods.OpenWeb,
            Tel = TELtemp,
            FormedTel = _phoneUtils.GetFormedTel(TELtemp)

        };
        return nd;
    }

}
