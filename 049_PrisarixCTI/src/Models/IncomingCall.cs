/*
 * Keeps the incoming-call history both as an in-memory list, newest first, and as a CSV file that
 * gets one appended row per call, oldest first. IncomingCallManager loads the file into
 * IncomingCallList, adds calls at the front and clears both, always locking on the list itself,
 * which the screen also locks on. Each IncomingCall keeps the nuisance manager it was built with,
 * so IsNuisanceCall is worked out on every read and never stored. The column names are the
 * property names, so renaming a property changes the file format.
 */
using CsvHelper;
using Prisarix.Core;
using Prisarix.CTI.Interface;
using Prisarix.Utilities;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Prisarix.CTI.Models
{
    /// <summary>
    /// 着信履歴の1件
    /// </summary>
    public class IncomingCall : NotifyBase
    {
        private readonly INuisanceManager _nuisanceManager;

        public IncomingCall(INuisanceManager nuisanceManager)
        {
            _nuisanceManager = nuisanceManager;
        }

        public string SerialNumber { get; set; } = "";
        public DateTime DateTime { get; set; }
        public string TelNumber { get; set; } = "";
        public string Name { get; set; } = "";
        public string GroupName { get; set; } = "";
        public string Category { get; set; } = "";
        public string No { get; set; } = "";
        public bool IsPrisarixRecord { get; set; }
        public int? TableId { get; set; }
        public int? BaseId { get; set; }

        /// <summary>
        /// 迷惑電話リストにある番号か
        /// </summary>
        public bool IsNuisanceCall
        {
            get
            {
                var digit = OtherUtils.GetdigitFromString(TelNumber);
                // An empty digit string always answers false, even if a nuisance entry's digits
                // are also empty; otherwise the digits must match an entry's TelNumberDigit
                // exactly, so entries already in the history follow later changes to the nuisance
                // list.
                return digit != "" && _nuisanceManager.NuisanceTelList.Any(x => x.TelNumberDigit == digit);
            }
        }
    }

    /// <summary>
    /// 着信履歴（IncomingCalls2.csv）を管理します。新しい着信が先頭です。
    /// </summary>
    public class IncomingCallManager : IIncomingCallManager
    {
        private readonly INuisanceManager _nuisanceManager;

        public ObservableCollection<IncomingCall> IncomingCallList { get; set; } = new ObservableCollection<IncomingCall>();

        /// <summary>
        /// 履歴ファイルのパス
        /// </summary>
        public string FilePath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Prisarix", "CTI", "IncomingCalls2.csv");

        public IncomingCallManager(INuisanceManager nuisanceManager)
        {
            _nuisanceManager = nuisanceManager;
        }

        public void LoadHistory()
        {
            // Locks the same object as AddIncomingRecord, ClearIncomingRecord and the screen, so a
            // load never interleaves with an append.
            lock (IncomingCallList)
            {
                // Cleared before the existence check, so a missing file leaves an empty history
                // rather than the old entries.
                IncomingCallList.Clear();
                if (!File.Exists(FilePath)) return;

                using var reader = new StreamReader(FilePath, Encoding.UTF8);
                using var csv = new CsvReader(reader, CultureInfo.InvariantCulture);
                // The first Read and ReadHeader must come before the loop; they map the column
                // names that GetField looks fields up by.
                csv.Read();
                csv.ReadHeader();
                while (csv.Read())
                {
                    // The file holds rows oldest first, so inserting each at index 0 reverses
                    // them: rows A, B, C become C, B, A. A date DateTime.Parse cannot read throws,
                    // leaving the rows read so far in the list. IsPrisarixRecord is true only for
                    // the exact text True, and an empty id field reads back as null.
                    IncomingCallList.Insert(0, new IncomingCall(_nuisanceManager)
                    {
                        SerialNumber = csv.GetField(nameof(IncomingCall.SerialNumber)) ?? "",
                        DateTime = DateTime.Parse(csv.GetField(nameof(IncomingCall.DateTime)) ?? "", CultureInfo.InvariantCulture),
                        TelNumber = csv.GetField(nameof(IncomingCall.TelNumber)) ?? "",
                        Name = csv.GetField(nameof(IncomingCall.Name)) ?? "",
                        GroupName = csv.GetField(nameof(IncomingCall.GroupName)) ?? "",
                        Category = csv.GetField(nameof(IncomingCall.Category)) ?? "",
                        No = csv.GetField(nameof(IncomingCall.No)) ?? "",
                        IsPrisarixRecord = csv.GetField(nameof(IncomingCall.IsPrisarixRecord)) == bool.TrueString,
                        TableId = int.TryParse(csv.GetField(nameof(IncomingCall.TableId)), out var tableId) ? tableId : null,
                        BaseId = int.TryParse(csv.GetField(nameof(IncomingCall.BaseId)), out var baseId) ? baseId : null,
                    });
                }
            }
        }

        public void AddIncomingRecord(IncomingCall r)
        {
            // 着信のスレッドから呼ばれます。画面（IncomingViewModel）はこの一覧をロックで同期しています
            lock (IncomingCallList)
            {
                IncomingCallList.Insert(0, r);

                DirectoryUtils.SafeCreateDirectory(Path.GetDirectoryName(FilePath) ?? "");
                // Checked before the writer opens, because opening in append mode creates the
                // file.
                var isNew = !File.Exists(FilePath);
                using var writer = new StreamWriter(FilePath, true, Encoding.UTF8);
                using var csv = new CsvWriter(writer, CultureInfo.InvariantCulture);
                // The header is written only when the file is created; its name order must match
                // the field order written below.
                if (isNew)
                {
                    foreach (var name in new[] { nameof(r.SerialNumber), nameof(r.DateTime), nameof(r.TelNumber), nameof(r.Name), nameof(r.GroupName), nameof(r.Category), nameof(r.No), nameof(r.IsPrisarixRecord), nameof(r.TableId), nameof(r.BaseId) })
                    {
                        csv.WriteField(name);
                    }
                    csv.NextRecord();
                }
                csv.WriteField(r.SerialNumber);
                csv.WriteField(r.DateTime.ToString("O", CultureInfo.InvariantCulture));
                csv.WriteField(r.TelNumber);
                csv.WriteField(r.Name);
                csv.WriteField(r.GroupName);
                csv.WriteField(r.Category);
                csv.WriteField(r.No);
                csv.WriteField(r.IsPrisarixRecord.ToString());
                // A null id becomes an empty field, which int.TryParse rejects on load, so it
                // reads back as null.
                csv.WriteField(r.TableId?.ToString() ?? "");
                csv.WriteField(r.BaseId?.ToString() ?? "");
                csv.NextRecord();
            }
        }

        public void ClearIncomingRecord()
        {
            lock (IncomingCallList)
            {
                IncomingCallList.Clear();
                // With the file gone, the next AddIncomingRecord sees a new file and writes the
                // header again.
                if (File.Exists(FilePath)) File.Delete(FilePath);
            }
        }
    }
}
