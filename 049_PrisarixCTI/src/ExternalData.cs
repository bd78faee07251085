/*
 * Loads the external reference CSV into a list of ExternalTel rows, one per data line, mapping
 * each configured column to a field. LoadExternalData reads the settings on every call. Unless
 * called from the load button, it skips the work when the file's write time matches the last good
 * load. It replaces ExternalTelList only after the whole file has been read. Failures never leave
 * the method: the button path shows them in a dialog, and other calls write them to the console.
 */
using CsvHelper;
using CsvHelper.Configuration;
using Prisarix.CTI.Interface;
using Prisarix.Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Prisarix.CTI
{
    /// <summary>
    /// 外部参照ファイルの1行
    /// </summary>
    public class ExternalTel
    {
        /// <summary>
        /// Every field starts empty, so a column that is not configured or not found gives "" and
        /// never null.
        /// </summary>
        public string No { get; set; } = "";
        public string Tel1 { get; set; } = "";
        public string Tel2 { get; set; } = "";
        public string Tel3 { get; set; } = "";
        public string Tel4 { get; set; } = "";
        public string Tel5 { get; set; } = "";
        public string Category { get; set; } = "";
        public string Group { get; set; } = "";
        public string Name { get; set; } = "";
        public string Address { get; set; } = "";
        public string Type { get; set; } = "";
        public string Ex1 { get; set; } = "";
    }

    /// <summary>
    /// 外部参照ファイル（設定のExternalFilePath、CSV）を読み込みます。列は番号（1から）か、
    /// IsSpecifyWithExternalFileHeaderの時は見出しの名前で指定します。電話番号は数字だけにします。
    /// </summary>
    internal class ExternalData : IExternalData
    {
        private readonly ISettingManager _settingManager;
        /// <summary>
        /// Write time of the last file read to the end; it starts at the default value, so the
        /// first call reads the file.
        /// </summary>
        private DateTime _loadedFileTime;

        /// <summary>
        /// Replaced by a new list on each load, so a caller holding the old list keeps seeing the
        /// old rows.
        /// </summary>
        public List<ExternalTel> ExternalTelList { get; set; } = new List<ExternalTel>();

        public ExternalData(ISettingManager settingManager)
        {
            _settingManager = settingManager;
        }

        public void LoadExternalData(bool IsLoadButton = false)
        {
            var setting = _settingManager.Setting;
            try
            {
                if (!File.Exists(setting.ExternalFilePath))
                {
                    throw new FileNotFoundException("外部参照ファイルがありませんでした。", setting.ExternalFilePath);
                }
                // ボタンでなければ、ファイルが変わった時だけ読み直す
                var fileTime = File.GetLastWriteTime(setting.ExternalFilePath);
                // A failed load leaves the stored time unchanged, so the next call tries again.
                if (!IsLoadButton && fileTime == _loadedFileTime) return;

                // Registers the code-page encodings so that a legacy encoding named in the
                // settings can be obtained on .NET.
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                var encoding = Encoding.GetEncoding(setting.ExternalFileEncoding);
                // With both callbacks null, a short row or a stray quote does not throw, and a
                // missing field is read as empty through TryGetField below.
                var config = new CsvConfiguration(CultureInfo.InvariantCulture)
                {
                    HasHeaderRecord = setting.IsAvailableExternalFileHeader,
                    MissingFieldFound = null,
                    BadDataFound = null,
                };
                using var reader = new StreamReader(setting.ExternalFilePath, encoding);
                using var csv = new CsvReader(reader, config);
                if (setting.IsAvailableExternalFileHeader)
                {
                    // The header line is consumed and registered before the loop, so it is not
                    // taken as data and fields can be looked up by name.
                    csv.Read();
                    csv.ReadHeader();
                }

                var list = new List<ExternalTel>();
                while (csv.Read())
                {
                    // A column setting can name several columns, comma separated (the presets' 氏名,ﾌﾘｶﾞﾅ): their values, joined.
                    string Get(string column) => string.Join(" ", (column ?? "").Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries).Select(GetOne).Where(x => x != ""));
                    // By number the setting is one-based, so "3" reads index 2, and a non-number,
                    // 0, or a number past the row's end gives "". For example, a setting "2, 3" on
                    // a row whose second and third fields are "A" and "" yields "A" from Get,
                    // since empty parts are dropped before joining.
                    string GetOne(string column)
                    {
                        if (setting.IsSpecifyWithExternalFileHeader)
                        {
                            return csv.TryGetField(column, out string? named) ? named ?? "" : "";
                        }
                        return int.TryParse(column, out var number) && csv.TryGetField(number - 1, out string? field) ? field ?? "" : "";
                    }
                    // When the type column is unset or empty, the row takes the fixed
                    // ExternalFileTypeValue from the settings instead.
                    var type = Get(setting.ExternalFileTypeColumn);
                    list.Add(new ExternalTel
                    {
                        No = Get(setting.ExternalFileNoColumn),
                        Tel1 = OtherUtils.GetdigitFromString(Get(setting.ExternalFileTel1Column)),
                        Tel2 = OtherUtils.GetdigitFromString(Get(setting.ExternalFileTel2Column)),
                        Tel3 = OtherUtils.GetdigitFromString(Get(setting.ExternalFileTel3Column)),
                        Tel4 = OtherUtils.GetdigitFromString(Get(setting.ExternalFileTel4Column)),
                        Tel5 = OtherUtils.GetdigitFromString(Get(setting.ExternalFileTel5Column)),
                        Category = Get(setting.ExternalFileCategoryColumn),
                        Group = Get(setting.ExternalFileGroupColumn),
                        Name = Get(setting.ExternalFileNameColumn),
                        Address = Get(setting.ExternalFileAddressColumn),
                        Type = type == "" ? setting.ExternalFileTypeValue : type,
                        Ex1 = Get(setting.ExternalFileEx1Column),
                    });
                }
                // Assigned only after the loop ends, so a read that throws keeps the previous list
                // and its time.
                ExternalTelList = list;
                _loadedFileTime = fileTime;

                if (IsLoadButton)
                {
                    _settingManager.DialogService.ShowInformationDialog($"外部参照ファイルを{list.Count}件読み込みました。");
                }
            }
            catch (Exception ex)
            {
                // The dialog gets the full exception text as detail, while the console path prints
                // only the message.
                if (IsLoadButton)
                {
                    _settingManager.DialogService.ShowErrorDialog("外部参照ファイルを読み込めませんでした。", ex.ToString());
                }
                else
                {
                    Console.WriteLine("外部参照ファイルを読み込めませんでした。" + ex.Message);
                }
            }
        }
    }
}
