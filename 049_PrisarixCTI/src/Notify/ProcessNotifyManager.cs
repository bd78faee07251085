/*
 * Decides where an incoming call is handled. When IsAvailablePrisarix is on and ServerA has at
 * least one connection, the call is forwarded over ServerA and processing stops. Otherwise a new
 * notify manager is created, given the caller and receiving numbers, and run with an empty entry
 * list.
 */
using Prisarix.CTI.Interface;
using Prisarix.CTI.Remote;
using Prisarix.CTI.Utils;
using Prisarix.CTIComunication;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Prisarix.CTI.Notify
{
    class ProcessNotifyManager : IProcessNotifyManager
    {
        private readonly ISettingManager _settingManager;
        private readonly INotifyManagerFactory _notifyManager;
        private readonly PhoneUtils _phoneUtils;

        public ProcessNotifyManager(
            ISettingManager settingManager,
            INotifyManagerFactory notifyManager,
            PhoneUtils phoneUtils)
        {
            _settingManager = settingManager;
            _notifyManager = notifyManager;
            _phoneUtils = phoneUtils;
        }

        //発信者番号受信時処理
        public async Task ProcessReceivedTel(string incomingTel, string receiverTel)
        {
            string formedTelForUserFriendly = _phoneUtils.GetFormedTelForUserFriendly(incomingTel);

            if (_settingManager.Setting.IsAvailablePrisarix)
            {
                // With no ServerA connections, the call falls through to local processing even
                // when IsAvailablePrisarix is on.
                if (ProcessComunication.Instance.ServerA?.ConnectionsCount > 0)
                {
                    ProcessComunication.Instance.PushMessageFromServerA(incomingTel, receiverTel, formedTelForUserFriendly);
                    return;
                }
            }

            var notifyManager = _notifyManager.Create();
            notifyManager.電話番号 = incomingTel;
            notifyManager.受信側電話番号1 = receiverTel;
            // This must follow the 電話番号 assignment, because that setter overwrites
            // FormedTel_DELETE with a different formatting.
            notifyManager.FormedTel_DELETE = formedTelForUserFriendly;

            var list = new List<NotifyData>();

            await notifyManager.ProcessReceivedTelAsync(list);
        }

    }
}
