/*
 * Stateless type: it declares only an empty parameterless constructor.
 */
namespace Prisarix.Core.BaseTerm;

public class FieldStaticProperty
{
    public FieldStaticProperty()
    { }
}
