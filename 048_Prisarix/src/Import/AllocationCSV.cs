/*
 * Reads a delimited file into memory as raw string rows, with the first row as headers, and
 * returns cells by 1-based row plus either a header name or a 1-based column number given as text.
 * Lookups return an empty string on failure and append a message to the caller's error string.
 * ReLoadCSVFileIfLastTimeChanged reloads only when the file's write time differs from the one
 * stored by the last LoadCSV.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.IO;
using CsvHelper;
using CsvHelper.Configuration;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Prisarix.Import
{
    public class AllocationRootSetting
    {
        public int AllocationXMLSettingVersion { get; set; } = 1;
        public List<AllocationRoot> AllocationSettingList { get; set; } = new List<AllocationRoot>();
    }

    public class AllocationCSV
    {
        /// <summary>
        /// Holds every parsed line, including the header line at index 0, so row number 1 addresses
        /// the headers themselves.
        /// </summary>
        public List<string[]> CSVRowList { get; set; } = new List<string[]>();
        /// <summary>
        /// ヘッダー名、行列番号を指定して値を取得します
        /// </summary>
        /// <param name="row"></param>
        /// <param name="headerName"></param>
        /// <returns></returns>
        public string GetValue(int row, string headerName, ref string error)
        {
            if (string.IsNullOrEmpty(headerName))
                return "";
            var columnNo = GetColumnOnHeader(headerName);
            if (columnNo == -1)
            {
                error += headerName + "はヘッダー名ではありません。";
                return "";
            }
            else
            {
                try
                {
                    // The header index is 0-based but GetValueRowColumn takes a 1-based column,
                    // hence the +1; with headers [Id, Name], GetValue(3, "Name") reads
                    // CSVRowList[2][1]. A row outside the list throws there and becomes an error
                    // message.
                    return GetValueRowColumn(row, columnNo + 1);
                }
                catch (Exception)
                {
                    error += headerName + "でエラー。";
                    return "";
                }
            }
        }
        /// <summary>
        /// 行列番号を指定して値を取得します
        /// </summary>
        /// <param name="row"></param>
        /// <param name="columnNo"></param>
        /// <returns></returns>
        public string GetValueColumnNo(int row, string columnNo, ref string error)
        {
            if (string.IsNullOrEmpty(columnNo))
                return "";
            int colNo;

            if (!int.TryParse(columnNo, out colNo))
            {
                error += columnNo + "は数値ではありません。";
                return "";
            }

            try
            {
                // A column of 0 or less fails on the array index and is reported through error.
                return GetValueRowColumn(row, colNo);
            }
            catch (Exception)
            {
                error += columnNo + "でエラー。";
                return "";
            }
        }

        private string GetValueRowColumn(int row, int column)
        {
            int rowIndex = row - 1;
            int columnIndex = column;
            var targetRow = CSVRowList[rowIndex];
            // A column past the end of a short row yields an empty string, not an error.
            if (column > targetRow.Length)
                return "";
            else
                return CSVRowList[rowIndex][column - 1];
        }

        private int GetColumnOnHeader(string headerName)
        {
            if (CSVRowList.Count == 0)
                return -1;
            // With duplicate header names, the first match wins.
            var idxCollection = CSVRowList[0].Select((item, index) => new { Index = index, Value = item }).Where(item => item.Value == headerName).Select(item => item.Index);
            if (idxCollection.Count() == 0)
                return -1;

            return idxCollection.FirstOrDefault();
        }
        public DateTime FileLastWriteTime { get; set; }

        /// <summary>
        /// ファイルの最終更新日付けが前回ロード時と異なる場合に再度ロードします。
        /// </summary>
        /// <param name="filePath"></param>
        public void ReLoadCSVFileIfLastTimeChanged(string filePath)
        {
            if (!File.Exists(filePath))
                return;
            // A write time that is earlier or later both trigger a reload; a missing file leaves
            // the loaded rows unchanged.
            if (FileLastWriteTime != File.GetLastWriteTime(filePath))
            {
                LoadCSV(filePath);
            }
        }

        public void LoadCSV(string filePath)
        {
            if (!File.Exists(filePath))
                return;
            List<string[]> csvRowList = new List<string[]>();
            // HasHeaderRecord is false, so the header line stays in the list for
            // GetColumnOnHeader.
            var csvConf = new CsvConfiguration(System.Globalization.CultureInfo.InvariantCulture) { HasHeaderRecord = false };
            using (var sr = new StreamReader(filePath, Utils.GetEncodingFromFile(filePath)))
            using (var csv = new CsvReader(sr, csvConf, leaveOpen: false))
            {
                while (csv.Read())
                {
                    var row = csv.Parser.Record;
                    csvRowList.Add(row);
                }
            }
            // The rows are swapped in only after reading finishes, so a read that throws leaves
            // the previous rows in place.
            CSVRowList = csvRowList;
            FileLastWriteTime = File.GetLastWriteTime(filePath);
        }
    }
}
