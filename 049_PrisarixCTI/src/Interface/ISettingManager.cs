/*
 * Contract for loading and saving CTISettings and for a count check, each returning bool. It also
 * exposes the current Setting, the notify items, the IsOnlyLogging flag and a dialog service.
 */
using Prisarix.CTI.Models;
using Prisarix.CTI.Notify;
using Prisarix.InterfaceLibrary;
using System.Collections.Generic;

namespace Prisarix.CTI.Interface
{
    internal interface ISettingManager
    {
        internal bool LoadCTISettings();

        internal bool SaveCTISettings(CTISettings newCTISttings, bool isTimingStartCTI = false);

        internal bool CheckCount();

        internal CTISettings Setting { get; set; }

        bool IsOnlyLogging { get; set; }

        List<NotifyItem> NotifyItemList { get; set; }
        IDialogService DialogService { get; set; }
    }
}
