/*
 * Handles one incoming call from start to finish. It gathers the entries to notify about: those
 * the caller passes in, matches from the external list or file, or a single unregistered-number
 * entry when neither yields any. It then tags entries as nuisance or international and sends up to
 * ten of them to ServerB, CTI server clients and the listen-notify process. For each entry it
 * writes an incoming-call record, pushes to the external channels and opens a popup window. The
 * phone properties must be set before ProcessReceivedTelAsync runs, and Setting.SerialNumber is
 * the counter that numbers both the ServerB messages and the stored records.
 */
using Prisarix.CTI.Interface;
using Prisarix.CTI.Models;
using Prisarix.CTI.Remote;
using Prisarix.CTI.Utils;
using Prisarix.CTIComunication;
using Prisarix.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using static DryIoc.Resolver;

namespace Prisarix.CTI.Notify
{
    class NotifyManager : INotifyManager
    {
        /// <summary>
        /// Each collaborator is resolved from the global container when an instance is constructed,
        /// so the container must be populated before the first NotifyManager is created.
        /// </summary>
        readonly ISettingManager _settingManager = Prisarix.Core.Service.ContainerLocator.Container.Resolve<ISettingManager>();
        readonly ICTILicenseManager _licenseManager = Prisarix.Core.Service.ContainerLocator.Container.Resolve<ICTILicenseManager>();
        readonly IExternalDataFactory _externalData = Prisarix.Core.Service.ContainerLocator.Container.Resolve<IExternalDataFactory>();
        readonly IIncomingCallManager _incomingCallManager = Prisarix.Core.Service.ContainerLocator.Container.Resolve<IIncomingCallManager>();
        readonly INuisanceManager _nuisanceManager = Prisarix.Core.Service.ContainerLocator.Container.Resolve<INuisanceManager>();
        readonly ILINEMessagingManagerFactory _lineMessagingManager = Prisarix.Core.Service.ContainerLocator.Container.Resolve<ILINEMessagingManagerFactory>();
        readonly IMailManagerFactory _mailManager = Prisarix.Core.Service.ContainerLocator.Container.Resolve<IMailManagerFactory>();
        readonly IURLManagerFactory _urlManager = Prisarix.Core.Service.ContainerLocator.Container.Resolve<IURLManagerFactory>();
        readonly IOpenProcessManagerFactory _openProcessManager = Prisarix.Core.Service.ContainerLocator.Container.Resolve<IOpenProcessManagerFactory>();
        readonly IChatworkManagerFactory _chatworkManager = Prisarix.Core.Service.ContainerLocator.Container.Resolve<IChatworkManagerFactory>();
        readonly IExportFileMangerFactory _exportFileManger = Prisarix.Core.Service.ContainerLocator.Container.Resolve<IExportFileMangerFactory>();
        readonly IListenNotifyMainFactory _listenNotifyMain = Prisarix.Core.Service.ContainerLocator.Container.Resolve<IListenNotifyMainFactory>();
        readonly IEvmetoManagerFactory _evmetoManager = Prisarix.Core.Service.ContainerLocator.Container.Resolve<IEvmetoManagerFactory>();

        readonly NotifyDataUtils _notifyDataUtils = Prisarix.Core.Service.ContainerLocator.Container.Resolve<NotifyDataUtils>();
        readonly PhoneUtils _phoneUtils = Prisarix.Core.Service.ContainerLocator.Container.Resolve<PhoneUtils>();

        readonly ICTIMain _ctiMain = Prisarix.Core.Service.ContainerLocator.Container.Resolve<ICTIMain>();

        /// <summary>
        /// ReceiverTelList, PopupTime and IsPlaySound are seeded from settings in the constructor.
        /// Later changes to the settings do not reach an existing instance.
        /// </summary>
        public List<ReceiverTel> ReceiverTelList { get; set; }

        public List<NotifyItem> NotifyItemList { get; set; }
        public int PopupTime { get; set; }
        public bool IsPlaySound { get; set; }

        /// <summary>
        /// ToList gives this instance its own lists, so later additions or removals in the settings
        /// or in _ctiMain do not change what this call sees.
        /// </summary>
        public NotifyManager()
        {
            ReceiverTelList = _settingManager.Setting.ReceiverTelList.ToList();
            PopupTime = _settingManager.Setting.PopupTime;
            IsPlaySound = _settingManager.Setting.IsPlaySound;

            NotifyItemList = _ctiMain.NotifyItemList.ToList();
        }

