using Prisarix.Core.BaseTerm;
using Prisarix.Utils;
using Xunit;

namespace Prisarix.Tests.App;

/// <summary>
/// The generated XAML's input-method attributes for a term.
/// </summary>
public class XAMLUtilsTests
{
    [Fact]
    public void A_term_left_to_the_IME_gets_no_IME_state()
    {
        var term = new DisplayTerm { IMEType = IMETypes.NoControl, TermType = TermTypes.Text };

        Assert.Equal("", XAMLUtils.AddIMEMode(term));
    }
}
