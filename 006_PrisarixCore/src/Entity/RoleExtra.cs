namespace Prisarix.Core.Entity;

/// <summary>
/// RoleExtra
/// </summary>
public class RoleExtra
{
}
