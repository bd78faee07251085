/// <summary>
/// State codes.
/// </summary>
internal enum StateCode
{
    /// <summary>
    /// Initial is 0, the default for an unset field.
    /// </summary>
    Initial,
    Active,
    Expired
}
