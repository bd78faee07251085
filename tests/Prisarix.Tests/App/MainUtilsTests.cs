using Prisarix.Core.BaseTerm;
using Prisarix.Utils;
using Xunit;

namespace Prisarix.Tests.App;

public class MainUtilsTests
{
    /// <summary>
    /// The StringFormat part that the detail window and the list's columns write into their
    /// binding markup: a number format with a comma and a quoted literal is quoted as a whole, its
    /// quotes escaped, so the comma doesn't end the binding's value.
    /// </summary>
    [Fact]
    public void A_number_format_with_a_comma_is_quoted()
    {
        var term = new DisplayTerm { TermType = TermTypes.Int, StringFormat = "#,##0'円'" };

        Assert.Equal(@", StringFormat='#,##0\'円\''", MainUtils.GetStringFormat(term));
    }
}
