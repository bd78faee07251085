/*
 * Declares an empty entity class that has no fields, properties or behavior.
 */
namespace Prisarix.Core.Entity;

public class InfoExtra
{
}
