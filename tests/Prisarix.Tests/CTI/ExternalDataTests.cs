/*
 * Checks that ExternalData reads the external CSV by the header names in the settings. A column
 * setting that names several headers separated by commas joins their values with a space, and the
 * phone number is kept as digits only. A minimal ISettingManager holds the settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Prisarix.CTI;
using Prisarix.CTI.Interface;
using Prisarix.CTI.Models;
using Prisarix.CTI.Notify;
using Prisarix.InterfaceLibrary;
using Prisarix.Tests.Core;
using Xunit;

namespace Prisarix.Tests.CTI;

/// <summary>
/// The external reference file (外部参照) as the presets set it up: a column setting may name
/// several columns. The settings hold the receiving lines' WPF colours, so Windows only.
/// </summary>
public sealed class ExternalDataTests : IDisposable
{
    /// <summary>
    /// Load, save and the count check all report true without touching any storage, so the test
    /// controls the data only through Setting.
    /// </summary>
    private sealed class Settings : ISettingManager
    {
        bool ISettingManager.LoadCTISettings() => true;
        bool ISettingManager.SaveCTISettings(CTISettings newCTISttings, bool isTimingStartCTI) => true;
        bool ISettingManager.CheckCount() => true;
        CTISettings ISettingManager.Setting { get; set; } = new CTISettings();
        public bool IsOnlyLogging { get; set; }
        public List<NotifyItem> NotifyItemList { get; set; } = new();
        public IDialogService DialogService { get; set; } = null!;
    }

    private readonly string _file = Path.Combine(Path.GetTempPath(), "cti-external-" + Guid.NewGuid().ToString("N") + ".csv");

    public void Dispose() => File.Delete(_file);

    [WindowsFact]
    public void A_column_setting_that_names_several_columns_joins_their_values()
    {
        // One header row and one data row, with CRLF line ends, written as UTF-8 to match the
        // encoding set below.
        File.WriteAllText(_file, "氏名,ﾌﾘｶﾞﾅ,会社名,TEL.,住所１(印刷),住所２(印刷)\r\n佐藤花子,ｻﾄｳﾊﾅｺ,佐藤商事,06-1234-5678,大阪府大阪市北区1-1,佐藤ビル2F\r\n");
        ISettingManager settings = new Settings();
        var s = settings.Setting;
        (s.ExternalFilePath, s.ExternalFileEncoding, s.IsAvailableExternalFileHeader, s.IsSpecifyWithExternalFileHeader) = (_file, "utf-8", true, true);
        (s.ExternalFileTel1Column, s.ExternalFileGroupColumn, s.ExternalFileNameColumn, s.ExternalFileAddressColumn) = ("TEL.", "会社名", "氏名,ﾌﾘｶﾞﾅ", "住所１(印刷),住所２(印刷)");

        var external = new ExternalData(settings);
        external.LoadExternalData();

        var tel = Assert.Single(external.ExternalTelList);
        // "06-1234-5678" becomes "0612345678". The name setting "氏名,ﾌﾘｶﾞﾅ" gives "佐藤花子 ｻﾄｳﾊﾅｺ",
        // and the two address columns are joined the same way.
        Assert.Equal(("0612345678", "佐藤花子 ｻﾄｳﾊﾅｺ", "大阪府大阪市北区1-1 佐藤ビル2F", "佐藤商事"), (tel.Tel1, tel.Name, tel.Address, tel.Group));
    }
}
