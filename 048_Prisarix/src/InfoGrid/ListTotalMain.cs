/*
 * Opens its own PrisarixEntities context per instance and loads one record by id from InfoAs or
 * InfoBs, depending on the type, exposing it as InfoAZ. Save_DELETE runs the first detail script
 * against that record and the same context when that script is enabled, then saves.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;

using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Prisarix.InfoGrid
{
    public class ListTotalMain : NotifyBase
    {
        public PrisarixEntities Context { get; set; }
        public InfoInterface InfoAZ { get; }
        public ObservableCollection<TabItem> Tabs { get; set; } = new ObservableCollection<TabItem>();

        #region Constructor
        public ListTotalMain(int id, InfoTypes type)
        {
            this.Context = new PrisarixEntities();
            // For any type other than A or B, InfoAZ stays null. Find also yields null for an
            // unknown id.
            switch (type)
            {
                case InfoTypes.A:
                    this.InfoAZ = this.Context.InfoAs.Find(id);
                    break;
                case InfoTypes.B:
                    this.InfoAZ = this.Context.InfoBs.Find(id);
                    break;
            }
            this.ShowRelatedInfo();
        }
        #endregion

        public void Save_DELETE()
        {
            // The script runs before SaveChanges, so its edits to the shared context are saved in
            // the same call.
            if (UserScripts.DetailScriptsList_DELETE[0].IsEnabled)
            {
                UserScripts.RunDetail_DELETE(0, this.InfoAZ, null, this.Context);
            }
            try
            {
                this.Context.SaveChanges();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void ShowRelatedInfo()
        {
        }
    }
}
