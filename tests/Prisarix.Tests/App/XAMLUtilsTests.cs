using System.Linq;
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

    /// <summary>
    /// A time term shown through the time-span box with a null text and a fallback text, as the
    /// detail window and the list's time columns write it: the binding keeps both as its
    /// attributes, so the markup reads.
    /// </summary>
    [Fact]
    public void A_time_span_box_keeps_its_null_and_fallback_text()
    {
        var term = new DisplayTerm { Path = "Time1", TargetNullValue = "未入力", FallbackValue = "不明", Common = new CommonProperty() };

        foreach (var isTextBlock in new[] { true, false })
        {
            var binding = XElement.Parse(XAMLUtils.GetTimeSpanTextBox(term, "", false, isTextBlock)).Descendants("Binding").Single();

            Assert.Equal(("Info.Time1", "未入力", "不明"),
                ((string)binding.Attribute("Path"), (string)binding.Attribute("TargetNullValue"), (string)binding.Attribute("FallbackValue")));
        }
    }
}
