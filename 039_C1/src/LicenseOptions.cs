/// <summary>
/// Carries a key, a silent flag and a message, defaulting to false and empty.
/// </summary>
internal class LicenseOptions
{
    public LicenseOptions(string key, bool silent = false, string message = "")
    {
        Key = key;
        Silent = silent;
        Message = message;
    }

    public string Key { get; set; }
    public bool Silent { get; set; }
    public string Message { get; set; }
}