        private string _電話番号 = "";
        public string 電話番号
        {
            get
            {
                return _電話番号;
            }
            set
            {
                // Setting the number also recomputes FormedTel_DELETE. Any other value meant for
                // FormedTel_DELETE must therefore be assigned after this property.
                _電話番号 = value;
                FormedTel_DELETE = _phoneUtils.GetFormedTel(value);
            }
        }
        public string FormedTel_DELETE { get; set; } = "";

        public string 受信側電話番号1 { get; set; } = "";

        [Obsolete("ProcessReceivedTelAsyncを使います。")]
        public void ProcessReceivedTel_DELETE()
        {
            Console.WriteLine("ProcessReceivedTel_DELETE 着信電話番号:" + 電話番号 + "\r\n");

            // When IsAvailablePrisarix is on, the number only goes out over ServerA and no local
            // processing happens. Otherwise the async path runs without being awaited, so any
            // exception it raises is not observed here.
            if (_settingManager.Setting.IsAvailablePrisarix)
            {
                ProcessComunication.Instance.PushMessageFromServerA＿DELETE(電話番号);
                return;
            }
            List<NotifyData> list = new List<NotifyData>();
            _ = ProcessReceivedTelAsync(list);
        }

        public async Task ProcessReceivedTelAsync(List<NotifyData> list)
        {
            // This is captured before external entries are appended, so it reflects only the
            // caller-supplied list. It later decides whether the nuisance lookup and international
            // tagging run.
            var isAvailableData = list.Count > 0;

            if (!_licenseManager.IsLicensed)
            {
                // When there is no licence and CheckCount returns false, the method returns before
                // anything is sent, recorded or shown.
                bool isRestriction = !_settingManager.CheckCount();
                if (isRestriction)
                {
                    return;
                }
            }

            if (ProcessComunication.Instance.ServerB != null)
            {
                // The second check tests the raw 電話番号 rather than callTel. A number starting with
                // "Coin" therefore becomes "公衆電話", and "Anonymous" becomes "非通知".
                string callTel = (電話番号 == "Anonymous") ? "非通知" : 電話番号;
                callTel = (電話番号.StartsWith("Coin")) ? "公衆電話" : callTel;
                string formedTel = _phoneUtils.GetFormedTel(callTel);
                // Setting.SerialNumber has not been incremented yet, so SerialNumber + 1 equals
                // the serial of the first record stored later in the per-entry loop.
                var data = new PhoneData()
                {
                    SerialNumber = _settingManager.Setting.SerialNumber + 1,
                    DateTime = DateTime.Now,
                    Tel = callTel,
                    FormedTel = formedTel,
                    ReceiverTel = 受信側電話番号1,
                };
                // A failed push is swallowed so the rest of the call processing still runs.
                try
                {
                    ProcessComunication.Instance.PushMessageFromServerB(data);
                }
                catch (Exception)
                {
                    // ignore
                }
            }

            bool Is迷惑電話 = false;
            // With caller-supplied data, the nuisance flag comes only from an existing "[迷惑電話] "
            // prefix. Without it, the flag is set later by the NuisanceTelList lookup.
            if (isAvailableData)
            {
                foreach (NotifyData notifyData in list)
                {
                    if (notifyData.Value1.StartsWith("[迷惑電話] "))
                    {
                        Is迷惑電話 = true;
                        break;
                    }
                }
            }

            if (_settingManager.Setting.IsAvailableExternalList ||
                _settingManager.Setting.IsAvailableExternalFile)
            {
                // External data is reloaded before the lookup, and the matches are appended after
                // any caller-supplied entries.
                _externalData.Instance().LoadExternalData(false);
                list.AddRange(_notifyDataUtils.GetListFromExternalList(電話番号));
            }

            // From here on the list holds at least one entry, so every output below has something
            // to send.
            if (list.Count == 0)
            {
                var notifyData = _notifyDataUtils.GetUnRegisteredTelNotifyData(電話番号);
                list.Add(notifyData);
            }

            var receiverTelString = 受信側電話番号1;
            var isEnabled = true;
            // This colour is used when no ReceiverTel entry matches the receiving number.
            Color receiverTelColor = (Color)ColorConverter.ConvertFromString("#FFFFFFE2");
            var 受信側電話番号名称 = "";
            if (receiverTelString != "")
            {
                // The first entry whose TelNumberDigit starts with the receiving number wins. For
                // example, receiving number "0312" matches a stored "0312345678".
                ReceiverTel? receiverTel = ReceiverTelList
                    .Where(x => x.TelNumberDigit.StartsWith(receiverTelString)).FirstOrDefault();
                if (receiverTel != null)
                {
                    isEnabled = receiverTel.IsEnabled;
                    receiverTelColor = receiverTel.Color;
                    受信側電話番号名称 = receiverTel.Name;
                }
            }
            // A disabled receiving line stops processing here. The licence check and the first
            // ServerB push have already happened by this point.
            if (isEnabled == false)
            {
                return;
            }

            // Every loop below starts its counter at 1 and breaks once it exceeds 10. With 12
            // entries, only the first 10 are tagged, sent, recorded and shown.
            int maxCount = 10;
            int count = 1;

            if (isAvailableData == false)
            {
                string 電話番号digit = OtherUtils.GetdigitFromString(電話番号);
                NuisanceTel? nuisanceTel = _nuisanceManager.NuisanceTelList
                    .Where(x => x.TelNumberDigit == 電話番号digit)
                    .FirstOrDefault();
                // The lookup compares digits only, so formatting differences in the stored or
                // incoming number do not prevent a match.
                Is迷惑電話 = (nuisanceTel != null) ? true : false;
            }

            if (Is迷惑電話)
            {
                int taggedCount = 1;
                foreach (NotifyData item in list)
                {
                    if (taggedCount > maxCount)
                    {
                        break;
                    }
                    taggedCount++;
                    // Entries that already carry the prefix are left alone, so the tag is never
                    // doubled.
                    if (item.Value1.StartsWith("[迷惑電話] ") == false)
                    {
                        item.Value1 = "[迷惑電話] " + item.Value1;
                    }
                }
            }

            if (isAvailableData == false)
            {
                string? countryName = _phoneUtils.CheckInternationalCallAndGetCountryName(電話番号);
                if (!string.IsNullOrEmpty(countryName))
                {
                    int countryTaggedCount = 1;
                    foreach (NotifyData item in list)
                    {
                        if (countryTaggedCount > maxCount)
                        {
                            break;
                        }
                        countryTaggedCount++;

                        // Entries already tagged as international, alone or after the nuisance
                        // prefix, are skipped. For a nuisance-tagged entry, the international tag
                        // and country name go after the nuisance prefix, followed by the tail that
                        // Mid returns.
                        if (item.Value1.StartsWith("[国際電話] ") == false && item.Value1.StartsWith("[迷惑電話] [国際電話] ") == false)
                        {
                            if (item.Value1.StartsWith("[迷惑電話] "))
                            {
                                string str = item.Value1.Mid("[迷惑電話] ".Length + 1);
                                item.Value1 = "[迷惑電話] [国際電話] (" + countryName + ")" + str;
                            }
                            else
                            {
                                item.Value1 = "[国際電話] (" + countryName + ")" + item.Value1;
                            }
                        }
                    }
                }
            }

            // Set once the call's records have gone out on ServerB, so the ご縁帳 push below does
            // not send them a second time.
            bool isPushedToServerB = false;
            if (ProcessComunication.Instance.ServerB != null)
            {
                int pushedCount = 1;
                // sn is incremented before use, so with SerialNumber 41 and three entries the
                // messages carry 42, 43 and 44. These are the same numbers the records receive in
                // the per-entry loop.
                int sn = _settingManager.Setting.SerialNumber;
                List<NotifyInvokeData> notifyInvokeDataList = new List<NotifyInvokeData>();
                foreach (NotifyData item in list)
                {
                    if (pushedCount > maxCount)
                    {
                        break;
                    }
                    pushedCount++;
                    sn++;
                    string callTel = (item.Tel == "Anonymous") ? "非通知" : item.Tel;
                    notifyInvokeDataList.Add(new NotifyInvokeData()
                    {
                        SerialNumber = sn.ToString(),
                        No = item.Value3,
                        Category = item.Value4,
                        Group = item.Value2,
                        Name = item.Value1,
                        Address = item.Value5,
                        Ex1 = item.Ex1,
                        dt = DateTime.Now,
                        Tel = callTel,
                        FormedTel = _phoneUtils.GetFormedTel(callTel),
                        ReceiverTel = receiverTelString
                    });
                }
                if (ProcessComunication.Instance.ServerB != null)
                {
                    try
                    {
                        ProcessComunication.Instance.PushMessageFromServerB(notifyInvokeDataList);
                        // This is reached only when the push does not throw. A failed push leaves
                        // the flag false, so the Evmeto send still happens.
                        isPushedToServerB = true;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("WcfOnCTI.HostB Error:" + ex.ToString());
                    }
                }
            }

            // CTI server clients receive the first 10 entries as JSON, together with both phone
            // numbers and the receiving line's name.
            if (_ctiMain.IsCTIServerOn)
            {
                int sentCount = 1;
                List<NotifyData> notifyDataList = new List<NotifyData>();
                foreach (NotifyData item in list)
                {
                    if (sentCount > maxCount)
                    {
                        break;
                    }
                    sentCount++;
                    notifyDataList.Add(item);
                }
                var sendData = new NotifySendData()
                {
                    電話番号 = 電話番号,
                    受信側電話番号 = 受信側電話番号1,
                    受信側電話番号名称 = 受信側電話番号名称,
                    NofityDataList = notifyDataList
                };
                string json = JsonSerializer.Serialize(sendData);

                _ctiMain.CTIServerSendtoClients(json);
            }

            if (_settingManager.Setting.IsAvailablePSNotify)
            {
                string commandArg = "";
                var encoding = System.Text.Encoding.UTF8;

                // The entry count shrinks until the UTF-8 size drops below 8000 bytes. For
                // example, if 10 entries give 9500 bytes and 9 give 7900, 9 are sent. If even 1
                // entry is too large, the 1-entry argument is sent anyway.
                for (int maxCount2 = 10; maxCount2 > 0; maxCount2--)
                {
                    commandArg = GetNotifyCommandArg(list, 受信側電話番号1, 受信側電話番号名称, maxCount2);
                    if (encoding.GetByteCount(commandArg) < 8000)
                    {
                        break;
                    }
                }

                _listenNotifyMain.Instance().Notify(commandArg);
            }

            foreach (NotifyData item in list)
            {
                if (count > maxCount)
                {
                    break;
                }
                count++;

                // The shared counter is incremented here, once per processed entry, and is then
                // stored as the record's serial number.
                _settingManager.Setting.SerialNumber++;

                string 発信者番号 = (item.Tel == "Anonymous") ? "非通知" : item.Tel;
                var record = new IncomingCall(_nuisanceManager)
                {
                    Name = item.Value1,
                    Category = item.Value4,
                    No = item.Value3,
                    GroupName = item.Value2,
                    SerialNumber = _settingManager.Setting.SerialNumber.ToString(),
                    TelNumber = 発信者番号,
                    IsPrisarixRecord = (item.BaseId != null) ? true : false,
                    TableId = item.TableId,
                    BaseId = item.BaseId,
                    DateTime = DateTime.Now,
                };
                _incomingCallManager.AddIncomingRecord(record);

                // 匿名の着信をLINE送信するフラグ
                bool isSendLineAnonymousCall = true;
                if (_settingManager.Setting.IsUnavailableProcessAnoymousCall)
                {
                    if (item.Tel == "非通知" || item.Tel == "Anonymous")
                    {
                        isSendLineAnonymousCall = false;
                    }
                }

                // 迷惑の着信をLINE送信するフラグ
                bool isSendLineNuisanceCall = true;
                if (_settingManager.Setting.IsUnavailableProcessNuisanceCall && Is迷惑電話)
                {
                    isSendLineNuisanceCall = false;
                }

                // Both flags must be true for any external channel to fire. Each channel also
                // needs its own timing set to OnReceived.
                if (isSendLineAnonymousCall && isSendLineNuisanceCall)
                {
                    if (_settingManager.Setting.LINEPushTiming == ExternalPushTimings.OnReceived)
                    {
                        // LINE, Chatwork and export-file sends are awaited one after another.
                        // Unlike the mail send, they are not wrapped in try/catch, so an exception
                        // from them ends this method and skips the remaining entries and this
                        // entry's popup.
                        await _lineMessagingManager.Instance().LINEMessagingAsync(受信側電話番号1, 受信側電話番号名称, item);
                    }
                    if (_settingManager.Setting.MailPushTiming == ExternalPushTimings.OnReceived)
                    {
                        try
                        {
                            _mailManager.Instance().SendMail(受信側電話番号1, 受信側電話番号名称, item, "");
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (_settingManager.Setting.ChatworkPushTiming == ExternalPushTimings.OnReceived)
                    {
                        await _chatworkManager.Instance().SendChatworkAsync(受信側電話番号1, 受信側電話番号名称, item);
                    }
                    // Evmeto is skipped once ServerB has accepted this call's messages.
                    if (_settingManager.Setting.EvmetoPushTiming == ExternalPushTimings.OnReceived && !isPushedToServerB)
                    {
                        _evmetoManager.Instance().SendEvmeto(受信側電話番号1, 受信側電話番号名称, item);
                    }
                    if (_settingManager.Setting.OpenURLPushTiming == ExternalPushTimings.OnReceived)
                    {
                        _urlManager.Instance().OpenURL(受信側電話番号1, 受信側電話番号名称, item);
                    }
                    if (_settingManager.Setting.OpenProcessPushTiming == ExternalPushTimings.OnReceived)
                    {
                        _openProcessManager.Instance().OpenProcess(受信側電話番号1, 受信側電話番号名称, item);
                    }
                    if (_settingManager.Setting.ExportFilePushTiming == ExternalPushTimings.OnReceived)
                    {
                        await _exportFileManger.Instance().PushExportFileAsync(受信側電話番号1, 受信側電話番号名称, item);
                    }
                }

                // ポップアップ表示フラグ
                bool isShowNotifyWindow = true;
                if (PopupTime == -1)
                {
                    isShowNotifyWindow = false;    // 時間が「-1」（表示しない）場合は表示しない
                }

                if (_settingManager.Setting.IsHideAnonymousCall)
                {
                    if (item.Tel == "非通知" || item.Tel == "Anonymous")
                    {
                        isShowNotifyWindow = false;
                    }
                }
                // Nuisance calls are hidden only when the flag was actually set, either from an
                // existing prefix or from the NuisanceTelList lookup.
                if (_settingManager.Setting.IsHideNuisanceCall && Is迷惑電話)
                {
                    isShowNotifyWindow = false;
                }

                // ポップアップ表示
                if (isShowNotifyWindow)
                {
                    // Each popup gets its own STA thread running its own Dispatcher loop, since a
                    // WPF window needs an STA thread with a message loop. As a background thread,
                    // it does not keep the process alive on exit. The loop variable is captured
                    // fresh on each iteration, so each window shows its own entry.
                    var th = new Thread(() =>
                    {
                        var window = new NotifyWindow()
                        {
                            NoftifyDataShow = item,
                            発信者電話番号 = item.Tel,
                            受信側電話番号 = 受信側電話番号1,
                            受信側電話番号名称 = 受信側電話番号名称,
                            Color = receiverTelColor,
                            PopupShowTime = PopupTime,
                            IsPlaySound = IsPlaySound,
                            NotifyItemList = NotifyItemList,
                            Width = _settingManager.Setting.PopupWidth,
                            FontSize = _settingManager.Setting.PopupFontSize,
                            TitleFontSize = _settingManager.Setting.PopupTitleFontSize,
                            LabelWidth = _settingManager.Setting.PopupLabelWidth,
                            LabelFontSize = _settingManager.Setting.PopupLabelFontSize,
                            Topmost = _settingManager.Setting.IsPopupTopMost,
                        };
                        window.Show();
                        System.Windows.Threading.Dispatcher.Run();
                    });
                    th.SetApartmentState(ApartmentState.STA);
                    th.IsBackground = true;
                    th.Start();
                }
            }
        }

        /// <summary>
        /// Serializes the first maxCount entries together with the instance's 電話番号 and the given
        /// receiving number and name. Single quotes are doubled in the returned JSON, so "O'Neil"
        /// becomes "O''Neil".
        /// </summary>
        private string GetNotifyCommandArg(List<NotifyData> list, string 受信側電話番号, string 受信側電話番号名称, int maxCount)
        {
            int count = 1;

            List<NotifyData> notifyDataList = new List<NotifyData>();
            foreach (NotifyData item in list)
            {
                if (count > maxCount)
                {
                    break;
                }

                count++;
                notifyDataList.Add(item);
            }

            var sendData = new NotifySendData()
            {
                電話番号 = 電話番号,
                受信側電話番号 = 受信側電話番号,
                受信側電話番号名称 = 受信側電話番号名称,
                NofityDataList = notifyDataList
            };
            string json = JsonSerializer.Serialize(sendData);
            return json.Replace("'", "''");
        }
    }
}
