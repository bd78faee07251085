/*
 * Plain bag of string layout settings for a labelled border's title area, kept as raw text without
 * parsing.
 */
namespace Prisarix.Core.BaseTerm;

public class BorderWithLabelTitleProperty 
{
    public String Width { get; set; }
    public String Height { get; set; }
    public String Background { get; set; }
    public String Margin { get; set; }
    public String Padding { get; set; }
    public String CornerRadius { get; set; }
    public String ExProperty { get; set; }
}
