/*
 * Holds the parse settings: a version number that defaults to 1 and a list of expressions that
 * starts empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Prisarix.Import.TextParse
{
    public class TextParseSetting
    {
        public int TextParseSettingVersion { get; set; } = 1;

        public List<TextParseExpression> TextParseExpressionList { get; set; } = new List<TextParseExpression>();
    }
}
