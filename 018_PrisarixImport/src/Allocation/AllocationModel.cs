/*
 * Holds the settings of one allocation (import) definition and reads a CSV file into memory so
 * that single cells can be fetched by header name or by column number. AllocationRoot keeps the
 * settings as properties plus a list of header field items. AllocationCSV stores every parsed
 * record as a raw string array. Its lookups return an empty string on failure and add a Japanese
 * message to a caller-owned error string instead of throwing. CSVRowList starts empty, so LoadCSV
 * or ReLoadCSVFileIfLastTimeChanged must run before any lookup can return data.
 */
using Prisarix.Core;
using System;
using System.Collections.Generic;
using CsvHelper;
using CsvHelper.Configuration;
using Prisarix.Utilities;
using System.Linq;
namespace Prisarix.Import.Allocation
{
    public class AllocationRoot : NotifyBase
    {
        public int Id
        {
            get => _id;
            set => SetField(ref _id, value);
        }
        public int Order
        {
            get => _order;
            set => SetField(ref _order, value);
        }
        public string Title
        {
            get => _title;
            set => SetField(ref _title, value);
        }
        public string Description
        {
            get => _description;
            set => SetField(ref _description, value);
        }
        public string FilePath
        {
            get => _filePath;
            set => SetField(ref _filePath, value);
        }
        public bool IsEnabledHeader
        {
            get => _isEnabledHeader;
            set => SetField(ref _isEnabledHeader, value);
        }
        public bool IsIgnoreFirstLine
        {
            get => _isIgnoreFirstLine;
            set => SetField(ref _isIgnoreFirstLine, value);
        }
        public bool IsReplace
        {
            get => _isReplace;
            set => SetField(ref _isReplace, value);
        }
        public bool IsCollationAnd
        {
            get => _isCollationAnd;
            set => SetField(ref _isCollationAnd, value);
        }
        public bool IsUseScript
        {
            get => _isUseScript;
            set => SetField(ref _isUseScript, value);
        }
        public bool IsLock
        {
            get => _isLock;
            set => SetField(ref _isLock, value);
        }
        private int _id;
        private int _order;
        private string _title;
        private string _description;
        private string _filePath;
        private bool _isEnabledHeader;
        private bool _isIgnoreFirstLine;
        private bool _isReplace;
        private bool _isCollationAnd;
        private bool _isUseScript;
        private bool _isLock;
        /// <summary>
        /// Unlike the properties above, this list does not go through SetField, so replacing it or
        /// changing its items makes no SetField call.
        /// </summary>
        public List<AllocationHeaderFieldItem> HeaderFieldItemList { get; set; } = new List<AllocationHeaderFieldItem>();
    }
    public class AllocationCSV
    {
        public DateTime FileLastWriteTime { get; set; }
        /// <summary>
        /// Row 0 is the header row used by GetColumnOnHeader, and rows may differ in length because
        /// each record is stored as parsed.
        /// </summary>
        public List<string[]> CSVRowList { get; set; } = new List<string[]>();

        /// <summary>
        /// Row is 1-based; for example, a header found at index 2 becomes column 3, which reads
        /// cell [2] of that row. A bad row number throws inside the lookup and is caught here, so
        /// the caller gets "" and an added message.
        /// </summary>
        public string GetValue(int row, string headerName, ref string error)
        {
            // An empty header name returns "" and leaves error unchanged.
            if(string.IsNullOrEmpty(headerName)) return "";
            var index = GetColumnOnHeader(headerName);
            if(index == -1)
            {
                error = error + headerName + "はヘッダー名ではありません。";
                return "";
            }
            try
            {
                return GetValueRowColumn(row, index + 1);
            }
            catch (Exception)
            {
                error = error + headerName + "でエラー。";
                return "";
            }
        }
        /// <summary>
        /// The column number arrives as 1-based text, so "3" reads the third cell of the row.
        /// </summary>
        public string GetValueColumnNo(int row, string columnNo, ref string error)
        {
            if(string.IsNullOrEmpty(columnNo)) return "";
            if (!int.TryParse(columnNo, out int columnNoInt))
            {
                error = error + columnNo + "は数値ではありません。";
                return "";
            }
            try
            {
                return GetValueRowColumn(row, columnNoInt);
            }
            catch (Exception)
            {
                error = error + columnNo + "でエラー。";
                return "";
            }
        }
        /// <summary>
        /// Row 0 or a row past the end makes the list indexer throw, and column 0 or below makes
        /// the array indexer throw. Both public callers catch these.
        /// </summary>
        private string GetValueRowColumn(int row, int column)
        {
            var r = row - 1;
            var c = column - 1;
            var cols = CSVRowList[r];

            // 列が存在しない場合の処理
            if (column > cols.Length)
            {
                return ""; // 存在しない列は空文字列を返す
            }

            return CSVRowList[r][c];
        }

        /// <summary>
        /// Returns the 0-based index of the first header cell that equals the name exactly, so a
        /// duplicated header resolves to its leftmost column; -1 means no rows or no match.
        /// </summary>
        private int GetColumnOnHeader(string headerName)
        {
            if (CSVRowList.Count == 0) return -1;
            var cells = CSVRowList[0]
                .Select((item, index) => new { Index = index, Value = item })
                .Where(item => item.Value == headerName)
                .Select(item => item.Index);
            if (cells.Count() != 0) 
            {
                return cells.FirstOrDefault();
            }
            return -1;
        }


        /// <summary>
        /// FileLastWriteTime starts at its default value, so the first call on an existing file
        /// always loads it. A missing file leaves the current rows and error untouched.
        /// </summary>
        public void ReLoadCSVFileIfLastTimeChanged(string filePath,ref string error)
        {
            if (!System.IO.File.Exists(filePath)) return;
            if (FileLastWriteTime != System.IO.File.GetLastWriteTime(filePath))
            {
                LoadCSV(filePath, ref error);
            }
        }
        public void LoadCSV(string filePath, ref string error)
        {
            if (!System.IO.File.Exists(filePath)) return;
            var records = new List<string[]>();
            var badData = new List<string>();
            // HasHeaderRecord is false so the header line stays in the rows as row 0. BadDataFound
            // records the raw text of each malformed record instead of stopping the read.
            var config = new CsvConfiguration(System.Globalization.CultureInfo.InvariantCulture)
            {
                HasHeaderRecord = false, 
                BadDataFound = (arg) => { badData.Add(arg.Context.Parser.RawRecord); }
            };
            // The stream's encoding is taken from OtherUtils.GetEncodingFromFile for this path.
            using (var reader = new System.IO.StreamReader(filePath, OtherUtils.GetEncodingFromFile(filePath)))
            using (var csv = new CsvReader(reader, config))
            {
                while (csv.Read())
                {
                    var rowRecord = csv.Parser.Record;
                    records.Add(rowRecord);
                }
            }
            // Rows are replaced only after the whole file has been read, and the write time is
            // saved for later reload checks.
            CSVRowList = records;
            FileLastWriteTime = System.IO.File.GetLastWriteTime(filePath);
            // This assigns error rather than appending to it, so a load with no bad records sets
            // it to an empty string. Otherwise each bad raw record goes on its own line.
            error = badData.Aggregate(new System.Text.StringBuilder(), (sb, a) => { return sb.AppendLine(string.Join(",", a)); }, sb => sb.ToString());
        }
    }
}
