using System.Xml.Linq;
using Prisarix.Core.BaseTerm;
using Prisarix.SubWindow;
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

    /// <summary>
    /// A section's title goes into the detail window's markup as its header, so an ampersand in it
    /// keeps the markup readable.
    /// </summary>
    [Fact]
    public void A_title_with_an_ampersand_stays_text_in_the_detail_markup()
    {
        var term = new DisplayTerm { Title = "電話&FAX", Common = new CommonProperty() };

        var section = XElement.Parse(DetailGenerateUtils.AddExpanderXAML(term) + DetailGenerateUtils.ExpanderEnd(term));

        Assert.Equal("電話&FAX", (string)section.Attribute("Header"));
    }
}
