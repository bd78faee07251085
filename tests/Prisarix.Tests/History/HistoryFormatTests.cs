using Prisarix.History;
using Xunit;

namespace Prisarix.Tests.History;

public class HistoryFormatTests
{
    /// <summary>
    /// An integer term whose display format is a plain pattern, as the list and detail bindings
    /// take it, shows the formatted number in the history.
    /// </summary>
    [Fact]
    public void An_integer_term_is_shown_in_its_plain_display_format()
    {
        Assert.Equal("12,800円", HistoryMain.GetNumberStringFormat((int?)12800, "#,##0'円'"));
    }
}
