namespace Prisarix.Evmeto.Resource
{
    /// <summary>
    /// Names this assembly, whose embedded files (Files/*.csv) its readers open through
    /// typeof(ReferenceOnly).Assembly.
    /// </summary>
    public class ReferenceOnly
    {
    }
}
