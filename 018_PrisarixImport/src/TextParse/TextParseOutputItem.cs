/*
 * Pairs an output name with its content, and either may be null.
 */
namespace Prisarix.Import.TextParse
{
    public class TextParseOutputItem
    {
        public string? Name { get; set; }

        public string? Content { get; set; }
    }
}
