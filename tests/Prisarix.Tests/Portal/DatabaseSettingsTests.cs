using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CsvHelper;
using CsvHelper.Configuration;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Utilities;
using Xunit;

namespace Prisarix.Tests.Portal;

/// <summary>
/// The DatabaseSettings folders that the Portal ships next to its program, which the start seeds a
/// new database from: each file read the way ExportImportUtils' imports read it (their map, the
/// import configuration, empty text as null), so a header or value that doesn't map fails here.
/// </summary>
public class DatabaseSettingsTests
{
    [Fact]
    public void Each_file_of_the_shipped_kind_reads_through_the_import_maps()
    {
        var folder = Path.Combine(AppContext.BaseDirectory, "DatabaseSettings", "Standard");

        Assert.Equal(2, Rows<Table, TableMap>(folder, "Table.csv"));
        Assert.Equal(2, Rows<DisplaySet, DisplaySetMap>(folder, "DisplaySet.csv"));
        var terms = Read<Term, TermMap>(folder, "Term.csv");
        Assert.Equal(26 * ((int)TermNames.BaseOneId + 1), terms.Count);
        // The system terms that the designed export's presets and the display terms name (BaseId ...).
        Assert.Equal(26 * 8, terms.Count(x => x.IsSystem && x.Name > TermNames.Period1));
        Assert.Equal(1, Rows<DisplayTerm, DisplayTermMap>(folder, "DisplayTerm.csv"));
        Assert.Empty(Read<Total, TotalMap>(folder, "Total.csv"));
        Assert.Equal(5, Read<Prisarix.Core.Entity.Category, CategoryMap>(folder, "Category.csv").Count);
        Assert.Equal(3, Read<CategorySet, CategorySetMap>(folder, "CategorySet.csv").Count);
        Assert.Equal(5, Read<CateSetCate, CateSetCateMap>(folder, "CateSetCate.csv").Count);
        Assert.Empty(Read<DependercyCategoryItem, DependercyCategoryItemMap>(folder, "DependercyCategoryItem.csv"));
        Assert.Contains(Read<Configuration, ConfigurationMap>(folder, "Config.csv"), x => x.Name == "TabViewSetting");
        Assert.Equal(2, Read<AutoNumber, AutoNumberMap>(folder, "AutoNumber.csv").Count);
        // ImportReportItemWithReportFile lists the report folders under ReportItems.
        Assert.Empty(Directory.EnumerateDirectories(Path.Combine(folder, "ReportItems")));
    }

    /// <summary>
    /// The header checked against the map and the rows counted, for the files whose JSON columns
    /// hold WPF values (thickness, alignment), which load only on Windows.
    /// </summary>
    private static int Rows<T, TMap>(string folder, string file) where TMap : ClassMap<T>
    {
        using var reader = new StreamReader(Path.Combine(folder, file));
        using var csvr = new CsvReader(reader, ExportImportUtils.CSVImportConfig);
        csvr.Context.RegisterClassMap<TMap>();
        csvr.Read();
        csvr.ReadHeader();
        csvr.ValidateHeader<T>();
        var rows = 0;
        while (csvr.Read())
        {
            rows++;
        }
        return rows;
    }

    private static List<T> Read<T, TMap>(string folder, string file) where TMap : ClassMap<T>
    {
        using var reader = new StreamReader(Path.Combine(folder, file));
        using var csvr = new CsvReader(reader, ExportImportUtils.CSVImportConfig);
        csvr.Context.RegisterClassMap<TMap>();
        csvr.Context.TypeConverterOptionsCache.GetOptions<string>().NullValues.Add("");
        return csvr.GetRecords<T>().ToList();
    }
}
