/*
 * Lets one running instance of the application talk to another over a named pipe by acting as the
 * client of channel A and answering what the server sends. StartClientPipeA creates the client
 * once, attaches a handler for incoming CTIComunicationData and starts it. The handler answers a
 * query by looking up items for the phone data and sending a Reply back through the same client. A
 * registration notice either opens records or runs a user script on the UI dispatcher. The
 * singleton is built by the static initializer, and its service fields are resolved from the
 * container at that point.
 */
using DryIoc;
using Prisarix.CTIComunication;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.Utilities;
using Prisarix.Utils;
using NamedPipeWrapper;
using System.Collections.Generic;
using System.Windows;

namespace Prisarix.Remote
{
    /// <summary>
    /// 多重起動したGangesが通信を行うためのクラス。
    /// 窓口が2つあります。
    /// サーバとしてデータを送信するのがチャンネルA
    /// サーバから受け取るのがチャンネルB
    /// </summary>
    internal class ProcessComunication
    {
        public static ProcessComunication Instance => instance;
        /// <summary>
        /// Constructed when the type is initialized, which is also when the container lookups in
        /// the field initializers below run.
        /// </summary>
        private static readonly ProcessComunication instance = new();

        public NamedPipeServer<CTIComunicationData>? ServerA { get; private set; }
        public NamedPipeClient<CTIComunicationData>? ClientA { get; private set; }

        public NamedPipeServer<CTIComunicationData>? ServerB { get; private set; }

        public const string PIPE_NAME_A = "pipePrisarixCommunicationA";

        private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();
        private readonly UserSettingMain _userSettingMain = ContainerLocator.Container.Resolve<UserSettingMain>();
        private readonly GeneralMain _generalMain = ContainerLocator.Container.Resolve<GeneralMain>();
        private readonly PhoneUtils _phoneUtils = ContainerLocator.Container.Resolve<PhoneUtils>();
        private readonly ViewUtils _viewUtils = ContainerLocator.Container.Resolve<ViewUtils>();

        internal ProcessComunication()
        { }

        internal void StartServerA()
        {
        }

        internal void StopServerA()
        {
        }

        internal void PushMessageFromServerA(string phoneNumber)
        { 
        }

        internal void PushMessageFromServerA(NotifyIds notifyIds)
        {
        }

        internal void StartServerB()
        {
        }

        internal void StopServerB()
        {
        }

        internal void PushMessageFromServerB(PhoneData phoneData)
        {
        }

        internal void PushMessageFromServerB(List<NotifyInvokeData> notifyDataList)
        {
        }

        internal void StartClientPipeA()
        {
            // Returning early when a client already exists keeps repeated calls from attaching a
            // second handler or opening a second connection.
            if (ClientA is not null) return;

            // "." names the local machine, so this connects only to a pipe server on the same
            // computer.
            ClientA = new NamedPipeClient<CTIComunicationData>(PIPE_NAME_A, ".");
            ClientA.ServerMessage += (connection, data) => {
                try
                {
                    switch (data.CommunicatoinType)
                    {
                        case CommunicatoinTypes.QUERY:
                            var list = _phoneUtils.GetItemOnTelNumber(data);
                            // The reply carries the query's original phone data back together with
                            // the list that was found for it.
                            var replayData = new CTIComunicationData
                            {
                                CommunicatoinType = CommunicatoinTypes.Reply,
                                OriginalPhoneData = data.OriginalPhoneData,
                                NotifyDataList = list
                            };

                            //ここで送り返す
                            PushMessageFromClient(replayData);
                            break;
                        case CommunicatoinTypes.NotifyOnRegistered:

                            // A missing id of either kind counts as unregistered. The script runs
                            // only when the user setting enables it; otherwise the message is
                            // dropped.
                            if (data.NotifyIds?.BaseId is null || data.NotifyIds?.TableId is null)
                            {
                                //未登録の場合、ユーザー行動スクリプト実行
                                if (_userSettingMain.UserSetting.IsEnabledCTIOnReceivedUnregisteredTelScript == false) break;
                                // Invoke is synchronous, so the pipe handler waits until the
                                // script has run on the dispatcher thread.
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    var tel = data.OriginalPhoneData?.FormedTel;
                                    var scriptItemId = _generalMain.GeneralSetting.OnReceivedUnregisteredTelScriptItemId;
                                    using var context = new PrisarixEntities();
                                    UserScripts.RunDetail(scriptItemId, ScriptTimingTypes.ScriptItem, tel, context);
                                });

                                break;
                            }

                            // Both ids are known to be non-null here because of the check above.
                            int tableId = data.NotifyIds.TableId.Value;
                            int baseId = data.NotifyIds.BaseId.Value;

                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                try
                                {
                                    // An unknown table id shows a warning and stops. Indexing
                                    // TableDict without this check would throw.
                                    if (_tableMain.TableDict.ContainsKey(tableId) == false)
                                    {
                                        Utilities.MessageEx.ShowWarningDialog($"記録を表示できませんでした。テーブルId{tableId}は、利用されていません。");
                                        return;
                                    }
                                    var settingTable = _tableMain.TableDict[tableId];
                                    // The two CTI flags are independent. With both set, the parent
                                    // record is shown first and then the combination view. If the
                                    // parent lookup finds no record, the method returns before the
                                    // combination view as well.
                                    if (settingTable.Ex.CTISetting.IsEnabledShowParentInfo)
                                    {
                                        using var context = new PrisarixEntities();
                                        var ia = CoreUtil.GetInfoAZonBaseId(baseId, context);
                                        if (ia is null)
                                        {
                                            Utilities.MessageEx.ShowWarningDialog($"記録を表示できませんでした。ベースId{baseId}は、ありません。");
                                            return;
                                        }

                                        _viewUtils.ShowParent(ia);
                                    }

                                    if (settingTable.Ex.CTISetting.IsEnabledShowInfo)
                                    {
                                        Utils.ViewController.Instance.ShowComb(baseId, tableId);

                                    }

                                }
                                catch (System.Exception ex)
                                {
                                    // Catching here turns any failure while showing the record
                                    // into an error dialog instead of letting it propagate out of
                                    // the dispatched work.
                                    Utilities.MessageEx.ShowErrorDialog("記録を表示しようとしましたが、エラーが発生しました。", ex.ToString());
                                }

                            }
                            );
                            break;
                        // This message type is accepted and ignored.
                        case CommunicatoinTypes.NotifyOnNotRegistered:
                            break;

                    }
                }
                catch (System.Exception ex)
                {
                    // Any other failure while handling a message, such as in the lookup or while
                    // sending the reply, is shown as a dialog instead of leaving the event
                    // handler.
                    Utilities.MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString()); 
                }
            };

            // The handler is attached before Start, so it is already in place for the first
            // message.
            ClientA.Start();
        }

        internal void PushMessageFromClient(CTIComunicationData cTIComunicationData)
        {
            // Requires StartClientPipeA to have run first, because ClientA is null until then.
            ClientA.PushMessage(cTIComunicationData);
        }
    }
}
