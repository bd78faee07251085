/*
 * Declares an internal class in the DataConvert namespace with no fields, methods or constructors
 * of its own.
 */
namespace Prisarix.DataConvert
{
    class FlowDocumentGenerator
    {
    }
}
