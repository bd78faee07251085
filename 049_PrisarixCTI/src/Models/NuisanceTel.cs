/*
 * Holds the nuisance numbers in memory and in a CSV file of number and name, rewriting the whole
 * file after every change. Each entry keeps a digits-only copy of its number, refreshed whenever
 * the number is set, and adding and removing both match on that copy rather than on the text as
 * typed.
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
    /// 迷惑電話として登録した番号
    /// </summary>
    public class NuisanceTel : NotifyBase
    {
        private string _telNumber = "";

        public string TelNumber
        {
            get => _telNumber;
            set
            {
                SetField(ref _telNumber, value);
                // Recomputed on every set, including from the object initializer in Load, so the
                // digits are never stored in the file; null counts as an empty number.
                TelNumberDigit = OtherUtils.GetdigitFromString(value ?? "");
            }
        }

        public string TelNumberDigit { get; private set; } = "";

        public string Name { get; set; } = "";
    }

    /// <summary>
    /// 迷惑電話リスト（NuisanceTelList.csv）を管理します。
    /// </summary>
    public class NuisanceManager : INuisanceManager
    {
        private string _filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Prisarix", "CTI", "NuisanceTelList.csv");

        public ObservableCollection<NuisanceTel> NuisanceTelList { get; set; } = new ObservableCollection<NuisanceTel>();

        public void SetFilePath(string filePath)
        {
            // Only changes where Load and Save go; the list in memory stays as it is until Load is
            // called.
            _filePath = filePath;
        }

        public void Load()
        {
            // Cleared first, so a missing file leaves an empty list.
            NuisanceTelList.Clear();
            if (!File.Exists(_filePath)) return;

            using var reader = new StreamReader(_filePath, Encoding.UTF8);
            using var csv = new CsvReader(reader, CultureInfo.InvariantCulture);
            csv.Read();
            csv.ReadHeader();
            while (csv.Read())
            {
                NuisanceTelList.Add(new NuisanceTel
                {
                    TelNumber = csv.GetField(nameof(NuisanceTel.TelNumber)) ?? "",
                    Name = csv.GetField(nameof(NuisanceTel.Name)) ?? "",
                });
            }
        }

        /// <summary>
        /// 同じ番号（数字のみで比較）がなければ追加して保存します。
        /// </summary>
        public void AddRecord(NuisanceTel r)
        {
            // Numbers written differently but with the same digits count as duplicates, and then
            // neither the list nor the file changes.
            if (NuisanceTelList.Any(x => x.TelNumberDigit == r.TelNumberDigit)) return;
            NuisanceTelList.Add(r);
            Save();
        }

        public void RemoveRecord(NuisanceTel r)
        {
            NuisanceTelList.Remove(r);
            Save();
        }

        public void RemoveRecordOnTelNumber(string tel)
        {
            var digit = OtherUtils.GetdigitFromString(tel);
            // ToList takes a copy first, because removing from the collection while the Where
            // query still walks it would throw.
            foreach (var r in NuisanceTelList.Where(x => x.TelNumberDigit == digit).ToList())
            {
                NuisanceTelList.Remove(r);
            }
            // Saves even when nothing matched.
            Save();
        }

        public void Save()
        {
            DirectoryUtils.SafeCreateDirectory(Path.GetDirectoryName(_filePath) ?? "");
            // Append is false, so the file is overwritten and always holds one header row plus
            // exactly the current list.
            using var writer = new StreamWriter(_filePath, false, Encoding.UTF8);
            using var csv = new CsvWriter(writer, CultureInfo.InvariantCulture);
            csv.WriteField(nameof(NuisanceTel.TelNumber));
            csv.WriteField(nameof(NuisanceTel.Name));
            csv.NextRecord();
            foreach (var r in NuisanceTelList)
            {
                csv.WriteField(r.TelNumber);
                csv.WriteField(r.Name);
                csv.NextRecord();
            }
        }

        public void ClearRecords()
        {
            NuisanceTelList.Clear();
            Save();
        }
    }
}
