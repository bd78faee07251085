/*
 * One sort property name paired with its ascending or descending direction.
 */
namespace Prisarix.Core;

public class OrderProperty
{
    public string OrderPropertyName { get; set; }
    public AscendDescendTypes AscendDescendType { get; set; }
}
