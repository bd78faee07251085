namespace Prisarix.Core.Entity;

/// <summary>
/// AccountExtra
/// </summary>
public class AccountExtra
{
}
