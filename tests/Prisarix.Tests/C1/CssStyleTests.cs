using C1.WebStandards.Css;
using Xunit;

namespace Prisarix.Tests.C1;

public class CssStyleTests
{
    [Fact]
    public void A_new_background_gradient_replaces_the_one_set_before()
    {
        var style = new CssStyle();
        style.BackgroundImage = "linear-gradient(to right, red, blue)";

        style.BackgroundImage = "linear-gradient(to bottom, white 10%, green)";

        Assert.Equal("background-image:linear-gradient(to bottom,white 10%,green);", style.ToString());
    }

    [Fact]
    public void An_inherited_background_color_replaces_a_transparent_one()
    {
        var style = new CssStyle();
        style.BackgroundColor = CssColor.Transparent;

        style.BackgroundColor = "inherit";

        Assert.Equal("background-color:inherit;", style.ToString());
    }
}
