/*
 * Plain bag of string settings for a labelled border's content area; nothing here parses or checks
 * the text.
 */
using Prisarix.Core.Utils;
using System.Text.Json;

namespace Prisarix.Core.BaseTerm;

public class BorderWithLabelContentProperty
{
    public String BorderThickness { get; set; }
    public String BorderBrush { get; set; }
    public String Margin { get; set; }
    public String Padding { get; set; }
    public String CornerRadius { get; set; }
    public String ExProperty { get; set; }
}
