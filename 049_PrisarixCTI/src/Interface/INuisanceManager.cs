/*
 * Contract for a bindable list of NuisanceTel records that is loaded from and saved to a file
 * chosen by SetFilePath. Records can be added, removed by record or by number, and cleared.
 */
using Prisarix.CTI.Models;
using Prisarix.CTIComunication;
using System.Collections.ObjectModel;

namespace Prisarix.CTI.Interface
{
    public interface INuisanceManager
    {
        ObservableCollection<NuisanceTel> NuisanceTelList { get; set; }
        void Load();
        void AddRecord(NuisanceTel r);
        void RemoveRecord(NuisanceTel r);
        void RemoveRecordOnTelNumber(string tel);
        void Save();
        void ClearRecords();
        void SetFilePath(string filePath);
    }
}
