using System.Globalization;
using System.Text.Json;
using Prisarix.Core.BaseTerm;
using Xunit;

namespace Prisarix.Tests.Core;

/// <summary>
/// The size texts of the saved field and control settings (ColumnWidthS, HeightS ...) are all read
/// by PropertyUtils.ParseSize. CommonProperty, the field settings of a display term, holds no WPF
/// type, so the reader is tried through it.
/// </summary>
public class SizeTextTests
{
    /// <summary>
    /// A column width of 120.5 that an earlier version saved on a machine writing a comma as the
    /// decimal separator ("120,5") is read on a Japanese machine as 120.5, not 1205.
    /// </summary>
    [Fact]
    public void A_size_saved_with_a_decimal_comma_is_read_on_a_japanese_machine()
    {
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
        try
        {
            var common = JsonSerializer.Deserialize<CommonProperty>("{\"ColumnWidthS\":\"120,5\",\"DetailFieldWidthS\":\"120.5\",\"DetailFieldHeightS\":\"∞\"}");

            Assert.Equal(120.5, common.ColumnWidth);
            Assert.Equal(120.5, common.DetailFieldWidth);
            Assert.Equal(double.PositiveInfinity, common.DetailFieldHeight);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }
}
