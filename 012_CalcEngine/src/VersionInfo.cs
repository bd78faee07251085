/// <summary>
/// Holds assembly version strings as compile-time constants.
/// </summary>
internal class VersionInfo
{
    const string AssemblyProductVersionSuffix = ".20261.42";
    const string AssemblyMajorVersion = "10.0";
    internal const string FullVersion = "10.0" + ".20261.42";
}
