/// <summary>
/// Option flags.
/// </summary>
internal enum Flags2
{
    /// <summary>
    /// None is 0 and the only member.
    /// </summary>
    None,
}
