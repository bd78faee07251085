/*
 * Holds compile-time string constants for branding, library naming and version numbers. Because
 * they are const, their values are copied into referencing code at compile time, so changing one
 * requires rebuilding that code.
 */
using System.ComponentModel;

internal static class BrandInfo
{
    public const string CompanyName = "SOLDENIX inc.";
    public const string ProductName = "VelteNor for WinForms";
    public const string Copyright = "©\uFE0F SOLDENIX inc. All rights reserved.";
}

[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
internal static class LibraryInfo
{
    public const string LibraryName = "C1.Chart.Diagram";
    public const string LibraryTitle = "C1.Chart.Diagram Library for .NET";
}

internal static class VersionInfo
{
    const string CurAssemblyFileVersion = ".20261.78";
    const string BaseAssemblyInformationalVersion = "10.0";
    internal const string FullVersion = "10.0.20261.78";
    internal const string FileVersion = "10.0.20261.78";
}
