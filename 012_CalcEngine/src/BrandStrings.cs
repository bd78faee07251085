#if !DISABLE_INTERNAL && !Wasm && !WINDOWS_UWP && !UWP && !Maui && !NETCORE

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
