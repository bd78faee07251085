#if !DISABLE_INTERNAL && (Maui || WINDOWS_UWP || UWP || NETCORE)


/// <summary>
/// Constants used for signed libraries.
/// </summary>
internal static class BrandStrings
{
    public const string CompanyName = "Example Corp.";
    public const string ProductName = "Example Controls Suite";
    public const string Copyright = "©\uFE0F Example Corp. All rights reserved.";
}
#endif
